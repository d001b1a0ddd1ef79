/*
 * Dialog for creating or editing a proxy entry: name, host, port, proxy type and optional login
 * and password. The constructor builds the controls and applies configuration switches, and Load
 * copies the entry into the controls. On OK, the host and type are validated and SaveFields writes
 * the controls back into that same entry. The Detect and Advanced buttons copy the current fields
 * into a separate ProxyEntry for ConnectionTestForm; only Detect reloads the controls from it.
 * Depending on configuration, host and port edits can clear the type selection, so a type must be
 * chosen again before OK passes validation.
 */
using System;
using System.Windows.Forms;

internal sealed class ProxyEditForm : Form
{
    /// <summary>
    /// Disposing the container also disposes every component constructed with it: the tooltips, the
    /// timer, the translator and the password box.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// In the designer handlers, the port box's Leave handler sets the value to 1 and then back,
    /// which raises ValueChanged even when the value is unchanged. Detect maps the returned type to
    /// a radio button for its balloon and falls back to rdoHttp. FormClosing hides balloons shown
    /// through Show so they do not stay on screen after the form closes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyEditForm));
        numericUpDown1 = new NumericUpDown();
        label3 = new Label();
        txtHost = new TextBox();
        label2 = new Label();
        chkAuth = new CheckBox();
        label1 = new Label();
        txtLogin = new TextBox();
        label5 = new Label();
        txtPassword = new ProtectedTextBox(components);
        groupBox1 = new GroupBox();
        rdoHttpWeb = new RadioButton();
        btnDetect = new Button();
        rdoSocks5 = new RadioButton();
        rdoSocks4 = new RadioButton();
        rdoHttp = new RadioButton();
        rdoSocks4a = new RadioButton();
        btnCancel = new Button();
        btnOK = new Button();
        hrLine = new Label();
        headerPanel = new Panel();
        txtName = new TextBox();
        label7 = new Label();
        toolTipInfo = new ToolTip(components);
        toolTipWarning = new ToolTip(components);
        toolTipBodyError = new ToolTip(components);
        toolTipAutoHide = new ToolTip(components);
        timerAutoHide = new Timer(components);
        btnAdvanced = new Button();
        translator = new LangExtender(components);
        mHelpProvider = new HelpProvider();
        ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
        groupBox1.SuspendLayout();
        headerPanel.SuspendLayout();
        SuspendLayout();
        // 
        // numericUpDown1
        // 
        numericUpDown1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        numericUpDown1.Location = new System.Drawing.Point(229, 42);
        numericUpDown1.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown1.Name = "numericUpDown1";
        numericUpDown1.Size = new System.Drawing.Size(54, 20);
        numericUpDown1.TabIndex = 1;
        numericUpDown1.TextAlign = HorizontalAlignment.Right;
        numericUpDown1.Value = new decimal(new int[] { 8080, 0, 0, 0 });
        numericUpDown1.ValueChanged += delegate
        {
            ClearProxyTypeSelection();
        };
        numericUpDown1.Leave += delegate
        {
            decimal value = numericUpDown1.Value;
            numericUpDown1.Value = 1;
            numericUpDown1.Value = value;
        };
        // 
        // label3
        // 
        label3.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        label3.AutoSize = true;
        translator.SetLangKey(label3, "");
        label3.Location = new System.Drawing.Point(218, 44);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(10, 13);
        label3.TabIndex = 21;
        label3.Text = ":";
        // 
        // txtHost
        // 
        txtHost.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        txtHost.BackColor = System.Drawing.Color.MistyRose;
        translator.SetLangKey(txtHost, "");
        txtHost.Location = new System.Drawing.Point(70, 41);
        txtHost.Name = "txtHost";
        txtHost.Size = new System.Drawing.Size(147, 20);
        txtHost.TabIndex = 0;
        txtHost.TextChanged += txtHost_TextChanged;
        txtHost.Leave += txtHost_Leave;
        txtHost.KeyPress += txtHost_KeyPress;
        // 
        // label2
        // 
        label2.AutoSize = true;
        translator.SetLangKey(label2, "label2");
        label2.Location = new System.Drawing.Point(12, 44);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(32, 13);
        label2.TabIndex = 18;
        label2.Text = "Host";
        // 
        // chkAuth
        // 
        chkAuth.AutoSize = true;
        translator.SetLangKey(chkAuth, "chkAuth");
        chkAuth.Location = new System.Drawing.Point(15, 80);
        chkAuth.Name = "chkAuth";
        chkAuth.Size = new System.Drawing.Size(139, 17);
        chkAuth.TabIndex = 3;
        chkAuth.Text = "";
        chkAuth.UseVisualStyleBackColor = true;
        chkAuth.CheckedChanged += delegate
        {
            label5.Enabled = txtLogin.Enabled = chkAuth.Checked;
            EnableAuto();
        };
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Enabled = false;
        translator.SetLangKey(label1, "label1");
        label1.Location = new System.Drawing.Point(12, 132);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(56, 13);
        label1.TabIndex = 15;
        label1.Text = "";
        // 
        // txtLogin
        // 
        txtLogin.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        txtLogin.Enabled = false;
        translator.SetLangKey(txtLogin, "");
        txtLogin.Location = new System.Drawing.Point(70, 103);
        txtLogin.Name = "txtLogin";
        txtLogin.Size = new System.Drawing.Size(213, 20);
        txtLogin.TabIndex = 4;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Enabled = false;
        translator.SetLangKey(label5, "label5");
        label5.Location = new System.Drawing.Point(12, 106);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(36, 13);
        label5.TabIndex = 13;
        label5.Text = "";
        // 
        // txtPassword
        // 
        txtPassword.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        txtPassword.Enabled = false;
        txtPassword.SetHasPassword(false);
        translator.SetLangKey(txtPassword, "");
        txtPassword.Location = new System.Drawing.Point(70, 129);
        txtPassword.Name = "txtPassword";
        txtPassword.Size = new System.Drawing.Size(213, 20);
        txtPassword.TabIndex = 5;
        txtPassword.Text = resources.GetString("txtPassword.Text");
        txtPassword.UseSystemPasswordChar = true;
        // 
        // groupBox1
        // 
        groupBox1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        groupBox1.Controls.Add(rdoHttpWeb);
        groupBox1.Controls.Add(btnDetect);
        groupBox1.Controls.Add(rdoSocks5);
        groupBox1.Controls.Add(rdoSocks4);
        groupBox1.Controls.Add(rdoHttp);
        translator.SetLangKey(groupBox1, "");
        groupBox1.Location = new System.Drawing.Point(289, 35);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(90, 118);
        groupBox1.TabIndex = 2;
        groupBox1.TabStop = false;
        groupBox1.Text = "";
        // 
        // rdoHttpWeb
        // 
        rdoHttpWeb.AutoSize = true;
        translator.SetLangKey(rdoHttpWeb, "rdoHttpWeb");
        rdoHttpWeb.Location = new System.Drawing.Point(5, 29);
        rdoHttpWeb.Name = "rdoHttpWeb";
        rdoHttpWeb.Size = new System.Drawing.Size(82, 17);
        rdoHttpWeb.TabIndex = 1;
        rdoHttpWeb.TabStop = true;
        rdoHttpWeb.Text = "HTTP WEB";
        rdoHttpWeb.UseVisualStyleBackColor = true;
        rdoHttpWeb.Visible = false;
        rdoHttpWeb.CheckedChanged += SetDefaultPortForNewType;
        // 
        // btnDetect
        // 
        translator.SetLangKey(btnDetect, "btnDetect");
        btnDetect.Location = new System.Drawing.Point(6, 90);
        btnDetect.Name = "btnDetect";
        btnDetect.Size = new System.Drawing.Size(78, 23);
        btnDetect.TabIndex = 4;
        btnDetect.Text = "";
        btnDetect.UseVisualStyleBackColor = true;
        btnDetect.Click += delegate
        {
            if (!ValidateHost())
            {
                return;
            }
            var objTestForm = new ConnectionTestForm(this);
            var server = new ProxyEntry();
            SaveFields(server);
            if (objTestForm.ShowExistingAccountDialog(server))
            {
                var ctl = rdoHttp as Control;
                if (server.Type == ProxyUI.ProxyType.SOCKS4)
                {
                    ctl = rdoSocks4;
                }
                else if (server.Type == ProxyUI.ProxyType.SOCKS5)
                {
                    ctl = rdoSocks5;
                }
                else if (server.Type == ProxyUI.ProxyType.HTTP_WEB)
                {
                    ctl = rdoHttpWeb;
                }
                timerAutoHide.Stop();
                toolTipAutoHide.Active = true;
                toolTipAutoHide.Show(string.Format(toolTipTextAutoDetect, ctl.Text), ctl, 4000);
                timerAutoHide.Start();
                LoadFields(server);
            }
        };
        // 
        // rdoSocks5
        // 
        rdoSocks5.AutoSize = true;
        translator.SetLangKey(rdoSocks5, "rdoSocks5");
        rdoSocks5.Location = new System.Drawing.Point(5, 65);
        rdoSocks5.Name = "rdoSocks5";
        rdoSocks5.Size = new System.Drawing.Size(70, 17);
        rdoSocks5.TabIndex = 3;
        rdoSocks5.Text = "SOCKS5";
        rdoSocks5.UseVisualStyleBackColor = true;
        rdoSocks5.CheckedChanged += SetDefaultPortForNewTypeAuth;
        // 
        // rdoSocks4
        // 
        rdoSocks4.AutoSize = true;
        translator.SetLangKey(rdoSocks4, "rdoSocks4");
        rdoSocks4.Location = new System.Drawing.Point(5, 40);
        rdoSocks4.Name = "rdoSocks4";
        rdoSocks4.Size = new System.Drawing.Size(70, 17);
        rdoSocks4.TabIndex = 2;
        rdoSocks4.Text = "SOCKS4";
        rdoSocks4.UseVisualStyleBackColor = true;
        rdoSocks4.CheckedChanged += rdoSocks_Checked_ChangedAuth;
        // 
        // rdoHttp
        // 
        rdoHttp.AutoSize = true;
        translator.SetLangKey(rdoHttp, "rdoHttp");
        rdoHttp.Location = new System.Drawing.Point(5, 15);
        rdoHttp.Name = "rdoHttp";
        rdoHttp.Size = new System.Drawing.Size(54, 17);
        rdoHttp.TabIndex = 0;
        rdoHttp.Text = "HTTP";
        rdoHttp.UseVisualStyleBackColor = true;
        rdoHttp.CheckedChanged += SetDefaultPortForNewType;
        // 
        // rdoSocks4a
        // 
        rdoSocks4a.AutoSize = true;
        translator.SetLangKey(rdoSocks4a, "rdoSocks4a");
        rdoSocks4a.Location = new System.Drawing.Point(280, 153);
        rdoSocks4a.Name = "rdoSocks4a";
        rdoSocks4a.Size = new System.Drawing.Size(77, 17);
        rdoSocks4a.TabIndex = 2;
        rdoSocks4a.Text = "SOCKS4a";
        rdoSocks4a.UseVisualStyleBackColor = true;
        rdoSocks4a.Visible = false;
        rdoSocks4a.CheckedChanged += rdoSocks_Checked_ChangedAuth;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.DialogResult = DialogResult.Cancel;
        translator.SetLangKey(btnCancel, Resources.CancelButton);
        btnCancel.Location = new System.Drawing.Point(304, 168);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 7;
        btnCancel.Text = Resources.CancelButton;
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // btnOK
        // 
        btnOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        translator.SetLangKey(btnOK, Resources.OkButton);
        btnOK.Location = new System.Drawing.Point(223, 168);
        btnOK.Name = "btnOk";
        btnOK.Size = new System.Drawing.Size(75, 23);
        btnOK.TabIndex = 6;
        btnOK.Text = Resources.OkButton;
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += OKbutton;
        // 
        // hrLine
        // 
        hrLine.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        hrLine.BorderStyle = BorderStyle.Fixed3D;
        translator.SetLangKey(hrLine, "");
        hrLine.Location = new System.Drawing.Point(1, 159);
        hrLine.Name = "hrLine";
        hrLine.Size = new System.Drawing.Size(392, 2);
        hrLine.TabIndex = 25;
        // 
        // headerPanel
        // 
        headerPanel.Controls.Add(txtName);
        headerPanel.Controls.Add(label7);
        headerPanel.Dock = DockStyle.Top;
        headerPanel.Location = new System.Drawing.Point(0, 0);
        headerPanel.Name = "headerPanel";
        headerPanel.Size = new System.Drawing.Size(393, 35);
        headerPanel.TabIndex = 28;
        // 
        // txtName
        // 
        txtName.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        translator.SetLangKey(txtName, "");
        txtName.Location = new System.Drawing.Point(70, 6);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(309, 20);
        txtName.TabIndex = 1;
        // 
        // label7
        // 
        label7.AutoSize = true;
        translator.SetLangKey(label7, "label7");
        label7.Location = new System.Drawing.Point(12, 9);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(38, 13);
        label7.TabIndex = 0;
        label7.Text = "Name";
        // 
        // toolTipInfo
        // 
        toolTipInfo.AutoPopDelay = 5000;
        toolTipInfo.InitialDelay = 500;
        toolTipInfo.IsBalloon = true;
        toolTipInfo.ReshowDelay = 100;
        toolTipInfo.ShowAlways = true;
        toolTipInfo.ToolTipIcon = ToolTipIcon.Info;
        toolTipInfo.ToolTipTitle = "Info";
        // 
        // toolTipWarning
        // 
        toolTipWarning.AutoPopDelay = 0;
        toolTipWarning.InitialDelay = 500;
        toolTipWarning.IsBalloon = true;
        toolTipWarning.ReshowDelay = 100;
        toolTipWarning.ShowAlways = true;
        toolTipWarning.ToolTipIcon = ToolTipIcon.Info;
        toolTipWarning.ToolTipTitle = "Info";
        // 
        // toolTipBodyError
        // 
        toolTipBodyError.AutoPopDelay = 5000;
        toolTipBodyError.InitialDelay = 500;
        toolTipBodyError.ReshowDelay = 100000000;
        toolTipBodyError.ToolTipIcon = ToolTipIcon.Warning;
        toolTipBodyError.ToolTipTitle = "Warning";
        // 
        // toolTipAutoHide
        // 
        toolTipAutoHide.Active = false;
        toolTipAutoHide.AutoPopDelay = 5000;
        toolTipAutoHide.InitialDelay = 500;
        toolTipAutoHide.IsBalloon = true;
        toolTipAutoHide.ReshowDelay = 100;
        toolTipAutoHide.ShowAlways = true;
        toolTipAutoHide.ToolTipIcon = ToolTipIcon.Info;
        toolTipAutoHide.ToolTipTitle = "Info";
        // 
        // timerAutoHide
        // 
        timerAutoHide.Interval = 4000;
        timerAutoHide.Tick += timerAutoHide_Tick;
        // 
        // btnAdvanced
        // 
        btnAdvanced.AutoSize = true;
        translator.SetLangKey(btnAdvanced, "btnAdvanced");
        btnAdvanced.Location = new System.Drawing.Point(12, 168);
        btnAdvanced.Name = "btnAdvanced";
        btnAdvanced.Size = new System.Drawing.Size(92, 23);
        btnAdvanced.TabIndex = 29;
        btnAdvanced.Text = Resources.AdvancedButton;
        btnAdvanced.UseVisualStyleBackColor = true;
        btnAdvanced.Click += btnAdvanced_Click;
        translator.SetExtenderHost(this);
        translator.SetLanguageKeys(new string[] { string.Empty, "ServerForm" });
        // 
        // ServerForm
        // 
        this.AcceptButton = btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = btnCancel;
        this.ClientSize = new System.Drawing.Size(393, 203);
        this.Controls.Add(btnAdvanced);
        this.Controls.Add(headerPanel);
        this.Controls.Add(hrLine);
        this.Controls.Add(btnOK);
        this.Controls.Add(btnCancel);
        this.Controls.Add(txtHost);
        this.Controls.Add(groupBox1);
        this.Controls.Add(rdoSocks4a);
        this.Controls.Add(numericUpDown1);
        this.Controls.Add(label5);
        this.Controls.Add(txtLogin);
        this.Controls.Add(label1);
        this.Controls.Add(label3);
        this.Controls.Add(label2);
        this.Controls.Add(chkAuth);
        this.Controls.Add(txtPassword);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        mHelpProvider.SetHelpKeyword(this, Resources.AppHelpUrl);
        mHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
        this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        translator.SetLangKey(this, "ServerForm");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ServerForm";
        mHelpProvider.SetShowHelp(this, true);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Add Server";
        this.Load += ServerForm_Load;
        FormClosing += delegate
        {
            toolTipInfo.Hide(btnDetect);
            toolTipAutoHide.Hide(rdoHttp);
            if (rdoHttpWeb.Visible)
            {
                toolTipAutoHide.Hide(this.rdoHttpWeb);
            }
            toolTipAutoHide.Hide(rdoSocks4);
            toolTipAutoHide.Hide(rdoSocks5);
        };
        ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private NumericUpDown numericUpDown1;
    private Label label3;
    private TextBox txtHost;
    private Label label2;
    private CheckBox chkAuth;
    private Label label1;
    private TextBox txtLogin;
    private Label label5;
    private ProtectedTextBox txtPassword;
    private GroupBox groupBox1;
    private RadioButton rdoHttp;
    private RadioButton rdoSocks5;
    private RadioButton rdoSocks4;
    /// <summary>
    /// Unlike the other type buttons, this one is hidden and sits on the form rather than in
    /// groupBox1, so it is not in their radio group. It is checked only when a SOCKS4a entry is
    /// loaded.
    /// </summary>
    private RadioButton rdoSocks4a;
    private Button btnCancel;
    private Button btnOK;
    private Label hrLine;
    private LangExtender translator;
    private Panel headerPanel;
    private TextBox txtName;
    private Label label7;
    private ToolTip toolTipInfo;
    private ToolTip toolTipWarning;
    private ToolTip toolTipBodyError;
    private ToolTip toolTipAutoHide;
    /// <summary>
    /// Runs for 4000 ms after Detect shows its balloon, then deactivates toolTipAutoHide, so the
    /// per-type hover tips appear only in that window.
    /// </summary>
    private Timer timerAutoHide;
    private RadioButton rdoHttpWeb;
    private Button btnDetect;
    private Button btnAdvanced;
    private HelpProvider mHelpProvider;

    /// <summary>
    /// The entry being edited in place. Its fields change only when UpdateServer passes validation.
    /// </summary>
    private ProxyEntry dbServer;
    /// <summary>
    /// Set once dbServer has been written, so Cancel still reports OK afterwards and the caller
    /// sees the saved changes.
    /// </summary>
    private bool bOKclicked;
    private bool isReadOnly;
    private string toolTipTextTestClick = string.Empty;
    /// <summary>
    /// Format string whose {0} receives the caption of the radio button for the detected type.
    /// </summary>
    private string toolTipTextAutoDetect = string.Empty;

    internal ProxyEditForm(ProxyEntry objServer)
    {
        // Must run first, because every line below uses the controls it creates.
        InitializeComponent();
        dbServer = objServer;
        mHelpProvider.HelpNamespace = AppRuntime.GetHelpFilePath();
        // TextChanged also catches typing that has not yet been committed as the numeric value.
        numericUpDown1.TextChanged += delegate
        {
            ClearProxyTypeSelection();
        };
        if (AppRuntime.GetConfiguration().IsDefaultHttpProxy())
        {
            // Checking this button raises its CheckedChanged handler, which may adjust the default
            // port.
            rdoHttp.Checked = true;
        }
        if (AppRuntime.GetConfiguration().IsEnableHttpWeb())
        {
            rdoHttpWeb.Show();
            // Stacks the visible type buttons 2 px apart below rdoHttp. Without HTTP WEB, the
            // designer positions stay in effect.
            rdoHttpWeb.Top = rdoHttp.Bounds.Bottom + 2;
            rdoSocks4.Top = rdoHttpWeb.Bounds.Bottom + 2;
            rdoSocks5.Top = rdoSocks4.Bounds.Bottom + 2;
        }
        toolTipAutoHide.ToolTipTitle = translator.TranslateKey("Info");
        toolTipInfo.ToolTipTitle = translator.TranslateKey("Info");
        toolTipWarning.ToolTipTitle = translator.TranslateKey("Info");
        string text;
        if (AppRuntime.GetConfiguration().IsExtraToolTip())
        {
            text = translator.Translate(Resources.LabelRegularExpression, Resources.TooltipRegularExpression);
            toolTipWarning.SetToolTip(label7, text);
            toolTipWarning.SetToolTip(txtName, text);
            text = translator.Translate(Resources.ServerHostRegularExpression, Resources.TooltipServerHostRegularExpression);
            toolTipWarning.SetToolTip(label2, text);
            toolTipWarning.SetToolTip(txtHost, text);
            text = translator.Translate(Resources.ServerPortRegularExpression, Resources.TooltipServerPortRegularExpression);
            toolTipWarning.SetToolTip(numericUpDown1, text);
            text = translator.Translate(Resources.AuthenticationRegularExpression, Resources.TooltipAuthenticationRegularExpression);
            toolTipWarning.SetToolTip(chkAuth, text);
            text = translator.Translate(Resources.ClientLoging, Resources.TooltipLoging);
            toolTipWarning.SetToolTip(label5, text);
            toolTipWarning.SetToolTip(txtLogin, text);
            text = translator.Translate(Resources.ClientPassword, Resources.TooltipClientPassword);
            toolTipWarning.SetToolTip(label1, text);
            toolTipWarning.SetToolTip(txtPassword, text);
            text = translator.Translate(Resources.GroupBoxConnectionType, Resources.TooltipGroupBoxConnectionType);
            toolTipWarning.SetToolTip(groupBox1, text);
        }
        text = translator.Translate(Resources.TooltipAdvanced, Resources.TooltipAdvancedText);
        toolTipWarning.SetToolTip(rdoHttpWeb, text);
        toolTipTextTestClick = translator.Translate(Resources.TooltipDetectButton, Resources.DetectButtonTooltipFormat);
        toolTipInfo.SetToolTip(btnDetect, toolTipTextTestClick);
        toolTipTextAutoDetect = translator.Translate(Resources.TooltipRadioButton, Resources.RadioButtonTooltipFormat);
        // toolTipAutoHide starts inactive, so these tips stay hidden until Detect activates it.
        toolTipAutoHide.SetToolTip(rdoHttp, string.Format(toolTipTextAutoDetect, rdoHttp.Text));
        toolTipAutoHide.SetToolTip(rdoHttpWeb, string.Format(toolTipTextAutoDetect, rdoHttpWeb.Text));
        toolTipAutoHide.SetToolTip(rdoSocks4, string.Format(toolTipTextAutoDetect, rdoSocks4.Text));
        toolTipAutoHide.SetToolTip(rdoSocks5, string.Format(toolTipTextAutoDetect, rdoSocks5.Text));
        TryDeTechOptimumProxyType();
    }

    /// <summary>
    /// Adds a new entry. Returns the filled entry on OK, or null on Cancel. When IsAutoProxyName is on,
    /// the default name gets a counter suffix, and the counter goes up only when the dialog is
    /// accepted, so cancelled dialogs do not skip numbers.
    /// </summary>
    internal static ProxyEntry EditProxy()
    {
        var objServer = new ProxyEntry();
        var objAddServerForm = new ProxyEditForm(objServer);
        if (AppRuntime.GetConfiguration().IsAutoProxyName())
        {
            // For example, if the next ID is 7, the name is the translated "Add Server" text
            // followed by " 7".
            objServer.Name = objAddServerForm.translator.TranslateKey("Add Server") + " " + AppRuntime.GetConfiguration().GetNextProxyID();
        }

        if (objAddServerForm.ShowDialog() == DialogResult.OK)
        {
            if (AppRuntime.GetConfiguration().IsAutoProxyName())
            {
                var s = AppRuntime.GetConfiguration();
                // The counter advances only after OK, so cancelled dialogs do not use up numbers.
                s.SetNextProxyID(s.GetNextProxyID() + 1);
            }

            return objServer;
        }

        return null;
    }

    private void ServerForm_Load(object sender, EventArgs e)
    {
        if (dbServer == null)
        {
            // Without an entry there is nothing to show, so the dialog closes at once.
            Close();
            return;
        }
        LoadFields(dbServer);
        // Runs after the fields are loaded. The labels are AutoSize, so their widths follow their
        // current text.
        AlignText();
    }
    private void AlignText()
    {
        // 56 is label1's designed width. If the widest label is 70, the shift is 14: txtHost moves
        // from 70 to 84 and shrinks from 147 to 133, so its right edge stays put.
        int intLeft = Math.Max(Math.Max(label5.Width, label1.Width), Math.Max(label7.Width, label2.Width));
        if (intLeft > 56)
        {
            int intShift = intLeft - 56;
            txtName.Left += intShift;
            txtName.Width -= intShift;
            txtHost.Left += intShift;
            txtHost.Width -= intShift;
            txtLogin.Left += intShift;
            txtLogin.Width -= intShift;
            txtPassword.Left += intShift;
            txtPassword.Width -= intShift;
        }
    }
    private void LoadFields(ProxyEntry objServer)
    {
        txtName.Text = objServer.Name;
        txtHost.Text = objServer.Host;
        // A port of 0 counts as unset and shows as 8080.
        numericUpDown1.Value = (objServer.Port != 0) ? objServer.Port : 8080;
        txtLogin.Text = objServer.Login ?? string.Empty;
        txtPassword.Text = objServer.Password ?? string.Empty;
        bool blnUseAuthentication = objServer.UseAuthentication;
        chkAuth.Checked = blnUseAuthentication;
        // A password applies only with authentication on and a type other than SOCKS4 or SOCKS4a.
        txtPassword.SetHasPassword(blnUseAuthentication && objServer.Type != ProxyUI.ProxyType.SOCKS4 && objServer.Type != ProxyUI.ProxyType.SOCKS4a);
        bool boolIsReadOnly = isReadOnly;
        // Read-only mode turns AutoCheck off, and a radio button without AutoCheck does not
        // uncheck its siblings. Lifting the mode here lets checking the loaded type clear the
        // previous one; the saved mode is restored afterwards.
        ApplyReadOnly(false);
        switch (objServer.Type)
        {
            case ProxyUI.ProxyType.HTTP:
                rdoHttp.Checked = true;
                break;
            case ProxyUI.ProxyType.HTTP_WEB:
                rdoHttpWeb.Checked = true;
                break;
            case ProxyUI.ProxyType.SOCKS4:
                rdoSocks4.Checked = true;
                break;
            case ProxyUI.ProxyType.SOCKS4a:
                rdoSocks4a.Checked = true;
                break;
            case ProxyUI.ProxyType.SOCKS5:
                rdoSocks5.Checked = true;
                break;
        }

        ApplyReadOnly(boolIsReadOnly);
    }
    /// <summary>
    /// Performs no detection. With extra tooltips on, it only puts the test website name into the
    /// Advanced button's tooltip.
    /// </summary>
    private void TryDeTechOptimumProxyType()
    {
        string hostName = AppRuntime.GetConfiguration().GetTestWebSite();
        if (AppRuntime.GetConfiguration().IsExtraToolTip())
        {
            var testClickTemplate = translator.Translate(Resources.DetectButtonResult, Resources.ProxyTypeCannotBeDetectedAutomaticallyMessage);
            var s = string.Format(testClickTemplate, hostName);
            toolTipWarning.SetToolTip(btnAdvanced, s);
        }
    }
    private void EnableAuto()
    {
        // SOCKS4 and SOCKS4a take no password, so the field stays disabled for them even when
        // authentication is checked.
        label1.Enabled = txtPassword.Enabled =
                       chkAuth.Checked && !rdoSocks4.Checked && !rdoSocks4a.Checked;
    }
    private void SaveFields(ProxyEntry objServer)
    {
        objServer.Name = txtName.Text;
        // Trimming keeps leading or trailing spaces out of the stored host.
        objServer.Host = txtHost.Text.Trim();
        // The control's range of 1 to 65535 guarantees the value fits in a UInt16.
        objServer.Port = Convert.ToUInt16(numericUpDown1.Value);
        if (rdoHttp.Checked)
        {
            objServer.Type = ProxyUI.ProxyType.HTTP;
        }
        else if (rdoHttpWeb.Checked)
        {
            objServer.Type = ProxyUI.ProxyType.HTTP_WEB;
        }
        else if (rdoSocks4.Checked)
        {
            objServer.Type = ProxyUI.ProxyType.SOCKS4;
        }
        else if (rdoSocks5.Checked)
        {
            objServer.Type = ProxyUI.ProxyType.SOCKS5;
        }
        else
        {
            // Any other state, including no visible type being checked, is saved as HTTP.
            objServer.Type = ProxyUI.ProxyType.HTTP;
        }
        if (chkAuth.Checked)
        {
            objServer.UseAuthentication = true;
            objServer.Login = txtLogin.Text;
            objServer.Password = txtPassword.Text;
        }
        else
        {
            objServer.UseAuthentication = false;
            // Turning authentication off also clears the stored login and password.
            objServer.Login = objServer.Password = string.Empty;
        }
        if (objServer.Type == ProxyUI.ProxyType.HTTP_WEB)
        {
            // The defaults 443 and 563 are added only to an empty list, so existing ports are
            // kept.
            if (objServer.HttpConnectPorts.Count == 0)
            {
                objServer.HttpConnectPorts.Add(443);
                objServer.HttpConnectPorts.Add(563);
            }
        }
    }
    private bool ValidateProxyType()
    {
        // make sure a radio button is checked 
        if (rdoHttp.Checked || rdoHttpWeb.Checked || rdoSocks4.Checked || rdoSocks5.Checked)
        {
            return true;
        }

        btnDetect.Focus();
        // Hides the hover tip before the message box, then shows it for 4 seconds pointing at
        // Detect.
        toolTipInfo.Hide(btnDetect);
        MessageBoxes.ShowInformation(Resources.ProxyServerTypeNotSelected, Resources.TestErrorCaption, new object[0]);
        toolTipInfo.Show(toolTipTextTestClick, btnDetect, 4000);

        return false;
    }
    private bool ValidateHost()
    {
        // Trimming means a host made only of whitespace counts as empty.
        string strHost = txtHost.Text.Trim();
        if (strHost != string.Empty)
        {
            return true;
        }

        txtHost.Focus();
        MessageBoxes.ShowInformation(Resources.SpecifyTheName, Resources.MandatoryFieldIsEmptyCaption, new object[0]);
        txtHost.Focus();
        return false;
    }
    private bool ValidateData()
    {
        if (!ValidateHost())
        {
            return false;
        }

        if (!ValidateProxyType())
        {
            return false;
        }

        return true;
    }
    private bool UpdateServer()
    {
        // In read-only mode, nothing is validated or saved; OK simply closes the dialog.
        if (isReadOnly)
        {
            return true;
        }
        if (!ValidateData())
        {
            return false;
        }
        SaveFields(dbServer);
        bOKclicked = true;
        return true;
    }
    private void OKbutton(object sender, EventArgs e)
    {
        if (UpdateServer())
        {
            DialogResult = DialogResult.OK;
        }
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
        if (bOKclicked)
        {
            DialogResult = DialogResult.OK;
        }
    }
    public bool IsReadOnly()
    {
        return isReadOnly;
    }
    private void ApplyReadOnly(bool blnValue)
    {
        isReadOnly = blnValue;
        // txtName is not locked, but in read-only mode its edits are never saved.
        txtHost.ReadOnly = txtLogin.ReadOnly =
        txtPassword.ReadOnly = numericUpDown1.ReadOnly = blnValue;
        // With AutoCheck off, clicks no longer change the type buttons or the checkbox, while code
        // can still set them.
        rdoHttp.AutoCheck = rdoHttpWeb.AutoCheck = rdoSocks4.AutoCheck = rdoSocks4a.AutoCheck =
        rdoSocks5.AutoCheck = !blnValue;
        chkAuth.AutoCheck = !blnValue;
    }
    public void SetReadOnly(bool blnValue)
    {
        ApplyReadOnly(blnValue);
    }

    private void SetDefaultPortForNewType(object sender, EventArgs e)
    {
        // When the reset-type switch is on, port defaults are left alone.
        if (AppRuntime.GetConfiguration().IsResetProxyType())
        {
            return;
        }
        var button = sender as RadioButton;
        // Fires for both the button being unchecked and the one being checked; only the newly
        // checked button acts.
        if (button.Checked)
        {
            // 1080 is treated as a SOCKS default, so switching to an HTTP type replaces it with
            // 8080.
            if (numericUpDown1.Value == 1080)
            {
                numericUpDown1.Value = 8080;
            }

            button.Checked = true;
        }
    }
    private void SetDefaultPortForNewTypeAuth(object sender, EventArgs e)
    {
        if (AppRuntime.GetConfiguration().IsResetProxyType())
        {
            return;
        }
        var button = sender as RadioButton;
        if (button.Checked)
        {
            // Ports 80 and 8080 are treated as HTTP defaults, so switching to SOCKS5 or SOCKS4
            // replaces them with 1080.
            if ((numericUpDown1.Value == 80) || (numericUpDown1.Value == 8080))
            {
                numericUpDown1.Value = 1080;
            }

            button.Checked = true;
        }
    }
    private void rdoSocks_Checked_ChangedAuth(object sender, EventArgs e)
    {
        // Updates the password field first, since SOCKS4 variants disable it.
        EnableAuto();
        SetDefaultPortForNewTypeAuth(sender, e);
    }

    private void btnAdvanced_Click(object sender, EventArgs e)
    {
        // Unlike Detect, this button requires both a host and a type. The test works on a copy and
        // leaves dbServer untouched.
        if (!ValidateData())
        {
            return;
        }
        var server = new ProxyEntry();
        SaveFields(server);
        var objTestForm = new ConnectionTestForm(this);
        objTestForm.ShowNewAccountDialog(server);
        TryDeTechOptimumProxyType();
    }

    private void timerAutoHide_Tick(object sender, EventArgs e)
    {
        timerAutoHide.Stop();
        // Deactivating hides the hover tips until Detect reactivates them.
        toolTipAutoHide.Active = false;
    }

    private void txtHost_TextChanged(object sender, EventArgs e)
    {
        toolTipBodyError.Hide(txtHost);
        var key = txtHost.Text;
        char[] space = { ' ', '\t' };
        // Catches spaces and tabs that arrive by paste, which KeyPress does not block. For
        // example, "my host" becomes "myhost". Each assignment re-enters this handler, and that
        // pass finds nothing left to remove.
        if (key.IndexOfAny(space) >= 0)
        {
            txtHost.Text = txtHost.Text.Replace("\t", string.Empty);
            txtHost.Text = txtHost.Text.Replace(" ", string.Empty);
            toolTipBodyError.Show(translator.Translate(Resources.BadCharacterInServerHostKey, Resources.BadCharacterInServerHost), txtHost, 20, -55, 4000);
        }
        if (!string.IsNullOrWhiteSpace(txtHost.Text))
        {
            txtHost.BackColor = System.Drawing.SystemColors.Window;
        }
        else
        {
            // The tinted background marks the host as a required field that is still empty.
            txtHost.BackColor = System.Drawing.Color.MistyRose;
        }
        ClearProxyTypeSelection();
    }

    private void ClearProxyTypeSelection()
    {
        // Only when the reset-type switch is on and HTTP is not the default, all type buttons are
        // cleared, so a type must be chosen again.
        if (AppRuntime.GetConfiguration().IsResetProxyType() && !AppRuntime.GetConfiguration().IsDefaultHttpProxy())
        {
            rdoHttp.Checked = rdoHttpWeb.Checked = rdoSocks4.Checked = rdoSocks4a.Checked = rdoSocks5.Checked = false;
        }
    }

    private void txtHost_KeyPress(object sender, KeyPressEventArgs e)
    {
        toolTipBodyError.Hide(txtHost);
        if (e.KeyChar == ' ')
        {
            // Typed spaces are discarded before they reach the text, and a 2-second balloon
            // explains why.
            e.Handled = true;
            e.KeyChar = '\0';
            toolTipBodyError.Show(translator.Translate(Resources.SpaceInTextHostNotAllowedKey, Resources.SpaceInTextHostNotAllowed), txtHost, 20, -55, 2000);
        }
    }

    private void txtHost_Leave(object sender, EventArgs e)
    {
        var textBox = sender as Control;
        // Hides any balloons that point at the host box once focus leaves it.
        toolTipInfo.Hide(textBox);
        toolTipBodyError.Hide(textBox);
    }
}
