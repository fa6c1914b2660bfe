// Stand-in for the workbench's log protection (Fenvevo.Core.Security.Protection.LogProtector): masks a value
// (a password) before it is written to a log.
namespace Fenvevo.Core.Security.Protection
{
    public static class LogProtector
    {
        public static string Protect(string text)
        {
            return string.IsNullOrEmpty(text) ? text : new string('*', text.Length);
        }
    }
}
