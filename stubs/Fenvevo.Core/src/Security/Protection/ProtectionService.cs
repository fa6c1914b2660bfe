// Stand-in for the workbench's data protection service (Fenvevo.Core.Security.Protection.ProtectionService):
// secrets kept in the settings (the mail password) are protected for the current user with DPAPI
// (System.Security.Cryptography.ProtectedData; Mono keeps the key in the user's profile).
using System.Security.Cryptography;

namespace Fenvevo.Core.Security.Protection
{
    public class ProtectionService
    {
        private static readonly ProtectionService instance = new ProtectionService();
        private readonly DataProtector dataProtector = new DataProtector();

        public static ProtectionService Instance
        {
            get { return instance; }
        }

        public DataProtector DataProtector
        {
            get { return dataProtector; }
        }
    }

    public class DataProtector
    {
        public byte[] Protect(byte[] data)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        public byte[] Unprotect(byte[] data)
        {
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }
    }
}
