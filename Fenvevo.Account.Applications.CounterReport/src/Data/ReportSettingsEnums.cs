
/*
 * Enumerations for a counter report's schedule frequency and its export file format.
 */
namespace Fenvevo.Account.Applications.CounterReport.Data
{
    public enum CounterReportMode
    {
        Daily,
        Weekly, 
        Monthly
    }

    public enum FileFormat
    {
        CSV,
        XML
    }
}
