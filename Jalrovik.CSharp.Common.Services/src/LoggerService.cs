using System;
using log4net;

namespace Jalrovik.CSharp.Common.Services
{
    /// <summary>
    /// Writes log messages of one type through log4net.
    /// </summary>
    public class LoggerService
    {
        private readonly ILog log;

        public LoggerService(Type type)
        {
            log = LogManager.GetLogger(type);
        }

        public void Info(string message)
        {
            log.Info(message);
        }

        public void Error(string message)
        {
            log.Error(message);
        }

        public void Error(Exception ex)
        {
            // Passing the exception as well as its message lets log4net write the stack trace; a
            // null ex throws before anything is logged.
            log.Error(ex.Message, ex);
        }
    }
}
