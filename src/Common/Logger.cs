/*
 * Writes info and error messages to System.Diagnostics.Trace through one shared instance that
 * GetInstance returns.
 */
using System;
using System.Diagnostics;

namespace TorviTra.Common
{
    /// <summary>
    /// ログ出力 (Trace に書く)
    /// </summary>
    public class Logger
    {
        /// <summary>唯一のインスタンス</summary>
        private static Logger logger = new Logger();

        public static Logger GetInstance()
        {
            return logger;
        }

        public void Info(string message)
        {
            Trace.TraceInformation(message);
        }

        public void Error(string message)
        {
            Trace.TraceError(message);
        }

        public void Error(Exception e)
        {
            // ToString gives the exception type, message and stack trace, not just the message.
            Trace.TraceError(e.ToString());
        }
    }
}
