using Fenvevo.Core.Services.Configuration;
using Fenvevo.Host.Services.HostDiscovery;

namespace Fenvevo.Host.Applications.HostDiscoveryApp.Gui
{
	/// <summary>
	/// This interface represents a necessary funcitonality through out different 
	/// parts of discovery step.
	/// </summary>
	interface IDiscoveryStep
	{
		/// <summary>
		/// This method is an initialization of the step. Used during initial population 
		/// and transition from another step.
		/// </summary>
		/// <param name="param">source of data</param>
		void SetData(DiscoveryParam param);
		/// <summary>
		/// This method is used for transitionig from this step to another step. 
		/// </summary>
		/// <param name="param">destination of data</param>
		bool GetData(DiscoveryParam param);
		/// <summary>
		/// Returns instruction (displayed on the top border) to perform in this step. Instruction label takes two lines, 
		/// by overriding this method you can split your instruction in two.
		/// </summary>
		string GetInstruction1();
		/// <summary>
		/// Returns instruction (displayed on the top border) to perform in this step. Instruction label takes two lines, 
		/// by overriding this method you can split your instruction in two.
		/// </summary>
		string GetInstruction2();
		/// <summary>
		/// We still have to maintain sepecial case for ExcludedHostPanel which
		/// does not question Discovery database in a standard way. This method
		/// should be implemented only by ExcludedHostPanel, for all other classes
		/// it should return false
		/// </summary>
		/// <returns>returns true if it is showing excluded hosts</returns>
		bool ShowingExcludedHost();
	}
}
