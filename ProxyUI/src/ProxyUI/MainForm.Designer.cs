using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProxyUI
{
	partial class MainForm : Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Globals.OnChanges -= Globals_OnChanges;
				Globals.Service.Connections.OnChanges -= Connections_OnChanges;
				Globals.Service.Activated -= Service_Activated;
				Globals.Service.Deactivated -= Service_Deactivated;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tlLogo = new System.Windows.Forms.ToolStripLabel();
			this.tbMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.miEnableProxification = new System.Windows.Forms.ToolStripMenuItem();
			this.separator0 = new System.Windows.Forms.ToolStripSeparator();
			this.miAutorun = new System.Windows.Forms.ToolStripMenuItem();
			this.miProcessDirect = new System.Windows.Forms.ToolStripMenuItem();
			this.miAnimTray = new System.Windows.Forms.ToolStripMenuItem();
			this.miLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.miRegistration = new System.Windows.Forms.ToolStripMenuItem();
			this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.tbRules = new System.Windows.Forms.ToolStripButton();
			this.tbProxies = new System.Windows.Forms.ToolStripButton();
			this.gbConnections = new System.Windows.Forms.GroupBox();
			this.connectionsPage = new ProxyUI.ConnectionsView();
			this.gbMainProxy = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.bMainProxy = new FlatButton();
			this.proxiesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.lAddress = new System.Windows.Forms.Label();
			this.lPort = new System.Windows.Forms.Label();
			this.lMainAddress = new System.Windows.Forms.Label();
			this.lMainPort = new System.Windows.Forms.Label();
			this.infoPanel = new System.Windows.Forms.Panel();
			this.gbDiagram = new System.Windows.Forms.GroupBox();
			this.diagram = new ProxyUI.Diagram();
			this.gbStat = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lUploadValue = new System.Windows.Forms.Label();
			this.lDownloadValue = new System.Windows.Forms.Label();
			this.lTotalOutValue = new System.Windows.Forms.Label();
			this.lTotalInValue = new System.Windows.Forms.Label();
			this.lUploadSpeed = new System.Windows.Forms.Label();
			this.lDownloadSpeed = new System.Windows.Forms.Label();
			this.lTotalOut = new System.Windows.Forms.Label();
			this.lTotalIn = new System.Windows.Forms.Label();
			this.splitter = new System.Windows.Forms.Splitter();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.langProvider = new ProxyUI.LangProvider(this.components);
			this.stateProvider = new ProxyUI.FormStateProvider(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.toolStrip.SuspendLayout();
			this.gbConnections.SuspendLayout();
			this.gbMainProxy.SuspendLayout();
			this.panel2.SuspendLayout();
			this.infoPanel.SuspendLayout();
			this.gbDiagram.SuspendLayout();
			this.gbStat.SuspendLayout();
			this.panel1.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.AutoSize = false;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlLogo,
            this.tbMenu,
            this.tbRules,
            this.tbProxies});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(631, 52);
			this.toolStrip.TabIndex = 1;
			this.toolStrip.TabStop = true;
			this.toolStrip.Text = "toolStrip1";
			// 
			// tlLogo
			// 
			this.tlLogo.AutoSize = false;
			this.tlLogo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.tlLogo.ForeColor = System.Drawing.Color.MidnightBlue;
			this.tlLogo.Image = global::ProxyUI.Properties.Resources.BeltaTro_m;
			this.tlLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.langProvider.SetLangKey(this.tlLogo, "tlLogo");
			this.langProvider.SetLangKeyHint(this.tlLogo, "tlLogo_Hint");
			this.tlLogo.Name = "tlLogo";
			this.tlLogo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tlLogo.Size = new System.Drawing.Size(90, 49);
			this.tlLogo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.tlLogo.Visible = false;
			// 
			// tbMenu
			// 
			this.tbMenu.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbMenu.AutoSize = false;
			this.tbMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEnableProxification,
            this.separator0,
            this.miAutorun,
            this.miProcessDirect,
            this.miAnimTray,
            this.miLanguage,
            this.separator1,
            this.miHelp,
            this.miRegistration,
            this.miAbout});
			this.tbMenu.Image = global::ProxyUI.Properties.Resources.config;
			this.tbMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.langProvider.SetLangKey(this.tbMenu, "bMenu");
			this.langProvider.SetLangKeyHint(this.tbMenu, "bMenu_Hint");
			this.tbMenu.Name = "tbMenu";
			this.tbMenu.Size = new System.Drawing.Size(128, 49);
			this.tbMenu.Text = "Menu";
			this.tbMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// miEnableProxification
			// 
			this.miEnableProxification.Checked = true;
			this.miEnableProxification.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miEnableProxification.Image = global::ProxyUI.Properties.Resources.empty;
			this.miEnableProxification.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.miEnableProxification.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.langProvider.SetLangKey(this.miEnableProxification, "EnableProxification");
			this.langProvider.SetLangKeyHint(this.miEnableProxification, "");
			this.miEnableProxification.Name = "miEnableProxification";
			this.miEnableProxification.Size = new System.Drawing.Size(212, 22);
			this.miEnableProxification.Text = "Enable proxification";
			this.miEnableProxification.Click += new System.EventHandler(this.miEnableProxification_Click);
			// 
			// separator0
			// 
			this.langProvider.SetLangKey(this.separator0, "toolStripMenuItem2");
			this.langProvider.SetLangKeyHint(this.separator0, "toolStripMenuItem2_Hint");
			this.separator0.Name = "separator0";
			this.separator0.Size = new System.Drawing.Size(209, 6);
			// 
			// miAutorun
			// 
			this.miAutorun.Checked = true;
			this.miAutorun.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miAutorun.Image = global::ProxyUI.Properties.Resources.empty;
			this.miAutorun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.langProvider.SetLangKey(this.miAutorun, "Autorun");
			this.langProvider.SetLangKeyHint(this.miAutorun, "Autorun_Hint");
			this.miAutorun.Name = "miAutorun";
			this.miAutorun.Size = new System.Drawing.Size(212, 22);
			this.miAutorun.Text = "Autorun on startup";
			this.miAutorun.Click += new System.EventHandler(this.miAutorun_Click);
			// 
			// miProcessDirect
			// 
			this.miProcessDirect.Image = global::ProxyUI.Properties.Resources.empty;
			this.miProcessDirect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.langProvider.SetLangKey(this.miProcessDirect, "ProcessDirect");
			this.langProvider.SetLangKeyHint(this.miProcessDirect, "ProcessDirect_Hint");
			this.miProcessDirect.Name = "miProcessDirect";
			this.miProcessDirect.Size = new System.Drawing.Size(212, 22);
			this.miProcessDirect.Text = "Process direct connections";
			this.miProcessDirect.Click += new System.EventHandler(this.miProcessDirect_Click);
			// 
			// miAnimTray
			// 
			this.miAnimTray.Checked = true;
			this.miAnimTray.CheckOnClick = true;
			this.miAnimTray.CheckState = System.Windows.Forms.CheckState.Checked;
			this.miAnimTray.Image = global::ProxyUI.Properties.Resources.empty;
			this.miAnimTray.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.langProvider.SetLangKey(this.miAnimTray, "AnimTray");
			this.langProvider.SetLangKeyHint(this.miAnimTray, "AnimTray_Hint");
			this.miAnimTray.Name = "miAnimTray";
			this.miAnimTray.Size = new System.Drawing.Size(212, 22);
			this.miAnimTray.Text = "Animate tray";
			this.miAnimTray.Click += new System.EventHandler(this.miAnimTray_Click);
			// 
			// miLanguage
			// 
			this.miLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.russianToolStripMenuItem,
            this.englishToolStripMenuItem});
			this.langProvider.SetLangKey(this.miLanguage, "Language");
			this.langProvider.SetLangKeyHint(this.miLanguage, "Language_Hint");
			this.miLanguage.Name = "miLanguage";
			this.miLanguage.Size = new System.Drawing.Size(212, 22);
			this.miLanguage.Text = "Language";
			// 
			// russianToolStripMenuItem
			// 
			this.langProvider.SetLangKey(this.russianToolStripMenuItem, "russianToolStripMenuItem");
			this.langProvider.SetLangKeyHint(this.russianToolStripMenuItem, "russianToolStripMenuItem_Hint");
			this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
			this.russianToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.russianToolStripMenuItem.Text = "Russian";
			// 
			// englishToolStripMenuItem
			// 
			this.langProvider.SetLangKey(this.englishToolStripMenuItem, "englishToolStripMenuItem");
			this.langProvider.SetLangKeyHint(this.englishToolStripMenuItem, "englishToolStripMenuItem_Hint");
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			this.englishToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.englishToolStripMenuItem.Text = "English";
			// 
			// separator1
			// 
			this.langProvider.SetLangKey(this.separator1, "toolStripMenuItem1");
			this.langProvider.SetLangKeyHint(this.separator1, "toolStripMenuItem1_Hint");
			this.separator1.Name = "separator1";
			this.separator1.Size = new System.Drawing.Size(209, 6);
			// 
			// miHelp
			// 
			this.langProvider.SetLangKey(this.miHelp, "Help");
			this.langProvider.SetLangKeyHint(this.miHelp, "Help_Hint");
			this.miHelp.Name = "miHelp";
			this.miHelp.ShortcutKeyDisplayString = "F1";
			this.miHelp.Size = new System.Drawing.Size(212, 22);
			this.miHelp.Text = "Help";
			this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
			// 
			// miRegistration
			// 
			this.langProvider.SetLangKey(this.miRegistration, "Registration");
			this.langProvider.SetLangKeyHint(this.miRegistration, "");
			this.miRegistration.Name = "miRegistration";
			this.miRegistration.Size = new System.Drawing.Size(212, 22);
			this.miRegistration.Text = "Registration...";
			this.miRegistration.Visible = false;
			this.miRegistration.Click += new System.EventHandler(this.miRegistration_Click);
			// 
			// miAbout
			// 
			this.langProvider.SetLangKey(this.miAbout, "About");
			this.langProvider.SetLangKeyHint(this.miAbout, "About_Hint");
			this.miAbout.Name = "miAbout";
			this.miAbout.Size = new System.Drawing.Size(212, 22);
			this.miAbout.Text = "About..";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// tbRules
			// 
			this.tbRules.AutoSize = false;
			this.tbRules.Image = global::ProxyUI.Properties.Resources.rules;
			this.tbRules.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.langProvider.SetLangKey(this.tbRules, "bRules");
			this.langProvider.SetLangKeyHint(this.tbRules, "bRules_Hint");
			this.tbRules.Name = "tbRules";
			this.tbRules.Size = new System.Drawing.Size(128, 49);
			this.tbRules.Text = "Rules";
			this.tbRules.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tbRules.Click += new System.EventHandler(this.tbRules_Click);
			// 
			// tbProxies
			// 
			this.tbProxies.AutoSize = false;
			this.tbProxies.Image = global::ProxyUI.Properties.Resources.proxies;
			this.tbProxies.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.langProvider.SetLangKey(this.tbProxies, "bProxies");
			this.langProvider.SetLangKeyHint(this.tbProxies, "bProxies_Hint");
			this.tbProxies.Name = "tbProxies";
			this.tbProxies.Size = new System.Drawing.Size(128, 49);
			this.tbProxies.Text = "Proxies";
			this.tbProxies.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tbProxies.Click += new System.EventHandler(this.tbProxies_Click);
			// 
			// gbConnections
			// 
			this.gbConnections.Controls.Add(this.connectionsPage);
			this.gbConnections.Dock = System.Windows.Forms.DockStyle.Fill;
			this.langProvider.SetLangKey(this.gbConnections, "gbConnections");
			this.gbConnections.Location = new System.Drawing.Point(2, 2);
			this.gbConnections.MinimumSize = new System.Drawing.Size(20, 0);
			this.gbConnections.Name = "gbConnections";
			this.gbConnections.Size = new System.Drawing.Size(425, 350);
			this.gbConnections.TabIndex = 1;
			this.gbConnections.TabStop = false;
			this.gbConnections.Text = "Active connections";
			// 
			// connectionsPage
			// 
			this.connectionsPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.langProvider.SetLangKey(this.connectionsPage, "ConnectionsPage");
			this.connectionsPage.Location = new System.Drawing.Point(3, 16);
			this.connectionsPage.Name = "connectionsPage";
			this.connectionsPage.Size = new System.Drawing.Size(419, 331);
			this.connectionsPage.TabIndex = 0;
			// 
			// gbMainProxy
			// 
			this.gbMainProxy.Controls.Add(this.panel2);
			this.gbMainProxy.Dock = System.Windows.Forms.DockStyle.Top;
			this.langProvider.SetLangKey(this.gbMainProxy, "gbMainProxy");
			this.gbMainProxy.Location = new System.Drawing.Point(0, 2);
			this.gbMainProxy.Name = "gbMainProxy";
			this.gbMainProxy.Size = new System.Drawing.Size(198, 100);
			this.gbMainProxy.TabIndex = 2;
			this.gbMainProxy.TabStop = false;
			this.gbMainProxy.Text = "Main proxy";
			this.gbMainProxy.UseCompatibleTextRendering = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.bMainProxy);
			this.panel2.Controls.Add(this.lAddress);
			this.panel2.Controls.Add(this.lPort);
			this.panel2.Controls.Add(this.lMainAddress);
			this.panel2.Controls.Add(this.lMainPort);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 16);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(192, 81);
			this.panel2.TabIndex = 0;
			// 
			// bMainProxy
			// 
			this.bMainProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bMainProxy.AutoEllipsis = true;
			this.bMainProxy.ContextMenuStrip = this.proxiesMenu;
			this.bMainProxy.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.bMainProxy.FlatAppearance.BorderSize = 0;
			this.bMainProxy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.bMainProxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.langProvider.SetLangKey(this.bMainProxy, "");
			this.bMainProxy.Location = new System.Drawing.Point(6, 3);
			this.bMainProxy.Name = "bMainProxy";
			this.bMainProxy.Padding = new System.Windows.Forms.Padding(3);
			this.bMainProxy.Size = new System.Drawing.Size(182, 23);
			this.bMainProxy.TabIndex = 14;
			this.bMainProxy.Text = "Sample proxy";
			this.bMainProxy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bMainProxy.UseVisualStyleBackColor = true;
			// 
			// proxiesMenu
			// 
			this.proxiesMenu.Name = "proxiesMenu";
			this.proxiesMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.proxiesMenu.ShowCheckMargin = true;
			this.proxiesMenu.ShowImageMargin = false;
			this.proxiesMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// lAddress
			// 
			this.lAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lAddress.AutoEllipsis = true;
			this.langProvider.SetLangKey(this.lAddress, "lAddress");
			this.lAddress.Location = new System.Drawing.Point(59, 33);
			this.lAddress.Name = "lAddress";
			this.lAddress.Size = new System.Drawing.Size(129, 13);
			this.lAddress.TabIndex = 13;
			this.lAddress.Text = "proxy.example";
			// 
			// lPort
			// 
			this.lPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lPort.AutoEllipsis = true;
			this.langProvider.SetLangKey(this.lPort, "");
			this.lPort.Location = new System.Drawing.Point(59, 59);
			this.lPort.Name = "lPort";
			this.lPort.Size = new System.Drawing.Size(129, 13);
			this.lPort.TabIndex = 12;
			this.lPort.Text = "8080";
			// 
			// lMainAddress
			// 
			this.lMainAddress.AutoSize = true;
			this.langProvider.SetLangKey(this.lMainAddress, "lMainAddress");
			this.lMainAddress.Location = new System.Drawing.Point(9, 33);
			this.lMainAddress.Name = "lMainAddress";
			this.lMainAddress.Size = new System.Drawing.Size(48, 13);
			this.lMainAddress.TabIndex = 10;
			this.lMainAddress.Text = "Address:";
			// 
			// lMainPort
			// 
			this.lMainPort.AutoSize = true;
			this.langProvider.SetLangKey(this.lMainPort, "lMainPort");
			this.lMainPort.Location = new System.Drawing.Point(9, 59);
			this.lMainPort.Name = "lMainPort";
			this.lMainPort.Size = new System.Drawing.Size(29, 13);
			this.lMainPort.TabIndex = 9;
			this.lMainPort.Text = "Port:";
			// 
			// infoPanel
			// 
			this.infoPanel.Controls.Add(this.gbDiagram);
			this.infoPanel.Controls.Add(this.gbStat);
			this.infoPanel.Controls.Add(this.gbMainProxy);
			this.infoPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.infoPanel.Location = new System.Drawing.Point(431, 52);
			this.infoPanel.Name = "infoPanel";
			this.infoPanel.Padding = new System.Windows.Forms.Padding(0, 2, 2, 0);
			this.infoPanel.Size = new System.Drawing.Size(200, 352);
			this.infoPanel.TabIndex = 3;
			// 
			// gbDiagram
			// 
			this.gbDiagram.Controls.Add(this.diagram);
			this.gbDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.langProvider.SetLangKey(this.gbDiagram, "gbDiagram");
			this.gbDiagram.Location = new System.Drawing.Point(0, 227);
			this.gbDiagram.Name = "gbDiagram";
			this.gbDiagram.Size = new System.Drawing.Size(198, 125);
			this.gbDiagram.TabIndex = 4;
			this.gbDiagram.TabStop = false;
			this.gbDiagram.Text = "Activity diagram";
			// 
			// diagram
			// 
			this.diagram.BackColor = System.Drawing.Color.Black;
			this.diagram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.langProvider.SetLangKey(this.diagram, "Diagram");
			this.diagram.Location = new System.Drawing.Point(3, 16);
			this.diagram.Name = "diagram";
			this.diagram.Size = new System.Drawing.Size(192, 106);
			this.diagram.TabIndex = 0;
			// 
			// gbStat
			// 
			this.gbStat.Controls.Add(this.panel1);
			this.gbStat.Dock = System.Windows.Forms.DockStyle.Top;
			this.langProvider.SetLangKey(this.gbStat, "gbStatistics");
			this.gbStat.Location = new System.Drawing.Point(0, 102);
			this.gbStat.Name = "gbStat";
			this.gbStat.Size = new System.Drawing.Size(198, 125);
			this.gbStat.TabIndex = 3;
			this.gbStat.TabStop = false;
			this.gbStat.Text = "Statistics";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lUploadValue);
			this.panel1.Controls.Add(this.lDownloadValue);
			this.panel1.Controls.Add(this.lTotalOutValue);
			this.panel1.Controls.Add(this.lTotalInValue);
			this.panel1.Controls.Add(this.lUploadSpeed);
			this.panel1.Controls.Add(this.lDownloadSpeed);
			this.panel1.Controls.Add(this.lTotalOut);
			this.panel1.Controls.Add(this.lTotalIn);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(192, 106);
			this.panel1.TabIndex = 0;
			// 
			// lUploadValue
			// 
			this.lUploadValue.AutoSize = true;
			this.lUploadValue.ForeColor = System.Drawing.Color.Red;
			this.langProvider.SetLangKey(this.lUploadValue, "lUploadValue");
			this.lUploadValue.Location = new System.Drawing.Point(114, 84);
			this.lUploadValue.Name = "lUploadValue";
			this.lUploadValue.Size = new System.Drawing.Size(32, 13);
			this.lUploadValue.TabIndex = 15;
			this.lUploadValue.Text = "0 b/s";
			// 
			// lDownloadValue
			// 
			this.lDownloadValue.AutoSize = true;
			this.lDownloadValue.ForeColor = System.Drawing.Color.Green;
			this.langProvider.SetLangKey(this.lDownloadValue, "lDownloadValue");
			this.lDownloadValue.Location = new System.Drawing.Point(114, 58);
			this.lDownloadValue.Name = "lDownloadValue";
			this.lDownloadValue.Size = new System.Drawing.Size(32, 13);
			this.lDownloadValue.TabIndex = 14;
			this.lDownloadValue.Text = "0 b/s";
			// 
			// lTotalOutValue
			// 
			this.lTotalOutValue.AutoSize = true;
			this.langProvider.SetLangKey(this.lTotalOutValue, "lTotalOutValue");
			this.lTotalOutValue.Location = new System.Drawing.Point(114, 32);
			this.lTotalOutValue.Name = "lTotalOutValue";
			this.lTotalOutValue.Size = new System.Drawing.Size(22, 13);
			this.lTotalOutValue.TabIndex = 13;
			this.lTotalOutValue.Text = "0 b";
			// 
			// lTotalInValue
			// 
			this.lTotalInValue.AutoSize = true;
			this.langProvider.SetLangKey(this.lTotalInValue, "lTotalInValue");
			this.lTotalInValue.Location = new System.Drawing.Point(114, 6);
			this.lTotalInValue.Name = "lTotalInValue";
			this.lTotalInValue.Size = new System.Drawing.Size(22, 13);
			this.lTotalInValue.TabIndex = 12;
			this.lTotalInValue.Text = "0 b";
			// 
			// lUploadSpeed
			// 
			this.lUploadSpeed.AutoSize = true;
			this.langProvider.SetLangKey(this.lUploadSpeed, "lUploadSpeed");
			this.lUploadSpeed.Location = new System.Drawing.Point(9, 84);
			this.lUploadSpeed.Name = "lUploadSpeed";
			this.lUploadSpeed.Size = new System.Drawing.Size(76, 13);
			this.lUploadSpeed.TabIndex = 11;
			this.lUploadSpeed.Text = "Upload speed:";
			// 
			// lDownloadSpeed
			// 
			this.lDownloadSpeed.AutoSize = true;
			this.langProvider.SetLangKey(this.lDownloadSpeed, "lDownloadSpeed");
			this.lDownloadSpeed.Location = new System.Drawing.Point(9, 58);
			this.lDownloadSpeed.Name = "lDownloadSpeed";
			this.lDownloadSpeed.Size = new System.Drawing.Size(90, 13);
			this.lDownloadSpeed.TabIndex = 10;
			this.lDownloadSpeed.Text = "Download speed:";
			// 
			// lTotalOut
			// 
			this.lTotalOut.AutoSize = true;
			this.langProvider.SetLangKey(this.lTotalOut, "lTotalOut");
			this.lTotalOut.Location = new System.Drawing.Point(9, 32);
			this.lTotalOut.Name = "lTotalOut";
			this.lTotalOut.Size = new System.Drawing.Size(49, 13);
			this.lTotalOut.TabIndex = 9;
			this.lTotalOut.Text = "Total up:";
			// 
			// lTotalIn
			// 
			this.lTotalIn.AutoSize = true;
			this.langProvider.SetLangKey(this.lTotalIn, "lTotalIn");
			this.lTotalIn.Location = new System.Drawing.Point(9, 6);
			this.lTotalIn.Name = "lTotalIn";
			this.lTotalIn.Size = new System.Drawing.Size(63, 13);
			this.lTotalIn.TabIndex = 8;
			this.lTotalIn.Text = "Total down:";
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter.Location = new System.Drawing.Point(428, 52);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 352);
			this.splitter.TabIndex = 4;
			this.splitter.TabStop = false;
			// 
			// statusStrip
			// 
			this.statusStrip.Location = new System.Drawing.Point(0, 404);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(631, 22);
			this.statusStrip.TabIndex = 0;
			this.statusStrip.TabStop = true;
			// 
			// updateTimer
			// 
			this.updateTimer.Enabled = true;
			this.updateTimer.Interval = 1000;
			this.updateTimer.Tick += new System.EventHandler(this.updateConfigTimer_Tick);
			// 
			// langProvider
			// 
			this.langProvider.MainControl = this;
			this.langProvider.Tables = new string[] {
        "",
        "Strings",
        "MainForm",
        ""};
			// 
			// stateProvider
			// 
			this.stateProvider.BaseControl = this;
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.gbConnections);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 52);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Padding = new System.Windows.Forms.Padding(2, 2, 1, 0);
			this.mainPanel.Size = new System.Drawing.Size(428, 352);
			this.mainPanel.TabIndex = 6;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(631, 426);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.infoPanel);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.statusStrip);
			this.helpProvider.SetHelpKeyword(this, "intro.html#starting");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.helpProvider.SetHelpString(this, "");
			this.langProvider.SetLangKey(this, "MainForm");
			this.MinimumSize = new System.Drawing.Size(350, 100);
			this.Name = "MainForm";
			this.helpProvider.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BeltaTro";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.gbConnections.ResumeLayout(false);
			this.gbMainProxy.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.infoPanel.ResumeLayout(false);
			this.gbDiagram.ResumeLayout(false);
			this.gbStat.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ToolStrip toolStrip;
		private ToolStripButton tbRules;
		private ToolStripButton tbProxies;
		private ToolStripDropDownButton tbMenu;
		private ToolStripLabel tlLogo;
		private ToolStripMenuItem miAbout;
		private GroupBox gbConnections;
		private GroupBox gbMainProxy;
		private Panel infoPanel;
		private GroupBox gbDiagram;
		private GroupBox gbStat;
		private Diagram diagram;
		private ContextMenuStrip proxiesMenu;
		private Splitter splitter;
		private ConnectionsView connectionsPage;
		private LangProvider langProvider;
		private ToolStripMenuItem miEnableProxification;
		private ToolStripMenuItem miLanguage;
		private ToolStripMenuItem russianToolStripMenuItem;
		private ToolStripMenuItem englishToolStripMenuItem;
		private StatusStrip statusStrip;
		private ToolStripMenuItem miRegistration;
		private ToolStripSeparator separator1;
		private ToolStripSeparator separator0;
		private Timer updateTimer;
		private HelpProvider helpProvider;
		private ToolStripMenuItem miHelp;

		private System.ComponentModel.IContainer components;
		private Panel panel1;
		private Label lUploadValue;
		private Label lDownloadValue;
		private Label lTotalOutValue;
		private Label lTotalInValue;
		private Label lUploadSpeed;
		private Label lDownloadSpeed;
		private Label lTotalOut;
		private Label lTotalIn;
		private Panel panel2;
		private Label lAddress;
		private Label lPort;
		private Label lMainAddress;
		private Label lMainPort;
		private Panel mainPanel;
		private ToolStripMenuItem miAutorun;
		private ToolStripMenuItem miProcessDirect;
		private ToolStripMenuItem miAnimTray;
		private FormStateProvider stateProvider;
		private FlatButton bMainProxy;
	}
}
