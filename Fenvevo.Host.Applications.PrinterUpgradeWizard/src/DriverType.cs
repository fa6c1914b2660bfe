/*
 * Names the two driver architectures, x86 and x64, as enum values.
 */
namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
	#region public enum DriverType
	public enum DriverType
	{
		x86,
		x64
	}
	#endregion
}
