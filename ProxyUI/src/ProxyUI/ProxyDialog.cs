/*
 * Edits one Proxy in a modal form. The constructor adapts the optional controls and tooltips to
 * Globals.Settings, Load copies the proxy into the controls through UpdateFromProxy, and OK runs
 * Apply, which validates host and type before FillProxy writes the controls back. Test and
 * Auto-detect fill a separate Proxy and pass it to TestProxyDialog; a detected result is loaded
 * back with UpdateFromProxy. When ResetProxyType is enabled, editing host or port clears the type
 * selection, so the user must pick a type or auto-detect again. Port defaults follow the selected
 * type: 8080 for HTTP and 1080 for SOCKS.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProxyUI
{
	public class ProxyDialog : System.Windows.Forms.Form
	{
		private Proxy proxy;
		private System.Windows.Forms.NumericUpDown ePort;
		private System.Windows.Forms.Label lPort;
		private System.Windows.Forms.TextBox eHost;
		private System.Windows.Forms.Label lHost;
		private System.Windows.Forms.CheckBox cbAuth;
		private ProxyUI.PassEdit ePassword;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.TextBox eLogin;
		private System.Windows.Forms.Label lLogin;
		private System.Windows.Forms.GroupBox gbProxyType;
		private System.Windows.Forms.RadioButton rbSOCKS5;
		private System.Windows.Forms.RadioButton rbSOCKS4a;
		private System.Windows.Forms.RadioButton rbSOCKS4;
		private System.Windows.Forms.RadioButton rbHTTP;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Label bevel;
		private LangProvider langProvider;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox eName;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.Button bAutoDetect;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolTip infoTip;
		private System.Windows.Forms.ToolTip warningTip;
		private System.Windows.Forms.ToolTip typeTip;
		private System.Windows.Forms.Timer disableTypeTipTimer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set only by a successful Apply; bCancel_Click then reports OK instead of Cancel.
		/// </summary>
		private bool changed = false;
		/// <summary>
		/// While true, Apply skips validation and write-back, and the edits and radio buttons
		/// ignore user input.
		/// </summary>
		private bool viewMode = false;
		private string ttAutoDetectMsg = "";
		/// <summary>
		/// Format string whose {0} receives the text of the detected type's radio button.
		/// </summary>
		private string ttSuccessDetectMsg = "";
		private System.Windows.Forms.RadioButton rbWEB;
		private System.Windows.Forms.Button bTest;
		private System.Windows.Forms.HelpProvider helpProvider;
	
		#region Utility
		internal ProxyDialog(Proxy proxy)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Load closes the form at once if this is null.
			this.proxy = proxy;
			helpProvider.HelpNamespace = Globals.HelpFile;

			// Also wired to TextChanged, so that typing in the port box clears the type on every
			// keystroke, not only when a value is committed.
			ePort.TextChanged += new EventHandler(ProxyDialog_TextChanged);

			// This default can survive edits, because ResetProxyType does nothing while
			// DefaultHttpProxy is set.
			if (Globals.Settings.DefaultHttpProxy)
				rbHTTP.Checked = true;

			if (Globals.Settings.EnableHttpWeb)
			{
				// The designer hides rbWEB; showing it restacks HTTP, WEB, SOCKS4 and SOCKS5 with
				// 2-pixel gaps. rbSOCKS4a sits outside the group box and stays hidden.
				rbWEB.Show();
				rbWEB.Top = rbHTTP.Bounds.Bottom + 2;
				rbSOCKS4.Top = rbWEB.Bounds.Bottom + 2;
				rbSOCKS5.Top = rbSOCKS4.Bounds.Bottom + 2;
			}

			// set tooltips
			typeTip.ToolTipTitle = langProvider.GetString("Information");
			toolTip.ToolTipTitle = langProvider.GetString("Information");
			infoTip.ToolTipTitle = langProvider.GetString("Information");

			if (Globals.Settings.ExtraToolTip)
			{
				string ttt;

				ttt = langProvider.GetString("IProxyName", "Name of proxy for human only (optionally)");
				infoTip.SetToolTip(lName, ttt);
				infoTip.SetToolTip(eName, ttt);

				ttt = langProvider.GetString("IHost", "Host of proxy.\nIP or DNS address needed.");
				infoTip.SetToolTip(lHost, ttt);
				infoTip.SetToolTip(eHost, ttt);

				ttt = langProvider.GetString("IPort", "Port of proxy");
				infoTip.SetToolTip(ePort, ttt);

				ttt = langProvider.GetString("IAuth", "Check it if proxy required credentials");
				infoTip.SetToolTip(cbAuth, ttt);

				ttt = langProvider.GetString("ILogin", "User name (login) for accessing to proxy");
				infoTip.SetToolTip(lLogin, ttt);
				infoTip.SetToolTip(eLogin, ttt);

				ttt = langProvider.GetString("IPassword", "Password for accessing to proxy");
				infoTip.SetToolTip(lPassword, ttt);
				infoTip.SetToolTip(ePassword, ttt);

				ttt = langProvider.GetString("IProxyType", "Select proxy type HTTP, SOCKS4 or SOCKS5\nClick auto-detect to auto-detect proxy type");
				infoTip.SetToolTip(gbProxyType, ttt);
			}

			string ttt2 = langProvider.GetString("IHttpWebProxy", "HTTP WEB proxy can redirect only HTTP traffic.\nUse it for web browsers only.");
			infoTip.SetToolTip(rbWEB, ttt2);

			ttAutoDetectMsg = langProvider.GetString("IAutoDetect", "Click here to auto detect proxy type!");
			toolTip.SetToolTip(bAutoDetect, ttAutoDetectMsg);

			ttSuccessDetectMsg = langProvider.GetString("ISuccessDetect", "Type of proxy detected as {0}!");
			// typeTip starts inactive, so these tips appear only while bAutoDetect_Click's timer
			// keeps it active.
			typeTip.SetToolTip(rbHTTP, String.Format(ttSuccessDetectMsg, rbHTTP.Text));
			typeTip.SetToolTip(rbWEB, String.Format(ttSuccessDetectMsg, rbWEB.Text));
			typeTip.SetToolTip(rbSOCKS4, String.Format(ttSuccessDetectMsg, rbSOCKS4.Text));
			typeTip.SetToolTip(rbSOCKS5, String.Format(ttSuccessDetectMsg, rbSOCKS5.Text));

			UpdateTestProxyText();
		}

		/// <summary>
		/// Creates an empty Proxy and returns it if the user confirms, otherwise null. The ID
		/// counter advances only on OK, so cancelled dialogs reuse the number: with NextProxyID 3
		/// the name is "Proxy #3", and OK moves the counter to 4.
		/// </summary>
		internal static Proxy NewProxy()
		{
			Proxy p = new Proxy();
			ProxyDialog dialog = new ProxyDialog(p);

			if (Globals.Settings.AutoProxyName)
				p.Name = dialog.langProvider.GetString("Proxy") + " #" + Globals.Settings.NextProxyID;

			if (dialog.ShowDialog() == DialogResult.OK) {
				if (Globals.Settings.AutoProxyName)
					Globals.Settings.NextProxyID++;
				return p;
			} else
				return null;
		}
		#endregion Utility
		#region Event handlers
		private void ProxyDialog_Load(object sender, System.EventArgs e)
		{
			if (proxy == null) 
			{
				Close();
				return;
			}

			UpdateFromProxy(proxy);
			// Runs after the labels hold their final text, because their AutoSize widths drive the
			// shift.
			AutoResizeEdits();
		}

		/// <summary>
		/// If the widest label exceeds 56 pixels, the name, host, login and password edits move
		/// right by the excess and shrink by the same amount, so their right edges stay put. A
		/// widest label of 80 gives addWidth 24, moving eHost from Left 70 to 94 and narrowing it
		/// from 147 to 123.
		/// </summary>
		private void AutoResizeEdits()
		{
			int MaxWidth = Math.Max(Math.Max(lLogin.Width, lPassword.Width), 
				Math.Max(lName.Width, lHost.Width));

			if (MaxWidth > 56)
			{
				int addWidth = MaxWidth - 56;

				eName.Left += addWidth;
				eName.Width -= addWidth;

				eHost.Left += addWidth;
				eHost.Width -= addWidth;

				eLogin.Left += addWidth;
				eLogin.Width -= addWidth;

				ePassword.Left += addWidth;
				ePassword.Width -= addWidth;
			}
		}

		private void UpdateFromProxy(Proxy proxy)
		{
			eName.Text = proxy.Name;
			eHost.Text = proxy.Host;
			// A port of 0 is treated as unset and shown as 8080.
			ePort.Value = proxy.Port == 0 ? 8080 : proxy.Port;
			eLogin.Text = proxy.Login;
			ePassword.Text = proxy.Password;

			bool ua = proxy.UseAuthentication;

			cbAuth.Checked = ua;
			// SOCKS4 and SOCKS4a carry no password, so HasPass is false for them even when
			// authentication is on.
			ePassword.HasPass = (ua && (proxy.Type != ProxyType.SOCKS4) && (proxy.Type != ProxyType.SOCKS4a));

			// View mode is turned off while a type button is checked, then restored. Checking a
			// button raises its CheckedChanged handler, which can rewrite the port set above, for
			// example 8080 to 1080 for SOCKS5. Unknown types leave the current selection
			// unchanged.
			bool savedmode = viewMode;

			SetViewMode(false);

			switch (proxy.Type)
			{
				case ProxyType.HTTP:
					rbHTTP.Checked = true;
					break;
				case ProxyType.HTTP_WEB:
					rbWEB.Checked = true;
					break;
				case ProxyType.SOCKS4:
					rbSOCKS4.Checked = true;
					break;
				case ProxyType.SOCKS4a:
					rbSOCKS4a.Checked = true;
					break;
				case ProxyType.SOCKS5:
					rbSOCKS5.Checked = true;
					break;
			}

			SetViewMode(savedmode);
		}

		private void UpdateTestProxyText()
		{
			string host = Globals.Settings.TestWebSite;
			if (Globals.Settings.ExtraToolTip)
			{
				string ttt;

				// Reads TestWebSite again on each call, so after a test the tooltip names the
				// current site.
				ttt = string.Format(langProvider.GetString("ITest", "Test accesibility web-site {0} over current proxy"), host);
				infoTip.SetToolTip(bTest, ttt);
			}
		}

		private void cbAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			lLogin.Enabled = eLogin.Enabled = cbAuth.Checked;
			PassEnableCheck();
		}

		private void PassEnableCheck()
		{
			// Password stays disabled for SOCKS4 and SOCKS4a even with authentication on.
			lPassword.Enabled = ePassword.Enabled = cbAuth.Checked && ((rbSOCKS4.Checked == false) && (rbSOCKS4a.Checked == false)); 
		}

		/// <summary>
		/// Host is trimmed, and the port fits UInt16 because the designer limits it to 1..65535.
		/// Only the HTTP, WEB, SOCKS4 and SOCKS5 buttons are read; any other state, including no
		/// selection, gives HTTP.
		/// </summary>
		private void FillProxy(Proxy proxy)
		{
			proxy.Name = eName.Text;
			proxy.Host = eHost.Text.Trim();
			proxy.Port = Convert.ToUInt16(ePort.Value);
			if (rbHTTP.Checked)
				proxy.Type = ProxyType.HTTP;
			else if (rbWEB.Checked)
				proxy.Type = ProxyType.HTTP_WEB;
			else if (rbSOCKS4.Checked)
				proxy.Type = ProxyType.SOCKS4;
			else if (rbSOCKS5.Checked)
				proxy.Type = ProxyType.SOCKS5;
			else
				proxy.Type = ProxyType.HTTP;

			if (cbAuth.Checked)
			{
				proxy.UseAuthentication = true;
				proxy.Login = eLogin.Text;
				proxy.Password = ePassword.Text;
			}
			else 
			{
				proxy.UseAuthentication = false;
				// With authentication off, stored credentials are cleared instead of kept.
				proxy.Login = proxy.Password = "";
			}

			// HTTP_WEB proxies get 443 and 563 as CONNECT ports only if their list is empty, so an
			// existing list is never overwritten.
			if ((proxy.Type == ProxyType.HTTP_WEB) && 
				(proxy.HttpConnectPorts.Count == 0))
			{
				proxy.HttpConnectPorts.Add(443);
				proxy.HttpConnectPorts.Add(563);
			}
		}

		private bool CheckProxyType()
		{
			if (rbHTTP.Checked || rbWEB.Checked || rbSOCKS4.Checked || rbSOCKS5.Checked)
				return true;

			// Points the user at Auto-detect: the tooltip is hidden first so the 4000 ms Show
			// starts fresh after the message box closes.
			bAutoDetect.Focus();
			toolTip.Hide(bAutoDetect);

			Message.Information("EProxyType", "Need select proxy type!");
			toolTip.Show(ttAutoDetectMsg, bAutoDetect, 4000);

			return false;
		}

		private bool CheckProxyHost()
		{
			if (eHost.Text.Trim() != String.Empty)
				return true;

			eHost.Focus();
			Message.Information("EHost", "Host of proxy can't be empty!");
			eHost.Focus();

			return false;
		}

		private bool CheckFields()
		{
			// Short-circuit: the type is checked only when the host is valid, so at most one
			// message appears.
			if (CheckProxyHost() && CheckProxyType())
				return true;

			return false;
		}

		private bool Apply()
		{
			if (viewMode)
				return true;

			if (!CheckFields())
				return false;

			FillProxy(proxy);

			changed = true;

			return true;
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form; if validation fails the form stays open.
			if (Apply())
				DialogResult = DialogResult.OK;
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			// The designer gives bCancel DialogResult.Cancel; this overrides it to OK once changes
			// have been applied.
			if (changed)
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// eName is left editable. AutoCheck false stops clicks from changing the radio buttons and
		/// checkbox, while code can still set Checked.
		/// </summary>
		private void SetViewMode(bool mode)
		{
			viewMode = mode;

			eHost.ReadOnly = 
				eLogin.ReadOnly =
				ePassword.ReadOnly =
				ePort.ReadOnly = mode;
			rbHTTP.AutoCheck =
				rbWEB.AutoCheck =
				rbSOCKS4.AutoCheck =
				rbSOCKS4a.AutoCheck =
				rbSOCKS5.AutoCheck =
				cbAuth.AutoCheck = !mode;
		}

		public bool ViewMode
		{
			get
			{
				return viewMode;
			}
			set
			{
				SetViewMode(value);
			}
		}

		/// <summary>
		/// Shared by rbHTTP and rbWEB: switching to an HTTP type turns a SOCKS port of 1080 into
		/// 8080. It does nothing when ResetProxyType is enabled.
		/// </summary>
		private void rbHTTP_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Globals.Settings.ResetProxyType) return;

			RadioButton rb = sender as RadioButton;
			if (rb.Checked)
			{
				if (ePort.Value == 1080)
					ePort.Value = 8080;
				rb.Checked = true;
			}
		}

		private void rbSOCKS5_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Globals.Settings.ResetProxyType) return;

			RadioButton rb = sender as RadioButton;
			if (rb.Checked)
			{
				// Only the HTTP defaults 80 and 8080 are replaced, so a custom port survives
				// switching type.
				if ((ePort.Value == 80) || (ePort.Value == 8080))
					ePort.Value = 1080;
				rb.Checked = true;
			}
		}

		private void rbSOCKS4_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires on uncheck, so leaving SOCKS4 re-enables the password.
			PassEnableCheck();
			rbSOCKS5_CheckedChanged(sender, e);
		}

		private void bTest_Click(object sender, System.EventArgs e)
		{
			if (!CheckFields()) return;

			// Tests a temporary copy so the edited proxy stays untouched until OK.
			Proxy tp = new Proxy();
			FillProxy(tp);

			TestProxyDialog dlg = new TestProxyDialog(this);
			dlg.PerformTest(tp);

			UpdateTestProxyText();
		}
		#endregion Event handlers

		private void bAutoDetect_Click(object sender, System.EventArgs e)
		{
			// Only the host is required; the type is what detection supplies.
			if (!CheckProxyHost())
				return;

			TestProxyDialog td = new TestProxyDialog(this);
			Proxy p = new Proxy();

			FillProxy(p);
			
			if (td.DetectType(p))
			{
				Control c = rbHTTP;
				// SOCKS4a results point at rbSOCKS4, because the SOCKS4a button is hidden.
				if (p.Type == ProxyType.SOCKS4 || p.Type == ProxyType.SOCKS4a)
					c = rbSOCKS4;
				else if (p.Type == ProxyType.SOCKS5)
					c = rbSOCKS5;
				else if (p.Type == ProxyType.HTTP_WEB)
					c = rbWEB;

				// Stopping before Start restarts the 4000 ms window when detection is repeated.
				disableTypeTipTimer.Stop();
				typeTip.Active = true;
				typeTip.Show( String.Format(ttSuccessDetectMsg, c.Text), c, 4000);
				disableTypeTipTimer.Start();

				// Loads every field from the probed proxy, not only its type.
				UpdateFromProxy(p);
			}
		}

		private void disableTypeTipTimer_Tick(object sender, System.EventArgs e)
		{
			disableTypeTipTimer.Stop();
			typeTip.Active = false;
		}

		private void eHost_TextChanged(object sender, System.EventArgs e)
		{
			warningTip.Hide(eHost);

			string s = eHost.Text;
			
			string incorrect = " \t";

			// Catches spaces and tabs that arrive by paste, since KeyPress blocks only typed
			// spaces. Each Text assignment re-enters this handler, which finds nothing left to
			// strip; the warning is shown after those nested calls, so their Hide does not remove
			// it.
			if (s.IndexOfAny(incorrect.ToCharArray()) >= 0)
			{
				eHost.Text = eHost.Text.Replace(" ", "");
				eHost.Text = eHost.Text.Replace("\t", "");
				warningTip.Show(langProvider.GetString("IIncorrectSymbols", "Incorect symbols was removed from host string!"), eHost, 20, -55, 4000);
			}

			// An empty host is shown in MistyRose, matching the designer's initial color.
			if (eHost.Text.Trim() != "")
				eHost.BackColor = SystemColors.Window;
			else
				eHost.BackColor = Color.MistyRose;

			ResetProxyType();
		}

		private void ResetProxyType()
		{
			// Clears every type button, so CheckProxyType fails until a type is chosen again.
			if (Globals.Settings.ResetProxyType && !Globals.Settings.DefaultHttpProxy)
				rbHTTP.Checked = rbWEB.Checked = rbSOCKS4.Checked = rbSOCKS4a.Checked = rbSOCKS5.Checked = false;
		}

		private void eHost_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			warningTip.Hide(eHost);

			if (e.KeyChar == ' ')
			{
				e.Handled = true;
				// Swallows the space, with a 2-second warning instead.
				e.KeyChar = '\0';
				warningTip.Show(langProvider.GetString("INoSpace", "You can't enter space in host name!"), eHost, 20, -55, 2000);
			}
		}

		private void eHost_Leave(object sender, System.EventArgs e)
		{
			Control c = sender as Control;
			toolTip.Hide(c);
			warningTip.Hide(c);
		}

		private void ePort_Leave(object sender, System.EventArgs e)
		{
			// Reading Value, writing 1 and then writing it back makes the box show its stored
			// value again. Each write that changes the value raises ValueChanged.
			decimal v = ePort.Value;
			ePort.Value = 1;
			ePort.Value = v;
		}

		private void ePort_ValueChanged(object sender, System.EventArgs e)
		{
			ResetProxyType();
		}

		private void ProxyDialog_TextChanged(object sender, System.EventArgs e)
		{
			ResetProxyType();
		}

		private void ProxyDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Balloon tips shown with a duration can outlive the form, so they are hidden on
			// close. rbWEB is hidden only when it was shown.
			toolTip.Hide(bAutoDetect);
			typeTip.Hide(rbHTTP);
			if (rbWEB.Visible)
				typeTip.Hide(rbWEB);
			typeTip.Hide(rbSOCKS4);
			typeTip.Hide(rbSOCKS5);
		}
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// components owns the tooltips, timer, ePassword and langProvider.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyDialog));
			this.ePort = new System.Windows.Forms.NumericUpDown();
			this.lPort = new System.Windows.Forms.Label();
			this.eHost = new System.Windows.Forms.TextBox();
			this.lHost = new System.Windows.Forms.Label();
			this.cbAuth = new System.Windows.Forms.CheckBox();
			this.lPassword = new System.Windows.Forms.Label();
			this.eLogin = new System.Windows.Forms.TextBox();
			this.lLogin = new System.Windows.Forms.Label();
			this.gbProxyType = new System.Windows.Forms.GroupBox();
			this.rbWEB = new System.Windows.Forms.RadioButton();
			this.bAutoDetect = new System.Windows.Forms.Button();
			this.rbSOCKS5 = new System.Windows.Forms.RadioButton();
			this.rbSOCKS4 = new System.Windows.Forms.RadioButton();
			this.rbHTTP = new System.Windows.Forms.RadioButton();
			this.rbSOCKS4a = new System.Windows.Forms.RadioButton();
			this.bCancel = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.bevel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.eName = new System.Windows.Forms.TextBox();
			this.lName = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.infoTip = new System.Windows.Forms.ToolTip(this.components);
			this.warningTip = new System.Windows.Forms.ToolTip(this.components);
			this.typeTip = new System.Windows.Forms.ToolTip(this.components);
			this.disableTypeTipTimer = new System.Windows.Forms.Timer(this.components);
			this.bTest = new System.Windows.Forms.Button();
			this.ePassword = new ProxyUI.PassEdit(this.components);
			this.langProvider = new LangProvider(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.ePort)).BeginInit();
			this.gbProxyType.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ePort
			// 
			this.ePort.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.ePort.Location = new System.Drawing.Point(229, 42);
			this.ePort.Maximum = new System.Decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.ePort.Minimum = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.ePort.Name = "ePort";
			this.ePort.Size = new System.Drawing.Size(54, 20);
			this.ePort.TabIndex = 1;
			this.ePort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ePort.Value = new System.Decimal(new int[] {
			8080,
			0,
			0,
			0});
			this.ePort.ValueChanged += new System.EventHandler(this.ePort_ValueChanged);
			this.ePort.Leave += new System.EventHandler(this.ePort_Leave);
			// 
			// lPort
			// 
			this.lPort.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.lPort.AutoSize = true;
			this.langProvider.SetLangKey(this.lPort, "");
			this.lPort.Location = new System.Drawing.Point(218, 44);
			this.lPort.Name = "lPort";
			this.lPort.Size = new System.Drawing.Size(10, 13);
			this.lPort.TabIndex = 21;
			this.lPort.Text = ":";
			// 
			// eHost
			// 
			this.eHost.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.eHost.BackColor = System.Drawing.Color.MistyRose;
			this.langProvider.SetLangKey(this.eHost, "");
			this.eHost.Location = new System.Drawing.Point(70, 41);
			this.eHost.Name = "eHost";
			this.eHost.Size = new System.Drawing.Size(147, 20);
			this.eHost.TabIndex = 0;
			this.eHost.TextChanged += new System.EventHandler(this.eHost_TextChanged);
			this.eHost.Leave += new System.EventHandler(this.eHost_Leave);
			this.eHost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eHost_KeyPress);
			// 
			// lHost
			// 
			this.lHost.AutoSize = true;
			this.langProvider.SetLangKey(this.lHost, "lHost");
			this.lHost.Location = new System.Drawing.Point(12, 44);
			this.lHost.Name = "lHost";
			this.lHost.Size = new System.Drawing.Size(32, 13);
			this.lHost.TabIndex = 18;
			this.lHost.Text = "Host:";
			// 
			// cbAuth
			// 
			this.cbAuth.AutoSize = true;
			this.langProvider.SetLangKey(this.cbAuth, "cbAuth");
			this.cbAuth.Location = new System.Drawing.Point(15, 80);
			this.cbAuth.Name = "cbAuth";
			this.cbAuth.Size = new System.Drawing.Size(139, 17);
			this.cbAuth.TabIndex = 3;
			this.cbAuth.Text = "Use login and password";
			this.cbAuth.UseVisualStyleBackColor = true;
			this.cbAuth.CheckedChanged += new System.EventHandler(this.cbAuth_CheckedChanged);
			// 
			// lPassword
			// 
			this.lPassword.AutoSize = true;
			this.lPassword.Enabled = false;
			this.langProvider.SetLangKey(this.lPassword, "lPassword");
			this.lPassword.Location = new System.Drawing.Point(12, 132);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new System.Drawing.Size(56, 13);
			this.lPassword.TabIndex = 15;
			this.lPassword.Text = "Password:";
			// 
			// eLogin
			// 
			this.eLogin.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.eLogin.Enabled = false;
			this.langProvider.SetLangKey(this.eLogin, "");
			this.eLogin.Location = new System.Drawing.Point(70, 103);
			this.eLogin.Name = "eLogin";
			this.eLogin.Size = new System.Drawing.Size(213, 20);
			this.eLogin.TabIndex = 4;
			// 
			// lLogin
			// 
			this.lLogin.AutoSize = true;
			this.lLogin.Enabled = false;
			this.langProvider.SetLangKey(this.lLogin, "lLogin");
			this.lLogin.Location = new System.Drawing.Point(12, 106);
			this.lLogin.Name = "lLogin";
			this.lLogin.Size = new System.Drawing.Size(36, 13);
			this.lLogin.TabIndex = 13;
			this.lLogin.Text = "Login:";
			// 
			// gbProxyType
			// 
			this.gbProxyType.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.gbProxyType.Controls.Add(this.rbWEB);
			this.gbProxyType.Controls.Add(this.bAutoDetect);
			this.gbProxyType.Controls.Add(this.rbSOCKS5);
			this.gbProxyType.Controls.Add(this.rbSOCKS4);
			this.gbProxyType.Controls.Add(this.rbHTTP);
			this.langProvider.SetLangKey(this.gbProxyType, "ProxyType");
			this.gbProxyType.Location = new System.Drawing.Point(289, 35);
			this.gbProxyType.Name = "gbProxyType";
			this.gbProxyType.Size = new System.Drawing.Size(90, 118);
			this.gbProxyType.TabIndex = 2;
			this.gbProxyType.TabStop = false;
			this.gbProxyType.Text = "Proxy type";
			// 
			// rbWEB
			// 
			this.rbWEB.AutoSize = true;
			this.langProvider.SetLangKey(this.rbWEB, "rbWEB");
			this.rbWEB.Location = new System.Drawing.Point(5, 29);
			this.rbWEB.Name = "rbWEB";
			this.rbWEB.Size = new System.Drawing.Size(82, 17);
			this.rbWEB.TabIndex = 1;
			this.rbWEB.TabStop = true;
			this.rbWEB.Text = "HTTP-WEB";
			this.rbWEB.UseVisualStyleBackColor = true;
			this.rbWEB.Visible = false;
			this.rbWEB.CheckedChanged += new System.EventHandler(this.rbHTTP_CheckedChanged);
			// 
			// bAutoDetect
			// 
			this.langProvider.SetLangKey(this.bAutoDetect, "bAutoDetect");
			this.bAutoDetect.Location = new System.Drawing.Point(6, 90);
			this.bAutoDetect.Name = "bAutoDetect";
			this.bAutoDetect.Size = new System.Drawing.Size(78, 23);
			this.bAutoDetect.TabIndex = 4;
			this.bAutoDetect.Text = "Auto-detect";
			this.bAutoDetect.UseVisualStyleBackColor = true;
			this.bAutoDetect.Click += new System.EventHandler(this.bAutoDetect_Click);
			// 
			// rbSOCKS5
			// 
			this.rbSOCKS5.AutoSize = true;
			this.langProvider.SetLangKey(this.rbSOCKS5, "rbSOCKS5");
			this.rbSOCKS5.Location = new System.Drawing.Point(5, 65);
			this.rbSOCKS5.Name = "rbSOCKS5";
			this.rbSOCKS5.Size = new System.Drawing.Size(70, 17);
			this.rbSOCKS5.TabIndex = 3;
			this.rbSOCKS5.Text = "SOCKS 5";
			this.rbSOCKS5.UseVisualStyleBackColor = true;
			this.rbSOCKS5.CheckedChanged += new System.EventHandler(this.rbSOCKS5_CheckedChanged);
			// 
			// rbSOCKS4
			// 
			this.rbSOCKS4.AutoSize = true;
			this.langProvider.SetLangKey(this.rbSOCKS4, "rbSOCKS4");
			this.rbSOCKS4.Location = new System.Drawing.Point(5, 40);
			this.rbSOCKS4.Name = "rbSOCKS4";
			this.rbSOCKS4.Size = new System.Drawing.Size(70, 17);
			this.rbSOCKS4.TabIndex = 2;
			this.rbSOCKS4.Text = "SOCKS 4";
			this.rbSOCKS4.UseVisualStyleBackColor = true;
			this.rbSOCKS4.CheckedChanged += new System.EventHandler(this.rbSOCKS4_CheckedChanged);
			// 
			// rbHTTP
			// 
			this.rbHTTP.AutoSize = true;
			this.langProvider.SetLangKey(this.rbHTTP, "rbHTTP");
			this.rbHTTP.Location = new System.Drawing.Point(5, 15);
			this.rbHTTP.Name = "rbHTTP";
			this.rbHTTP.Size = new System.Drawing.Size(54, 17);
			this.rbHTTP.TabIndex = 0;
			this.rbHTTP.Text = "HTTP";
			this.rbHTTP.UseVisualStyleBackColor = true;
			this.rbHTTP.CheckedChanged += new System.EventHandler(this.rbHTTP_CheckedChanged);
			// 
			// rbSOCKS4a
			// 
			this.rbSOCKS4a.AutoSize = true;
			this.langProvider.SetLangKey(this.rbSOCKS4a, "rbSOCKS4a");
			this.rbSOCKS4a.Location = new System.Drawing.Point(280, 153);
			this.rbSOCKS4a.Name = "rbSOCKS4a";
			this.rbSOCKS4a.Size = new System.Drawing.Size(77, 17);
			this.rbSOCKS4a.TabIndex = 2;
			this.rbSOCKS4a.Text = "SOCKS 4A";
			this.rbSOCKS4a.UseVisualStyleBackColor = true;
			this.rbSOCKS4a.Visible = false;
			this.rbSOCKS4a.CheckedChanged += new System.EventHandler(this.rbSOCKS4_CheckedChanged);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.langProvider.SetLangKey(this.bCancel, "Cancel");
			this.bCancel.Location = new System.Drawing.Point(304, 168);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 7;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bOK
			// 
			this.bOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.bOK, "OK");
			this.bOK.Location = new System.Drawing.Point(223, 168);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 6;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bevel
			// 
			this.bevel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.bevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.langProvider.SetLangKey(this.bevel, "");
			this.bevel.Location = new System.Drawing.Point(1, 159);
			this.bevel.Name = "bevel";
			this.bevel.Size = new System.Drawing.Size(392, 2);
			this.bevel.TabIndex = 25;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.eName);
			this.panel1.Controls.Add(this.lName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(393, 35);
			this.panel1.TabIndex = 28;
			// 
			// eName
			// 
			this.eName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.eName, "");
			this.eName.Location = new System.Drawing.Point(70, 6);
			this.eName.Name = "eName";
			this.eName.Size = new System.Drawing.Size(309, 20);
			this.eName.TabIndex = 1;
			// 
			// lName
			// 
			this.lName.AutoSize = true;
			this.langProvider.SetLangKey(this.lName, "lName");
			this.lName.Location = new System.Drawing.Point(12, 9);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(38, 13);
			this.lName.TabIndex = 0;
			this.lName.Text = "Name:";
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.IsBalloon = true;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
			this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip.ToolTipTitle = "Information";
			// 
			// infoTip
			// 
			this.infoTip.AutoPopDelay = 0;
			this.infoTip.InitialDelay = 500;
			this.infoTip.IsBalloon = true;
			this.infoTip.ReshowDelay = 100;
			this.infoTip.ShowAlways = true;
			this.infoTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.infoTip.ToolTipTitle = "Information";
			// 
			// warningTip
			// 
			this.warningTip.AutoPopDelay = 5000;
			this.warningTip.InitialDelay = 500;
			this.warningTip.ReshowDelay = 100000000;
			this.warningTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
			this.warningTip.ToolTipTitle = "Warning";
			// 
			// typeTip
			// 
			this.typeTip.Active = false;
			this.typeTip.AutoPopDelay = 5000;
			this.typeTip.InitialDelay = 500;
			this.typeTip.IsBalloon = true;
			this.typeTip.ReshowDelay = 100;
			this.typeTip.ShowAlways = true;
			this.typeTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.typeTip.ToolTipTitle = "Information";
			// 
			// disableTypeTipTimer
			// 
			this.disableTypeTipTimer.Interval = 4000;
			this.disableTypeTipTimer.Tick += new System.EventHandler(this.disableTypeTipTimer_Tick);
			// 
			// bTest
			// 
			this.bTest.AutoSize = true;
			this.langProvider.SetLangKey(this.bTest, "bTest");
			this.bTest.Location = new System.Drawing.Point(12, 168);
			this.bTest.Name = "bTest";
			this.bTest.Size = new System.Drawing.Size(92, 23);
			this.bTest.TabIndex = 29;
			this.bTest.Text = "Test proxy";
			this.bTest.UseVisualStyleBackColor = true;
			this.bTest.Click += new System.EventHandler(this.bTest_Click);
			// 
			// ePassword
			// 
			this.ePassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.ePassword.Enabled = false;
			this.ePassword.HasPass = false;
			this.langProvider.SetLangKey(this.ePassword, "");
			this.ePassword.Location = new System.Drawing.Point(70, 129);
			this.ePassword.Name = "ePassword";
			this.ePassword.Size = new System.Drawing.Size(213, 20);
			this.ePassword.TabIndex = 5;
			this.ePassword.Text = resources.GetString("ePassword.Text");
			this.ePassword.UseSystemPasswordChar = true;
			// 
			// langProvider
			// 
			this.langProvider.MainControl = this;
			this.langProvider.Tables = new string[] {
        "",
        "ProxyDialog"};
			// 
			// ProxyDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(393, 203);
			this.Controls.Add(this.bTest);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bevel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.eHost);
			this.Controls.Add(this.gbProxyType);
			this.Controls.Add(this.rbSOCKS4a);
			this.Controls.Add(this.ePort);
			this.Controls.Add(this.lLogin);
			this.Controls.Add(this.eLogin);
			this.Controls.Add(this.lPassword);
			this.Controls.Add(this.lPort);
			this.Controls.Add(this.lHost);
			this.Controls.Add(this.cbAuth);
			this.Controls.Add(this.ePassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.helpProvider.SetHelpKeyword(this, "working/settingusage.html#proxy-adding");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.langProvider.SetLangKey(this, "ProxyDialog");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProxyDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Proxy";
			this.Load += new System.EventHandler(this.ProxyDialog_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProxyDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.ePort)).EndInit();
			this.gbProxyType.ResumeLayout(false);
			this.gbProxyType.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Designer generated code
	}
}
