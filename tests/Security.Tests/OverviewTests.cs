using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Security_Center_Overview;
using SecurityCenterControls;
using Status_Lib;
using StatusInterfaces;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The Security Center Overview control in a window, as a host shows it (needs a display).
	/// Each test sets up the status file and registry values it needs and removes them after.
	/// </summary>
	public sealed class OverviewTests : IDisposable
	{
		/// <summary>
		/// Deleted by the constructor so each test reads only its own log entries.
		/// </summary>
		static readonly string Log = Path.Combine(Path.GetTempPath(), "SecurityManagerOverview.ErrorLog.txt");
		/// <summary>
		/// A new Guid per test keeps scripts and markers of different tests apart.
		/// </summary>
		readonly string work = Path.Combine(Path.GetTempPath(), "overview-" + Guid.NewGuid().ToString("N"));
		Form form;
		SecurityCenterTopLevelUserControl control;

		public OverviewTests()
		{
			Directory.CreateDirectory(work);
			File.Delete(Log);
			File.WriteAllText(statusServiceByMMF.StatusFile, "TPM=DEVICE_READY\nFINGERPRINT=DEVICE_SETUP_REQUIRED\n");
		}

		public void Dispose()
		{
			if (form != null)
				form.Dispose();
			// With false, a key the test never created is no error.
			Registry.LocalMachine.DeleteSubKeyTree(AppRunTaskByTaskID.TasksKey, false);
			Registry.LocalMachine.DeleteSubKeyTree(AppPathKey(), false);
			File.Delete(statusServiceByMMF.StatusFile);
			Directory.Delete(work, true);
		}

		/// <summary>The key that GetPathtoSecurityCenter reads AppPath from, as the control names it.</summary>
		static string AppPathKey()
		{
			// Scans the body for each string-load instruction, resolves its four-byte token
			// through the module and returns the first string starting with SOFTWARE; i + 4 <
			// Length keeps the token inside the array.
			MethodInfo method = typeof(SecurityCenterTopLevelUserControl).GetMethod("GetPathtoSecurityCenter", BindingFlags.NonPublic | BindingFlags.Static);
			byte[] il = method.GetMethodBody().GetILAsByteArray();
			for (int i = 0; i + 4 < il.Length; i++)
				if (il[i] == 0x72 && il[i + 4] == 0x70)
				{
					string text = method.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
					if (text.StartsWith("SOFTWARE"))
						return text;
				}
			throw new InvalidOperationException("no key in GetPathtoSecurityCenter");
		}

		void Open()
		{
			form = new Form();
			control = new SecurityCenterTopLevelUserControl { Dock = DockStyle.Fill };
			form.Controls.Add(control);
			form.Show();
			// Half a second of pumping lets the window load and its first status query finish.
			Pump(() => false, 500);
		}

		T Find<T>(string name) where T : Control
		{
			return (T)control.Controls.Find(name, true)[0];
		}

		static void Pump(Func<bool> done, int milliseconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < milliseconds)
			{
				// DoEvents runs queued messages on this thread, including invokes from the poll
				// timer; a timeout is not reported, so callers recheck their condition.
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>A program that writes its arguments to the file named by the result.</summary>
		string Script(string name)
		{
			string script = Path.Combine(work, name + ".sh"), marker = Path.Combine(work, name + ".ran");
			File.WriteAllText(script, "#!/bin/sh\necho \"ran $*\" > '" + marker + "'\n");
			// The mode change lets the control start the script directly; with no arguments Trim
			// leaves the marker as just "ran".
			Process.Start("chmod", "+x '" + script + "'").WaitForExit();
			return script;
		}

		string Ran(string name)
		{
			return WrittenText(Path.Combine(work, name + ".ran"));
		}

		/// <summary>The text of a file that another process writes, once written.</summary>
		static string WrittenText(string path)
		{
			// Waits up to ten seconds for a non-empty file and returns null if it never comes.
			Pump(() => File.Exists(path) && new FileInfo(path).Length > 0, 10000);
			return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
		}

		static void Invoke(Control target, string method, EventArgs e)
		{
			// Calls a protected handler such as OnClick by reflection, matched by the exact
			// EventArgs type.
			target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
		}

		static void SetTasks(params string[] namesAndPrograms)
		{
			// Arguments come in pairs: a task name as the value name, then its program as the
			// value.
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppRunTaskByTaskID.TasksKey))
				for (int i = 0; i < namesAndPrograms.Length; i += 2)
					key.SetValue(namesAndPrograms[i], namesAndPrograms[i + 1]);
		}

		static void SetAppPath(string path)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppPathKey()))
				key.SetValue("AppPath", path);
		}

		static string LogText()
		{
			return File.Exists(Log) ? File.ReadAllText(Log) : "";
		}

		[Fact]
		public void PresentDevicesAreShownWithTheirStatusAndAbsentOnesHidden()
		{
			Open();

			Assert.True(Find<UserControlInstalledHardware>("userCtrlHardwareTPM").Visible);
			// DEVICE_READY shows as "Ready"; smart card and contactless have no line and stay
			// hidden.
			Assert.Equal("Ready", Find<UserControlInstalledHardware>("userCtrlHardwareTPM").DeviceStatus);
			Assert.True(Find<UserControlInstalledHardware>("userCtrlHardwareFingerprint").Visible);
			Assert.False(Find<UserControlInstalledHardware>("userCtrlHardwareSmartcard").Visible);
			Assert.False(Find<UserControlInstalledHardware>("userCtrlHardwareContactless").Visible);
			Assert.False(Find<UserCtrlLoading>("userCtrlLoading").Visible);
			Assert.Equal("Manage Security", Find<LinkLabel>("linkLabel1").Text);
		}

		[Fact]
		public void WithoutTheStatusServiceTheLoadingViewStaysAndTheRowsAreUntouched()
		{
			File.Delete(statusServiceByMMF.StatusFile);
			Open();

			Assert.True(Find<UserCtrlLoading>("userCtrlLoading").Visible);
			// With no status file the query fails, so this row keeps its initial status text.
			Assert.Equal("Setup Required", Find<UserControlInstalledHardware>("userCtrlHardwareSmartcard").DeviceStatus);
		}

		[Fact]
		public void DeviceEventFromAnotherThreadUpdatesItsRowAndOneForNoneIsOnlyLogged()
		{
			Open();
			UserControlInstalledHardware smartcard = Find<UserControlInstalledHardware>("userCtrlHardwareSmartcard");
			// The poll timer finds the new line within a second or two because the window shows.
			File.AppendAllText(statusServiceByMMF.StatusFile, "SMARTCARD=DEVICE_READY\n");
			Pump(() => smartcard.Visible, 5000);
			// The NONE event comes from a pool thread; pumping while waiting lets a call the
			// control marshals here run, so a completed task with no exception means it neither
			// hung nor threw.
			Task raised = Task.Run(() => control.UIDeviceStatusCallBack(null, new DeviceInfoEventArgs(eDEVICE_ID.NONE, eDeviceStatus.DEVICE_NOT_PRESENT)));
			Pump(() => raised.IsCompleted, 10000);
			Assert.True(raised.IsCompleted);
			Assert.Null(raised.Exception);

			Assert.True(smartcard.Visible);
			Assert.Equal("Ready", smartcard.DeviceStatus);
			Assert.True(Find<UserControlInstalledHardware>("userCtrlHardwareTPM").Visible);
			Assert.Contains("ERROR: device ID: NONE", LogText());
		}

		[Fact]
		public void ManageSecurityStartsTheAppPathProgramAndLogsThePathTriedWhenNoneIsSet()
		{
			SetAppPath(Script("manager"));
			Open();

			Invoke(Find<Panel>("panelButtonRight"), "OnClick", EventArgs.Empty);
			Assert.Equal("ran", Ran("manager"));

			// Without the AppPath key the left panel's start fails and the log shows an empty
			// path.
			Registry.LocalMachine.DeleteSubKeyTree(AppPathKey());
			Invoke(Find<Panel>("panelButtonLeft"), "OnClick", EventArgs.Empty);
			Assert.Contains("Run Security Center(RunTask)\tERROR: at: \t", LogText());
		}

		[Fact]
		public void WizardLinkRunsSecurityConfigAndFingerprintLinkRunsTouchConfiguration()
		{
			SetTasks("SECURITY_CONFIG", Script("wizard"), "TOUCH_CONFIGURATION", Script("touch"));
			Open();

			Invoke(Find<LinkLabel>("linkLabelRunSecurityConfigWizard"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
			Assert.Equal("ran", Ran("wizard"));

			UserControlInstalledHardware fingerprint = Find<UserControlInstalledHardware>("userCtrlHardwareFingerprint");
			Assert.Equal("Set up fingerprint log on", fingerprint.LinkLabel);
			LinkLabel link = null;
			foreach (Control child in fingerprint.Controls)
				link = child as LinkLabel ?? link;
			Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
			Assert.Equal("ran", Ran("touch"));
		}

		[Fact]
		public void MissingTaskListIsLoggedAndATaskWithoutProgramIsLoggedWhenRun()
		{
			Open();
			// No task key exists in this test, so loading the task list fails at open.
			Assert.Contains("Error: Failed to Initialize Registry Task List", LogText());

			Invoke(Find<LinkLabel>("linkLabelRunSecurityConfigWizard"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
			Assert.Contains("Run task SECURITY_CONFIG\tError: cannot start: ", LogText());

			form.Dispose();
			File.Delete(Log);
			// A directory in the log file's place makes every log write fail; the control must
			// still open and show status.
			Directory.CreateDirectory(Log);
			try
			{
				Open();
				Assert.Equal("Ready", Find<UserControlInstalledHardware>("userCtrlHardwareTPM").DeviceStatus);
			}
			finally
			{
				Directory.Delete(Log);
			}
		}

		[Fact]
		public void EnableControlCopiesTheElementsEnabledAndRefusesANullOrUnknownKey()
		{
			SetTasks("SECURITY_CONFIG", Script("wizard"));
			Open();
			Button wizard = new Button(), touch = new Button();

			// A known task returns true and copies whether it has a program: the wizard has one,
			// touch has none.
			Assert.True(control.delegateEnableControl("DevicesAndPersonalization.SECURITY_CONFIG", wizard));
			Assert.True(wizard.Enabled);
			Assert.True(control.delegateEnableControl("DevicesAndPersonalization.TOUCH_CONFIGURATION", touch));
			Assert.False(touch.Enabled);
			Assert.False(control.delegateEnableControl(null, wizard));
			Assert.False(control.delegateEnableControl("DevicesAndPersonalization.NO_SUCH_TASK", wizard));
			Assert.Contains("Error: key is null", LogText());
		}

		[Fact]
		public void StartLocalAssemblyRunsTheAppPathAssemblyInItsOwnAppDomain()
		{
			string marker = Path.Combine(work, "assembly.ran"), exe = Path.Combine(work, "manager.exe");
			CompilerParameters options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
			CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
				"class P { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", System.AppDomain.CurrentDomain.FriendlyName); } }");
			Assert.Empty(built.Errors);
			Open();
			Assert.True(control.fnStartLocalAssembly());
			// Before AppPath is set the call still returns true and the failure is logged later,
			// so the test waits for it.
			Pump(() => LogText().Contains("Run Security Center(ExecuteAssembly)\tERROR: at: \t"), 10000);
			Assert.Contains("Run Security Center(ExecuteAssembly)\tERROR: at: \t", LogText());

			SetAppPath(exe);
			Assert.True(control.fnStartLocalAssembly());
			Assert.Equal("Security Center", WrittenText(marker));
		}

		[Fact]
		public void StatusChangesReachTheRowsOnlyWhileTheTopWindowShows()
		{
			Open();
			UserControlInstalledHardware tpm = Find<UserControlInstalledHardware>("userCtrlHardwareTPM");
			Assert.Equal("Ready", tpm.DeviceStatus);

			// Hiding the window drops the polling mutex; 2.5 seconds covers more than two poll
			// ticks without the change arriving.
			form.Hide();
			Pump(() => false, 200);
			File.WriteAllText(statusServiceByMMF.StatusFile, "TPM=DEVICE_SETUP_REQUIRED\n");
			Pump(() => false, 2500);
			Assert.Equal("Ready", tpm.DeviceStatus);

			// Showing it again lets the next poll report setup required, and the fingerprint line,
			// gone from the rewritten file, hides its row.
			form.Show();
			Pump(() => tpm.DeviceStatus != "Ready", 5000);
			Assert.Equal("Setup Required", tpm.DeviceStatus);
			Assert.False(Find<UserControlInstalledHardware>("userCtrlHardwareFingerprint").Visible);
		}
	}
}
