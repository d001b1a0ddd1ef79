/*
 * Binds a keyboard shortcut to an Execute event on a component that can be placed in the designer.
 * Assigning Parent subscribes to that control's KeyDown. When the pressed key combination equals
 * ShortcutKeys and the action is enabled, the handler raises Execute through DoAction and marks
 * the key handled. DoAction can also be called directly, and it still respects Enabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProxyUI
{
    [DefaultEvent("Execute")]
    public class ShotcutKeysAction : Component
    {
        private Control parent;
        private Keys shortcutKeys;
        private IContainer components;

        public ShotcutKeysAction()
        {
            InitializeComponent();
        }

        public ShotcutKeysAction(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

        public event EventHandler EnabledChanged;
        public event EventHandler ShortcutKeysChanged;
        private bool enabled = true;
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return enabled; }
            // The event is raised only on a real change, so assigning the current value again is
            // silent.
            set { if (enabled == value) return; enabled = value; if (EnabledChanged != null)EnabledChanged(this, EventArgs.Empty); }
        }

        public Control Parent
        {
            get { return parent; }
            // Unhooking the old control before hooking the new one keeps exactly one subscription,
            // even when the same control is assigned twice; null just detaches.
            set
            {
                if (parent != null)
                    parent.KeyDown -= parent_KeyDown;
                parent = value;
                if (parent != null)
                    parent.KeyDown += parent_KeyDown;
            }
        }

        public Keys ShortcutKeys
        {
            get { return this.shortcutKeys; }
            set
            {
                // Same guard as Enabled: unchanged keys raise no ShortcutKeysChanged.
                if (shortcutKeys == value) return;
                shortcutKeys = value;
                if (ShortcutKeysChanged != null) ShortcutKeysChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler Execute;
        public void DoAction()
        {
            if (!this.Enabled)
                return;
            if (this.Execute != null)
                this.Execute(this, EventArgs.Empty);
        }

        private void parent_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes the modifier bits, so Ctrl+S matches only Ctrl+S, never plain S or
            // Ctrl+Shift+S. While disabled, the key is left to the parent.
            if (e.KeyData == this.shortcutKeys && this.Enabled)
            {
                this.DoAction();
                // Marking it handled keeps the parent from also processing the matched key.
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
