namespace Fenvevo.Account.Applications.CounterReport
{
    /// <summary>
    /// Export type: accounting information, counter information, account ID or all.
    /// </summary>
    public enum ExportType
    {
        AccountingInformation,
        CounterInformation,
        AccountID,
        All
    }
}
