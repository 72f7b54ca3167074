using System;
using System.IO;

namespace SecurityCenterControls
{
    /// <summary>Appends each error to a log file in the temporary folder.</summary>
    public class LogFileErrors
    {
        private readonly string _path;
        private readonly object _lock = new object();

        public LogFileErrors(string fileName)
        {
            _path = Path.Combine(Path.GetTempPath(), fileName);
            DelegateLogError = LogError;
        }

        public DelegateLogError DelegateLogError { get; private set; }

        private void LogError(string location, string Object, string action, string errorMessage, Exception ex)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + location + "\t" + Object + "\t" + action + "\t" + errorMessage
                + (ex == null ? "" : "\t" + ex) + Environment.NewLine;
            lock (_lock)
            {
                // A log file that cannot be written loses the line; the caller goes on.
                try
                {
                    File.AppendAllText(_path, line);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
