// Stand-in for the workbench's usage data collection (Fenvevo.Core.Services.DataCollection): events are
// written to the log; nothing is sent anywhere.
using log4net;

namespace Fenvevo.Core.Services.DataCollection
{
    public class DataInfo
    {
        public DataInfo(string category, string action, string label, int value)
        {
            Category = category;
            Action = action;
            Label = label;
            Value = value;
        }

        public string Category { get; private set; }
        public string Action { get; private set; }
        public string Label { get; private set; }
        public int Value { get; private set; }
    }

    public static class DataCollectionProperty
    {
        public const string EC_HOST_MANAGEMENT = "Host Management";
        public const string EA_NUMBER_OF_SUPPORTED_HOST = "Number of supported host";
        public const string EL_ADDED_NEW_HOST = "Added new host";
        public const string EL_DISCOVERED_HOST = "Discovered host";
        public const string EC_ACCOUNT_MANAGEMENT = "Account Management";
        public const string EA_DEVICE_ACCOUNTS = "Device accounts";
        public const string EL_NEW_ACCOUNTS = "New accounts";
    }

    public static class DataCollectionMngr
    {
        private static readonly ILog Log = LogManager.GetLogger("fenvevo.log");

        public static void AddEvent(DataInfo info)
        {
            Log.InfoFormat("Usage: {0} / {1} / {2} = {3}", info.Category, info.Action, info.Label, info.Value);
        }
    }
}
