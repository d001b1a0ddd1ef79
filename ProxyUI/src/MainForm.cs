/*
 * Main window of the proxy client. It lists proxy entries, shows the active profile's host and
 * port, shows traffic totals and rates with a live graph, and has an options menu for the service,
 * profile import and export, language and helper windows. A background thread, started on Load,
 * waits on four named system events plus a private stop event, and hands activate, about, update
 * and close requests to the UI thread. AppRuntime events (state changed, connections refreshed,
 * connected, disconnected, language path changed) update the menus, info labels, title and traffic
 * view. A one-second timer reruns DoActivated and refreshes the launcher.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Description of MainForm
/// </summary>
sealed class MainForm : Form
{
	/// <summary>
	/// Named, auto-reset events: any process that opens the same name can signal this window, and
	/// each signal releases one wait in ThreadMotior. The static setters only matter before the
	/// thread starts, because ThreadMotior copies the current handles into its wait array once.
	/// </summary>
	static EventWaitHandle activateEvent = new EventWaitHandle(false, EventResetMode.AutoReset, StringTable.acq(1034144196));
	static EventWaitHandle closeEvent = new EventWaitHandle(false, EventResetMode.AutoReset, StringTable.acq(1034144276));
	static EventWaitHandle aboutEvent = new EventWaitHandle(false, EventResetMode.AutoReset, StringTable.acq(1034144289));
	static EventWaitHandle updateEvent = new EventWaitHandle(false, EventResetMode.AutoReset, StringTable.acq(1034144334));

	static string profileFilter = StringTable.acq(1034144414);

	/// <summary>
	/// Unnamed and private to this instance. The FormClosed handler sets it, which makes
	/// ThreadMotior return.
	/// </summary>
	EventWaitHandle stopEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

	Thread mthread;
	ReportForm reportForm;
	HostsForm editForm;

	SampleSeries dlChart;
	SampleSeries ulChart;

	ToolStripMenuItem languageItem;
	/// <summary>
	/// Item currently checked in cmlProfile. SelectCtxProfileMenu compares the clicked item with
	/// it, so clicking the active entry does nothing.
	/// </summary>
	ToolStripMenuItem cprof;

	AboutForm aboutForm;
	/// <summary>
	/// Cleared while the hosts or report dialog is shown modally, so DoActivated skips its alq/alr
	/// branch until that dialog closes.
	/// </summary>
	bool allowAutoOpen = true;
	UpdateForm updateForm;
	MainForm2 logForm;

	IContainer components;
	ToolStrip tbStrip;
	ToolStripButton btHosts;
	ToolStripButton btReport;
	ToolStripDropDownButton ddOptions;
	ToolStripLabel lbBadge;
	ToolStripMenuItem miAbout;
	GroupBox gbItems;
	GroupBox gbProfile;
	Panel pnlRight;
	GroupBox gbGraph;
	GroupBox gbTraffic;
	GraphView graphView;
	ContextMenuStrip cmlProfile;
	Splitter splitter;
	ItemGridControl itemGrid;
	LangExtender langExtender;
	ToolStripMenuItem miEnabled;
	ToolStripMenuItem miLanguage;
	ToolStripMenuItem miLanguageFirst;
	ToolStripMenuItem miLanguageSecond;
	StatusStrip statusStrip;
	ToolStripMenuItem miUpdate;
	ToolStripSeparator sepOptions3;
	ToolStripSeparator sepOptions1;
	System.Windows.Forms.Timer refreshTimer;
	HelpProvider helpProvider;
	ToolStripMenuItem miHelp;
	Panel pnlTraffic;
	Label lbUpload;
	Label lbDownload;
	Label lbTotalUl;
	Label lbTotalDl;
	Label lbUploadCaption;
	Label lbDownloadCaption;
	Label lbTotalUlCaption;
	Label lbTotalDlCaption;
	Panel pnlProfile;
	Label hlHost;
	Label hlPort;
	Label lbHostCaption;
	Label lbPortCaption;
	Panel pnlMain;
	ToolStripMenuItem miServiceOption;
	ToolStripMenuItem miOpenDataFile;
	GridStyler gridStyler;
	HostButton hpContext;
	ToolStripMenuItem miImport;
	ToolStripMenuItem miExport;
	ToolStripSeparator sepOptions2;
	SaveFileDialog saveProfileDialog;
	OpenFileDialog openProfileDialog;
	ToolStripMenuItem miPreferences;
	ToolStripMenuItem miGraph;

	public MainForm()
	{
		Icon = AppResources.GetAppIcon();

		InitializeComponent();

		// Created here but started only at the end of MainFormLoad, because its Invoke calls need
		// the window handle, which exists only by then.
		mthread = new Thread(ThreadMotior);

		AppRuntime.GetServiceHost().amj();
		AppRuntime.AddStateChanged(new AppRuntime.StateChangedHandler(OnStateChanged));
		AppRuntime.GetLauncher().GetConnections().SubscribeRefreshed(new EventHandler(UpdateTraffic));
		// miUpdate starts hidden in the designer and takes the value of agk only when a connection
		// comes up.
		AppRuntime.GetLauncher().SubscribeConnected(new EventHandler((object sender, EventArgs e) => {
			miUpdate.Visible = SessionState.agk();
			UpdateTitle();
		}));
		AppRuntime.GetLauncher().SubscribeDisconnected(new EventHandler((object sender, EventArgs e) => {
			UpdateTitle();
		}));
		AppRuntime.GetTranslator().AddPathChanged(new EventHandler(OnLanguageChanged));

		dlChart = graphView.AddSeries(StringTable.acq(1034143485), Color.Green);
		ulChart = graphView.AddSeries(StringTable.acq(1034143468), Color.Red);

		UpdateHelpPath();

		// Removing and re-adding moves both buttons to the end of the item list. With right
		// alignment they then sit on the right beside ddOptions, and the now-visible lbBadge is
		// left alone on the left.
		if (AppRuntime.GetConfiguration().IsShowLogo()) {
			lbBadge.Visible = true;
			tbStrip.Items.Remove(btReport);
			tbStrip.Items.Remove(btHosts);
			btReport.Alignment = ToolStripItemAlignment.Right;
			btHosts.Alignment = ToolStripItemAlignment.Right;
			tbStrip.Items.Add(btReport);
			tbStrip.Items.Add(btHosts);
		}
		RefreshExcptBox();

		AppRuntime.GetLauncher().Refresh();
	}

	/// <summary>
	/// Visibility of these three items comes from configuration flags. ShowPreferences calls this
	/// again, so changes made in preferences take effect without a restart.
	/// </summary>
	void RefreshExcptBox()
	{
		miOpenDataFile.Visible = AppRuntime.GetConfiguration().td();
		miLanguage.Visible = AppRuntime.GetConfiguration().th();
		miServiceOption.Visible = AppRuntime.GetConfiguration().tf();
	}

	public static EventWaitHandle GetActivateEvent()
	{
		return activateEvent;
	}

	public static void SetActivateEvent(EventWaitHandle value)
	{
		activateEvent = value;
	}

	public static EventWaitHandle GetCloseEvent()
	{
		return closeEvent;
	}

	public static void SetCloseEvent(EventWaitHandle value)
	{
		closeEvent = value;
	}

	void ThreadMotior()
	{
		// The array order fixes the case numbers below. When several handles are signalled at
		// once, WaitAny reports the lowest index first, so close and stop are handled after any
		// pending activate requests.
		EventWaitHandle[] objList = { activateEvent, aboutEvent, updateEvent, closeEvent, stopEvent };

		while (true) {

			int m = WaitHandle.WaitAny(objList);
			switch (m) {

				case 0:
					this.Invoke((MethodInvoker)ActivateWindow);
					break;

				case 1:
					// Invoke blocks until the window is activated. The dialog is queued with
					// BeginInvoke so that its modal loop does not hold this thread, which can then
					// keep serving close and stop while the dialog is open.
					this.Invoke((MethodInvoker)ActivateWindow);
					this.BeginInvoke(new EventHandler(ShowAboutForm),
					                 new object[] { null, null });
					break;
				case 2:
					this.Invoke((MethodInvoker)ActivateWindow);
					this.BeginInvoke(new EventHandler(ShowUpdateForm),
					                 new object[] { null, null });
					break;

				case 3:
					// Closing the form raises FormClosed, which sets stopEvent, so the next wait
					// returns 4 and the loop ends.
					this.Invoke((MethodInvoker)Close);
					break;
				case 4:
					return;
			}
		}
	}

	/// <summary>
	/// Input is attached to the thread that owns the foreground window so that SetForegroundWindow
	/// is allowed from here. Input is detached again at the end whatever state the window was in.
	/// </summary>
	void ActivateWindow()
	{
		IntPtr foregroundWindow = NativeMethods.GetForegroundWindow();
		int foregroundThread = NativeMethods.GetWindowThreadProcessId(foregroundWindow, IntPtr.Zero);
		int currentThread = NativeMethods.GetCurrentThreadId();
		NativeMethods.AttachThreadInput(currentThread, foregroundThread, true);

		Activate();
		if (WindowState == FormWindowState.Minimized) {
			NativeMethods.ShowWindow(this.Handle, 9);
		}

		this.BringToFront();
		NativeMethods.SetForegroundWindow(this.Handle);

		NativeMethods.AttachThreadInput(currentThread, foregroundThread, false);
	}

	/// <summary>
	/// Both overloads go through langExtender, so texts follow the current translation.
	/// </summary>
	string T(string s, string ss)
	{
		return langExtender.Translate(s, ss);
	}

	string T(string s)
	{
		return langExtender.TranslateKey(s);
	}

	/// <summary>
	/// Handler for ConnectionTracker refreshes. It writes the totals, writes the rates with a fixed
	/// suffix, and appends one sample per series. The green and red series match the colours of the
	/// download and upload labels. Invalidate repaints the graph with the new samples.
	/// </summary>
	void UpdateTraffic(object sender, EventArgs e)
	{
		ConnectionTracker tracker = AppRuntime.GetLauncher().GetConnections();
		lbTotalDl.Text = ByteFormatter.Format(tracker.GetTotalReceived());
		lbTotalUl.Text = ByteFormatter.Format(tracker.GetTotalSent());
		lbDownload.Text = ByteFormatter.Format(tracker.GetReceivedRate()) + StringTable.acq(1034130862);
		lbUpload.Text = ByteFormatter.Format(tracker.GetSentRate()) + StringTable.acq(1034130862);

		dlChart.AddSample((decimal)tracker.GetReceivedRate());
		ulChart.AddSample((decimal)tracker.GetSentRate());
		graphView.Invalidate();
	}

	void OnStateChanged()
	{
		UpdateContextMenu();
		RefreshInfo();
	}

	/// <summary>
	/// Menus, labels and title are filled before the toolbar is measured, so the widths reflect the
	/// final texts. The monitor thread starts last.
	/// </summary>
	void MainFormLoad(object sender, EventArgs e)
	{
		UpdateContextMenu();
		RefreshInfo();
		miServiceOption.Checked = AppRuntime.GetServiceHost().alz();
		miEnabled.Checked = AppRuntime.GetServiceHost().alx();
		UpdateTitle();
		UpdateLanguageMenu();
		AdjustToolbarWidth();
		mthread.Start();
	}

	/// <summary>
	/// Each item is first measured at its natural size, then all three are fixed to the widest,
	/// with a floor of 108. Example: 95, 120 and 110 become 120 each. The form's minimum width is
	/// 12 plus, for each available item, its width plus 2, with a floor of 300. With the badge
	/// hidden this gives 12 + 3 × 122 = 378.
	/// </summary>
	void AdjustToolbarWidth()
	{
		ddOptions.AutoSize = btReport.AutoSize = btHosts.AutoSize = true;
		int width = Math.Max(Math.Max(ddOptions.Width, btReport.Width), btHosts.Width);
		ddOptions.AutoSize = btReport.AutoSize = btHosts.AutoSize = false;
		if (width < 108) {
			width = 108;
		}
		ddOptions.Width = btReport.Width = btHosts.Width = width;

		width = 12;
		foreach (ToolStripItem item in tbStrip.Items) {
			if (item.Available) {
				width += item.Width + 2;
			}
		}
		if (width < 300) {
			width = 300;
		}
		this.MinimumSize = new Size(width, this.MinimumSize.Height);
	}

	/// <summary>
	/// Replaces the designer's placeholder entries with one item per catalog entry. Each item's Tag
	/// holds the entry's Detail, and the item whose Detail equals the translator's current value is
	/// checked. An empty catalog hides the whole menu; nothing here shows it again.
	/// </summary>
	void UpdateLanguageMenu()
	{
		LanguageCatalog catalog = new LanguageCatalog(AppRuntime.GetApplicationDirectory() + StringTable.acq(1034132074));
		miLanguage.DropDownItems.Clear();
		ToolStripItem item;
		foreach (NamedValue language in catalog) {
			item = miLanguage.DropDownItems.Add(language.Value);
			item.Image = AppResources.GetEmptyImage();
			if (AppRuntime.GetTranslator().__n7242c06811aef7e04ea1a9e5() == language.Detail) {
				languageItem = item as ToolStripMenuItem;
				languageItem.Checked = true;
			}
			item.Tag = language.Detail;
			item.Click += SelectLanguageMenu;
			item.ImageScaling = ToolStripItemImageScaling.None;
		}
		if (catalog.Count == 0) {
			miLanguage.Visible = false;
		}
	}

	void UpdateHelpPath()
	{
		helpProvider.HelpNamespace = AppRuntime.GetHelpFilePath();
	}

	/// <summary>
	/// Reapplies every translated text after a language switch, then re-measures the toolbar,
	/// because button captions change width with the language.
	/// </summary>
	void OnLanguageChanged(object sender, EventArgs e)
	{
		langExtender.ApplyTranslations(true);
		itemGrid.ReloadMessage();
		UpdateContextMenu();
		UpdateHelpPath();
		AdjustToolbarWidth();
		RefreshInfo();
		if (logForm != null) {
			logForm.ApplySavedFilters();
		}
	}

	/// <summary>
	/// The choice is saved to configuration before it is applied to the translator. The tag string
	/// is the catalog Detail set in UpdateLanguageMenu.
	/// </summary>
	void SelectLanguageMenu(object sender, EventArgs e)
	{
		if (languageItem != null) {
			languageItem.Checked = false;
		}
		languageItem = sender as ToolStripMenuItem;
		languageItem.Checked = true;
		AppRuntime.GetConfiguration().SetLanguage(languageItem.Tag.ToString());
		AppRuntime.GetTranslator().__n2125fe7a9858c3cc556c485b(languageItem.Tag.ToString());
	}

	/// <summary>
	/// The short title and a checked miEnabled require all three conditions: agm false, the
	/// launcher connected, and alx true. Any other combination appends the extra translated part
	/// and unchecks the item.
	/// </summary>
	void UpdateTitle()
	{
		if (!SessionState.agm() && AppRuntime.GetLauncher().IsConnected() && AppRuntime.GetServiceHost().alx()) {
			this.Text = T(StringTable.acq(1034143513), StringTable.acq(1034130989));
			miEnabled.Checked = true;
			return;
		}
		this.Text = T(StringTable.acq(1034143513), StringTable.acq(1034130989)) + StringTable.acq(1034143496) + T(StringTable.acq(1034143538)) + StringTable.acq(1034135272);
		miEnabled.Checked = false;
	}

	/// <summary>
	/// Rebuilt from scratch on each state or language change. The first item has a null Tag and is
	/// checked when no profile is active. Each entry's Tag holds its ProxyEntry. The second fixed
	/// item appears only when the list is not empty. The last item creates a new profile.
	/// </summary>
	void UpdateContextMenu()
	{
		cmlProfile.Items.Clear();
		ToolStripMenuItem tmp;
		tmp = cmlProfile.Items.Add(T(StringTable.acq(1034133780))) as ToolStripMenuItem;
		tmp.Tag = null;
		tmp.Click += SelectCtxProfileMenu;

		cmlProfile.Items.Add(StringTable.acq(1034126760));

		foreach (ProxyEntry cp in AppRuntime.GetEntryList()) {
			ToolStripMenuItem tt1;
			tt1 = null;

			tt1 = cmlProfile.Items.Add(cp.GetText(ProxyEntry.AccountField.Name)) as ToolStripMenuItem;

			if (cp == AppRuntime.GetActiveProfile()) {
				cprof = tt1;
				tt1.CheckState = CheckState.Checked;
			}

			tt1.Tag = cp;
			tt1.Click += SelectCtxProfileMenu;
		}

		if (AppRuntime.GetActiveProfile() == null) {
			cprof = tmp;
			tmp.CheckState = CheckState.Checked;
		}

		if (AppRuntime.GetEntryList().Count > 0) {
			cmlProfile.Items.Add(StringTable.acq(1034126760));
		}

		ToolStripMenuItem ttt = cmlProfile.Items.Add(T(StringTable.acq(1034133761), StringTable.acq(1034133808))) as ToolStripMenuItem;
		ttt.Click += NewProfileClnClick;
	}

	/// <summary>
	/// A null Tag, from the first menu item, sets no active profile. Services are restarted after
	/// every change of profile.
	/// </summary>
	void SelectCtxProfileMenu(object sender, EventArgs e)
	{
		ToolStripMenuItem tm = sender as ToolStripMenuItem;

		if (tm == cprof) {
			return;
		}

		if (cprof != null) {
			cprof.Checked = false;
		}

		AppRuntime.SetActiveProfile(tm.Tag as ProxyEntry);
		cprof = tm;
		AppRuntime.StartServices();
	}

	/// <summary>
	/// Returns null when the editor returns null. Otherwise it returns what RegisterProfile gives
	/// back, not the edited instance.
	/// </summary>
	static ProxyEntry AddNewConf()
	{
		ProxyEntry newProf = ProxyEditForm.EditProxy();
		if (newProf != null) {
			newProf = AppRuntime.RegisterProfile(newProf);
			return newProf;
		}
		return null;
	}

	void NewProfileClnClick(object sender, EventArgs e)
	{
		ProxyEntry newProf = AddNewConf();
		if (newProf != null) {
			AppRuntime.SetActiveProfile(newProf);
			AppRuntime.StartServices();
			UpdateContextMenu();
		}
	}

	/// <summary>
	/// Without an active profile, the button shows a translated placeholder and host and port get a
	/// fixed string.
	/// </summary>
	void RefreshInfo()
	{
		if (AppRuntime.GetActiveProfile() == null) {
			hpContext.Text = T(StringTable.acq(1034130864));
			hlPort.Text = StringTable.acq(1034126760);
			hlHost.Text = StringTable.acq(1034126760);
			return;
		}
		hpContext.Text = AppRuntime.GetActiveProfile().GetText(ProxyEntry.AccountField.Name);
		hlPort.Text = AppRuntime.GetActiveProfile().Port.ToString();
		hlHost.Text = AppRuntime.GetActiveProfile().Host;
	}

	/// <summary>
	/// A single instance is kept until it closes. allowAutoOpen is false only for the duration of
	/// ShowDialog.
	/// </summary>
	void AsbEditClick(object sender, EventArgs e)
	{
		if (editForm == null) {
			editForm = new HostsForm();
			editForm.FormClosed += ((object sender1, FormClosedEventArgs e1) => {
				editForm = null;
			});
		}

		allowAutoOpen = false;
		editForm.ShowDialog();
		allowAutoOpen = true;
	}

	/// <summary>
	/// aboutForm is non-null only while its modal dialog runs. A second request arriving during
	/// that nested loop, such as one queued by ThreadMotior, brings the open dialog forward instead
	/// of opening another.
	/// </summary>
	void ShowAboutForm(object sender, EventArgs e)
	{
		if (aboutForm == null) {
			aboutForm = new AboutForm();
			aboutForm.ShowDialog();
			aboutForm = null;
			return;
		}

		aboutForm.Activate();
	}

	void MgHandleActivated(object sender, EventArgs e)
	{
		DoActivated();
	}

	/// <summary>
	/// Runs on each activation and on every timer tick. A configuration that changed on disk is
	/// reloaded first. The alq branch is taken only when no modal dialog has cleared allowAutoOpen,
	/// and the als branch also replaces the active profile with alu.
	/// </summary>
	void DoActivated()
	{
		if (AppRuntime.GetConfiguration().IsChangedOnDisk()) {
			AppRuntime.GetConfiguration().ReloadIfChanged();
		}

		if (allowAutoOpen && AppRuntime.GetServiceHost().alq()) {
			AppRuntime.GetServiceHost().alr();
			miEnabled.Checked = AppRuntime.GetServiceHost().alx();
		} else if (AppRuntime.GetServiceHost().als()) {
			AppRuntime.GetServiceHost().alt();
			miEnabled.Checked = AppRuntime.GetServiceHost().alx();
			AppRuntime.SetActiveProfile(AppRuntime.GetServiceHost().alu());
		}

		UpdateTitle();
	}

	/// <summary>
	/// An Abort result from the update dialog opens the activation dialog before the field is
	/// cleared.
	/// </summary>
	void ShowUpdateForm(object sender, EventArgs e)
	{
		if (updateForm == null) {
			updateForm = new UpdateForm();
			if (updateForm.ShowDialog() == DialogResult.Abort) {
				new ActivationDialog().ShowDialog();
			}
			updateForm = null;
			return;
		}

		updateForm.Activate();
	}

	/// <summary>
	/// Any exception while starting or waiting counts as failure. When not running, the helper is
	/// started and awaited, then the relay service gets up to 3 seconds.
	/// </summary>
	bool EnsureServiceRunning()
	{
		try {
			// The state is refreshed first so that IsConnected reflects the current connection.
			AppRuntime.GetLauncher().Refresh();
			if (!AppRuntime.GetLauncher().IsConnected()) {
				string exe = Path.Combine(AppRuntime.GetApplicationDirectory(), StringTable.acq(1034141773));
				// WaitForExit blocks the UI thread until the helper process ends.
				Process p = Process.Start(exe, StringTable.acq(1034127824));
				p.WaitForExit();
				AppRuntime.GetLauncher().WaitForConnection(TimeSpan.FromSeconds(3d));
			}
		} catch {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Confirmation is asked only when turning the option on. Turning it off applies at once. The
	/// new state is passed to ama, and rules are reloaded so it takes effect.
	/// </summary>
	void ToggleServiceOption(object sender, EventArgs e)
	{
		if (!miServiceOption.Checked && !MessageBoxes.PromptMessage(StringTable.acq(1034141797), StringTable.acq(1034141850), new object[0])) {
			return;
		}
		miServiceOption.Checked = !miServiceOption.Checked;
		AppRuntime.GetServiceHost().ama(miServiceOption.Checked);
		AppRuntime.GetLauncher().ReloadRules();
	}

	/// <summary>
	/// The file is chosen before the confirmation. Any exception from the import is shown to the
	/// user with its message rather than propagated.
	/// </summary>
	void ImportProfilesClick(object sender, EventArgs e)
	{
		openProfileDialog.Title = T(StringTable.acq(1034141897), StringTable.acq(1034141948));
		openProfileDialog.Filter = T(StringTable.acq(1034141980), profileFilter);

		if (openProfileDialog.ShowDialog() == DialogResult.OK) {
			if (!MessageBoxes.PromptQuestion(StringTable.acq(1034142005), StringTable.acq(1034141987), new object[0]))
				return;
			try {
				ProfileStorage.ImportProfiles(openProfileDialog.FileName, true);
			} catch (Exception x) {
				MessageBoxes.ShowError(StringTable.acq(1034142098), StringTable.acq(1034142086), new object[] { x.Message });
			}
		}
	}

	/// <summary>
	/// Unlike import, confirmation comes before the file dialog, so declining never opens it.
	/// </summary>
	void ExportProfilesClick(object sender, EventArgs e)
	{
		saveProfileDialog.Title = T(StringTable.acq(1034142160), StringTable.acq(1034142147));
		saveProfileDialog.Filter = T(StringTable.acq(1034141980), profileFilter);

		if (!MessageBoxes.PromptMessage(StringTable.acq(1034142177), StringTable.acq(1034142191), new object[0]))
			return;

		if (saveProfileDialog.ShowDialog() == DialogResult.OK) {
			try {
				ProfileStorage.SaveCurrentProfiles(saveProfileDialog.FileName);
			} catch (Exception x) {
				MessageBoxes.ShowError(StringTable.acq(1034142281), StringTable.acq(1034142333), new object[] { x.Message });
			}
		}
	}

	/// <summary>
	/// The settings are read back only after the modal dialog returns, and are pushed to the grid
	/// and, if it is open, to the log window.
	/// </summary>
	void ShowPreferences(object sender, EventArgs e)
	{
		new PreferencesDialog().ShowDialog();
		itemGrid.SetColumnsFilled(AppRuntime.GetConfiguration().IsAutoSizeGrids());
		if (logForm != null)
			logForm.SetAutoSizeColumns(AppRuntime.GetConfiguration().IsAutoSizeGrids());
		RefreshExcptBox();
	}

	/// <summary>
	/// Only Win32Exception is caught and reported.
	/// </summary>
	void OpenDataFile(object sender, EventArgs e)
	{
		try {
			Process.Start(Path.Combine(AppRuntime.GetApplicationDataFolder(), StringTable.acq(1034148061)));
		} catch (Win32Exception x) {
			MessageBoxes.ShowError(StringTable.acq(1034148045), StringTable.acq(1034148064), new object[] { x.Message });
		}
	}

	/// <summary>
	/// Modeless and single-instance: a second click shows and activates the existing window.
	/// </summary>
	void ShowConnectionLog(object sender, EventArgs e)
	{
		if (logForm == null) {
			logForm = new MainForm2();
			logForm.FormClosed += ((object sender1, FormClosedEventArgs e1) => {
				logForm = null;
			});
		}

		logForm.Show();
		logForm.Activate();
	}

	/// <summary>
	/// Disabling asks for confirmation first; its remember box starts from IsAbortOnDisable, and if
	/// it is ticked all connections are aborted after the switch. Enabling skips the dialog. In
	/// both directions the service must be reachable. When agm is true, the toggle is abandoned and
	/// the update command may be triggered instead. The new state goes to aly and to the
	/// enable-on-start setting before the title and rules are refreshed.
	/// </summary>
	void EnabledClick(object sender, EventArgs e)
	{
		bool remember = false;
		bool wasChecked = miEnabled.Checked;
		if (wasChecked) {
			MessageDialog dialog = MessageDialog.CreateWithKind(DialogIcon.Question);
			Translator translator = AppRuntime.GetTranslator();
			translator.SetXPathTemplate(new string[] { string.Empty, StringTable.acq(1034133411), StringTable.acq(1034133458) });
			dialog.SetMessage(AppRuntime.GetTranslator().SelectText(StringTable.acq(1034143521), StringTable.acq(1034143575)));
			dialog.SetRememberText(AppRuntime.GetTranslator().SelectText(StringTable.acq(1034143635), StringTable.acq(1034143629)));
			dialog.SetRememberChecked(AppRuntime.GetConfiguration().IsAbortOnDisable());
			if (dialog.ShowDialog() != DialogResult.OK) {
				return;
			}
			remember = dialog.IsRememberChecked();
		}

		if (!EnsureServiceRunning()) {
			MessageBoxes.ShowInformation(StringTable.acq(1034143707), StringTable.acq(1034143695), new object[0]);
			return;
		}

		if (SessionState.agm()) {
			if (MessageBoxes.PromptQuestion(StringTable.acq(1034141714), StringTable.acq(1034141700), new object[0])) {
				miUpdate.PerformClick();
			}
			return;
		}

		miEnabled.Checked = !wasChecked;
		AppRuntime.GetServiceHost().aly(miEnabled.Checked);
		AppRuntime.GetConfiguration().SetEnableOnStart(miEnabled.Checked);
		UpdateTitle();
		AppRuntime.GetLauncher().ReloadRules();
		if (remember) {
			AppRuntime.GetLauncher().AbortAllConnections2();
		}
	}

	void ShowReportForm(object sender, EventArgs e)
	{
		if (reportForm == null) {
			reportForm = new ReportForm();
			reportForm.FormClosed += ((object sender1, FormClosedEventArgs e1) => {
				reportForm = null;
			});
		}

		allowAutoOpen = false;
		reportForm.ShowDialog();
		allowAutoOpen = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout. The refresh timer runs every 1000 ms from creation, calling DoActivated and
	/// then Refresh on the launcher. FormClosed sets stopEvent to end the monitor thread. Resize,
	/// except when minimized, keeps pnlRight at most 40 pixels narrower than the form so the
	/// splitter cannot push the grid out of view.
	/// </summary>
	void InitializeComponent()
	{
		components = new Container();
		tbStrip = new ToolStrip();
		lbBadge = new ToolStripLabel();
		ddOptions = new ToolStripDropDownButton();
		miEnabled = new ToolStripMenuItem();
		sepOptions1 = new ToolStripSeparator();
		miImport = new ToolStripMenuItem();
		miExport = new ToolStripMenuItem();
		sepOptions2 = new ToolStripSeparator();
		miServiceOption = new ToolStripMenuItem();
		miLanguage = new ToolStripMenuItem();
		miLanguageFirst = new ToolStripMenuItem();
		miLanguageSecond = new ToolStripMenuItem();
		miGraph = new ToolStripMenuItem();
		miOpenDataFile = new ToolStripMenuItem();
		miPreferences = new ToolStripMenuItem();
		sepOptions3 = new ToolStripSeparator();
		miHelp = new ToolStripMenuItem();
		miUpdate = new ToolStripMenuItem();
		miAbout = new ToolStripMenuItem();
		btHosts = new ToolStripButton();
		btReport = new ToolStripButton();
		gbItems = new GroupBox();
		itemGrid = new ItemGridControl();
		gbProfile = new GroupBox();
		pnlProfile = new Panel();
		hpContext = new HostButton();
		cmlProfile = new ContextMenuStrip(components);
		hlHost = new Label();
		hlPort = new Label();
		lbHostCaption = new Label();
		lbPortCaption = new Label();
		pnlRight = new Panel();
		gbGraph = new GroupBox();
		graphView = new GraphView();
		gbTraffic = new GroupBox();
		pnlTraffic = new Panel();
		lbUpload = new Label();
		lbDownload = new Label();
		lbTotalUl = new Label();
		lbTotalDl = new Label();
		lbUploadCaption = new Label();
		lbDownloadCaption = new Label();
		lbTotalUlCaption = new Label();
		lbTotalDlCaption = new Label();
		splitter = new Splitter();
		statusStrip = new StatusStrip();
		refreshTimer = new System.Windows.Forms.Timer(components);
		helpProvider = new HelpProvider();
		pnlMain = new Panel();
		saveProfileDialog = new SaveFileDialog();
		openProfileDialog = new OpenFileDialog();
		langExtender = new LangExtender(components);
		gridStyler = new GridStyler(components);
		tbStrip.SuspendLayout();
		gbItems.SuspendLayout();
		gbProfile.SuspendLayout();
		pnlProfile.SuspendLayout();
		pnlRight.SuspendLayout();
		gbGraph.SuspendLayout();
		gbTraffic.SuspendLayout();
		pnlTraffic.SuspendLayout();
		pnlMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// tbStrip
		// 
		tbStrip.AutoSize = false;
		tbStrip.GripStyle = ToolStripGripStyle.Hidden;
		tbStrip.ImageScalingSize = new Size(32, 32);
		tbStrip.Items.AddRange(new ToolStripItem[] {
			lbBadge,
			ddOptions,
			btHosts,
			btReport });
		tbStrip.Location = new Point(0, 0);
		tbStrip.Name = StringTable.acq(1034136856);
		tbStrip.Padding = new Padding(1, 0, 1, 0);
		tbStrip.RenderMode = ToolStripRenderMode.System;
		tbStrip.Size = new Size(631, 52);
		tbStrip.TabIndex = 1;
		tbStrip.TabStop = true;
		tbStrip.Text = StringTable.acq(1034136840);
		// 
		// lbBadge
		// 
		lbBadge.AutoSize = false;
		lbBadge.Font = new Font(StringTable.acq(1034131679), 10f, FontStyle.Bold);
		lbBadge.ForeColor = Color.MidnightBlue;
		lbBadge.Image = AppResources.GetLogoImage();
		lbBadge.ImageScaling = ToolStripItemImageScaling.None;
		langExtender.SetLangKey(lbBadge, StringTable.acq(1034142343));
		langExtender.SetLangKeyHint(lbBadge, StringTable.acq(1034142388));
		lbBadge.Name = StringTable.acq(1034142343);
		lbBadge.Overflow = ToolStripItemOverflow.Never;
		lbBadge.Size = new Size(90, 49);
		lbBadge.TextImageRelation = TextImageRelation.Overlay;
		lbBadge.Visible = false;
		// 
		// ddOptions
		// 
		ddOptions.Alignment = ToolStripItemAlignment.Right;
		ddOptions.AutoSize = false;
		ddOptions.DropDownItems.AddRange(new ToolStripItem[] {
			miEnabled,
			sepOptions1,
			miImport,
			miExport,
			sepOptions2,
			miServiceOption,
			miLanguage,
			miGraph,
			miOpenDataFile,
			miPreferences,
			sepOptions3,
			miHelp,
			miUpdate,
			miAbout });
		ddOptions.Image = AppResources.GetConfigImage();
		ddOptions.ImageTransparentColor = Color.Magenta;
		langExtender.SetLangKey(ddOptions, StringTable.acq(1034142374));
		langExtender.SetLangKeyHint(ddOptions, StringTable.acq(1034142418));
		ddOptions.Name = StringTable.acq(1034142403);
		ddOptions.Size = new Size(128, 49);
		ddOptions.Text = StringTable.acq(1034142448);
		ddOptions.TextImageRelation = TextImageRelation.ImageAboveText;
		// 
		// miEnabled
		// 
		miEnabled.Checked = true;
		miEnabled.CheckState = CheckState.Checked;
		miEnabled.Image = AppResources.GetEmptyImage();
		miEnabled.ImageAlign = ContentAlignment.MiddleRight;
		miEnabled.ImageScaling = ToolStripItemImageScaling.None;
		langExtender.SetLangKey(miEnabled, StringTable.acq(1034142459));
		langExtender.SetLangKeyHint(miEnabled, string.Empty);
		miEnabled.Name = StringTable.acq(1034142485);
		miEnabled.Size = new Size(214, 22);
		miEnabled.Text = StringTable.acq(1034142513);
		miEnabled.Click += EnabledClick;
		// 
		// sepOptions1
		// 
		langExtender.SetLangKey(sepOptions1, StringTable.acq(1034142508));
		langExtender.SetLangKeyHint(sepOptions1, StringTable.acq(1034142533));
		sepOptions1.Name = StringTable.acq(1034142563);
		sepOptions1.Size = new Size(211, 6);
		// 
		// miImport
		// 
		langExtender.SetLangKey(miImport, StringTable.acq(1034142612));
		langExtender.SetLangKeyHint(miImport, StringTable.acq(1034142593));
		miImport.Name = StringTable.acq(1034142643);
		miImport.Size = new Size(214, 22);
		miImport.Text = StringTable.acq(1034142626);
		miImport.Click += ImportProfilesClick;
		// 
		// miExport
		// 
		langExtender.SetLangKey(miExport, StringTable.acq(1034142660));
		langExtender.SetLangKeyHint(miExport, StringTable.acq(1034142705));
		miExport.Name = StringTable.acq(1034142691);
		miExport.Size = new Size(214, 22);
		miExport.Text = StringTable.acq(1034144786);
		miExport.Click += ExportProfilesClick;
		// 
		// sepOptions2
		// 
		langExtender.SetLangKey(sepOptions2, StringTable.acq(1034144820));
		langExtender.SetLangKeyHint(sepOptions2, StringTable.acq(1034144813));
		sepOptions2.Name = StringTable.acq(1034144820);
		sepOptions2.Size = new Size(211, 6);
		// 
		// miServiceOption
		// 
		miServiceOption.Image = AppResources.GetEmptyImage();
		miServiceOption.ImageScaling = ToolStripItemImageScaling.None;
		langExtender.SetLangKey(miServiceOption, StringTable.acq(1034148554));
		langExtender.SetLangKeyHint(miServiceOption, StringTable.acq(1034144843));
		miServiceOption.Name = StringTable.acq(1034144868);
		miServiceOption.Size = new Size(214, 22);
		miServiceOption.Text = StringTable.acq(1034148628);
		miServiceOption.Click += ToggleServiceOption;
		// 
		// miLanguage
		// 
		miLanguage.DropDownItems.AddRange(new ToolStripItem[] {
			miLanguageFirst,
			miLanguageSecond });
		langExtender.SetLangKey(miLanguage, StringTable.acq(1034137653));
		langExtender.SetLangKeyHint(miLanguage, StringTable.acq(1034144922));
		miLanguage.Name = StringTable.acq(1034144910);
		miLanguage.Size = new Size(214, 22);
		miLanguage.Text = StringTable.acq(1034137653);
		// 
		// miLanguageFirst
		// 
		langExtender.SetLangKey(miLanguageFirst, StringTable.acq(1034144959));
		langExtender.SetLangKeyHint(miLanguageFirst, StringTable.acq(1034144990));
		miLanguageFirst.Name = StringTable.acq(1034144959);
		miLanguageFirst.Size = new Size(122, 22);
		miLanguageFirst.Text = StringTable.acq(1034144994);
		// 
		// miLanguageSecond
		// 
		langExtender.SetLangKey(miLanguageSecond, StringTable.acq(1034145040));
		langExtender.SetLangKeyHint(miLanguageSecond, StringTable.acq(1034145039));
		miLanguageSecond.Name = StringTable.acq(1034145040);
		miLanguageSecond.Size = new Size(122, 22);
		miLanguageSecond.Text = StringTable.acq(1034137636);
		// 
		// miGraph
		// 
		langExtender.SetLangKey(miGraph, StringTable.acq(1034146194));
		langExtender.SetLangKeyHint(miGraph, StringTable.acq(1034145107));
		miGraph.Name = StringTable.acq(1034145101);
		miGraph.Size = new Size(214, 22);
		miGraph.Text = StringTable.acq(1034145124);
		miGraph.Click += ShowConnectionLog;
		// 
		// miOpenDataFile
		// 
		miOpenDataFile.Image = AppResources.GetEmptyImage();
		miOpenDataFile.ImageScaling = ToolStripItemImageScaling.None;
		langExtender.SetLangKey(miOpenDataFile, StringTable.acq(1034143360));
		langExtender.SetLangKeyHint(miOpenDataFile, StringTable.acq(1034145178));
		miOpenDataFile.Name = StringTable.acq(1034145165);
		miOpenDataFile.Size = new Size(214, 22);
		miOpenDataFile.Text = StringTable.acq(1034145213);
		miOpenDataFile.Visible = false;
		miOpenDataFile.Click += OpenDataFile;
		// 
		// miPreferences
		// 
		langExtender.SetLangKey(miPreferences, StringTable.acq(1034143123));
		langExtender.SetLangKeyHint(miPreferences, StringTable.acq(1034145199));
		miPreferences.Name = StringTable.acq(1034145219);
		miPreferences.Size = new Size(214, 22);
		miPreferences.Text = StringTable.acq(1034145268);
		miPreferences.Click += ShowPreferences;
		// 
		// sepOptions3
		// 
		langExtender.SetLangKey(sepOptions3, StringTable.acq(1034144820));
		langExtender.SetLangKeyHint(sepOptions3, StringTable.acq(1034144813));
		sepOptions3.Name = StringTable.acq(1034136994);
		sepOptions3.Size = new Size(211, 6);
		// 
		// miHelp
		// 
		langExtender.SetLangKey(miHelp, StringTable.acq(1034145254));
		langExtender.SetLangKeyHint(miHelp, StringTable.acq(1034145297));
		miHelp.Name = StringTable.acq(1034145281);
		miHelp.ShortcutKeyDisplayString = StringTable.acq(1034145294);
		miHelp.Size = new Size(214, 22);
		miHelp.Text = StringTable.acq(1034145254);
		miHelp.Click += ((object sender, EventArgs e) => {
			Process.Start(helpProvider.HelpNamespace);
		});
		// 
		// miUpdate
		// 
		langExtender.SetLangKey(miUpdate, StringTable.acq(1034129714));
		langExtender.SetLangKeyHint(miUpdate, string.Empty);
		miUpdate.Name = StringTable.acq(1034145335);
		miUpdate.Size = new Size(214, 22);
		miUpdate.Text = StringTable.acq(1034145324);
		miUpdate.Visible = false;
		miUpdate.Click += ShowUpdateForm;
		// 
		// miAbout
		// 
		langExtender.SetLangKey(miAbout, StringTable.acq(1034145346));
		langExtender.SetLangKeyHint(miAbout, StringTable.acq(1034145358));
		miAbout.Name = StringTable.acq(1034145407);
		miAbout.Size = new Size(214, 22);
		miAbout.Text = StringTable.acq(1034145389);
		miAbout.Click += ShowAboutForm;
		// 
		// btHosts
		// 
		btHosts.AutoSize = false;
		btHosts.Image = AppResources.byi();
		btHosts.ImageTransparentColor = Color.Magenta;
		langExtender.SetLangKey(btHosts, StringTable.acq(1034145435));
		langExtender.SetLangKeyHint(btHosts, StringTable.acq(1034145416));
		btHosts.Name = StringTable.acq(1034145466);
		btHosts.Size = new Size(128, 49);
		btHosts.Text = StringTable.acq(1034138816);
		btHosts.TextImageRelation = TextImageRelation.ImageAboveText;
		btHosts.Click += AsbEditClick;
		// 
		// btReport
		// 
		btReport.AutoSize = false;
		btReport.Image = AppResources.byf();
		btReport.ImageTransparentColor = Color.Magenta;
		langExtender.SetLangKey(btReport, StringTable.acq(1034145448));
		langExtender.SetLangKeyHint(btReport, StringTable.acq(1034145495));
		btReport.Name = StringTable.acq(1034145483);
		btReport.Size = new Size(128, 49);
		btReport.Text = StringTable.acq(1034145531);
		btReport.TextImageRelation = TextImageRelation.ImageAboveText;
		btReport.Click += ShowReportForm;
		// 
		// gbItems
		// 
		gbItems.Controls.Add(itemGrid);
		gbItems.Dock = DockStyle.Fill;
		langExtender.SetLangKey(gbItems, StringTable.acq(1034145513));
		gbItems.Location = new Point(2, 2);
		gbItems.MinimumSize = new Size(20, 0);
		gbItems.Name = StringTable.acq(1034145513);
		gbItems.Size = new Size(425, 350);
		gbItems.TabIndex = 1;
		gbItems.TabStop = false;
		gbItems.Text = StringTable.acq(1034145565);
		// 
		// itemGrid
		// 
		itemGrid.SetColumnsFilled(true);
		itemGrid.Dock = DockStyle.Fill;
		langExtender.SetLangKey(itemGrid, StringTable.acq(1034139980));
		itemGrid.Location = new Point(3, 16);
		itemGrid.Name = StringTable.acq(1034145590);
		itemGrid.Size = new Size(419, 331);
		itemGrid.TabIndex = 0;
		// 
		// gbProfile
		// 
		gbProfile.Controls.Add(pnlProfile);
		gbProfile.Dock = DockStyle.Top;
		langExtender.SetLangKey(gbProfile, StringTable.acq(1034145580));
		gbProfile.Location = new Point(0, 2);
		gbProfile.Name = StringTable.acq(1034145580);
		gbProfile.Size = new Size(198, 100);
		gbProfile.TabIndex = 2;
		gbProfile.TabStop = false;
		gbProfile.Text = StringTable.acq(1034135167);
		gbProfile.UseCompatibleTextRendering = true;
		// 
		// pnlProfile
		// 
		pnlProfile.Controls.Add(hpContext);
		pnlProfile.Controls.Add(hlHost);
		pnlProfile.Controls.Add(hlPort);
		pnlProfile.Controls.Add(lbHostCaption);
		pnlProfile.Controls.Add(lbPortCaption);
		pnlProfile.Dock = DockStyle.Fill;
		pnlProfile.Location = new Point(3, 16);
		pnlProfile.Name = StringTable.acq(1034145630);
		pnlProfile.Size = new Size(192, 81);
		pnlProfile.TabIndex = 0;
		// 
		// hpContext
		// 
		hpContext.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		hpContext.AutoEllipsis = true;
		hpContext.ContextMenuStrip = cmlProfile;
		hpContext.FlatAppearance.BorderColor = SystemColors.Control;
		hpContext.FlatAppearance.BorderSize = 0;
		hpContext.FlatStyle = FlatStyle.Popup;
		hpContext.Font = new Font(StringTable.acq(1034140922), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		langExtender.SetLangKey(hpContext, string.Empty);
		hpContext.Location = new Point(6, 3);
		hpContext.Name = StringTable.acq(1034145611);
		hpContext.Padding = new Padding(3);
		hpContext.Size = new Size(182, 23);
		hpContext.TabIndex = 14;
		hpContext.Text = StringTable.acq(1034145660);
		hpContext.TextAlign = ContentAlignment.MiddleLeft;
		hpContext.UseVisualStyleBackColor = true;
		// 
		// cmlProfile
		// 
		cmlProfile.Name = StringTable.acq(1034145681);
		cmlProfile.RenderMode = ToolStripRenderMode.System;
		cmlProfile.ShowCheckMargin = true;
		cmlProfile.ShowImageMargin = false;
		cmlProfile.Size = new Size(61, 4);
		// 
		// hlHost
		// 
		hlHost.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		hlHost.AutoEllipsis = true;
		langExtender.SetLangKey(hlHost, StringTable.acq(1034132886));
		hlHost.Location = new Point(59, 33);
		hlHost.Name = StringTable.acq(1034132886);
		hlHost.Size = new Size(129, 13);
		hlHost.TabIndex = 13;
		hlHost.Text = StringTable.acq(1034145667);
		// 
		// hlPort
		// 
		hlPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		hlPort.AutoEllipsis = true;
		langExtender.SetLangKey(hlPort, string.Empty);
		hlPort.Location = new Point(59, 59);
		hlPort.Name = StringTable.acq(1034128523);
		hlPort.Size = new Size(129, 13);
		hlPort.TabIndex = 12;
		hlPort.Text = StringTable.acq(1034145716);
		// 
		// lbHostCaption
		// 
		lbHostCaption.AutoSize = true;
		langExtender.SetLangKey(lbHostCaption, StringTable.acq(1034145727));
		lbHostCaption.Location = new Point(9, 33);
		lbHostCaption.Name = StringTable.acq(1034145727);
		lbHostCaption.Size = new Size(48, 13);
		lbHostCaption.TabIndex = 10;
		lbHostCaption.Text = StringTable.acq(1034132869);
		// 
		// lbPortCaption
		// 
		lbPortCaption.AutoSize = true;
		langExtender.SetLangKey(lbPortCaption, StringTable.acq(1034145746));
		lbPortCaption.Location = new Point(9, 59);
		lbPortCaption.Name = StringTable.acq(1034145746);
		lbPortCaption.Size = new Size(29, 13);
		lbPortCaption.TabIndex = 9;
		lbPortCaption.Text = StringTable.acq(1034145730);
		// 
		// pnlRight
		// 
		pnlRight.Controls.Add(gbGraph);
		pnlRight.Controls.Add(gbTraffic);
		pnlRight.Controls.Add(gbProfile);
		pnlRight.Dock = DockStyle.Right;
		pnlRight.Location = new Point(431, 52);
		pnlRight.Name = StringTable.acq(1034145742);
		pnlRight.Padding = new Padding(0, 2, 2, 0);
		pnlRight.Size = new Size(200, 352);
		pnlRight.TabIndex = 3;
		// 
		// gbGraph
		// 
		gbGraph.Controls.Add(graphView);
		gbGraph.Dock = DockStyle.Fill;
		langExtender.SetLangKey(gbGraph, StringTable.acq(1034145790));
		gbGraph.Location = new Point(0, 227);
		gbGraph.Name = StringTable.acq(1034145790);
		gbGraph.Size = new Size(198, 125);
		gbGraph.TabIndex = 4;
		gbGraph.TabStop = false;
		gbGraph.Text = StringTable.acq(1034145774);
		// 
		// graphView
		// 
		graphView.BackColor = Color.Black;
		graphView.Dock = DockStyle.Fill;
		langExtender.SetLangKey(graphView, StringTable.acq(1034130903));
		graphView.Location = new Point(3, 16);
		graphView.Name = StringTable.acq(1034143749);
		graphView.Size = new Size(192, 106);
		graphView.TabIndex = 0;
		// 
		// gbTraffic
		// 
		gbTraffic.Controls.Add(pnlTraffic);
		gbTraffic.Dock = DockStyle.Top;
		langExtender.SetLangKey(gbTraffic, StringTable.acq(1034143795));
		gbTraffic.Location = new Point(0, 102);
		gbTraffic.Name = StringTable.acq(1034143782);
		gbTraffic.Size = new Size(198, 125);
		gbTraffic.TabIndex = 3;
		gbTraffic.TabStop = false;
		gbTraffic.Text = StringTable.acq(1034143827);
		// 
		// pnlTraffic
		// 
		pnlTraffic.Controls.Add(lbUpload);
		pnlTraffic.Controls.Add(lbDownload);
		pnlTraffic.Controls.Add(lbTotalUl);
		pnlTraffic.Controls.Add(lbTotalDl);
		pnlTraffic.Controls.Add(lbUploadCaption);
		pnlTraffic.Controls.Add(lbDownloadCaption);
		pnlTraffic.Controls.Add(lbTotalUlCaption);
		pnlTraffic.Controls.Add(lbTotalDlCaption);
		pnlTraffic.Dock = DockStyle.Fill;
		pnlTraffic.Location = new Point(3, 16);
		pnlTraffic.Name = StringTable.acq(1034129638);
		pnlTraffic.Size = new Size(192, 106);
		pnlTraffic.TabIndex = 0;
		// 
		// lbUpload
		// 
		lbUpload.AutoSize = true;
		lbUpload.ForeColor = Color.Red;
		langExtender.SetLangKey(lbUpload, StringTable.acq(1034143812));
		lbUpload.Location = new Point(114, 84);
		lbUpload.Name = StringTable.acq(1034143812);
		lbUpload.Size = new Size(32, 13);
		lbUpload.TabIndex = 15;
		lbUpload.Text = StringTable.acq(1034143863);
		// 
		// lbDownload
		// 
		lbDownload.AutoSize = true;
		lbDownload.ForeColor = Color.Green;
		langExtender.SetLangKey(lbDownload, StringTable.acq(1034143843));
		lbDownload.Location = new Point(114, 58);
		lbDownload.Name = StringTable.acq(1034143843);
		lbDownload.Size = new Size(32, 13);
		lbDownload.TabIndex = 14;
		lbDownload.Text = StringTable.acq(1034143863);
		// 
		// lbTotalUl
		// 
		lbTotalUl.AutoSize = true;
		langExtender.SetLangKey(lbTotalUl, StringTable.acq(1034143896));
		lbTotalUl.Location = new Point(114, 32);
		lbTotalUl.Name = StringTable.acq(1034143896);
		lbTotalUl.Size = new Size(22, 13);
		lbTotalUl.TabIndex = 13;
		lbTotalUl.Text = StringTable.acq(1034143885);
		// 
		// lbTotalDl
		// 
		lbTotalDl.AutoSize = true;
		langExtender.SetLangKey(lbTotalDl, StringTable.acq(1034143927));
		lbTotalDl.Location = new Point(114, 6);
		lbTotalDl.Name = StringTable.acq(1034143927);
		lbTotalDl.Size = new Size(22, 13);
		lbTotalDl.TabIndex = 12;
		lbTotalDl.Text = StringTable.acq(1034143885);
		// 
		// lbUploadCaption
		// 
		lbUploadCaption.AutoSize = true;
		langExtender.SetLangKey(lbUploadCaption, StringTable.acq(1034143915));
		lbUploadCaption.Location = new Point(9, 84);
		lbUploadCaption.Name = StringTable.acq(1034143915);
		lbUploadCaption.Size = new Size(76, 13);
		lbUploadCaption.TabIndex = 11;
		lbUploadCaption.Text = StringTable.acq(1034143966);
		// 
		// lbDownloadCaption
		// 
		lbDownloadCaption.AutoSize = true;
		langExtender.SetLangKey(lbDownloadCaption, StringTable.acq(1034143986));
		lbDownloadCaption.Location = new Point(9, 58);
		lbDownloadCaption.Name = StringTable.acq(1034143986);
		lbDownloadCaption.Size = new Size(90, 13);
		lbDownloadCaption.TabIndex = 10;
		lbDownloadCaption.Text = StringTable.acq(1034143975);
		// 
		// lbTotalUlCaption
		// 
		lbTotalUlCaption.AutoSize = true;
		langExtender.SetLangKey(lbTotalUlCaption, StringTable.acq(1034144029));
		lbTotalUlCaption.Location = new Point(9, 32);
		lbTotalUlCaption.Name = StringTable.acq(1034144029);
		lbTotalUlCaption.Size = new Size(49, 13);
		lbTotalUlCaption.TabIndex = 9;
		lbTotalUlCaption.Text = StringTable.acq(1034144013);
		// 
		// lbTotalDlCaption
		// 
		lbTotalDlCaption.AutoSize = true;
		langExtender.SetLangKey(lbTotalDlCaption, StringTable.acq(1034144061));
		lbTotalDlCaption.Location = new Point(9, 6);
		lbTotalDlCaption.Name = StringTable.acq(1034144061);
		lbTotalDlCaption.Size = new Size(63, 13);
		lbTotalDlCaption.TabIndex = 8;
		lbTotalDlCaption.Text = StringTable.acq(1034144044);
		// 
		// splitter
		// 
		splitter.Dock = DockStyle.Right;
		splitter.Location = new Point(428, 52);
		splitter.Name = StringTable.acq(1034128213);
		splitter.Size = new Size(3, 352);
		splitter.TabIndex = 4;
		splitter.TabStop = false;
		// 
		// statusStrip
		// 
		statusStrip.Location = new Point(0, 404);
		statusStrip.Name = StringTable.acq(1034147326);
		statusStrip.Size = new Size(631, 22);
		statusStrip.TabIndex = 0;
		statusStrip.TabStop = true;
		// 
		// refreshTimer
		// 
		refreshTimer.Enabled = true;
		refreshTimer.Interval = 1000;
		refreshTimer.Tick += ((object sender, EventArgs e) => {
			DoActivated();
			AppRuntime.GetLauncher().Refresh();
		});
		// 
		// pnlMain
		// 
		pnlMain.Controls.Add(gbItems);
		pnlMain.Dock = DockStyle.Fill;
		pnlMain.Location = new Point(0, 52);
		pnlMain.Name = StringTable.acq(1034144094);
		pnlMain.Padding = new Padding(2, 2, 1, 0);
		pnlMain.Size = new Size(428, 352);
		pnlMain.TabIndex = 6;
		// 
		// saveProfileDialog
		// 
		saveProfileDialog.DefaultExt = StringTable.acq(1034144078);
		saveProfileDialog.Filter = StringTable.acq(1034144120);
		// 
		// openProfileDialog
		// 
		openProfileDialog.DefaultExt = StringTable.acq(1034144078);
		openProfileDialog.Filter = StringTable.acq(1034144151);
		openProfileDialog.ReadOnlyChecked = true;
		// 
		// langExtender
		// 
		langExtender.SetExtenderHost(this);
		langExtender.SetLanguageKeys(new string[] {
			string.Empty,
			StringTable.acq(1034133458),
			StringTable.acq(1034143513),
			string.Empty });
		// 
		// gridStyler
		// 
		gridStyler.SetHost(this);
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(631, 426);
		this.Controls.Add(pnlMain);
		this.Controls.Add(splitter);
		this.Controls.Add(pnlRight);
		this.Controls.Add(tbStrip);
		this.Controls.Add(statusStrip);
		helpProvider.SetHelpKeyword(this, StringTable.acq(1034144170));
		helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		helpProvider.SetHelpString(this, string.Empty);
		langExtender.SetLangKey(this, StringTable.acq(1034143513));
		this.MinimumSize = new Size(350, 100);
		this.Name = StringTable.acq(1034143513);
		helpProvider.SetShowHelp(this, true);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringTable.acq(1034130989);
		this.Load += MainFormLoad;
		this.Activated += MgHandleActivated;
		this.FormClosed += ((object sender, FormClosedEventArgs e) => {
			stopEvent.Set();
		});
		this.Resize += ((object sender, EventArgs e) => {
			if (WindowState == FormWindowState.Minimized) {
				return;
			}
			if (pnlRight.Width > this.Width - 40) {
				pnlRight.Width = this.Width - 40;
			}
		});
		tbStrip.ResumeLayout(false);
		tbStrip.PerformLayout();
		gbItems.ResumeLayout(false);
		gbProfile.ResumeLayout(false);
		pnlProfile.ResumeLayout(false);
		pnlProfile.PerformLayout();
		pnlRight.ResumeLayout(false);
		gbGraph.ResumeLayout(false);
		gbTraffic.ResumeLayout(false);
		pnlTraffic.ResumeLayout(false);
		pnlTraffic.PerformLayout();
		pnlMain.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
