using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;
using StatusInterfaces;

namespace SecurityCenterControls
{
    /// <summary>
    /// Starts security tasks by id. The task list is in the registry: under TasksKey, one value per
    /// task id name (such as SECURITY_CONFIG) holding the program to start.
    /// </summary>
    public class AppRunTaskByTaskID
    {
        public const string TasksKey = @"SOFTWARE\SecurityCenterOverview\Tasks";

        private readonly DelegateBridgeLogError _logError;
        private readonly Dictionary<eTASK_ID, string> _programs = new Dictionary<eTASK_ID, string>();

        public AppRunTaskByTaskID(DelegateBridgeLogError logError)
        {
            _logError = logError;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(TasksKey))
            {
                if (key == null)
                    return;
                foreach (string name in key.GetValueNames())
                {
                    eTASK_ID taskID;
                    if (Enum.TryParse(name, out taskID))
                        _programs[taskID] = key.GetValue(name) as string;
                }
                Initialized = true;
            }
        }

        /// <summary>Whether the task list was read from the registry.</summary>
        public bool Initialized { get; private set; }

        public bool CanRunTask(eTASK_ID taskID)
        {
            string program;
            return _programs.TryGetValue(taskID, out program) && !string.IsNullOrEmpty(program);
        }

        /// <summary>Starts the task's program, with the argument (if any) as its command line.</summary>
        public void RunTaskRequestcb(eTASK_ID taskID, object argument)
        {
            string program;
            _programs.TryGetValue(taskID, out program);
            try
            {
                Process.Start(new ProcessStartInfo(program, argument == null ? "" : argument.ToString()));
            }
            catch (Exception ex)
            {
                _logError("AppRunTaskByTaskID", "RunTaskRequest", "Run task " + taskID, "Error: cannot start: " + program, ex);
            }
        }
    }
}
