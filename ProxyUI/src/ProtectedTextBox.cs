/*
 * Password entry box whose Text property returns a Base64 string of DPAPI-protected bytes instead
 * of the typed text. Assigning Text stores such a string as given, while the box itself shows only
 * a placeholder or nothing. Focus, text-change and key handlers track whether the user has typed.
 * That flag decides whether the getter returns the stored value or protects the current input.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;


internal sealed class ProtectedTextBox : TextBox {

	private static byte[] entropy = new byte[] { 0, 0, 0, 0, 0, 0, 0 };

	/// <summary>
	/// Set once the user changes the text. While false, the getter returns the stored protected
	/// value instead of the box contents.
	/// </summary>
	private bool edited;
	private bool hasPassword;
	/// <summary>
	/// Raised while this class writes base.Text, so OnTextChanged ignores those writes and edited
	/// stays false.
	/// </summary>
	private bool settingModeActive;
	private IContainer components;
	private string cryptedText = string.Empty;

	public ProtectedTextBox() : base () {
		InitializeComponent();

		this.UseSystemPasswordChar = true;
	}

	public ProtectedTextBox(IContainer container) {

		container.Add(this);

		InitializeComponent();
	}

	public bool HasPassword() {
		return hasPassword;
	}

	public void SetHasPassword(bool newValue) {
		hasPassword = newValue;
		EnsureDisplayTypeMatches();
	}

	public override string Text {
		get {
			// Unedited with nothing stored: an empty string is protected, so the result is never
			// empty. Edited: what the user typed is protected.
			if (this.edited || this.cryptedText == string.Empty) {
				string result = this.edited ? base.Text : string.Empty;

				var encoding = new UTF8Encoding ();
				byte[] data = encoding.GetBytes (result);

				// LocalMachine scope ties the protected bytes to this machine rather than to the
				// current user.
				data = ProtectedData.Protect (data, entropy, DataProtectionScope.LocalMachine);

				return System.Convert.ToBase64String (data);
			} else {
				return this.cryptedText;
			}
		}
		set {
			// Stored without decrypting. The getter returns it unchanged until the user edits.
			this.cryptedText = value;
			this.EnsureDisplayTypeMatches();
		}
	}

	/// <summary>
	/// Shows a placeholder from the string table when a password exists, otherwise nothing. Clears
	/// edited so the stored value stays current.
	/// </summary>
	void EnsureDisplayTypeMatches() {
		this.settingModeActive = true;

		if (this.hasPassword) {
			base.Text = StringTable.Get(1034130994);
		} else {
			base.Text = string.Empty;
		}

		this.edited = false;
		this.settingModeActive = false;
	}

	protected override void OnEnabledChanged(EventArgs e) {
		base.OnEnabledChanged (e);
	}

	protected override void OnEnter(EventArgs e) {
		base.OnEnter (e);

		// Clears the placeholder on focus so typing starts from an empty box.
		if (!this.edited) {
			this.settingModeActive = true;
			base.Text = string.Empty;
			this.edited = false;
			this.settingModeActive = false;
		}
	}

	protected override void OnLeave(EventArgs e) {
		base.OnLeave (e);

		if (!this.edited) {
			EnsureDisplayTypeMatches();
		}
	}

	protected override void OnTextChanged(EventArgs e) {
		if (this.settingModeActive) {
			return;
		}

		base.OnTextChanged (e);
		this.edited = true;
	}

	protected override void OnKeyDown(KeyEventArgs e) {
		base.OnKeyDown (e);

		// Delete or Backspace counts as an edit even when the box is empty and no text changes, so
		// the user can clear a stored password. The change event is raised only for the first such
		// key.
		if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back)) {
			if (!this.edited) {
				base.OnTextChanged (e);
			}
			this.edited = true;
		}
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
	}
	#endregion
	protected override void Dispose( bool disposing ) {
		if( disposing ) {
			if (this.components != null) {
				this.components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
}
