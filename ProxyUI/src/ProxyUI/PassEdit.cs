/*
 * A password text box that never shows a stored value. The Text setter keeps the given string and
 * displays a fixed row of asterisks if HasPass is set, or nothing otherwise. The Text getter
 * returns that stored string until the user edits the box. After an edit, it returns the typed
 * text encrypted with ProtectedData at local-machine scope, as Base64. The notChange flag
 * suppresses TextChanged during programmatic writes, so hasChanges marks only user edits. Entering
 * the box clears the placeholder, and leaving it without edits restores the placeholder.
 */
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;
using System;

namespace ProxyUI
{
    public partial class PassEdit : TextBox
    {
        private bool hasChanges;
        private bool hasPass;
        private bool notChange;
        private string origPass = "";

        public PassEdit()
        {
            InitializeComponent();
            UseSystemPasswordChar = true;
        }

        public PassEdit(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public bool HasPass
        {
            get
            {
                return hasPass; 
            }
            set
            {
                hasPass = value;
                SetFakeText();
            }
        }

        public override string Text
        {
            get
            {
                // An unedited box with a stored value hands it back unchanged, so reading and
                // writing Text again does not encrypt it a second time.
                if (!hasChanges && origPass != "")
                {
                    return origPass;
                }

                // An untouched box shows only the placeholder, so it stands for an empty password.
                string str = hasChanges ? base.Text : "";
                UTF8Encoding encoder = new UTF8Encoding();
                byte[] unprotectedTextBytes = encoder.GetBytes(str);
                // Encryption runs on every read of an edited box. It is not cached.
                byte[] protectedTextBytes = ProtectedData.Protect(unprotectedTextBytes, aditionalEntropy, DataProtectionScope.LocalMachine);
                return System.Convert.ToBase64String(protectedTextBytes);
            }
            set
            {
                origPass = value;
                SetFakeText();
            }
        }

        private void SetFakeText()
        {
            // notChange wraps the write so OnTextChanged ignores it and hasChanges stays false.
            notChange = true;
            if (hasPass)
            {
                base.Text = "********************";
            }
            else
            {
                base.Text = "";
            }
            hasChanges = false;
            notChange = false;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!hasChanges)
            {
                // The placeholder is cleared on focus so the user can type a fresh value. The
                // guarded write keeps the box unedited, so leaving at once restores the asterisks
                // and Text still returns the stored value.
                notChange = true;
                base.Text = "";
                hasChanges = false;
                notChange = false;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (!hasChanges)
            {
                SetFakeText();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Returning before base.OnTextChanged means TextChanged subscribers never see
            // programmatic writes.
            if (notChange)
            {
                return;
            }
            base.OnTextChanged(e);
            hasChanges = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete or Backspace in an empty box changes no text, so no TextChanged would fire.
            // This still marks the box as edited, so erasing counts as entering an empty password.
            // For example, after focus clears the placeholder, a Backspace makes Text return the
            // encrypted empty string.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                if (!hasChanges)
                    base.OnTextChanged(e);
                hasChanges = true;
            }
        }
    }
}
