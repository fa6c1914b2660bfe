using System.Collections.Generic;

namespace Fenvevo.Account.Data.AccountInfoData
{
    /// <summary>
    /// One entry to write to the account DB: the row of table TableName with the key IDs and the
    /// column values in Properties, and the rows of its child tables in InnerObjects.
    /// </summary>
    public class ObjectE
    {
        public ObjectE(params object[] ids)
        {
            this.IDs = new List<object>(ids);
            this.Properties = new Dictionary<string, object>();
            this.InnerObjects = new List<ObjectE>();
        }

        public ObjectE(string deviceId) : this(new object[] { deviceId }) { }

        public ObjectE(string deviceId, string id) : this(new object[] { deviceId, id }) { }

        public ObjectE(string deviceId, int mediaType, string mediaName) : this(new object[] { deviceId, mediaType, mediaName }) { }

        public string TableName { get; set; }

        public object IDs { get; private set; }

        public Dictionary<string, object> Properties { get; private set; }

        public List<ObjectE> InnerObjects { get; private set; }
    }

    /// <summary>An account of a device as stored in the DB; the restrictions are stored as "flag(limit)".</summary>
    public class Account
    {
        public string AccountID { get; set; }
        public string AccountName { get; set; }
        public string AccountSubName { get; set; }
        public string PrintTotalR;
        public string PrintFullColorR;
        public string PrintSingleColorR;
        public string CopyTotalR;
        public string CopyFullColorR;
        public string CopySinglecolorR;
        public string ScanTotalR;
        public string ScanOtherR;
        public string FAXTransmissionR;
        public string FAXTransmissionPortR;
    }

    /// <summary>A device's accounting settings as stored in the DB, with its accounts and media.</summary>
    public class AccountingDevice
    {
        public string DeviceId { get; set; }
        public int Manage { get; set; }
        public string NumberAccounts { get; set; }
        public string CopyCounter { get; set; }
        public List<Account> AccountsCounters { get; set; }
        public List<DeviceMedia> Medias { get; set; }
    }

    public class DeviceMedia
    {
        public string MediaId { get; set; }
        public string PaperSize { get; set; }
        public string MediaType { get; set; }
    }

    /// <summary>The paper sizes (codes 100+) and media types (codes 200+) a device offers.</summary>
    public class DeviceMediaList
    {
        public DeviceMediaList()
        {
            this.MediaSizes = new List<string>();
            this.MediaTypes = new List<string>();
        }

        public List<string> MediaSizes { get; private set; }
        public List<string> MediaTypes { get; private set; }
    }

    public static class AccountInfoDBConstant
    {
        public const int STATUS_NORMAL = 1;
        public const int STATUS_WARNING = 2;
        public const int STATUS_EXCEEDED = 4;

        public const string ACCOUNT_STATUS_NO_LIMIT = "NO LIMIT";
        public const string ACCOUNT_STATUS_NORMAL = "NORMAL";
        public const string ACCOUNT_STATUS_WARNING = "WARNING";
        public const string ACCOUNT_STATUS_EXCEEDED = "EXCEEDED";

        /// <summary>The status text of OR-ed status flags: the worst one set wins.</summary>
        public static string GetAccountStatusByInt(int status)
        {
            if ((status & STATUS_EXCEEDED) != 0) return ACCOUNT_STATUS_EXCEEDED;
            if ((status & STATUS_WARNING) != 0) return ACCOUNT_STATUS_WARNING;
            if ((status & STATUS_NORMAL) != 0) return ACCOUNT_STATUS_NORMAL;
            return ACCOUNT_STATUS_NO_LIMIT;
        }
    }
}
