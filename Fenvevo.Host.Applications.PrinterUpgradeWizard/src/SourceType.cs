namespace Fenvevo.Host.Applications.PrinterUpgradeWizard
{
	#region public enum SourceType
    /// <summary>
    /// Where a source file resides: on the client PC or the server.
    /// </summary>
    public enum SourceType
	{
		/// <summary>
		/// 클라이언트 PC에 존재하는 파일
		/// </summary>
		HostView,
		/// <summary>
		/// 서버에 존재하는 파일
		/// </summary>
		DeviceView
	}
	#endregion
}
