/*
 * A modal dialog that edits a HostSpec in place. Five radio buttons pick the kind: host name,
 * address, subnet, range or prefix. Each button's CheckedChanged handler calls HideAll and then
 * shows the labels and boxes for its kind. Load copies the host's values into the text boxes and
 * checks the matching button, which triggers that layout. OK validates the input for the chosen
 * kind and writes back only when every check passes. A failed check shows a message, focuses the
 * offending box and keeps the dialog open. Key and text filters keep spaces and tabs out of tbName
 * and tbLen, and anything but digits out of tbAddress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

internal sealed class IpAddressDialog : System.Windows.Forms.Form {
	/// <summary>
	/// This is the caller's object. Only a fully validated OK changes it, so Cancel leaves it as it
	/// was.
	/// </summary>
	private HostSpec curHost;

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Button bOK;
	private System.Windows.Forms.Button bCancel;
	private System.Windows.Forms.TextBox tbName;
	private System.Windows.Forms.TextBox tbAddress;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label10;
	private System.Windows.Forms.Label label1;
	private LangExtender lang;
	private System.Windows.Forms.ToolTip tlTip;
	private Panel panel1;
	private RadioButton rbAddress;
	private RadioButton rbSubnet;
	private RadioButton rbRange;
	private Label label6;
	private Label label5;
	private Label label7;
	private TextBox tbLen;
	private Label label8;
	private Label label9;
	private RadioButton rbPrefix;
	private Label label11;
	private Label label3;
	private ToolTip tt;
	private RadioButton rbHost;
	private Label label4;
	private HelpProvider helpProvider;

	/// <summary>
	/// tbAddress and label10 start hidden, and both text boxes are widened by 68.
	/// rbPrefix_CheckedChanged later narrows and restores tbName by the same 68.
	/// </summary>
	internal IpAddressDialog(HostSpec host) {
		InitializeComponent();
		curHost = host;
		helpProvider.HelpNamespace = AppRuntime.GetHelpFilePath();

		if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
			SetTooltip(label2, StringTable.Get(1034130029));
			SetTooltip(label4, StringTable.Get(1034130075));
			SetTooltip(label3, StringTable.Get(1034130061));
			SetTooltip(tbAddress, StringTable.Get(1034130109));
			SetTooltip(label7, StringTable.Get(1034130092));
			SetTooltip(label5, StringTable.Get(1034130140));
			SetTooltip(label6, StringTable.Get(1034130123));
			tlTip.ToolTipTitle = lang.TranslateKey(StringTable.Get(1034130168));
		}

		tbAddress.Visible = false;
		label10.Visible = false;
		tbName.Width += 68;
		tbLen.Width += 68;
	}

	/// <summary>
	/// Translates the text through lang with an empty default before attaching it.
	/// </summary>
	private void SetTooltip(Control ctl, string ttText) {
		tlTip.SetToolTip(ctl, lang.Translate(ttText, string.Empty));
	}

	// 加载后
	private void IpAddressDialog_Load(object sender, EventArgs e) {
		// For the Prefix kind, the second part is the prefix length. It moves to tbAddress and
		// tbLen is cleared. Checking a button fires its CheckedChanged handler, which lays out the
		// fields.
		tbName.Text = curHost.GetHost();
		tbLen.Text = curHost.GetSecondPart();
		switch (curHost.GetKind()) {
			case AddressKind.HostName:
				rbHost.Checked = true;
				break;
			case AddressKind.Address:
				rbAddress.Checked = true;
				break;
			case AddressKind.Subnet:
				rbSubnet.Checked = true;
				break;
			case AddressKind.Range:
				rbRange.Checked = true;
				break;
			case AddressKind.Prefix:
				rbPrefix.Checked = true;
				tbLen.Text = string.Empty;
				tbAddress.Text = curHost.GetSecondPart();
				break;
		}
		// panel1 auto-sizes from its design width of 73. If translated captions make it wider, the
		// form grows by the excess over 72. For example, a width of 100 adds 28.
		if (panel1.Width > 72) {
			this.Width += (panel1.Width - 72);
		}
	}

	private void rbHost_CheckedChanged(object sender, EventArgs e) {
		if (rbHost.Checked) {
			HideAll();
			label1.Visible = true;
			label4.Visible = true;
			if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
				SetTooltip(tbName, StringTable.Get(1034130075));
			}
		}
	}

	/// <summary>
	/// Every mode handler calls this first. tbName and the buttons are never hidden.
	/// </summary>
	private void HideAll() {
		label1.Visible = false;
		label4.Visible = false;
		label2.Visible = false;
		label3.Visible = false;
		label5.Visible = false;
		label6.Visible = false;
		tbLen.Visible = false;
		label7.Visible = false;
		label8.Visible = false;
		label9.Visible = false;
		tbAddress.Visible = false;
		label10.Visible = false;
	}

	// 确定
	private void bOK_Click(object sender, EventArgs e) {
		// bOK's DialogResult is OK, and the button applies it before this handler runs. Resetting
		// it to None keeps the dialog open when a check fails, and the last line sets OK once all
		// checks pass.
		DialogResult = DialogResult.None;
		tbName.Text = tbName.Text.Trim();
		IPAddress unicast = null;
		IPAddress prefix = null;
		// Every kind except host name needs tbName to parse as an IP address, so unicast is
		// non-null below for those kinds.
		if (!rbHost.Checked && !IPAddress.TryParse(tbName.Text, out unicast)) {
			MessageBoxes.ShowInformation(StringTable.Get(1034130154), StringTable.Get(1034130202), new object[0]);
			tbName.Focus();
			return;
		}
		if (rbHost.Checked && tbName.Text.Trim() == string.Empty) {
			MessageBoxes.ShowInformation(StringTable.Get(1034130238), StringTable.Get(1034130257), new object[0]);
			tbName.Focus();
			return;
		}
		// Subnet and range need tbLen to hold a second address of the same family. A subnet second
		// address that is IPv6 must also carry no scope id.
		if (rbSubnet.Checked || rbRange.Checked) {
			if (!IPAddress.TryParse(tbLen.Text, out prefix)) {
				if (rbSubnet.Checked) {
					MessageBoxes.ShowInformation(StringTable.Get(1034130296), StringTable.Get(1034130282), new object[0]);
				} else {
					MessageBoxes.ShowInformation(StringTable.Get(1034130154), StringTable.Get(1034130202), new object[0]);
				}
				tbLen.Focus();
				return;
			}
			if (unicast.AddressFamily != prefix.AddressFamily) {
				MessageBoxes.ShowInformation(StringTable.Get(1034130319), StringTable.Get(1034130337), new object[0]);
				tbName.Focus();
				return;
			}
			if (rbSubnet.Checked && prefix.AddressFamily == AddressFamily.InterNetworkV6
				&& prefix.ScopeId != 0) {
				MessageBoxes.ShowInformation(StringTable.Get(1034130418), StringTable.Get(1034130405), new object[0]);
				tbLen.Focus();
				return;
			}
		}
		// tbAddress holds at most 3 digits, so the value is 0 to 999. It is capped at 32 for IPv4
		// and 128 for IPv6. Writing the value back drops leading zeros, so "024" becomes "24".
		if (rbPrefix.Checked) {
			tbAddress.Text = tbAddress.Text.Trim();
			if (tbAddress.Text == string.Empty) {
				MessageBoxes.ShowInformation(StringTable.Get(1034132494), StringTable.Get(1034132516), new object[0]);
				tbAddress.Focus();
				return;
			}
			int option = Convert.ToInt32(tbAddress.Text);
			if (unicast.AddressFamily == AddressFamily.InterNetwork && option > 32
				|| unicast.AddressFamily == AddressFamily.InterNetworkV6 && option > 128) {
				MessageBoxes.ShowInformation(StringTable.Get(1034132552), StringTable.Get(1034132605), new object[0]);
				tbAddress.Focus();
				return;
			}
			tbAddress.Text = option.ToString();
		}
		if (AppRuntime.GetConfiguration().IsStrictIPCheck() && rbRange.Checked) {
			byte[] ipBytes = unicast.GetAddressBytes();
			byte[] maskBytes = prefix.GetAddressBytes();
			if (ipBytes.Length != maskBytes.Length) {
				MessageBoxes.ShowInformation(StringTable.Get(1034130319), StringTable.Get(1034130337), new object[0]);
				tbName.Focus();
				return;
			}
			for (int i = 0; i < ipBytes.Length; i++) {
				if (ipBytes[i] > maskBytes[i]) {
					MessageBoxes.ShowInformation(StringTable.Get(1034132642), StringTable.Get(1034132692), new object[0]);
					tbName.Focus();
					return;
				} else if (ipBytes[i] < maskBytes[i]) {
					break;
				}
			}
		}
		// IPv4 values are stored as IPAddress.ToString output, with the second address kept only
		// for subnet and range. IPv6 values store the raw text of both boxes. For a prefix, the
		// second part is then replaced by tbAddress.
		if (rbHost.Checked) {
			curHost.SetHostName(tbName.Text);
			curHost.SetSecondPart(string.Empty);
		} else if (unicast.AddressFamily == AddressFamily.InterNetwork) {
			curHost.SetHostName(unicast.ToString());
			curHost.SetSecondPart(string.Empty);
			if (rbSubnet.Checked || rbRange.Checked) {
				curHost.SetSecondPart(prefix.ToString());
			}
		} else {
			curHost.SetHostName(tbName.Text);
			curHost.SetSecondPart(tbLen.Text);
		}
		if (rbPrefix.Checked) {
			curHost.SetSecondPart(tbAddress.Text);
		}
		// The kind is written last, after the host name and second part.
		if (rbHost.Checked) {
			curHost.SetKind(AddressKind.HostName);
		} else if (rbAddress.Checked) {
			curHost.SetKind(AddressKind.Address);
		} else if (rbSubnet.Checked) {
			curHost.SetKind(AddressKind.Subnet);
		} else if (rbRange.Checked) {
			curHost.SetKind(AddressKind.Range);
		} else if (rbPrefix.Checked) {
			curHost.SetKind(AddressKind.Prefix);
		}
		DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// Lets through only digits and backspace. Pasted text is filtered in tbAddress_TextChanged
	/// instead.
	/// </summary>
	private void tbAddress_KeyPress(object sender, KeyPressEventArgs e) {
		if (e.KeyChar < '0' || e.KeyChar > '9') {
			if (e.KeyChar != '\b') {
				e.Handled = true;
				e.KeyChar = '\0';
			}
		}
	}

	/// <summary>
	/// Only space and tab count as invalid.
	/// </summary>
	private static bool IsValidChar(char c) {
		if (c == '\x20' || c == '\t') {
			return false;
		}
		return true;
	}

	/// <summary>
	/// The designer wires this handler to tbLen too. It swallows the key and shows a warning
	/// balloon for 2 seconds.
	/// </summary>
	private void tbName_KeyPress(object sender, KeyPressEventArgs e) {
		if (!IsValidChar(e.KeyChar)) {
			e.Handled = true;
			e.KeyChar = '\0';
			tt.Show(lang.Translate(StringTable.Get(1034132711), StringTable.Get(1034132758)), sender as TextBox, 20,
				-55, 2000);
		}
	}

	/// <summary>
	/// Also serves tbLen. Handles text that bypassed KeyPress, such as a paste: the text is rebuilt
	/// without spaces or tabs, the caret index is restored, and a 4-second warning is shown.
	/// </summary>
	private void tbName_TextChanged(object sender, EventArgs e) {
		TextBox tb = sender as TextBox;
		bool modified = false;
		string value = string.Empty;
		char chr;
		foreach (char c in tb.Text) {
			chr = c;
			if (IsValidChar(chr)) {
				value += chr;
			} else {
				modified = true;
			}
		}
		if (modified) {
			int selIndex = tb.SelectionStart;
			tb.Text = value;
			tb.SelectionStart = selIndex;
			tt.Show(lang.Translate(StringTable.Get(1034132787), StringTable.Get(1034132779)), tb, 20,
				-55, 4000);
		}
	}

	/// <summary>
	/// Prefix mode narrows tbName by 68 and places tbAddress on the same row, with label10 3 pixels
	/// lower. CheckedChanged also fires on uncheck, and the else branch then restores the width.
	/// </summary>
	private void rbPrefix_CheckedChanged(object sender, EventArgs e) {
		if (rbPrefix.Checked) {
			HideAll();
			label1.Visible = true;
			label3.Visible = true;
			tbName.Width -= 68;
			tbAddress.Visible = true;
			label10.Visible = true;
			tbAddress.Top = tbName.Top;
			label10.Top = tbName.Top + 3;
			if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
				SetTooltip(tbName, StringTable.Get(1034130061));
			}
		} else {
			tbName.Width += 68;
		}
	}

	/// <summary>
	/// Address mode shows label1 and label2 and uses tbName only.
	/// </summary>
	private void rbAddress_CheckedChanged(object sender, EventArgs e) {
		if (rbAddress.Checked) {
			HideAll();
			label1.Visible = true;
			label2.Visible = true;
			if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
				SetTooltip(tbName, StringTable.Get(1034130029));
			}
		}
	}

	/// <summary>
	/// Subnet mode shows tbLen with label3, label7 and label8. label1 stays hidden.
	/// </summary>
	private void rbSubnet_CheckedChanged(object sender, EventArgs e) {
		if (rbSubnet.Checked) {
			HideAll();
			label3.Visible = true;
			tbLen.Visible = true;
			label7.Visible = true;
			label8.Visible = true;
			if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
				SetTooltip(tbName, StringTable.Get(1034130061));
				SetTooltip(tbLen, StringTable.Get(1034130092));
			}
		}
	}

	/// <summary>
	/// Range mode shows tbLen with label5, label6 and label9.
	/// </summary>
	private void rbRange_CheckedChanged(object sender, EventArgs e) {
		if (rbRange.Checked) {
			HideAll();
			tbLen.Visible = true;
			label5.Visible = true;
			label6.Visible = true;
			label9.Visible = true;
			if (AppRuntime.GetConfiguration().IsExtraToolTip()) {
				SetTooltip(tbName, StringTable.Get(1034130140));
				SetTooltip(tbLen, StringTable.Get(1034130123));
			}
		}
	}

	/// <summary>
	/// Digit-only version of the paste filter for tbAddress. It shows no warning.
	/// </summary>
	private void tbAddress_TextChanged(object sender, EventArgs e) {
		TextBox tb = sender as TextBox;
		bool modified = false;
		string value = string.Empty;
		char chr;
		foreach (char c in tb.Text) {
			chr = c;
			if (chr >= '0' && chr <= '9') {
				value += chr;
			} else {
				modified = true;
			}
		}
		if (modified) {
			int selIndex = tb.SelectionStart;
			tb.Text = value;
			tb.SelectionStart = selIndex;
		}
	}

	/// <summary>
	/// components owns both tooltips and the lang extender, so disposing it releases them.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// tbLen reuses tbName's KeyPress and TextChanged handlers. bOK and bCancel are the form's
	/// Accept and Cancel buttons.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IpAddressDialog));
		this.bOK = new System.Windows.Forms.Button();
		this.bCancel = new System.Windows.Forms.Button();
		this.tbName = new System.Windows.Forms.TextBox();
		this.tbAddress = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.label10 = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.tlTip = new System.Windows.Forms.ToolTip(this.components);
		this.panel1 = new System.Windows.Forms.Panel();
		this.rbHost = new System.Windows.Forms.RadioButton();
		this.rbPrefix = new System.Windows.Forms.RadioButton();
		this.rbAddress = new System.Windows.Forms.RadioButton();
		this.rbSubnet = new System.Windows.Forms.RadioButton();
		this.rbRange = new System.Windows.Forms.RadioButton();
		this.tbLen = new System.Windows.Forms.TextBox();
		this.label7 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.label11 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.tt = new System.Windows.Forms.ToolTip(this.components);
		this.label4 = new System.Windows.Forms.Label();
		this.lang = new LangExtender(this.components);
		this.helpProvider = new System.Windows.Forms.HelpProvider();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// bOK
		// 
		this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.lang.SetLangKey(this.bOK, StringTable.Get(1034129475));
		this.bOK.Location = new System.Drawing.Point(208, 112);
		this.bOK.Name = StringTable.Get(1034129484);
		this.bOK.Size = new System.Drawing.Size(75, 23);
		this.bOK.TabIndex = 3;
		this.bOK.Text = StringTable.Get(1034129475);
		this.bOK.UseVisualStyleBackColor = true;
		this.bOK.Click += new System.EventHandler(this.bOK_Click);
		// 
		// bCancel
		// 
		this.bCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.lang.SetLangKey(this.bCancel, StringTable.Get(1034129928));
		this.bCancel.Location = new System.Drawing.Point(289, 112);
		this.bCancel.Name = StringTable.Get(1034129973);
		this.bCancel.Size = new System.Drawing.Size(75, 23);
		this.bCancel.TabIndex = 4;
		this.bCancel.Text = StringTable.Get(1034129928);
		this.bCancel.UseVisualStyleBackColor = true;
		// 
		// tbName
		// 
		this.tbName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.tbName, string.Empty);
		this.tbName.Location = new System.Drawing.Point(91, 26);
		this.tbName.MaxLength = 100;
		this.tbName.Name = StringTable.Get(1034132862);
		this.tbName.Size = new System.Drawing.Size(203, 20);
		this.tbName.TabIndex = 0;
		this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
		this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
		// 
		// tbAddress
		// 
		this.tbAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.tbAddress, string.Empty);
		this.tbAddress.Location = new System.Drawing.Point(310, 26);
		this.tbAddress.MaxLength = 3;
		this.tbAddress.Name = StringTable.Get(1034132840);
		this.tbAddress.Size = new System.Drawing.Size(52, 20);
		this.tbAddress.TabIndex = 2;
		this.tbAddress.TextChanged += new System.EventHandler(this.tbAddress_TextChanged);
		this.tbAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAddress_KeyPress);
		// 
		// label2
		// 
		this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label2.AutoSize = true;
		this.lang.SetLangKey(this.label2, StringTable.Get(1034132886));
		this.label2.Location = new System.Drawing.Point(90, 10);
		this.label2.Name = StringTable.Get(1034132886);
		this.label2.Size = new System.Drawing.Size(48, 13);
		this.label2.TabIndex = 7;
		this.label2.Text = StringTable.Get(1034132869);
		// 
		// label10
		// 
		this.label10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label10.AutoSize = true;
		this.lang.SetLangKey(this.label10, string.Empty);
		this.label10.Location = new System.Drawing.Point(297, 29);
		this.label10.Name = StringTable.Get(1034132916);
		this.label10.Size = new System.Drawing.Size(12, 13);
		this.label10.TabIndex = 8;
		this.label10.Text = StringTable.Get(1034130575);
		// 
		// label1
		// 
		this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.label1, StringTable.Get(1034132898));
		this.label1.Location = new System.Drawing.Point(91, 49);
		this.label1.Name = StringTable.Get(1034132898);
		this.label1.Size = new System.Drawing.Size(270, 48);
		this.label1.TabIndex = 9;
		this.label1.Text = StringTable.Get(1034132910);
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tlTip
		// 
		this.tlTip.IsBalloon = true;
		this.tlTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
		this.tlTip.ToolTipTitle = StringTable.Get(1034130168);
		// 
		// panel1
		// 
		this.panel1.AutoSize = true;
		this.panel1.Controls.Add(this.rbHost);
		this.panel1.Controls.Add(this.rbPrefix);
		this.panel1.Controls.Add(this.rbAddress);
		this.panel1.Controls.Add(this.rbSubnet);
		this.panel1.Controls.Add(this.rbRange);
		this.panel1.Location = new System.Drawing.Point(13, 5);
		this.panel1.Name = StringTable.Get(1034132989);
		this.panel1.Size = new System.Drawing.Size(73, 95);
		this.panel1.TabIndex = 7;
		// 
		// rbHost
		// 
		this.rbHost.AutoSize = true;
		this.lang.SetLangKey(this.rbHost, StringTable.Get(1034132974));
		this.rbHost.Location = new System.Drawing.Point(3, 3);
		this.rbHost.Name = StringTable.Get(1034132974);
		this.rbHost.Size = new System.Drawing.Size(61, 17);
		this.rbHost.TabIndex = 4;
		this.rbHost.Text = StringTable.Get(1034133021);
		this.rbHost.UseVisualStyleBackColor = true;
		this.rbHost.CheckedChanged += new System.EventHandler(this.rbHost_CheckedChanged);
		// 
		// rbPrefix
		// 
		this.rbPrefix.AutoSize = true;
		this.lang.SetLangKey(this.rbPrefix, StringTable.Get(1034133002));
		this.rbPrefix.Location = new System.Drawing.Point(3, 57);
		this.rbPrefix.Name = StringTable.Get(1034133002);
		this.rbPrefix.Size = new System.Drawing.Size(65, 17);
		this.rbPrefix.TabIndex = 2;
		this.rbPrefix.Text = StringTable.Get(1034133046);
		this.rbPrefix.UseVisualStyleBackColor = true;
		this.rbPrefix.CheckedChanged += new System.EventHandler(this.rbPrefix_CheckedChanged);
		// 
		// rbAddress
		// 
		this.rbAddress.AutoSize = true;
		this.lang.SetLangKey(this.rbAddress, StringTable.Get(1034133028));
		this.rbAddress.Location = new System.Drawing.Point(3, 21);
		this.rbAddress.Name = StringTable.Get(1034133028);
		this.rbAddress.Size = new System.Drawing.Size(67, 17);
		this.rbAddress.TabIndex = 0;
		this.rbAddress.Text = StringTable.Get(1034133075);
		this.rbAddress.UseVisualStyleBackColor = true;
		this.rbAddress.CheckedChanged += new System.EventHandler(this.rbAddress_CheckedChanged);
		// 
		// rbSubnet
		// 
		this.rbSubnet.AutoSize = true;
		this.lang.SetLangKey(this.rbSubnet, StringTable.Get(1034133059));
		this.rbSubnet.Location = new System.Drawing.Point(3, 75);
		this.rbSubnet.Name = StringTable.Get(1034133059);
		this.rbSubnet.Size = new System.Drawing.Size(63, 17);
		this.rbSubnet.TabIndex = 3;
		this.rbSubnet.Text = StringTable.Get(1034133104);
		this.rbSubnet.UseVisualStyleBackColor = true;
		this.rbSubnet.CheckedChanged += new System.EventHandler(this.rbSubnet_CheckedChanged);
		// 
		// rbRange
		// 
		this.rbRange.AutoSize = true;
		this.lang.SetLangKey(this.rbRange, StringTable.Get(1034133118));
		this.rbRange.Location = new System.Drawing.Point(3, 39);
		this.rbRange.Name = StringTable.Get(1034133118);
		this.rbRange.Size = new System.Drawing.Size(65, 17);
		this.rbRange.TabIndex = 1;
		this.rbRange.Text = StringTable.Get(1034133100);
		this.rbRange.UseVisualStyleBackColor = true;
		this.rbRange.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
		// 
		// tbLen
		// 
		this.tbLen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.tbLen, string.Empty);
		this.tbLen.Location = new System.Drawing.Point(91, 69);
		this.tbLen.MaxLength = 100;
		this.tbLen.Name = StringTable.Get(1034133147);
		this.tbLen.Size = new System.Drawing.Size(203, 20);
		this.tbLen.TabIndex = 1;
		this.tbLen.TextChanged += new System.EventHandler(this.tbName_TextChanged);
		this.tbLen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
		// 
		// label7
		// 
		this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label7.AutoSize = true;
		this.lang.SetLangKey(this.label7, StringTable.Get(1034133127));
		this.label7.Location = new System.Drawing.Point(90, 53);
		this.label7.Name = StringTable.Get(1034133127);
		this.label7.Size = new System.Drawing.Size(36, 13);
		this.label7.TabIndex = 16;
		this.label7.Text = StringTable.Get(1034133171);
		this.label7.Visible = false;
		// 
		// label5
		// 
		this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label5.AutoSize = true;
		this.lang.SetLangKey(this.label5, StringTable.Get(1034133183));
		this.label5.Location = new System.Drawing.Point(90, 10);
		this.label5.Name = StringTable.Get(1034133183);
		this.label5.Size = new System.Drawing.Size(32, 13);
		this.label5.TabIndex = 17;
		this.label5.Text = StringTable.Get(1034133164);
		this.label5.Visible = false;
		// 
		// label6
		// 
		this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label6.AutoSize = true;
		this.lang.SetLangKey(this.label6, StringTable.Get(1034133209));
		this.label6.Location = new System.Drawing.Point(90, 53);
		this.label6.Name = StringTable.Get(1034133209);
		this.label6.Size = new System.Drawing.Size(29, 13);
		this.label6.TabIndex = 18;
		this.label6.Text = StringTable.Get(1034133188);
		this.label6.Visible = false;
		// 
		// label9
		// 
		this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.label9, StringTable.Get(1034133199));
		this.label9.Location = new System.Drawing.Point(82, 69);
		this.label9.Name = StringTable.Get(1034133199);
		this.label9.Size = new System.Drawing.Size(293, 28);
		this.label9.TabIndex = 19;
		this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.label9.Visible = false;
		// 
		// label8
		// 
		this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lang.SetLangKey(this.label8, StringTable.Get(1034133216));
		this.label8.Location = new System.Drawing.Point(86, 69);
		this.label8.Name = StringTable.Get(1034133216);
		this.label8.Size = new System.Drawing.Size(290, 28);
		this.label8.TabIndex = 20;
		this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.label8.Visible = false;
		// 
		// label11
		// 
		this.label11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.lang.SetLangKey(this.label11, string.Empty);
		this.label11.Location = new System.Drawing.Point(1, 103);
		this.label11.Name = StringTable.Get(1034133264);
		this.label11.Size = new System.Drawing.Size(375, 2);
		this.label11.TabIndex = 26;
		// 
		// label3
		// 
		this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label3.AutoSize = true;
		this.lang.SetLangKey(this.label3, StringTable.Get(1034133276));
		this.label3.Location = new System.Drawing.Point(91, 10);
		this.label3.Name = StringTable.Get(1034133276);
		this.label3.Size = new System.Drawing.Size(48, 13);
		this.label3.TabIndex = 27;
		this.label3.Text = StringTable.Get(1034132869);
		this.label3.Visible = false;
		// 
		// tt
		// 
		this.tt.AutoPopDelay = 5000;
		this.tt.InitialDelay = 500;
		this.tt.ReshowDelay = 100000000;
		this.tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
		this.tt.ToolTipTitle = StringTable.Get(1034133260);
		// 
		// label4
		// 
		this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.label4.AutoSize = true;
		this.lang.SetLangKey(this.label4, StringTable.Get(1034133306));
		this.label4.Location = new System.Drawing.Point(90, 10);
		this.label4.Name = StringTable.Get(1034133306);
		this.label4.Size = new System.Drawing.Size(75, 13);
		this.label4.TabIndex = 28;
		this.label4.Text = StringTable.Get(1034133288);
		// 
		// lang
		// 
		this.lang.SetExtenderHost(this);
		this.lang.SetLanguageKeys(new string[] { string.Empty, StringTable.Get(1034133339) });
		// 
		// IpAddressDialog
		// 
		this.AcceptButton = this.bOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.bCancel;
		this.ClientSize = new System.Drawing.Size(376, 147);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.label11);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.label6);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.label7);
		this.Controls.Add(this.tbLen);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.label10);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.tbAddress);
		this.Controls.Add(this.tbName);
		this.Controls.Add(this.bCancel);
		this.Controls.Add(this.bOK);
		this.Controls.Add(this.label8);
		this.Controls.Add(this.label9);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.helpProvider.SetHelpKeyword(this, StringTable.Get(1034133327));
		this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
		this.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.Get(1034133353));
		this.lang.SetLangKey(this, StringTable.Get(1034133339));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringTable.Get(1034133339);
		this.helpProvider.SetShowHelp(this, true);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringTable.Get(1034133402);
		this.Load += new System.EventHandler(this.IpAddressDialog_Load);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
