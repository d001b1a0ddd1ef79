/*
 * A modal dialog that edits one Address object in place. On load it copies Host, Host2 and Type
 * into the text boxes and checks the matching radio button. Each radio button's CheckedChanged
 * handler shows only the labels and boxes that its kind of address needs. The key and text
 * handlers strip blanks, and non-digits from the prefix box, as the user types. OK validates the
 * entry and, only if every check passes, writes Host1, Host2 and Type back and sets DialogResult
 * to OK.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;

namespace ProxyUI
{
	public class AddressDialog : System.Windows.Forms.Form
	{
		internal AddressDialog(Address address)
		{
			// Required designer support
			InitializeComponent();

			this.address = address;
			helpProvider.HelpNamespace = Globals.HelpFile;
			if (Globals.Settings.ExtraToolTip)
			{
				SetTip(lAddress, "IDestIP");
				SetTip(lDomain, "IDestDomain");
				SetTip(lSubnetIP, "ISubnetIP");
				SetTip(ePrefix, "IDestNet");
				SetTip(lMask, "IDestMask");
				SetTip(lStart, "IStartIP");
				SetTip(lEnd, "IEndIP");
				infoTip.ToolTipTitle = langProvider.GetString("Information");
			}

			// The prefix box starts hidden, so both address boxes are widened by 68 pixels to fill
			// its space; rbNet_CheckedChanged takes this width away and gives it back.
			ePrefix.Visible = false;
			lPrefix.Visible = false;
			eIP.Width += 68;
			eMask.Width += 68;
		}
		void SetTip(Control control, string key)
		{
			infoTip.SetToolTip(control, langProvider.GetString(key, ""));
		}

		ToolTip infoTip;
		Panel panelTypes;
		RadioButton rbSingle;
		RadioButton rbMask;
		RadioButton rbRange;
		Label lEnd;
		Label lStart;
		Label lMask;
		TextBox eMask;
		Label lHintMask;
		Label lHintRange;
		RadioButton rbNet;

		/// <summary>
		/// The caller's object, changed only at the end of a successful bOK_Click.
		/// </summary>
		private Address address;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.TextBox eIP;
		private System.Windows.Forms.TextBox ePrefix;
		private System.Windows.Forms.Label lAddress;
		private System.Windows.Forms.Label lPrefix;
		private System.Windows.Forms.Label lHint;
		private LangProvider langProvider;

		private void AddressDialog_Load(object sender, System.EventArgs e)
		{
			eIP.Text = address.Host;
			eMask.Text = address.Host2;
			// A Network address keeps its prefix length in Host2, so that value goes to ePrefix
			// instead of the second address box.
			switch (address.Type)
			{
				case AddressType.DomainName:
					rbDomain.Checked = true;
					break;
				case AddressType.Single:
					rbSingle.Checked = true;
					break;
				case AddressType.Mask:
					rbMask.Checked = true;
					break;
				case AddressType.Range:
					rbRange.Checked = true;
					break;
				case AddressType.Network:
					rbNet.Checked = true;
					eMask.Text = "";
					ePrefix.Text = address.Host2;
					break;
			}

			// panelTypes auto-sizes to its radio buttons, so longer localized captions widen it;
			// the form grows by the same excess over 72 pixels.
			if (panelTypes.Width > 72)
			{
				Width += panelTypes.Width - 72;
			}
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			// bOK has DialogResult.OK set in the designer, which would close the form on any
			// click; resetting it to None keeps the form open when a check fails and returns
			// early.
			DialogResult = DialogResult.None;

			eIP.Text = eIP.Text.Trim();

			IPAddress ip1 = null;
			IPAddress ip2 = null;

			// check first IP
			if (!rbDomain.Checked && !IPAddress.TryParse(eIP.Text, out ip1))
			{
				Message.Information("EIPFormat", "Invalid format of IP address!");
				eIP.Focus();
				return;
			}
			if (rbDomain.Checked && eIP.Text.Trim() == "")
			{
				Message.Information("EDomainEmpty", "Domain name/mask can't be empty!");
				eIP.Focus();
				return;
			}

			// check mask
			if (rbMask.Checked || rbRange.Checked)
			{
				if (!IPAddress.TryParse(eMask.Text, out ip2))
				{
					if (rbMask.Checked)
					{
						Message.Information("EMaskFormat", "Invalid format of subnet Mask!");
					}
					else
					{
						Message.Information("EIPFormat", "Invalid format of IP address!");
					}
					eMask.Focus();
					return;
				}
				// In both modes ip1 was already parsed above, because neither mode is Domain.
				if (ip1.AddressFamily != ip2.AddressFamily)
				{
					Message.Information("EIPMaskType", "IP and mask has different type of address!");
					eIP.Focus();
					return;
				}
				if (rbMask.Checked && ip2.AddressFamily == AddressFamily.InterNetworkV6 && ip2.ScopeId != 0)
				{
					Message.Information("EMaskScopeID", "Mask can't include scope id field!");
					eMask.Focus();
					return;
				}
			}

			// check prefix
			if (rbNet.Checked)
			{
				ePrefix.Text = ePrefix.Text.Trim();
				if (ePrefix.Text == "")
				{
					Message.Information("ENetPrefixEmpty", "Subnet prefix can't be empty!");
					ePrefix.Focus();
					return;
				}
				// ePort_TextChanged and ePort_KeyPress allow only digits, and MaxLength is 3, so
				// the value is 0 to 999 and only the upper bound needs checking here.
				int prefix = Convert.ToInt32(ePrefix.Text);
				if ((ip1.AddressFamily == AddressFamily.InterNetwork && prefix > 32)
					|| (ip1.AddressFamily == AddressFamily.InterNetworkV6 && prefix > 128))
				{
					Message.Information("ENetPrefixSize", "Subnet prefix can't be more then 32 for IPv4 and 128 for IPv6!");
					ePrefix.Focus();
					return;
				}
				// Writing the number back drops leading zeros, so "024" is stored as "24".
				ePrefix.Text = prefix.ToString();
			}

			// check real range
			if (Globals.Settings.StrictIPCheck)
			{
				if (rbRange.Checked)
				{
					byte[] bytes1 = ip1.GetAddressBytes();
					byte[] bytes2 = ip2.GetAddressBytes();
					if (bytes1.Length != bytes2.Length)
					{
						Message.Information("EIPMaskType", "IP and mask has different type of address!");
						eIP.Focus();
						return;
					}
					for (int i = 0; i < bytes1.Length; ++i)
					{
						if (bytes1[i] > bytes2[i])
						{
							Message.Information("EIP2LessIP1", "Start IP can't be more then end IP in range!");
							eIP.Focus();
							return;
						}
						else if (bytes1[i] < bytes2[i])
						{
							break;
						}
					}
				}
			}

			// save parameters
			if (rbDomain.Checked)
			{
				address.Host1 = eIP.Text;
				address.Host2 = "";
			}
			else
				if (ip1.AddressFamily == AddressFamily.InterNetwork)
				{
					address.Host1 = ip1.ToString();
					address.Host2 = "";
					if (rbMask.Checked || rbRange.Checked)
					{
						address.Host2 = ip2.ToString();
					}
				}
				else
				{
					address.Host1 = eIP.Text;
					address.Host2 = eMask.Text;
				}
			// This runs after the branch above, so for Network the prefix replaces whatever Host2
			// received there.
			if (rbNet.Checked)
			{
				address.Host2 = ePrefix.Text;
			}
			if (rbDomain.Checked)
			{
				address.Type = AddressType.DomainName;
			}
			else
				if (rbSingle.Checked)
				{
					address.Type = AddressType.Single;
				}
				else
					if (rbMask.Checked)
					{
						address.Type = AddressType.Mask;
					}
					else
						if (rbRange.Checked)
						{
							address.Type = AddressType.Range;
						}
						else
							if (rbNet.Checked)
							{
								address.Type = AddressType.Network;
							}
			DialogResult = DialogResult.OK;
		}

		private void ePort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace (char 8) get through; any other key is swallowed.
			if (e.KeyChar < '0' || e.KeyChar > '9')
			{
				if (e.KeyChar != (char)8)
				{
					e.Handled = true;
					e.KeyChar = '\0';
				}
			}
		}

		/// <summary>
		/// Returns false only for space and tab, the two characters the address boxes refuse.
		/// </summary>
		static private bool IsTrueChar(char c)
		{
			if (c == '\x20' || c == '\x9')
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Shared by eIP and eMask, which both use this as their KeyPress handler.
		/// </summary>
		private void eIP_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!IsTrueChar(e.KeyChar))
			{
				e.Handled = true;
				e.KeyChar = '\0';
				warningTip.Show(langProvider.GetString("INoSpace", "You can't enter space!"), sender as TextBox, 20, -55, 2000);
			}
		}

		/// <summary>
		/// Catches text that bypasses KeyPress, such as pasted text. Setting Text raises
		/// TextChanged again, but the new text has no bad characters, so the call does not repeat.
		/// The caret index is restored after the assignment.
		/// </summary>
		private void ePort_TextChanged(object sender, System.EventArgs e)
		{
			bool invalid = false;
			string newText = "";
			foreach (char c in ePrefix.Text)
			{
				if (c >= '0' && c <= '9')
				{
					newText += c;
				}
				else
				{
					invalid = true;
				}
			}
			if (invalid)
			{
				int i = ePrefix.SelectionStart;
				ePrefix.Text = newText;
				ePrefix.SelectionStart = i;
			}
		}
		/// <summary>
		/// Shared by eIP and eMask, and works in the same way as ePort_TextChanged. It also shows a
		/// warning balloon when characters were removed.
		/// </summary>
		private void eIP_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			bool invalid = false;
			string newText = "";
			foreach (char c in tb.Text)
			{
				if (IsTrueChar(c))
				{
					newText += c;
				}
				else
				{
					invalid = true;
				}
			}

			if (invalid)
			{
				int i = tb.SelectionStart;
				tb.Text = newText;
				tb.SelectionStart = i;
				warningTip.Show(langProvider.GetString("IIncorrectSymbols", "Incorect symbols was removed from IP string!"), tb, 20, -55, 4000);
			}
		}

		/// <summary>
		/// Each mode handler first calls HideAll and then shows its own controls; this handler acts
		/// only for the button that became checked.
		/// </summary>
		private void rbRange_CheckedChanged(object sender, EventArgs e)
		{
			if (rbRange.Checked)
			{
				HideAll();
				eMask.Visible = true;
				lStart.Visible = true;
				lEnd.Visible = true;
				lHintRange.Visible = true;
				if (Globals.Settings.ExtraToolTip)
				{
					SetTip(eIP, "IStartIP");
					SetTip(eMask, "IEndIP");
				}
			}
		}

		private void rbMask_CheckedChanged(object sender, EventArgs e)
		{
			if (rbMask.Checked)
			{
				HideAll();
				lSubnetIP.Visible = true;
				eMask.Visible = true;
				lMask.Visible = true;
				lHintMask.Visible = true;
				if (Globals.Settings.ExtraToolTip)
				{
					SetTip(eIP, "ISubnetIP");
					SetTip(eMask, "IDestMask");
				}
			}
		}

		private void rbSingle_CheckedChanged(object sender, EventArgs e)
		{
			if (rbSingle.Checked)
			{
				HideAll();
				lHint.Visible = true;
				lAddress.Visible = true;
				if (Globals.Settings.ExtraToolTip)
				{
					SetTip(eIP, "IDestIP");
				}
			}
		}

		private void rbNet_CheckedChanged(object sender, EventArgs e)
		{
			if (rbNet.Checked)
			{
				HideAll();
				lHint.Visible = true;
				lSubnetIP.Visible = true;
				// The address box gives up 68 pixels, and the prefix box and "/" label are moved
				// onto its row.
				eIP.Width -= 68;
				ePrefix.Visible = true;
				lPrefix.Visible = true;
				ePrefix.Top = eIP.Top;
				lPrefix.Top = eIP.Top + 3;
				if (Globals.Settings.ExtraToolTip)
				{
					SetTip(eIP, "ISubnetIP");
				}
			}
			else
			{
				// Runs only when rbNet goes from checked to unchecked, so every narrowing above is
				// matched by one widening.
				eIP.Width += 68;
			}
		}

		private void rbDomain_CheckedChanged(object sender, EventArgs e)
		{
			if (rbDomain.Checked)
			{
				HideAll();
				lHint.Visible = true;
				lDomain.Visible = true;
				if (Globals.Settings.ExtraToolTip)
				{
					SetTip(eIP, "IDestDomain");
				}
			}
		}

		/// <summary>
		/// Hides every label and box that depends on the mode, along with lHint; eIP always stays
		/// visible.
		/// </summary>
		private void HideAll()
		{
			lHint.Visible = false;
			lDomain.Visible = false;

			lAddress.Visible = false;
			lSubnetIP.Visible = false;
			lStart.Visible = false;
			lEnd.Visible = false;
			eMask.Visible = false;
			lMask.Visible = false;
			lHintMask.Visible = false;
			lHintRange.Visible = false;
			ePrefix.Visible = false;
			lPrefix.Visible = false;
		}

		Label bevel;
		Label lSubnetIP;
		ToolTip warningTip;
		RadioButton rbDomain;
		Label lDomain;
		HelpProvider helpProvider;

		/// <summary>
		/// components owns both tooltips and langProvider, so disposing it releases them with the
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.eIP = new System.Windows.Forms.TextBox();
			this.ePrefix = new System.Windows.Forms.TextBox();
			this.lAddress = new System.Windows.Forms.Label();
			this.lPrefix = new System.Windows.Forms.Label();
			this.lHint = new System.Windows.Forms.Label();
			this.infoTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelTypes = new System.Windows.Forms.Panel();
			this.rbDomain = new System.Windows.Forms.RadioButton();
			this.rbNet = new System.Windows.Forms.RadioButton();
			this.rbSingle = new System.Windows.Forms.RadioButton();
			this.rbMask = new System.Windows.Forms.RadioButton();
			this.rbRange = new System.Windows.Forms.RadioButton();
			this.eMask = new System.Windows.Forms.TextBox();
			this.lMask = new System.Windows.Forms.Label();
			this.lStart = new System.Windows.Forms.Label();
			this.lEnd = new System.Windows.Forms.Label();
			this.lHintRange = new System.Windows.Forms.Label();
			this.lHintMask = new System.Windows.Forms.Label();
			this.bevel = new System.Windows.Forms.Label();
			this.lSubnetIP = new System.Windows.Forms.Label();
			this.warningTip = new System.Windows.Forms.ToolTip(this.components);
			this.lDomain = new System.Windows.Forms.Label();
			this.langProvider = new ProxyUI.LangProvider(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.panelTypes.SuspendLayout();
			this.SuspendLayout();
			// 
			// bOK
			// 
			this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.langProvider.SetLangKey(this.bOK, "OK");
			this.bOK.Location = new System.Drawing.Point(208, 112);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 3;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.langProvider.SetLangKey(this.bCancel, "Cancel");
			this.bCancel.Location = new System.Drawing.Point(289, 112);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 4;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// eIP
			// 
			this.eIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.eIP, "");
			this.eIP.Location = new System.Drawing.Point(91, 26);
			this.eIP.MaxLength = 100;
			this.eIP.Name = "eIP";
			this.eIP.Size = new System.Drawing.Size(203, 20);
			this.eIP.TabIndex = 0;
			this.eIP.TextChanged += new System.EventHandler(this.eIP_TextChanged);
			this.eIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eIP_KeyPress);
			// 
			// ePrefix
			// 
			this.ePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.ePrefix, "");
			this.ePrefix.Location = new System.Drawing.Point(310, 26);
			this.ePrefix.MaxLength = 3;
			this.ePrefix.Name = "ePrefix";
			this.ePrefix.Size = new System.Drawing.Size(52, 20);
			this.ePrefix.TabIndex = 2;
			this.ePrefix.TextChanged += new System.EventHandler(this.ePort_TextChanged);
			this.ePrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ePort_KeyPress);
			// 
			// lAddress
			// 
			this.lAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lAddress.AutoSize = true;
			this.langProvider.SetLangKey(this.lAddress, "lAddress");
			this.lAddress.Location = new System.Drawing.Point(90, 10);
			this.lAddress.Name = "lAddress";
			this.lAddress.Size = new System.Drawing.Size(48, 13);
			this.lAddress.TabIndex = 7;
			this.lAddress.Text = "Address:";
			// 
			// lPrefix
			// 
			this.lPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lPrefix.AutoSize = true;
			this.langProvider.SetLangKey(this.lPrefix, "");
			this.lPrefix.Location = new System.Drawing.Point(297, 29);
			this.lPrefix.Name = "lPrefix";
			this.lPrefix.Size = new System.Drawing.Size(12, 13);
			this.lPrefix.TabIndex = 8;
			this.lPrefix.Text = "/";
			// 
			// lHint
			// 
			this.lHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.lHint, "lHint");
			this.lHint.Location = new System.Drawing.Point(91, 49);
			this.lHint.Name = "lHint";
			this.lHint.Size = new System.Drawing.Size(270, 48);
			this.lHint.TabIndex = 9;
			this.lHint.Text = "You can use only IPv4 or IPv6 addresses.";
			this.lHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// infoTip
			// 
			this.infoTip.IsBalloon = true;
			this.infoTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.infoTip.ToolTipTitle = "Information";
			// 
			// panelTypes
			// 
			this.panelTypes.AutoSize = true;
			this.panelTypes.Controls.Add(this.rbDomain);
			this.panelTypes.Controls.Add(this.rbNet);
			this.panelTypes.Controls.Add(this.rbSingle);
			this.panelTypes.Controls.Add(this.rbMask);
			this.panelTypes.Controls.Add(this.rbRange);
			this.panelTypes.Location = new System.Drawing.Point(13, 5);
			this.panelTypes.Name = "panelTypes";
			this.panelTypes.Size = new System.Drawing.Size(73, 95);
			this.panelTypes.TabIndex = 7;
			// 
			// rbDomain
			// 
			this.rbDomain.AutoSize = true;
			this.langProvider.SetLangKey(this.rbDomain, "rbDomain");
			this.rbDomain.Location = new System.Drawing.Point(3, 3);
			this.rbDomain.Name = "rbDomain";
			this.rbDomain.Size = new System.Drawing.Size(61, 17);
			this.rbDomain.TabIndex = 4;
			this.rbDomain.Text = "Domain";
			this.rbDomain.UseVisualStyleBackColor = true;
			this.rbDomain.CheckedChanged += new System.EventHandler(this.rbDomain_CheckedChanged);
			// 
			// rbNet
			// 
			this.rbNet.AutoSize = true;
			this.langProvider.SetLangKey(this.rbNet, "rbNet");
			this.rbNet.Location = new System.Drawing.Point(3, 57);
			this.rbNet.Name = "rbNet";
			this.rbNet.Size = new System.Drawing.Size(65, 17);
			this.rbNet.TabIndex = 2;
			this.rbNet.Text = "Network";
			this.rbNet.UseVisualStyleBackColor = true;
			this.rbNet.CheckedChanged += new System.EventHandler(this.rbNet_CheckedChanged);
			// 
			// rbSingle
			// 
			this.rbSingle.AutoSize = true;
			this.langProvider.SetLangKey(this.rbSingle, "rbSingle");
			this.rbSingle.Location = new System.Drawing.Point(3, 21);
			this.rbSingle.Name = "rbSingle";
			this.rbSingle.Size = new System.Drawing.Size(67, 17);
			this.rbSingle.TabIndex = 0;
			this.rbSingle.Text = "Single IP";
			this.rbSingle.UseVisualStyleBackColor = true;
			this.rbSingle.CheckedChanged += new System.EventHandler(this.rbSingle_CheckedChanged);
			// 
			// rbMask
			// 
			this.rbMask.AutoSize = true;
			this.langProvider.SetLangKey(this.rbMask, "rbMask");
			this.rbMask.Location = new System.Drawing.Point(3, 75);
			this.rbMask.Name = "rbMask";
			this.rbMask.Size = new System.Drawing.Size(63, 17);
			this.rbMask.TabIndex = 3;
			this.rbMask.Text = "IP mask";
			this.rbMask.UseVisualStyleBackColor = true;
			this.rbMask.CheckedChanged += new System.EventHandler(this.rbMask_CheckedChanged);
			// 
			// rbRange
			// 
			this.rbRange.AutoSize = true;
			this.langProvider.SetLangKey(this.rbRange, "rbRange");
			this.rbRange.Location = new System.Drawing.Point(3, 39);
			this.rbRange.Name = "rbRange";
			this.rbRange.Size = new System.Drawing.Size(65, 17);
			this.rbRange.TabIndex = 1;
			this.rbRange.Text = "IP range";
			this.rbRange.UseVisualStyleBackColor = true;
			this.rbRange.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
			// 
			// eMask
			// 
			this.eMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.eMask, "");
			this.eMask.Location = new System.Drawing.Point(91, 69);
			this.eMask.MaxLength = 100;
			this.eMask.Name = "eMask";
			this.eMask.Size = new System.Drawing.Size(203, 20);
			this.eMask.TabIndex = 1;
			this.eMask.TextChanged += new System.EventHandler(this.eIP_TextChanged);
			this.eMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eIP_KeyPress);
			// 
			// lMask
			// 
			this.lMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lMask.AutoSize = true;
			this.langProvider.SetLangKey(this.lMask, "lMask");
			this.lMask.Location = new System.Drawing.Point(90, 53);
			this.lMask.Name = "lMask";
			this.lMask.Size = new System.Drawing.Size(36, 13);
			this.lMask.TabIndex = 16;
			this.lMask.Text = "Mask:";
			this.lMask.Visible = false;
			// 
			// lStart
			// 
			this.lStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lStart.AutoSize = true;
			this.langProvider.SetLangKey(this.lStart, "lStart");
			this.lStart.Location = new System.Drawing.Point(90, 10);
			this.lStart.Name = "lStart";
			this.lStart.Size = new System.Drawing.Size(32, 13);
			this.lStart.TabIndex = 17;
			this.lStart.Text = "Start:";
			this.lStart.Visible = false;
			// 
			// lEnd
			// 
			this.lEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lEnd.AutoSize = true;
			this.langProvider.SetLangKey(this.lEnd, "lEnd");
			this.lEnd.Location = new System.Drawing.Point(90, 53);
			this.lEnd.Name = "lEnd";
			this.lEnd.Size = new System.Drawing.Size(29, 13);
			this.lEnd.TabIndex = 18;
			this.lEnd.Text = "End:";
			this.lEnd.Visible = false;
			// 
			// lHintRange
			// 
			this.lHintRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.lHintRange, "lHintRange");
			this.lHintRange.Location = new System.Drawing.Point(82, 69);
			this.lHintRange.Name = "lHintRange";
			this.lHintRange.Size = new System.Drawing.Size(293, 28);
			this.lHintRange.TabIndex = 19;
			this.lHintRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lHintRange.Visible = false;
			// 
			// lHintMask
			// 
			this.lHintMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.langProvider.SetLangKey(this.lHintMask, "lHintMask");
			this.lHintMask.Location = new System.Drawing.Point(86, 69);
			this.lHintMask.Name = "lHintMask";
			this.lHintMask.Size = new System.Drawing.Size(290, 28);
			this.lHintMask.TabIndex = 20;
			this.lHintMask.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lHintMask.Visible = false;
			// 
			// bevel
			// 
			this.bevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.langProvider.SetLangKey(this.bevel, "");
			this.bevel.Location = new System.Drawing.Point(1, 103);
			this.bevel.Name = "bevel";
			this.bevel.Size = new System.Drawing.Size(375, 2);
			this.bevel.TabIndex = 26;
			// 
			// lSubnetIP
			// 
			this.lSubnetIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lSubnetIP.AutoSize = true;
			this.langProvider.SetLangKey(this.lSubnetIP, "lSubnetIP");
			this.lSubnetIP.Location = new System.Drawing.Point(91, 10);
			this.lSubnetIP.Name = "lSubnetIP";
			this.lSubnetIP.Size = new System.Drawing.Size(48, 13);
			this.lSubnetIP.TabIndex = 27;
			this.lSubnetIP.Text = "Address:";
			this.lSubnetIP.Visible = false;
			// 
			// warningTip
			// 
			this.warningTip.AutoPopDelay = 5000;
			this.warningTip.InitialDelay = 500;
			this.warningTip.ReshowDelay = 100000000;
			this.warningTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
			this.warningTip.ToolTipTitle = "Warning";
			// 
			// lDomain
			// 
			this.lDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lDomain.AutoSize = true;
			this.langProvider.SetLangKey(this.lDomain, "lDomain");
			this.lDomain.Location = new System.Drawing.Point(90, 10);
			this.lDomain.Name = "lDomain";
			this.lDomain.Size = new System.Drawing.Size(75, 13);
			this.lDomain.TabIndex = 28;
			this.lDomain.Text = "Domain name:";
			// 
			// langProvider
			// 
			this.langProvider.MainControl = this;
			this.langProvider.Tables = new string[] {
        "",
        "AddressDialog"};
			// 
			// AddressDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(376, 147);
			this.Controls.Add(this.lDomain);
			this.Controls.Add(this.lSubnetIP);
			this.Controls.Add(this.bevel);
			this.Controls.Add(this.panelTypes);
			this.Controls.Add(this.lEnd);
			this.Controls.Add(this.lStart);
			this.Controls.Add(this.lMask);
			this.Controls.Add(this.eMask);
			this.Controls.Add(this.lHint);
			this.Controls.Add(this.lPrefix);
			this.Controls.Add(this.lAddress);
			this.Controls.Add(this.ePrefix);
			this.Controls.Add(this.eIP);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.lHintMask);
			this.Controls.Add(this.lHintRange);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, "working/settingref.html#remote");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.langProvider.SetLangKey(this, "AddressDialog");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddressDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Address";
			this.Load += new System.EventHandler(this.AddressDialog_Load);
			this.panelTypes.ResumeLayout(false);
			this.panelTypes.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
