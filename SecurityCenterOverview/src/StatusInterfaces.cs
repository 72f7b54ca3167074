using System;

namespace StatusInterfaces
{
    /// <summary>The security devices whose status the service reports.</summary>
    public enum eDEVICE_ID
    {
        NONE,
        TPM,
        FINGERPRINT,
        SMARTCARD,
        CONTACTLESS_SMARTCARD
    }

    /// <summary>A device's status: not present, or one of the present states.</summary>
    public enum eDeviceStatus
    {
        DEVICE_NOT_PRESENT,
        DEVICE_SETUP_REQUIRED,
        DEVICE_READY
    }

    /// <summary>Security tasks, numbered within 1 to 17 as the enable-task slots are.</summary>
    public enum eTASK_ID
    {
        SECURITY_CONFIG = 1,
        TOUCH_CONFIGURATION = 2
    }

    public enum eTASK_STATUS
    {
        TASK_NOT_DONE,
        TASK_PARTIAL,
        TASK_DONE
    }

    public class DeviceInfoEventArgs : EventArgs
    {
        public DeviceInfoEventArgs(eDEVICE_ID deviceID, eDeviceStatus deviceStatus)
        {
            DeviceID = deviceID;
            DeviceStatus = deviceStatus;
        }

        public eDEVICE_ID DeviceID { get; private set; }
        public eDeviceStatus DeviceStatus { get; private set; }
    }

    public class TaskInfoEventArgs : EventArgs
    {
        public TaskInfoEventArgs(eTASK_ID taskID, eTASK_STATUS taskStatus)
        {
            TaskID = taskID;
            TaskStatus = taskStatus;
        }

        public eTASK_ID TaskID { get; private set; }
        public eTASK_STATUS TaskStatus { get; private set; }
    }

    public delegate void DeviceStatusDelegate2(object theDeviceServer, DeviceInfoEventArgs ev);

    public delegate void TaskStatusDelegate2(object theTaskServer, TaskInfoEventArgs ev);

    /// <summary>The status service is not running, so no status can be queried.</summary>
    public class ServiceNotRunningException : Exception
    {
        public ServiceNotRunningException(string message) : base(message)
        {
        }
    }
}
