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
            ServiceBase.Run(new SELLELORService());
        }
    }
}
