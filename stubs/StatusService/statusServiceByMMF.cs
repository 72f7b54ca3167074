// Stand-in for the device status service, a Windows service that watches the security devices and
// can't be had here. It reads the status from DeviceStatus.txt in the program's folder instead: one
// NAME=STATUS line per device or task (TPM=DEVICE_READY, SECURITY_CONFIG=TASK_DONE). A device with
// no line is not present and a task with no line is not done; with no file the service counts as
// not running. While the screen's window shows (its polling mutex exists), edits of DeviceStatus.txt
// appear on it within a second or two.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using StatusInterfaces;

namespace Status_Lib
{
    public class statusServiceByMMF
    {
        public static readonly string StatusFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStatus.txt");

        /// <summary>The mutex that the screen holds open while its window shows (KernelSecurity.CreateMutex).</summary>
        private const string PollingMutexName = "BcmMutexOverview";

        private static readonly statusServiceByMMF _instance = new statusServiceByMMF();
        private readonly Dictionary<eDEVICE_ID, eDeviceStatus> _reported = new Dictionary<eDEVICE_ID, eDeviceStatus>();
        private readonly Dictionary<eTASK_ID, eTASK_STATUS> _reportedTasks = new Dictionary<eTASK_ID, eTASK_STATUS>();
        private readonly object _reportedLock = new object();
        private readonly Timer _pollTimer;
        private bool _querying;

        private statusServiceByMMF()
        {
            _pollTimer = new Timer(Poll, null, 1000, Timeout.Infinite);
        }

        public static statusServiceByMMF Instance
        {
            get { return _instance; }
        }

        public event DeviceStatusDelegate2 OnDeviceStatusChanged;
        public event TaskStatusDelegate2 OnTaskStatusChanged;
        public event Action<object, int> OnQueryStatusPercentageChanged;
        public event Action OnQueryStatusBegin;
        public event Action OnQueryStatusEnd;

        /// <summary>
        /// Reads every device and task once: begin, a change event for each status that differs from
        /// the last one reported, the percentage after each device, end. A call made while a query
        /// runs (from one of its handlers) returns at once.
        /// </summary>
        public void StartQueryStatus()
        {
            if (!File.Exists(StatusFile))
                throw new ServiceNotRunningException("No status source: " + StatusFile);
            if (_querying)
                return;
            _querying = true;
            try
            {
                Dictionary<string, string> values = Read();
                if (OnQueryStatusBegin != null) OnQueryStatusBegin();
                ReportChanges(values, true);
                if (OnQueryStatusEnd != null) OnQueryStatusEnd();
            }
            finally
            {
                _querying = false;
            }
        }

        /// <summary>
        /// The timer's tick, about once a second on a pool thread: while the screen's polling mutex
        /// exists and the file is there, reports each status that changed; then waits for the next.
        /// </summary>
        private void Poll(object state)
        {
            try
            {
                Mutex polling;
                if (File.Exists(StatusFile) && Mutex.TryOpenExisting(PollingMutexName, out polling))
                {
                    polling.Close();
                    ReportChanges(Read(), false);
                }
            }
            catch (IOException)
            {
                // The file went away while it was read: nothing to report on this tick.
            }
            finally
            {
                _pollTimer.Change(1000, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Raises a change event for each task and device whose status in values differs from the last
        /// one reported, and with withPercentage the percentage after each device. The events are
        /// raised outside the lock, which guards only the last-reported tables.
        /// </summary>
        private void ReportChanges(Dictionary<string, string> values, bool withPercentage)
        {
            foreach (eTASK_ID task in Enum.GetValues(typeof(eTASK_ID)))
            {
                eTASK_STATUS status = Status(values, task.ToString(), eTASK_STATUS.TASK_NOT_DONE);
                if (Changed(_reportedTasks, task, status) && OnTaskStatusChanged != null)
                    OnTaskStatusChanged(this, new TaskInfoEventArgs(task, status));
            }
            eDEVICE_ID[] devices = { eDEVICE_ID.TPM, eDEVICE_ID.FINGERPRINT, eDEVICE_ID.SMARTCARD, eDEVICE_ID.CONTACTLESS_SMARTCARD };
            for (int i = 0; i < devices.Length; i++)
            {
                eDeviceStatus status = Status(values, devices[i].ToString(), eDeviceStatus.DEVICE_NOT_PRESENT);
                if (Changed(_reported, devices[i], status) && OnDeviceStatusChanged != null)
                    OnDeviceStatusChanged(this, new DeviceInfoEventArgs(devices[i], status));
                if (withPercentage && OnQueryStatusPercentageChanged != null) OnQueryStatusPercentageChanged(this, (i + 1) * 100 / devices.Length);
            }
        }

        /// <summary>Records status as the last one reported for key; true when it differs from the one before.</summary>
        private bool Changed<TKey, TStatus>(Dictionary<TKey, TStatus> reported, TKey key, TStatus status)
        {
            lock (_reportedLock)
            {
                TStatus last;
                bool changed = !reported.TryGetValue(key, out last) || !EqualityComparer<TStatus>.Default.Equals(last, status);
                reported[key] = status;
                return changed;
            }
        }

        public eDeviceStatus getDeviceStatus(eDEVICE_ID device)
        {
            return Status(Read(), device.ToString(), eDeviceStatus.DEVICE_NOT_PRESENT);
        }

        public eTASK_STATUS getTaskStatus(eTASK_ID task)
        {
            return Status(Read(), task.ToString(), eTASK_STATUS.TASK_NOT_DONE);
        }

        /// <summary>The status on name's line, or absent when it has no line (or no known status).</summary>
        private static T Status<T>(Dictionary<string, string> values, string name, T absent) where T : struct
        {
            string value;
            T status;
            return values.TryGetValue(name, out value) && Enum.TryParse(value, out status) ? status : absent;
        }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(StatusFile))
            {
                foreach (string line in File.ReadAllLines(StatusFile))
                {
                    string[] pair = line.Split('=');
                    if (pair.Length == 2)
                        values[pair[0].Trim()] = pair[1].Trim();
                }
            }
            return values;
        }
    }
}
