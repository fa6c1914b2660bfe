/// <summary>
/// Holds the ACC_POLLING_ENTRY table and row types that AccountPollingConnectionDB reads and
/// writes.
/// </summary>
internal class PollingDataSet
{
}
