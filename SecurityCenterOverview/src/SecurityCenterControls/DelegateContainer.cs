/*
 * Declares the callback types the screens use to log errors, enable tasks and controls, fetch
 * graphical elements and request tasks. DelegateContainer holds one instance of each, so all the
 * callbacks can be handed around as a single object. The enums name the screens, a screen
 * component and the update modes.
 */
using System;
using System.Windows.Forms;
using StatusInterfaces;

namespace SecurityCenterControls
{
    public delegate void DelegateLogError(string location, string Object, string action, string errorMessage, Exception ex);

    /// <summary>Carries an error across an application-domain boundary to the logger.</summary>
    public delegate void DelegateBridgeLogError(string location, string Object, string action, string errorMessage, Exception ex);

    public delegate void DelegateEnable(eTASK_STATUS status, bool enabled);

    public delegate bool DelegateEnableControl(string elementKey, Control control);

    public delegate StandardGraphicalElement DelegateGetGraphicsElement(string elementName);

    public delegate void DelegateRunTaskRequest(eTASK_ID taskID, object argument);

    /// <summary>The callbacks that the screens share.</summary>
    public class DelegateContainer
    {
        /// <summary>
        /// LogFileErrors exposes a DelegateLogError property of this type that can fill this field.
        /// </summary>
        public DelegateLogError DelegateLogError;
        /// <summary>Indexed by task number (1 to 17); a null slot is skipped.</summary>
        public DelegateEnable[] ArrayOfDelegatesEnableTasks;
        /// <summary>
        /// Eighteen is one more than the highest task number, 17, so a task number can be used
        /// directly as the index.
        /// </summary>
        public readonly int maxNumberofDelegatesEnableTasks = 18;
        public DelegateEnableControl DelegateEnableControl;
        public DelegateGetGraphicsElement DelegateGetGraphicsElement;
        public DelegateRunTaskRequest RunTaskRequest;
    }

    public enum eUIScreens
    {
        eAllScreens
    }

    public enum eScreenComponent
    {
        DevicesAndPersonalization
    }

    public enum UpdateMode
    {
        Immediate,
        LowPriority
    }
}
