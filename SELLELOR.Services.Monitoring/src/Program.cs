using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

namespace SELLELOR.Services.Monitoring
{
    /// <summary>
    /// The service's start: the service control manager runs it on Windows, mono-service on Linux.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // mono-service hosts the service in a domain whose base directory has no closing
            // separator, while the settings stores build BaseDirectory + "Data\...".
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
                AppDomainSetup setup = (AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain, null);
                setup.ApplicationBase = setup.ApplicationBase + Path.DirectorySeparatorChar;
            }

            ServiceBase.Run(new SELLELORService());
        }
    }
}
