/*
 * Runs the main proxy window. The constructor parses the service config, subscribes to the global,
 * connection and service events that the Dispose override in MainForm.Designer.cs unsubscribes,
 * and adds the download and upload diagram columns. Load syncs the menu checks, builds the
 * language list and starts a background thread that waits on named system events and forwards them
 * to the UI thread with Invoke and BeginInvoke. A one-second timer and each window activation
 * re-read settings that may have been changed from outside. Menu handlers write settings or
 * service config and then call Service.Reconfigure.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using System.Threading;
using System.IO;

namespace ProxyUI
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// These named auto-reset events are shared across processes, so any process that opens the
		/// same name can signal them. Setting one wakes WaitGlobalEvents once, to raise the window,
		/// show About, show registration or close the form.
		/// </summary>
		private static EventWaitHandle activateEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "ACTIVATE-D9B415698C184a97BF7A3332EFC5590B");
		private static EventWaitHandle closeEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "CLOSE-D9B415698C184a97BF7A3332EFC5590B");
		private static EventWaitHandle aboutEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "ABOUT-D9B415698C184a97BF7A3332EFC5590B");
		private static EventWaitHandle registerEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "REGISTER-D9B415698C184a97BF7A3332EFC5590B");
		/// <summary>
		/// This event is unnamed and local to the form. FormClosed sets it so that WaitGlobalEvents
		/// returns and the thread ends.
		/// </summary>
		private EventWaitHandle onExitEvent = new System.Threading.EventWaitHandle(false, EventResetMode.AutoReset);

		/// <summary>
		/// Created in the constructor but started only at the end of MainForm_Load, once the window
		/// handle exists that its Invoke calls need.
		/// </summary>
		private Thread eventThread;
		private ProxiesDialog proxiesDialog;
		private RulesDialog rulesDialog;
		private DiagramColumn downloadColumn;
		private DiagramColumn uploadColumn;
		/// <summary>
		/// Holds the checked language item so the next language click can uncheck it, which keeps a
		/// single check mark.
		/// </summary>
		private ToolStripMenuItem lastCheckLang;
		/// <summary>
		/// Holds the checked proxy menu item. FillProxies reassigns it on each rebuild, and
		/// proxyItem_Click compares against it to ignore clicks on the current proxy.
		/// </summary>
		private ToolStripMenuItem proxyItemChecked;
		private AboutDialog	aboutDialog;
		private RegistrationDialog registrationDialog;

		/// <summary>
		/// InitializeComponent must run before any control is touched. With ShowLogo set, the logo
		/// is shown and the Proxies and Rules buttons are removed and re-added at the end of the
		/// strip with right alignment.
		/// </summary>
		public MainForm()
		{
			Icon = ProxyUI.Properties.Resources.BeltaTro;
			InitializeComponent();
			eventThread = new Thread(new ThreadStart(WaitGlobalEvents));
			Globals.ServiceConfig.Parse();
			Globals.OnChanges += new Globals.ChangesDelegate(Globals_OnChanges);
			Globals.Service.Connections.OnChanges += new EventHandler(Connections_OnChanges);
			Globals.Service.Activated += new EventHandler(Service_Activated);
			Globals.Service.Deactivated += new EventHandler(Service_Deactivated);
			downloadColumn = diagram.AddColumn("Download", Color.Green);
            uploadColumn = diagram.AddColumn("Upload", Color.Red);
            SetHelpFile();
			if (Globals.Settings.ShowLogo)
			{
				tlLogo.Visible = true;
				toolStrip.Items.Remove(tbProxies);
				toolStrip.Items.Remove(tbRules);
				tbProxies.Alignment = ToolStripItemAlignment.Right;
				tbRules.Alignment = ToolStripItemAlignment.Right;
				toolStrip.Items.Add(tbProxies);
				toolStrip.Items.Add(tbRules);
			}
			Globals.Service.Update();
		}

		void Service_Activated(object sender, EventArgs e)
		{
			// The Registration item is hidden at design time and is shown only while
			// Protect.IsTrial is true.
			miRegistration.Visible = Protect.IsTrial;
			UpdateDisableStatus();
		}

		void Service_Deactivated(object sender, EventArgs e)
		{
			UpdateDisableStatus();
		}

		/// <summary>
		/// The waiting thread reads the static fields each time it builds its handle array, so a
		/// replaced handle takes effect from the next wait.
		/// </summary>
		public static EventWaitHandle ActivateEvent { get { return activateEvent; } set { activateEvent = value; } }
		public static EventWaitHandle CloseEvent { get { return closeEvent; } set { closeEvent = value; } }

		private void WaitGlobalEvents()
		{
			while (true)
			{
				// WaitAny returns the array index of a signalled handle, and the switch cases
				// follow that order. For example, aboutEvent returns 1. Invoke raises the window
				// synchronously, while BeginInvoke queues the dialog so this thread is not blocked
				// by ShowDialog.
				int index = WaitHandle.WaitAny(new EventWaitHandle[] { activateEvent, aboutEvent, registerEvent, closeEvent, onExitEvent });
				switch (index)
				{
					case 0:
						Invoke(new ThreadStart(ActivateWindow));
						break;
					case 1:
						Invoke(new ThreadStart(ActivateWindow));
						BeginInvoke(new EventHandler(miAbout_Click), new object[] { null, null });
						break;
					case 2:
						Invoke(new ThreadStart(ActivateWindow));
						BeginInvoke(new EventHandler(miRegistration_Click), new object[] { null, null });
						break;
					case 3:
						// Close runs on the UI thread and raises FormClosed, which sets
						// onExitEvent. The next WaitAny then returns 4 and the loop exits.
						Invoke(new ThreadStart(Close));
						break;
					case 4:
						return;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Attaching this thread's input to the foreground window's thread lets SetForegroundWindow
		/// take focus from another application. The attachment is removed once the window is
		/// raised.
		/// </summary>
		private void ActivateWindow()
		{
			IntPtr foreground_window = WinApi.GetForegroundWindow();

			// The return value of GetWindowThreadProcessId is the thread id of the foreground
			// window, and that thread id is what AttachThreadInput expects.
			int foreground_window_thread_process_id = WinApi.GetWindowThreadProcessId(foreground_window, IntPtr.Zero);
			int current_thread_id = WinApi.GetCurrentThreadId();

			WinApi.AttachThreadInput(current_thread_id, foreground_window_thread_process_id, true);

			Activate();
			if (WindowState == FormWindowState.Minimized)
				WinApi.ShowWindow(this.Handle, 9);
			BringToFront();
			WinApi.SetForegroundWindow(this.Handle);

			WinApi.AttachThreadInput(current_thread_id, foreground_window_thread_process_id, false);
		}

		private string GetString(string key, string def)
		{
			return langProvider.GetString(key, def);
		}

		private string GetString(string key)
		{
			return langProvider.GetString(key);
		}

		/// <summary>
		/// On each connection-list change this refreshes the totals and speeds and feeds both
		/// speeds to the diagram. The speed labels get a "/s" suffix.
		/// </summary>
		private void Connections_OnChanges(object sender, EventArgs e)
		{
			ConnectionList list = Globals.Service.Connections;
			lTotalInValue.Text = TrafficConverter.ToString(list.BytesIn);
			lTotalOutValue.Text = TrafficConverter.ToString(list.BytesOut);
			lDownloadValue.Text = TrafficConverter.ToString(list.SpeedIn) + "/s";
			lUploadValue.Text = TrafficConverter.ToString(list.SpeedOut) + "/s";
			downloadColumn.AddValue(list.SpeedIn);
			uploadColumn.AddValue(list.SpeedOut);
			diagram.Invalidate();
		}

		private void Globals_OnChanges()
		{
			FillProxies();
			OnMainProxyChange();
		}

		/// <summary>
		/// The menu checks are copied from settings and config before UpdateDisableStatus reads
		/// them. Buttons are sized after the language list is built, and the event thread is
		/// started last.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			FillProxies();
			OnMainProxyChange();
			miAutorun.Checked = Globals.Settings.Autorun;
			miAnimTray.Checked = Globals.Settings.AnimTray;
			miProcessDirect.Checked = Globals.ServiceConfig.ProcessDirect;
			miEnableProxification.Checked = Globals.ServiceConfig.EnableProxification;
			UpdateDisableStatus();
			FillLangList();
			AutoSizeButtons();
			eventThread.Start();
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			onExitEvent.Set();
		}

		/// <summary>
		/// Each button's natural width is measured by briefly turning AutoSize on, and all three
		/// get the widest width, at least 108. The form's minimum width is 12 plus each available
		/// item's width plus 2, and at least 300. With the logo hidden and three 108-wide buttons,
		/// that gives 12 + 3 × 110 = 342.
		/// </summary>
		private void AutoSizeButtons()
		{
			tbMenu.AutoSize = tbProxies.AutoSize = tbRules.AutoSize = true;
			int newWidth = Math.Max(Math.Max(tbMenu.Width, tbProxies.Width), tbRules.Width);
			tbMenu.AutoSize = tbProxies.AutoSize = tbRules.AutoSize = false;
			if (newWidth < 108) newWidth = 108;
			tbMenu.Width = tbProxies.Width = tbRules.Width = newWidth;
			// установка минимальной ширины
			int summaryWidth = 12;
			foreach (ToolStripItem item in toolStrip.Items)
				if (item.Available)
					summaryWidth += item.Width + 2;
			if (summaryWidth < 300) summaryWidth = 300;
			MinimumSize = new Size(summaryWidth, MinimumSize.Height);
		}

		/// <summary>
		/// The designer's Russian and English items are cleared and replaced by one item per entry
		/// in the langs directory. Each item's Tag holds the language file name, and the item
		/// matching Translator.Language is checked. The menu is hidden when no language is found.
		/// </summary>
		private void FillLangList()
		{
			LangList list = new LangList(Globals.AppDir + "/langs");
			miLanguage.DropDownItems.Clear();
			ToolStripItem item;
			foreach (LangInfo info in list)
			{
				item = miLanguage.DropDownItems.Add(info.name);
				item.Image = Properties.Resources.empty;
				if (Globals.Translator.Language == info.fileName)
				{
					lastCheckLang = item as ToolStripMenuItem;
					lastCheckLang.Checked = true;
				}
				item.Tag = info.fileName;
				item.Click += new EventHandler(language_Click);
				item.ImageScaling = ToolStripItemImageScaling.None;
			}
			if (list.Count == 0)
				miLanguage.Visible = false;
		}

		private void SetHelpFile()
		{
			helpProvider.HelpNamespace = Globals.HelpFile;
		}

		/// <summary>
		/// The choice is saved to settings and the translator, and then every piece of text built
		/// in code is rebuilt. Buttons are re-measured because translated captions change their
		/// widths.
		/// </summary>
		private void language_Click(object sender, EventArgs e)
		{
			if (lastCheckLang != null)
				lastCheckLang.Checked = false;
			lastCheckLang = sender as ToolStripMenuItem;
			lastCheckLang.Checked = true;

			Globals.Settings.Language = lastCheckLang.Tag.ToString();
			Globals.Translator.Language = lastCheckLang.Tag.ToString();
			langProvider.Load(true);
			connectionsPage.LoadLang();
			FillProxies();
			SetHelpFile();
			AutoSizeButtons();
			OnMainProxyChange();
		}

		/// <summary>
		/// The title drops the "[Disabled]" suffix only when the trial has not expired, the service
		/// is running and proxification is enabled. The menu check follows the same test.
		/// </summary>
		private void UpdateDisableStatus()
		{
			if (Protect.TrialExpired == false && Globals.Service.IsRunning && Globals.ServiceConfig.EnableProxification)
			{
				Text = langProvider.GetString("MainForm", "BeltaTro");
				miEnableProxification.Checked = true;
			}
			else
			{
				Text = langProvider.GetString("MainForm", "BeltaTro") + "  [" + langProvider.GetString("Disabled") + "]";
				miEnableProxification.Checked = false;
			}
		}

		/// <summary>
		/// The menu is rebuilt as Direct (Tag null), a separator, one item per proxy tagged with
		/// its Proxy, a separator only if proxies exist, and New proxy. When MainProxy is null,
		/// Direct is the checked item.
		/// </summary>
		private void FillProxies()
		{
			// 'прямое подключение' типа прокси
			proxiesMenu.Items.Clear();
			ToolStripMenuItem directItem = proxiesMenu.Items.Add(GetString("Direct")) as ToolStripMenuItem;
			directItem.Tag = null;
			directItem.Click += new EventHandler(proxyItem_Click);
			proxiesMenu.Items.Add("-");

			foreach (Proxy proxy in Globals.Proxies)
			{
				ToolStripMenuItem item = null;
				item = proxiesMenu.Items.Add(proxy.ToString(Proxy.Format.Name)) as ToolStripMenuItem;
				if (proxy == Globals.MainProxy)
				{
					proxyItemChecked = item;
					item.CheckState = CheckState.Checked;
				}
				item.Tag = proxy;
				item.Click += new EventHandler(proxyItem_Click);
			}
			if (Globals.MainProxy == null)
			{
				proxyItemChecked = directItem;
				directItem.CheckState = CheckState.Checked;
			}

			if (Globals.Proxies.Count > 0) proxiesMenu.Items.Add("-");
			ToolStripMenuItem newProxy = proxiesMenu.Items.Add(GetString("NewProxy", "New proxy...")) as ToolStripMenuItem;
			newProxy.Click += new EventHandler(newProxyItem_Click);

		}

		/// <summary>
		/// The clicked item's Tag becomes the main proxy, so Direct sets MainProxy to null. The
		/// config is then saved.
		/// </summary>
		private void proxyItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item == proxyItemChecked)
				return;
			if (proxyItemChecked != null)
				proxyItemChecked.Checked = false;
			Globals.MainProxy = item.Tag as Proxy;
			proxyItemChecked = item;
			Globals.SaveConfig();
		}

		/// <summary>
		/// Returns the proxy that Globals.AddProxy gives back rather than the dialog's object, or
		/// null when the dialog yields no proxy.
		/// </summary>
		private static Proxy AddProxy()
		{
			Proxy proxy = ProxyDialog.NewProxy();
			if (proxy != null)
			{
				proxy = Globals.AddProxy(proxy);
				return proxy;
			}
			return null;
		}

		/// <summary>
		/// A newly added proxy becomes the main proxy at once, and the menu is rebuilt so it shows
		/// up checked.
		/// </summary>
		private void newProxyItem_Click(object sender, EventArgs e)
		{
			Proxy proxy = AddProxy();
			if (proxy != null)
			{
				Globals.MainProxy = proxy;
				Globals.SaveConfig();
				FillProxies();
			}
		}

		/// <summary>
		/// With no main proxy, the button shows the DIRECT string and the address and port show
		/// "-".
		/// </summary>
		private void OnMainProxyChange()
		{
			if (Globals.MainProxy == null)
			{
				bMainProxy.Text = langProvider.GetString("DIRECT");
				lPort.Text = "-";
				lAddress.Text = "-";
			}
			else
			{
				bMainProxy.Text = Globals.MainProxy.ToString(Proxy.Format.Name);
				lPort.Text = Globals.MainProxy.Port.ToString();
				lAddress.Text = Globals.MainProxy.Host;
			}
		}

		/// <summary>
		/// The dialog is modal. Its FormClosed handler clears the field, so each click creates a
		/// fresh dialog.
		/// </summary>
		private void tbRules_Click(object sender, EventArgs e)
		{
			if (rulesDialog == null)
			{
				rulesDialog = new RulesDialog();
				rulesDialog.FormClosed += new FormClosedEventHandler(rulesDialog_FormClosed);
			}
			rulesDialog.ShowDialog();
		}

		void rulesDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			rulesDialog = null;
		}

		private void tbProxies_Click(object sender, EventArgs e)
		{
			if (proxiesDialog == null)
			{
				proxiesDialog = new ProxiesDialog();
				proxiesDialog.FormClosed += new FormClosedEventHandler(proxiesDialog_FormClosed);
			}
			proxiesDialog.ShowDialog();
		}

		void proxiesDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			proxiesDialog = null;
		}

		/// <summary>
		/// The field is non-null only while ShowDialog is running. A second About request queued
		/// through aboutEvent during that time activates the open dialog instead of opening
		/// another.
		/// </summary>
		private void miAbout_Click(object sender, EventArgs e)
		{
			if (aboutDialog == null)
			{
				aboutDialog = new AboutDialog();
				aboutDialog.ShowDialog();
				aboutDialog = null;
			}
			else
				aboutDialog.Activate();
		}

		/// <summary>
		/// Caps the info panel at the form width minus 40. For example, a 350-wide form limits the
		/// panel to 310. Minimized sizes are skipped.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
				return;
			if (infoPanel.Width > (Width - 40))
				infoPanel.Width = Width - 40;
		}

		private void MainForm_Activated(object sender, EventArgs e)
		{
			CheckUpdateConfigs();
		}

		/// <summary>
		/// Runs every 1000 ms, rechecking outside config changes and refreshing the service state.
		/// </summary>
		private void updateConfigTimer_Tick(object sender, EventArgs e)
		{
			CheckUpdateConfigs();
			Globals.Service.Update();
		}

		/// <summary>
		/// External edits are pulled in here: settings are reloaded when changed, and a changed
		/// service config refreshes the enable flag and the main proxy. The title is refreshed on
		/// every call.
		/// </summary>
		private void CheckUpdateConfigs()
		{
			if (Globals.Settings.IsUpdated())
			{
				Globals.Settings.Update();
				miAutorun.Checked = Globals.Settings.Autorun;
			}
			if (Globals.ServiceConfig.IsUpdatedServiceConfig)
			{
				Globals.ServiceConfig.UpdateEnableProxificationFlag();
				miEnableProxification.Checked = Globals.ServiceConfig.EnableProxification;
				Globals.MainProxy = Globals.ServiceConfig.UpdateMainProxy();
			}
			UpdateDisableStatus();
		}

		private void miRegistration_Click(object sender, EventArgs e)
		{
			if (registrationDialog == null)
			{
				registrationDialog = new RegistrationDialog();
				registrationDialog.ShowDialog();
				registrationDialog = null;
			}
			else
				registrationDialog.Activate();
		}

		/// <summary>
		/// A checked item means the user is disabling. That path first asks for confirmation,
		/// offering to abort connections with a default taken from AbortOnDisable. Both directions
		/// require the service to start and the trial to be valid before the check is flipped. The
		/// config and EnableOnStart are written before Reconfigure, and AbortAll runs last.
		/// </summary>
		private void miEnableProxification_Click(object sender, EventArgs e)
		{
			bool abortAll = false;
			bool curState = miEnableProxification.Checked;
			if (curState)
			{
				CustomMessageBox qMes = CustomMessageBox.Create(CustomMessageBoxType.Question);
				Globals.Translator.OpenTables("", "Messages", "Strings");
				qMes.SetMessage(Globals.Translator.GetLangString("QDisableService", "Do you want to disable proxification all your system?"));
				qMes.SetRememberText(Globals.Translator.GetLangString("AbortAllConnections", "Abort all current proxified connections"));
				qMes.SetRememberChecked(Globals.Settings.AbortOnDisable);
				if (qMes.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return;
				abortAll = qMes.IsRememberChecked();
			}
			if (!StartService())
			{
				Message.Information("EServiceStart", "Can't run proxification now.");
				return;
			}
			if (Protect.TrialExpired)
			{
				if (Message.Question("QBuyLicense", "Trial period was expired.\nNeed buy license to execute this action."))
					miRegistration.PerformClick();
				return;
			}
			miEnableProxification.Checked = !curState;
			Globals.ServiceConfig.EnableProxification = miEnableProxification.Checked;
			Globals.Settings.EnableOnStart = miEnableProxification.Checked;
			UpdateDisableStatus();
			Globals.Service.Reconfigure();
			if (abortAll)
				Globals.Service.AbortAll();
		}

		/// <summary>
		/// Runs on the UI thread, so waiting for the helper process and for activation blocks the
		/// window.
		/// </summary>
		private bool StartService()
		{
			try
			{
				Globals.Service.Update();
				// If the service is down, it runs BeltaTroTasks.exe with --restart, waits for it
				// to exit, then waits up to 3 seconds for activation. Only an exception makes the
				// result false.
				if (Globals.Service.IsRunning == false)
				{
					string progName = Path.Combine(Globals.AppDir, "BeltaTroTasks.exe");
					Process process = Process.Start(progName, "--restart");
					process.WaitForExit();
					Globals.Service.WaitForActivate(TimeSpan.FromSeconds(3));
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the help file path through the shell.
		/// </summary>
		private void miHelp_Click(object sender, EventArgs e)
		{
			Process.Start(helpProvider.HelpNamespace);
		}

		/// <summary>
		/// This item lacks CheckOnClick, so the check is flipped here. Settings are reloaded before
		/// Autorun is written.
		/// </summary>
		private void miAutorun_Click(object sender, EventArgs e)
		{
			miAutorun.Checked = !miAutorun.Checked;
			Globals.Settings.Update();
			Globals.Settings.Autorun = miAutorun.Checked;
		}

		/// <summary>
		/// Only enabling direct-connection processing asks for confirmation. Disabling applies at
		/// once.
		/// </summary>
		private void miProcessDirect_Click(object sender, EventArgs e)
		{
			if (miProcessDirect.Checked == false)
				if (Message.CustomQuestion("QProcessDirect", "Do you want to enable processing direct connections for all your system?") == false)
					return;
			miProcessDirect.Checked = !miProcessDirect.Checked;
			Globals.ServiceConfig.ProcessDirect = miProcessDirect.Checked;
			Globals.Service.Reconfigure();
		}

		/// <summary>
		/// CheckOnClick has already toggled Checked by the time Click is raised, so the new state
		/// is simply stored.
		/// </summary>
		private void miAnimTray_Click(object sender, EventArgs e)
		{
			Globals.Settings.AnimTray = miAnimTray.Checked;
		}
	}
}
