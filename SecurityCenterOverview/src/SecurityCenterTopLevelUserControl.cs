/*
 * Hosts a Windows Forms overview panel that shows which security devices are installed and lets
 * the user start a security manager program or configuration tasks. The constructor builds a
 * logger, a delegate container and the format engine, then subscribes to the shared status
 * service. The service's device, task and progress events reach the UI thread through Invoke and
 * feed UpdateControl and UpdateTask. UpdateControl keeps the device table in step with reported
 * status and shows only devices that are present. Once a window handle exists, the control finds
 * its top-level form and keeps a named mutex open only while that form is visible and not
 * minimized. Handle destruction and Dispose undo this wiring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RegistrySettings;
using SecurityCenterControls;
using Status_Lib;
using StatusInterfaces;


namespace Security_Center_Overview
{
    public class SecurityCenterTopLevelUserControl : UserControl
    {
        /// <summary>
        /// Shared bag of callbacks (logging, enabling controls, graphics lookup, task requests)
        /// that the format engine and task runner call back through.
        /// </summary>
        private readonly DelegateContainer _DelegateContainer;
        /// <summary>
        /// Stays null when the log file cannot be created; _DelegateLogError then falls back to a
        /// no-op.
        /// </summary>
        private readonly LogFileErrors _LogFileErrors;
        private readonly DelegateBridgeLogError _DelegateBridgeLogError;
        private readonly DelegateLogError _DelegateLogError;
        /// <summary>
        /// Fingerprint row, kept so its link label can open the touch configuration task.
        /// </summary>
        private readonly UserControlInstalledHardware ctrlFingerprint;
        /// <summary>
        /// Device rows keyed by each deviceElement's deviceLabel. UpdateControl looks entries up by
        /// TableOfDevices.GetDeviceUniqueName, so the two names must agree or updates are skipped.
        /// </summary>
        private readonly TableOfDevices _DeviceTable = new TableOfDevices();
        /// <summary>
        /// Top-level form whose visibility and size drive polling. It is non-null only between a
        /// successful DCP_Init and DCP_Term.
        /// </summary>
        private Form _topControl;
        /// <summary>
        /// Non-null only while DCP_Init is retrying to find the top window.
        /// </summary>
        private System.Windows.Forms.Timer _timerCheckForDCPWindow;
        /// <summary>
        /// Non-null exactly while polling is on. StartPolling and StopPolling use the null check to
        /// avoid creating or closing it twice.
        /// </summary>
        private Mutex _mutexPollWhileActive;
        private readonly DelegateGetGraphicsElement _DelegateGetGraphicsElement;
        private readonly DelegateEnableControl _DelegateEnableControl;
        private readonly StandardGraphicalFormatEngine _StandardGraphicalFormatEngine;
        /// <summary>
        /// Holds the element most recently looked up by delegateEnableControl.
        /// </summary>
        private StandardGraphicalElement _graphicalElement;
        /// <summary>
        /// Domain of the most recent security center run; each run overwrites it.
        /// </summary>
        private AppDomain _otherDomain;
        private readonly AppRunTaskByTaskID _AppRunTaskByTaskID;
        private readonly DelegateRunTaskRequest _DelegateRunTaskRequest;

        private IContainer components;
        private Label label1;
        private HelpProvider helpProvider1;
        private UserCtrlLoading userCtrlLoading;
        private TableLayoutPanel tableLayoutPanelContent;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelButtonMiddle;
        private LinkLabel linkLabel1;
        private Panel panelButtonLeft;
        private Panel panelButtonRight;
        private FlowLayoutPanel flowLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label labelInformationText;
        private GroupBox groupBoxInstalledDevices;
        private FlowLayoutPanel flowLayoutPanelInstalledDevices;
        private UserControlInstalledHardware userCtrlHardwareTPM;
        private UserControlInstalledHardware userCtrlHardwareFingerprint;
        private UserControlInstalledHardware userCtrlHardwareSmartcard;
        private UserControlInstalledHardware userCtrlHardwareContactless;
        private LinkLabel linkLabelRunSecurityConfigWizard;

        public SecurityCenterTopLevelUserControl()
        {
            // InitializeComponent must run first, because every step below reads or changes
            // designer-created controls.
            InitializeComponent();
            
            // Passes GenericEventHandler, which only focuses this control.
            FocusClass.WireEvents(this, GenericEventHandler);
            
            // The namespace is set before InitializeHelp so that every descendant gets help from
            // the localized file.
            helpProvider1.HelpNamespace = RegistrySettings.GetRegistryValues.GetLocalizedHelpProviderHelpNamespace();
            InitializeHelp(this);
            
            //Make buttonEnding direction based on culture
            if (Thread.CurrentThread.CurrentCulture.TextInfo.IsRightToLeft)
            {
                // In right-to-left cultures the layout is mirrored, so the end-cap images are
                // swapped to keep the rounded ends on the outside.
                panelButtonLeft.BackgroundImage = Resource1.bluebutton_right_endcap;
                panelButtonRight.BackgroundImage = Resource1.bluebutton_left_endcap;
            }
            //load event handlers     
            _DelegateContainer = new DelegateContainer();

            //Create Error Logger 
            try
            {
                // A failure here is swallowed, and the control runs without a log file.
                _LogFileErrors = new LogFileErrors("SecurityManagerOverview.ErrorLog.txt");
            }
            catch (Exception)
            {
                
            }

            // Without a log file, errors are dropped instead of stopping the control.
            _DelegateLogError = _LogFileErrors != null ? _LogFileErrors.DelegateLogError : delegate { };
            
            //Create Delegates for callbacks
            _DelegateContainer.DelegateLogError = _DelegateLogError;

            // One slot per task ID. UpdateTask only invokes a slot after checking the index
            // against this same maximum.
            _DelegateContainer.ArrayOfDelegatesEnableTasks = new DelegateEnable[_DelegateContainer.maxNumberofDelegatesEnableTasks];

            // Delegates for callbacks
            _DelegateBridgeLogError = BridgecbErrorEvent;

            // Enable watching of device and task status
            try
            {
                // The service is a singleton shared beyond this control. Dispose removes these
                // same five handlers, so the lists must stay matched.
                statusServiceByMMF instance = statusServiceByMMF.Instance;
                instance.OnDeviceStatusChanged += UIDeviceStatusCallBack;
                instance.OnTaskStatusChanged += UITaskStatusCallBack;
                instance.OnQueryStatusPercentageChanged += UIQueryStatusPercentageChanged;
                instance.OnQueryStatusBegin += UIOnQueryStatusBegin;
                instance.OnQueryStatusEnd += UIOnQueryStatusEnd;
                // Any failure to reach the service is ignored here. RetrieveAllDevicesAndTasks
                // tries again once a handle exists.
                instance.StartQueryStatus();
            }
            catch
            {
            }

            //create Standard Graphical Format Engine
            _StandardGraphicalFormatEngine = new StandardGraphicalFormatEngine();

            // Both callbacks read _StandardGraphicalFormatEngine when called, so it is created
            // first.
            _DelegateEnableControl = delegateEnableControl;
            _DelegateContainer.DelegateEnableControl = _DelegateEnableControl;
            _DelegateGetGraphicsElement = delegateGetGraphicsElement;
            _DelegateContainer.DelegateGetGraphicsElement = _DelegateGetGraphicsElement;

            // Allows transparent BackColor on this control, which the child labels and panels rely
            // on to show the background image.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            //Setup pointers and session to Registry task manager. Watch the registry for changes
            try
            {
                _AppRunTaskByTaskID = new AppRunTaskByTaskID(_DelegateBridgeLogError);
                // A task list that fails to initialize is logged but kept, so later task requests
                // still go through this object.
                if (!_AppRunTaskByTaskID.Initialized)
                {
                    _DelegateContainer.DelegateLogError("Security Center Overview", "AppRunTaskByTaskID", "Initializing", "Error: Failed to Initialize Registry Task List", null);
                }
            }
            catch (Exception e)
            {
                _DelegateContainer.DelegateLogError("Security Center Overview", "AppRunTaskByTaskID", "Initializing", "Error", e);
            }

            //define  delegates RunTaskRequest
            try
            {
                // If the constructor above threw, _AppRunTaskByTaskID is null. Reading the method
                // group then throws, and this catch logs it.
                _DelegateRunTaskRequest = _AppRunTaskByTaskID.RunTaskRequestcb;
                _DelegateContainer.RunTaskRequest = _DelegateRunTaskRequest;
            }
            catch (Exception e)
            {
                _DelegateContainer.DelegateLogError("Security Center Overview", "new DelegateRunTaskRequest", "setting", "Error", e);
            }

            // Assigned again outside the try, so the container holds whatever value
            // _DelegateRunTaskRequest ended up with, possibly null.
            _DelegateContainer.RunTaskRequest = _DelegateRunTaskRequest;
    
            // Ensure that the logging delegate is assigned; otherwise, no logging happens
            _DelegateContainer.DelegateLogError = _DelegateLogError;

            //Make sure button images are up to date
            StandardGraphicalFormatEngine.UpdateTaskButtonsEnabledStatus(_DelegateContainer, _StandardGraphicalFormatEngine, _AppRunTaskByTaskID);

            // Fingerprint control link
            deviceElement ctrlPair;
            // Each of the four rows pairs a device ID with its designer control and is stored
            // under the row's deviceLabel.
            ctrlPair = new deviceElement(eDEVICE_ID.TPM, userCtrlHardwareTPM);
            _DeviceTable.AddValue(ctrlPair.deviceLabel, ctrlPair);

            ctrlPair = new deviceElement(eDEVICE_ID.FINGERPRINT, userCtrlHardwareFingerprint);
            _DeviceTable.AddValue(ctrlPair.deviceLabel, ctrlPair);
            // The cast yields null if myUserControl is not a UserControlInstalledHardware. The
            // link wiring is then skipped; only the debug assert reports it.
            ctrlFingerprint = ctrlPair.myUserControl as UserControlInstalledHardware;
            Debug.Assert(ctrlFingerprint != null);
            if(ctrlFingerprint != null)
            {
                // The key is built from enum names, for example
                // "DevicesAndPersonalization.TOUCH_CONFIGURATION", and is looked up in the
                // graphical element table.
                ctrlFingerprint.LinkLabel = StandardGraphicalElement.GetText(_DelegateContainer, SecurityCenterControls.eUIScreens.eAllScreens, SecurityCenterControls.eScreenComponent.DevicesAndPersonalization.ToString() + "." + eTASK_ID.TOUCH_CONFIGURATION.ToString());
                ctrlFingerprint.LinkClicked += linkLabelFingerprint_LinkClicked;
            }

            ctrlPair = new deviceElement(eDEVICE_ID.SMARTCARD, userCtrlHardwareSmartcard);
            _DeviceTable.AddValue(ctrlPair.deviceLabel, ctrlPair);

            ctrlPair = new deviceElement(eDEVICE_ID.CONTACTLESS_SMARTCARD, userCtrlHardwareContactless);
            _DeviceTable.AddValue(ctrlPair.deviceLabel, ctrlPair);

            // Same key scheme as the fingerprint link, here ending in ".SECURITY_CONFIG".
            linkLabelRunSecurityConfigWizard.Text = StandardGraphicalElement.GetText(_DelegateContainer, SecurityCenterControls.eUIScreens.eAllScreens, SecurityCenterControls.eScreenComponent.DevicesAndPersonalization.ToString() + "." + eTASK_ID.SECURITY_CONFIG.ToString());

            //load resources.
            groupBoxInstalledDevices.Text = Resource2Strings.GroupBoxInstalled;


            // Set Text for Devices being Managed
            label1.Text = Resource2Strings.TitleSecurityCenterOverview;
               // Texts come from resources after layout setup, so the localized strings replace
               // whatever the designer resources applied.
               labelInformationText.Text = Resource2Strings.SecOverviewStrL1;
               linkLabel1.Text = Resource2Strings.ManageSecurityButtonString;

        
             // Issue 129552,125368,125307    
        // Reversal of Issue 122989,123516,126111  localization fix :right-to-left languages   
            if (Thread.CurrentThread.CurrentCulture.TextInfo.IsRightToLeft)
            {
                // Set on both this control and the content table so the button row also mirrors.
                RightToLeft = RightToLeft.Yes;
                tableLayoutPanelContent.RightToLeft = RightToLeft.Yes;  
            }

            #region Standard postInitialize code for all UserControls
            // Issue 153178,153180,153168:  This is the right-most flow panel of the entire control and needs a scroll bar.
            Utility.ShowScrollbarIfNeeded(tableLayoutPanel2, tableLayoutPanel2);

            // Issue 153158:  The title wordwraps better it is a much shorter string using a hardcodedMaxWidth instead of ClientSize.Width.
            Utility.AdjustGroupboxIfTitleWraps(groupBoxInstalledDevices);
             #endregion Standard postInitialize code for all UserControls
           
        }
        
        /// <summary>
        /// Paired with ResumeLayout in UIOnQueryStatusEnd, so layout is held off while a burst of
        /// status events updates many rows.
        /// </summary>
        private void UIOnQueryStatusBegin()
        {
            SuspendLayout();
        }

        /// <summary>
        /// Update UI on the completion of status query by hiding the progress bar
        /// </summary>
        private void UIOnQueryStatusEnd()
        {
            // Passing true lays out right away everything deferred since UIOnQueryStatusBegin,
            // before the progress control is hidden and the control repaints.
            ResumeLayout(true);
            userCtrlLoading.Visible = false;
            Update();
        }

        /// <summary>
        /// Update UI with current percent complete for arriving at all device status
        /// </summary>
        /// <param name="iPercentComplete"></param>
        private void UIQueryStatusPercentageChanged(object deviceServer, int iPercentComplete)
        {
            // If the loader is already hidden at 100%, the query has been handled, so a repeated
            // final report does nothing.
            if(iPercentComplete == 100 && !userCtrlLoading.Visible)
                return;

            // userCtrlLoading was added to Controls last, so it sits at the back of the z-order.
            // BringToFront is needed for it to cover the content.
            this.userCtrlLoading.PercentComplete = iPercentComplete;
            this.userCtrlLoading.Visible = true;
            this.userCtrlLoading.BringToFront();
            this.userCtrlLoading.Update();

            // On completion, all statuses are read at once and the loader is hidden.
            // RetrieveAllDevicesAndTasks also calls StartQueryStatus again before reading.
            if(iPercentComplete >= 100)
            {
                if(this.Visible)
                {
                    Thread.Sleep(100);  //  Keep processing to a minimum in case it is slow, e.g. Virtual Machine
                }
                RetrieveAllDevicesAndTasks();
                userCtrlLoading.Visible = false;
            }
        }

        /// <summary>
        /// Finds the top-level form and hooks its VisibleChanged and SizeChanged events. If no
        /// window handle exists yet, it starts a 3000 ms timer that calls this method again until
        /// one is found. It returns at once once _topControl is set, which stops
        /// ChangePollingStateIfNeeded from recursing back in.
        /// </summary>
        private void DCP_Init()
        {
            if(_topControl == null)
            {
                IntPtr ptrTopWindow = Process.GetCurrentProcess().MainWindowHandle;
                // Mono gives no process main window handle: take the window this control sits in.
                if(ptrTopWindow == IntPtr.Zero && TopLevelControl != null && TopLevelControl.IsHandleCreated)
                    ptrTopWindow = TopLevelControl.Handle;
                if(ptrTopWindow != IntPtr.Zero)
                {
                    // FromHandle returns null for a window not owned by this process's Forms, in
                    // which case nothing is hooked and no timer is started either.
                    _topControl = Control.FromHandle(ptrTopWindow) as Form;
                    if(_topControl != null)
                    {
                        // The form is found, so the retry timer is no longer needed.
                        if(_timerCheckForDCPWindow != null)
                        {
                            _timerCheckForDCPWindow.Stop();
                            _timerCheckForDCPWindow = null;
                        }

                        _topControl.VisibleChanged += TopLevelControl_VisibleChanged;
                        _topControl.SizeChanged += TopLevelControl_SizeChanged;
                        // Sets the mutex state from the form's current state, because no event
                        // will fire for a form already shown.
                        ChangePollingStateIfNeeded();
                    }
                }
                else
                {
                    // The null check keeps a second timer from being created on repeated calls.
                    if(_timerCheckForDCPWindow == null)
                    {
                        _timerCheckForDCPWindow = new System.Windows.Forms.Timer();
                        _timerCheckForDCPWindow.Interval = 3000;
                        _timerCheckForDCPWindow.Tick += _timerCheckForDCPWindow_Tick;
                        _timerCheckForDCPWindow.Enabled = true;
                    }
                }
            }
        }

        void _timerCheckForDCPWindow_Tick(object sender, EventArgs e)
        {
            DCP_Init();
        }
        
        /// <summary>
        /// Undoes DCP_Init: it stops any retry and unhooks the form events so the form does not
        /// call into this control after its handle is gone.
        /// </summary>
        private void DCP_Term()
        {
            // DCP_Init starts the retry timer again when a new handle is created.
            if(_timerCheckForDCPWindow != null)
            {
                _timerCheckForDCPWindow.Stop();
                _timerCheckForDCPWindow = null;
            }
            if(_topControl != null)
            {
                _topControl.VisibleChanged -= TopLevelControl_VisibleChanged;
                _topControl.SizeChanged -= TopLevelControl_SizeChanged;
                _topControl = null;
            }
        }

        /// <summary>
        /// Do extra initialization when control is added to top level window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Subscribed per handle and removed in OnHandleDestroyed, so a recreated handle does
            // not leave duplicate subscriptions.
            this.VisibleChanged += SecurityCenterTopLevelUserControl_VisibleChanged;

            // Pulls every current status once, since events sent before this point may have been
            // dropped when no handle existed.
            RetrieveAllDevicesAndTasks();

            DCP_Init();

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Do extra initialization when control is added to top level window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Runs before StopPolling so that no form event can restart polling during teardown.
            DCP_Term();

            this.VisibleChanged -= SecurityCenterTopLevelUserControl_VisibleChanged;

            StopPolling();

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Create a mutex (but not aquire it)
        /// </summary>
        private void StartPolling()
        {
            if(_mutexPollWhileActive == null)
            {
                try
                {
                    _mutexPollWhileActive = KernelSecurity.CreateMutex("BcmMutexOverview");
                    Trace.WriteLine("****** " + DateTime.Now.ToString("hh:mm:ss.fff")+" Polling MMF created ***************");
                }
                catch(Exception ex)
                {
                    Trace.WriteLine("Exception calling MMF.Create(): " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Close mutex 
        /// </summary>
        private void StopPolling()
        {

            if(_mutexPollWhileActive != null )
            {
                try
                {
                    _mutexPollWhileActive.Close();
                    _mutexPollWhileActive = null;
                    Trace.WriteLine("****** " + DateTime.Now.ToString("hh:mm:ss.fff")+" Polling MMF closed ***************");
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Exception calling MMF.Close(): " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Determine based on criteria whether or not to communicate with service.  Start or stop polling if the deisired
        /// state changes from the current state.
        /// </summary>
        private void ChangePollingStateIfNeeded()
        {
            // Makes sure the form is hooked before its state is read. With no form found, both
            // branches below are skipped and polling stays as it was.
            DCP_Init();

            if(_topControl != null &&
                _topControl.Visible &&
                _topControl.WindowState != FormWindowState.Minimized)
            {
                StartPolling();
            }
            else
            { 
                // Stops on hidden or minimized. For example, minimizing fires SizeChanged,
                // WindowState becomes Minimized, and the mutex is closed. Restoring fires
                // SizeChanged again and reopens it.
                if(_topControl != null  && 
                 ( !_topControl.Visible || _topControl.WindowState == FormWindowState.Minimized))
                {
                    StopPolling();
                }
           
            }

        }

        private void SecurityCenterTopLevelUserControl_VisibleChanged(object sender, EventArgs e)
        {
            ChangePollingStateIfNeeded();
        }

        private void TopLevelControl_VisibleChanged(object sender, EventArgs e)
        {
            ChangePollingStateIfNeeded();
        }

        private void TopLevelControl_SizeChanged(object sender, EventArgs e)
        {
            ChangePollingStateIfNeeded();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
             
            // Queued on the message loop so it runs after Load and pending messages. This gives
            // focus to the control and gives DCP_Init another chance to find the top window
            // without waiting for the timer.
            BeginInvoke((MethodInvoker) delegate { this.Focus(); DCP_Init(); });
        }

        /// <summary>
        /// Retrieve devices and tasks from service and apply to UI and hence tableOfDevicesAndStatus
        ///   For each device and task, check its state and call the appropriate device or task call back
        /// </summary>
        private void RetrieveAllDevicesAndTasks()
        {
            // Reads the status of every task and device value and pushes each through UpdateTask
            // and UpdateControl. Values without a row or slot are ignored there.
            statusServiceByMMF statusService = statusServiceByMMF.Instance;

            try
            {
                statusService.StartQueryStatus();
            }
            catch (ServiceNotRunningException)
            {
                // With no service running, the UI is left as it is.
                return;
            }
            catch (Exception ex)
            {
                // Other failures are logged, but the loop below still reads whatever statuses the
                // service has.
                _DelegateLogError("RetrieveAllDevicesAndTasks()", "StartQueryStatus failed", "StartQueryStatus", "Error", ex);
            }

            SuspendLayout();
            foreach (eTASK_ID taskid in Enum.GetValues(typeof(eTASK_ID)))
            {
                UpdateTask(taskid, statusService.getTaskStatus(taskid));
            }

            foreach (eDEVICE_ID devid in Enum.GetValues(typeof(eDEVICE_ID)))
            {
                UpdateControl(devid, statusService.getDeviceStatus(devid));
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Recursively initialize HelpProvider for SecurityCenter control and all children
        /// </summary>
        /// <param name="ctrl"></param>
        private void InitializeHelp(Control ctrl)
        {
            // Copies this control's navigator and keyword to each descendant, so F1 anywhere in
            // the tree opens the same help topic.
            helpProvider1.SetHelpNavigator(ctrl, helpProvider1.GetHelpNavigator(this));
            helpProvider1.SetHelpKeyword(ctrl, helpProvider1.GetHelpKeyword(this));

            helpProvider1.SetShowHelp(ctrl,true);
            // Exceptions while walking the children are swallowed, leaving the rest of that
            // subtree without help settings.
            try
            {
                foreach (Control child in ctrl.Controls)
                {
                    InitializeHelp(child);
                }
            }
            catch (Exception)
            {
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////
        //bridgecbErrorEvent is used to manage cross domain calls in the registry
        private void BridgecbErrorEvent(String location, String Object, String Action, String ErrorMessage, Exception ex)
        {
            // Forwards to the current log delegate, so the task runner logs through the same file
            // or no-op as this control.
            _DelegateLogError(location, Object, Action, ErrorMessage, ex);
        }
        /// <summary>
        /// these functions are callbacks from the Graphical Format Engine to enable and gather formatting information
        /// <see cref="StandardGraphicalFormatEngine.StandardGraphicalFormatEngine()"/>
        /// </summary>
        public StandardGraphicalElement delegateGetGraphicsElement(String elementName)
        {
            // Looks up by name and returns the indexer's result directly, so a missing name
            // behaves as TableofGraphicalComponents does.
            return _StandardGraphicalFormatEngine.TableofGraphicalComponents[elementName];
        }

        /// <summary>
        /// Returns false after logging on a null key, a null control, a lookup that throws, or a
        /// missing element. Otherwise it copies the element's Enabled flag onto the control and
        /// returns true.
        /// </summary>
        public bool delegateEnableControl(string elementKey, Control control)
        {
            if (elementKey == null)
            {
                _DelegateContainer.DelegateLogError("Viewer", "Enable Control callback", "Enable Control from Graphical Element", "Error: key is null", null);
                return false;
            }

            if (control == null)
            {
                _DelegateContainer.DelegateLogError("Viewer", "Enable Control callback", "Enable Control from Graphical Element", "Error: control is null", null);
                return false;
            }
            try
            {
                _graphicalElement = _StandardGraphicalFormatEngine.TableofGraphicalComponents[elementKey];
            }
            catch (Exception e)
            {
                _DelegateContainer.DelegateLogError("Viewer", "Enable Control callback", "Enable Control from Graphical Element", "Error: get descriptor exception, key ," + elementKey, e);
                return false;
            }
            if (_graphicalElement == null)
            {
                _DelegateContainer.DelegateLogError("Viewer", "Enable Control callback", "Enable Control from Graphical Element", "Error: descriptor not found, key ," + elementKey, null );
                return false;
            }
            control.Enabled = _graphicalElement.Enabled;
            return true;
        }
        private void GenericEventHandler(object sender, EventArgs e)
        {
            Focus(); 
        }

        /// <summary>
        /// Only Immediate mode changes anything. Each row is hidden when not present and shown
        /// otherwise. The outer panel is only ever made visible here, never hidden.
        /// </summary>
        private void UpdatePanelDeviceTable(UpdateMode updateMode)
        {
            //Updates display for the flowlayout panel 
            // local and external
            if (updateMode == UpdateMode.Immediate)
            {
                foreach (KeyValuePair<string, deviceElement> aDevice in _DeviceTable.GetValues())
                {
                    if (aDevice.Value.DeviceStatus != eDeviceStatus.DEVICE_NOT_PRESENT) 
                    {
                        flowLayoutPanelInstalledDevices.Visible = true; 
                    }
                    aDevice.Value.myUserControl.Visible = !(aDevice.Value.DeviceStatus == eDeviceStatus.DEVICE_NOT_PRESENT); 
                }
            }
        }

        /// <summary>
        /// Skips unknown devices and repeats of an already applied status. The first report for a
        /// row always applies, even when it matches the default. Immediate mode is chosen when a
        /// device appears or disappears: going from DEVICE_NOT_PRESENT to another status makes the
        /// row visible. A change between two present states only refreshes the row.
        /// </summary>
        public void UpdateControl(eDEVICE_ID device, eDeviceStatus status)
        {
            //Update the UI for a device
            UpdateMode updateMode;
            String Key = TableOfDevices.GetDeviceUniqueName(device);
            deviceElement aDevice = _DeviceTable.GetValue(Key);

            if (aDevice == null || (aDevice.initializedByServer && aDevice.DeviceStatus == status))
            {
                // Status is already correct - skip remainder of function
                return;
            }
            aDevice.initializedByServer = true;

            //test for updateMode
            if (aDevice.DeviceStatus == eDeviceStatus.DEVICE_NOT_PRESENT || status == eDeviceStatus.DEVICE_NOT_PRESENT)
            {
                updateMode = UpdateMode.Immediate;
            }
            else
            {
                updateMode = UpdateMode.LowPriority;
            }
            aDevice.RefreshStatus(status);
            UpdatePanelDeviceTable(updateMode);
        }

        /// <summary>
        /// Empty body; calls have no effect.
        /// </summary>
        public void AddListItem(string item)
        {
        }
       

        private void button1ManageSecurity_Click(object sender, EventArgs e)
        {
            RunSecurityManager();
        } 
        /// <summary>
        /// Starts the path from GetPathtoSecurityCenter as a separate process. An empty path makes
        /// Start throw, and the path is then logged. Dispose releases only the Process object; the
        /// started program keeps running.
        /// </summary>
        private void RunSecurityManager()
        {
           String path = GetPathtoSecurityCenter();
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo pInfo = new System.Diagnostics.ProcessStartInfo(path);
                p.StartInfo = pInfo;
                p.Start();
                p.Dispose();
            }
            catch (Exception ex)
            {
                _DelegateLogError("Security Center Overview Plugin", "buttons", "Run Security Center(RunTask)", "ERROR: at: " + path, ex);
            }
        } 
        private void linkLabel1_MouseClick(object sender, MouseEventArgs e)
        {
            RunSecurityManager();
        }

        // The security center app needs to run inside its own app domain;
        // touch and other native apps do not - the operating system wants to own them.
        public bool fnStartLocalAssembly()
        {
            ThreadPoolExecutor();
            return true;
        }

        public void ThreadPoolExecutor()
        {
            // Runs on a pool thread so the UI thread is not blocked while ExecuteAssembly waits
            // for the assembly to return.
            ThreadPool.QueueUserWorkItem(ExecuteSecurityCenterAssembly);
        }

        /// <summary>
        /// Runs on a thread-pool thread and executes the security center assembly inside its own
        /// AppDomain, as the comment on fnStartLocalAssembly requires. The domain is unloaded when
        /// the assembly returns; a failure, such as a missing AppPath, is logged with the path tried.
        /// </summary>
        private void ExecuteSecurityCenterAssembly(object state)
        {
            String sPath = String.Empty;
            try
            {
                // A reused pool thread keeps the name given here, and a name can be set only once.
                if (Thread.CurrentThread.Name != "Security Center")
                    Thread.CurrentThread.Name = "Security Center";
                _otherDomain = AppDomain.CreateDomain("Security Center");
                sPath = GetPathtoSecurityCenter();
                _otherDomain.ExecuteAssembly(sPath);
                // Reached only after the assembly's entry point returns. If anything above throws,
                // the catch runs and this line is skipped.
                AppDomain.Unload(_otherDomain);
            }
            catch (Exception ex)
            {
                _DelegateLogError("Security Center Overview Plugin", "fnStartLocalAssembly", "Run Security Center(ExecuteAssembly)", "ERROR: at: " + sPath, ex);
            }
        }
        /// <summary>
        /// Returns the AppPath value under the USC key. It returns String.Empty when the key, its
        /// values or AppPath are missing, or when the key cannot be read.
        /// </summary>
        private static String GetPathtoSecurityCenter()
        {
            ArrayList Apppath = new ArrayList();
            try
            {
                RegistryKey start = Registry.LocalMachine;
                string key = @"SOFTWARE\Dell\DellControlPoint\USC";
                RegistryKey key2 = start.OpenSubKey(key);

                if (key2 != null && key2.ValueCount != 0)
                {
                    string[] valueNames = key2.GetValueNames();
                    for (int i = 0; i < key2.ValueCount; i++)
                    {
                        if (valueNames[i] == "AppPath")
                        {
                            Apppath.Add(key2.GetValue(valueNames[i]));
                            break;
                        }
                    }
                }
                if (key2 != null)
                    key2.Close();
            }

            catch (Exception)
            {
                return String.Empty;
            }
            if (Apppath.Count == 0)
            {
                return String.Empty;
            }
            return Apppath[0].ToString();
        }
        // ************************************************************ //
        //
        // Status call backs  UI layer calls back here
        //
        // ************************************************************ //
        public void UIDeviceStatusCallBack(object theDeviceServer, DeviceInfoEventArgs ev)
        {
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    DeviceStatusDelegate2 sd = new DeviceStatusDelegate2(UIDeviceStatusCallBack);
                    this.Invoke(sd, new object[] { theDeviceServer, ev });
                }
                return;
            }

            Debug.Assert(ev != null);
            // NONE is not a real device, so it is logged and not applied.
            if (ev.DeviceID == eDEVICE_ID.NONE)
            {
                _DelegateLogError("Security Center Overview Plugin", "UIStatus Callback", "Reporting Status", "ERROR: device ID: NONE", null);
                return;
            }

            UpdateControl(ev.DeviceID, ev.DeviceStatus);
        }

        /// <summary>
        /// Same marshalling rule as the device callback. Events arriving before a handle exists are
        /// dropped, and OnHandleCreated fills the gap by reading all statuses.
        /// </summary>
        public void UITaskStatusCallBack(object theTaskServer, TaskInfoEventArgs ev)
        {
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    TaskStatusDelegate2 sd = new TaskStatusDelegate2(UITaskStatusCallBack);
                    this.Invoke(sd, new object[] { theTaskServer, ev });
                }
                return;
            }
            UpdateTask(ev.TaskID, ev.TaskStatus);
        }

        /// <summary>
        /// Enabled means NOT_DONE or PARTIAL, except that SECURITY_CONFIG is always enabled.
        /// TOUCH_CONFIGURATION keeps the computed value. The enum value is used as the slot index,
        /// and only values from 1 to one below the maximum are dispatched. For example, a task with
        /// value 3 calls slot 3 if a delegate is registered there, while value 0 is never
        /// dispatched.
        /// </summary>
        private void UpdateTask(eTASK_ID taskID, eTASK_STATUS status)
        {
            bool enableStatus = status == eTASK_STATUS.TASK_NOT_DONE || status == eTASK_STATUS.TASK_PARTIAL;
            
            switch (taskID)
            {
                case eTASK_ID.SECURITY_CONFIG:
                    enableStatus = true;
                    break;

                case eTASK_ID.TOUCH_CONFIGURATION:
                    break;
            }

            int tasknumber = (int)taskID;
            if (tasknumber > 0 && tasknumber < _DelegateContainer.maxNumberofDelegatesEnableTasks)
            {
                if (_DelegateContainer.ArrayOfDelegatesEnableTasks[tasknumber] != null )
                {
                    try
                    {
                        // A throwing delegate is logged with the task ID and does not stop later
                        // updates.
                        _DelegateContainer.ArrayOfDelegatesEnableTasks[tasknumber](status, enableStatus);
                    }
                    catch (Exception ex)
                    { 
                    _DelegateContainer.DelegateLogError("Security Center Overview", "UpdateTask", "Invoke Enable Control", "Error: Array of Delegates TaskId: " + taskID  , ex); 
                    }
                    
                }
            }
        }

        /// <summary>
        /// Empty body; calls have no effect.
        /// </summary>
        public void ClosingNotice()
        {
        }

        private void linkLabelRunSecurityConfigWizard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if(_DelegateContainer != null)
            {
                // Calls RunTaskRequest without a null check. If the constructor could not obtain
                // it, the call throws.
                _DelegateContainer.RunTaskRequest(eTASK_ID.SECURITY_CONFIG, null);
            }
        }

        private void linkLabelFingerprint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if(_DelegateContainer != null)
            {
                _DelegateContainer.RunTaskRequest(eTASK_ID.TOUCH_CONFIGURATION, null);
            }
        }

        /// <summary>
        /// Removes the same five status handlers that the constructor added. Any failure reaching
        /// the service is ignored so disposal always finishes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The status service outlives this control; stop it calling into a disposed one.
                try
                {
                    statusServiceByMMF instance = statusServiceByMMF.Instance;
                    instance.OnDeviceStatusChanged -= UIDeviceStatusCallBack;
                    instance.OnTaskStatusChanged -= UITaskStatusCallBack;
                    instance.OnQueryStatusPercentageChanged -= UIQueryStatusPercentageChanged;
                    instance.OnQueryStatusBegin -= UIOnQueryStatusBegin;
                    instance.OnQueryStatusEnd -= UIOnQueryStatusEnd;
                }
                catch
                {
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Both end-cap panels and the middle link start the security
        /// manager. The four device rows are added to the installed-devices panel in the order TPM,
        /// fingerprint, smart card, contactless. The loading control is added last, so it is at the
        /// back until brought to front.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SecurityCenterTopLevelUserControl));
            this.label1 = new Label();
            this.helpProvider1 = new HelpProvider();
            this.panelButtonRight = new Panel();
            this.panelButtonLeft = new Panel();
            this.panelButtonMiddle = new Panel();
            this.linkLabel1 = new LinkLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanelContent = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.labelInformationText = new Label();
            this.groupBoxInstalledDevices = new GroupBox();
            this.flowLayoutPanelInstalledDevices = new FlowLayoutPanel();
            this.linkLabelRunSecurityConfigWizard = new LinkLabel();
            this.userCtrlHardwareTPM = new UserControlInstalledHardware();
            this.userCtrlHardwareFingerprint = new UserControlInstalledHardware();
            this.userCtrlHardwareSmartcard = new UserControlInstalledHardware();
            this.userCtrlHardwareContactless = new UserControlInstalledHardware();
            this.userCtrlLoading = new UserCtrlLoading();
            this.panelButtonMiddle.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxInstalledDevices.SuspendLayout();
            this.flowLayoutPanelInstalledDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.MinimumSize = new Size(380, 18);
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, (bool)resources.GetObject("label1.ShowHelp"));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // panelButtonRight
            // 
            this.panelButtonRight.BackColor = Color.Transparent;
            this.panelButtonRight.BackgroundImage = Resource1.bluebutton_right_endcap;
            resources.ApplyResources(this.panelButtonRight, "panelButtonRight");
            this.panelButtonRight.Cursor = Cursors.Hand;
            this.panelButtonRight.Name = "panelButtonRight";
            this.helpProvider1.SetShowHelp(this.panelButtonRight, (bool)resources.GetObject("panelButtonRight.ShowHelp"));
            this.panelButtonRight.Click += new EventHandler(this.button1ManageSecurity_Click);
            // 
            // panelButtonLeft
            // 
            this.panelButtonLeft.BackColor = Color.Transparent;
            this.panelButtonLeft.BackgroundImage = Resource1.bluebutton_left_endcap;
            resources.ApplyResources(this.panelButtonLeft, "panelButtonLeft");
            this.panelButtonLeft.Cursor = Cursors.Hand;
            this.panelButtonLeft.Name = "panelButtonLeft";
            this.helpProvider1.SetShowHelp(this.panelButtonLeft, (bool)resources.GetObject("panelButtonLeft.ShowHelp"));
            this.panelButtonLeft.Click += new EventHandler(this.button1ManageSecurity_Click);
            // 
            // panelButtonMiddle
            // 
            resources.ApplyResources(this.panelButtonMiddle, "panelButtonMiddle");
            this.panelButtonMiddle.BackColor = Color.Transparent;
            this.panelButtonMiddle.BackgroundImage = Resource1.bluebutton_midsection37px;
            this.panelButtonMiddle.Controls.Add(this.linkLabel1);
            this.panelButtonMiddle.MaximumSize = new Size(0, 24);
            this.panelButtonMiddle.Name = "panelButtonMiddle";
            this.helpProvider1.SetShowHelp(this.panelButtonMiddle, (bool)resources.GetObject("panelButtonMiddle.ShowHelp"));
            // 
            // linkLabel1
            // 
            this.linkLabel1.AccessibleRole = AccessibleRole.PushButton;
            this.linkLabel1.ActiveLinkColor = Color.White;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Cursor = Cursors.Hand;
            this.linkLabel1.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabel1.LinkColor = Color.White;
            this.linkLabel1.MinimumSize = new Size(80, 24);
            this.linkLabel1.Name = "linkLabel1";
            this.helpProvider1.SetShowHelp(this.linkLabel1, (bool)resources.GetObject("linkLabel1.ShowHelp"));
            this.linkLabel1.TabStop = true;
            this.linkLabel1.MouseClick += new MouseEventHandler(this.linkLabel1_MouseClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelButtonMiddle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelButtonLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelButtonRight, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider1.SetShowHelp(this.tableLayoutPanel1, (bool)resources.GetObject("tableLayoutPanel1.ShowHelp"));
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanelContent, "tableLayoutPanelContent");
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.helpProvider1.SetShowHelp(this.tableLayoutPanelContent, (bool)resources.GetObject("tableLayoutPanelContent.ShowHelp"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = Color.FromArgb(255, 255, 192);
            this.flowLayoutPanel1.MaximumSize = new Size(392, 282);
            this.flowLayoutPanel1.MinimumSize = new Size(392, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.helpProvider1.SetShowHelp(this.flowLayoutPanel1, (bool)resources.GetObject("flowLayoutPanel1.ShowHelp"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this.labelInformationText, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBoxInstalledDevices, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.linkLabelRunSecurityConfigWizard, 0, 1);
            this.tableLayoutPanel2.MaximumSize = new Size(392, 279);
            this.tableLayoutPanel2.MinimumSize = new Size(392, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider1.SetShowHelp(this.tableLayoutPanel2, (bool)resources.GetObject("tableLayoutPanel2.ShowHelp"));
            // 
            // labelInformationText
            // 
            resources.ApplyResources(this.labelInformationText, "labelInformationText");
            this.labelInformationText.BackColor = Color.Transparent;
            this.labelInformationText.MaximumSize = new Size(380, 0);
            this.labelInformationText.Name = "labelInformationText";
            this.helpProvider1.SetShowHelp(this.labelInformationText, (bool)resources.GetObject("labelInformationText.ShowHelp"));
            this.labelInformationText.UseCompatibleTextRendering = true;
            this.labelInformationText.UseMnemonic = false;
            // 
            // groupBoxInstalledDevices
            // 
            resources.ApplyResources(this.groupBoxInstalledDevices, "groupBoxInstalledDevices");
            this.groupBoxInstalledDevices.BackColor = Color.Transparent;
            this.groupBoxInstalledDevices.Controls.Add(this.flowLayoutPanelInstalledDevices);
            this.groupBoxInstalledDevices.MaximumSize = new Size(387, 0);
            this.groupBoxInstalledDevices.Name = "groupBoxInstalledDevices";
            this.helpProvider1.SetShowHelp(this.groupBoxInstalledDevices, (bool)resources.GetObject("groupBoxInstalledDevices.ShowHelp"));
            this.groupBoxInstalledDevices.TabStop = false;
            // 
            // flowLayoutPanelInstalledDevices
            // 
            resources.ApplyResources(this.flowLayoutPanelInstalledDevices, "flowLayoutPanelInstalledDevices");
            this.flowLayoutPanelInstalledDevices.BackColor = Color.Transparent;
            this.flowLayoutPanelInstalledDevices.Controls.Add(this.userCtrlHardwareTPM);
            this.flowLayoutPanelInstalledDevices.Controls.Add(this.userCtrlHardwareFingerprint);
            this.flowLayoutPanelInstalledDevices.Controls.Add(this.userCtrlHardwareSmartcard);
            this.flowLayoutPanelInstalledDevices.Controls.Add(this.userCtrlHardwareContactless);
            this.flowLayoutPanelInstalledDevices.Name = "flowLayoutPanelInstalledDevices";
            this.helpProvider1.SetShowHelp(this.flowLayoutPanelInstalledDevices, (bool)resources.GetObject("flowLayoutPanelInstalledDevices.ShowHelp"));
            // 
            // linkLabelRunSecurityConfigWizard
            // 
            resources.ApplyResources(this.linkLabelRunSecurityConfigWizard, "linkLabelRunSecurityConfigWizard");
            this.linkLabelRunSecurityConfigWizard.BackColor = Color.Transparent;
            this.linkLabelRunSecurityConfigWizard.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.linkLabelRunSecurityConfigWizard.MaximumSize = new Size(380, 0);
            this.linkLabelRunSecurityConfigWizard.Name = "linkLabelRunSecurityConfigWizard";
            this.helpProvider1.SetShowHelp(this.linkLabelRunSecurityConfigWizard, (bool)resources.GetObject("linkLabelRunSecurityConfigWizard.ShowHelp"));
            this.linkLabelRunSecurityConfigWizard.UseCompatibleTextRendering = true;
            this.linkLabelRunSecurityConfigWizard.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelRunSecurityConfigWizard_LinkClicked);
            // 
            // userCtrlHardwareTPM
            // 
            resources.ApplyResources(this.userCtrlHardwareTPM, "userCtrlHardwareTPM");
            this.userCtrlHardwareTPM.BackColor = Color.Transparent;
            this.userCtrlHardwareTPM.DeviceLabel = "_TPM";
            this.userCtrlHardwareTPM.DeviceStatus = "Setup Required";
            this.userCtrlHardwareTPM.Image = null;
            this.userCtrlHardwareTPM.MaximumSize = new Size(365, 0);
            this.userCtrlHardwareTPM.MinimumSize = new Size(365, 0);
            this.userCtrlHardwareTPM.Name = "userCtrlHardwareTPM";
            this.helpProvider1.SetShowHelp(this.userCtrlHardwareTPM, (bool)resources.GetObject("userCtrlHardwareTPM.ShowHelp"));
            // 
            // userCtrlHardwareFingerprint
            // 
            resources.ApplyResources(this.userCtrlHardwareFingerprint, "userCtrlHardwareFingerprint");
            this.userCtrlHardwareFingerprint.DeviceLabel = "_Fingerprint";
            this.userCtrlHardwareFingerprint.DeviceStatus = "Setup Required";
            this.userCtrlHardwareFingerprint.Image = null;
            this.userCtrlHardwareFingerprint.MaximumSize = new Size(365, 0);
            this.userCtrlHardwareFingerprint.MinimumSize = new Size(365, 0);
            this.userCtrlHardwareFingerprint.Name = "userCtrlHardwareFingerprint";
            this.helpProvider1.SetShowHelp(this.userCtrlHardwareFingerprint, (bool)resources.GetObject("userCtrlHardwareFingerprint.ShowHelp"));
            // 
            // userCtrlHardwareSmartcard
            // 
            resources.ApplyResources(this.userCtrlHardwareSmartcard, "userCtrlHardwareSmartcard");
            this.userCtrlHardwareSmartcard.DeviceLabel = "_Smart Card";
            this.userCtrlHardwareSmartcard.DeviceStatus = "Setup Required";
            this.userCtrlHardwareSmartcard.Image = null;
            this.userCtrlHardwareSmartcard.MaximumSize = new Size(365, 0);
            this.userCtrlHardwareSmartcard.MinimumSize = new Size(365, 0);
            this.userCtrlHardwareSmartcard.Name = "userCtrlHardwareSmartcard";
            this.helpProvider1.SetShowHelp(this.userCtrlHardwareSmartcard, (bool)resources.GetObject("userCtrlHardwareSmartcard.ShowHelp"));
            // 
            // userCtrlHardwareContactless
            // 
            resources.ApplyResources(this.userCtrlHardwareContactless, "userCtrlHardwareContactless");
            this.userCtrlHardwareContactless.DeviceLabel = "_Contactless Smart Card";
            this.userCtrlHardwareContactless.DeviceStatus = "Setup Required";
            this.userCtrlHardwareContactless.Image = null;
            this.userCtrlHardwareContactless.MaximumSize = new Size(365, 0);
            this.userCtrlHardwareContactless.MinimumSize = new Size(365, 0);
            this.userCtrlHardwareContactless.Name = "userCtrlHardwareContactless";
            this.helpProvider1.SetShowHelp(this.userCtrlHardwareContactless, (bool)resources.GetObject("userCtrlHardwareContactless.ShowHelp"));
            // 
            // userCtrlLoading
            // 
            this.userCtrlLoading.BackColor = Color.Transparent;
            resources.ApplyResources(this.userCtrlLoading, "userCtrlLoading");
            this.userCtrlLoading.MinimumSize = new Size(350, 150);
            this.userCtrlLoading.Name = "userCtrlLoading";
            this.helpProvider1.SetShowHelp(this.userCtrlLoading, (bool)resources.GetObject("userCtrlLoading.ShowHelp"));
            // 
            // SecurityCenterTopLevelUserControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = Resource1.bkgrd_X_0_660_rightZone3Cropped;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanelContent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userCtrlLoading);
            this.DoubleBuffered = true;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this.Name = "SecurityCenterTopLevelUserControl";
            this.helpProvider1.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.panelButtonMiddle.ResumeLayout(false);
            this.panelButtonMiddle.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxInstalledDevices.ResumeLayout(false);
            this.groupBoxInstalledDevices.PerformLayout();
            this.flowLayoutPanelInstalledDevices.ResumeLayout(false);
            this.flowLayoutPanelInstalledDevices.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
