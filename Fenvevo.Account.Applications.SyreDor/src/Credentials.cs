/*
 * Holds user ID, password, admin code, community and serial number as unvalidated public strings.
 */
namespace Fenvevo.Account.Applications.SyreDor {
    internal class Credentials {
        public string Code_Password;
        public string Code_UserID;
        public string Code_Admin;
        public string Community;
        public string SerialNumber;
    }
}
