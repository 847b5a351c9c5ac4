/*
 * Appends one line per error to a fixed file: a "u" format timestamp, the message, and the
 * exception's Message only.
 */
using System;
using System.IO;

namespace Dial.PlugIns.Standard.Offline.Controller
{
    public class LoggingController
    {
        private readonly string _logFilePath;

        public LoggingController(string logFilePath)
        {
            _logFilePath = logFilePath;
        }

        public void LogError(string message, Exception exception)
        {
            // AppendAllText creates a missing file but not its folder.
            File.AppendAllText(_logFilePath, $"{DateTime.Now:u} {message}: {exception.Message}{Environment.NewLine}");
        }
    }
}
