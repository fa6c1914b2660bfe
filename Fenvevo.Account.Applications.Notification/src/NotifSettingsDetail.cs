namespace Fenvevo.Account.Applications.Notification {
    /// <summary>
    /// The e-mail notification settings of one device: a row of ACC_NOTIF_SETTINGS.
    /// </summary>
    public class NotifSettingsDetail {
        public string DeviceId { get; set; }
        public int NotificationType { get; set; }
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public int MonitoredErrors { get; set; }
    }
}
