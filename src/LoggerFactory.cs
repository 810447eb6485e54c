/*
 * Hands out one shared logger whose warnings go to standard error.
 */
using System;

namespace OpenRTM.Core
{
    public static class LoggerFactory
    {
        private static readonly ILogger _systemLogger = new ConsoleLogger();

        public static ILogger GetSystemLogger()
        {
            return _systemLogger;
        }

        private class ConsoleLogger : ILogger
        {
            public void Warn(string message)
            {
                Console.Error.WriteLine(message);
            }
        }
    }
}
