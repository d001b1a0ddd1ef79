/*
 * A menu item that takes its enabled state, shortcut text and click behaviour from an attached
 * ShotcutKeysAction. Setting Action moves the EnabledChanged and ShortcutKeysChanged subscriptions
 * from the old action to the new one and copies the new action's current values. Clicks call
 * DoAction before the normal Click event runs. ShortcutKeys, ShortcutKeyDisplayString and Enabled
 * are re-declared get-only, so code using this type cannot set them apart from the action.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProxyUI
{
    public partial class MenuActionItem : ToolStripMenuItem
    {
        public MenuActionItem()
        {
            InitializeComponent();
        }

        public MenuActionItem(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [ReadOnly(true), Browsable(false)]
        public new Keys ShortcutKeys
        {
            get
            {
                return base.ShortcutKeys;
            }
        }

        [ReadOnly(true), Browsable(false)]
        public new string ShortcutKeyDisplayString
        {
            get
            {
                return base.ShortcutKeyDisplayString;
            }
        }

        [ReadOnly(true), Browsable(false)]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
        }

        public ShotcutKeysAction Action
        {
            get
            {
                return action;
            }
            set
            {
                // Unsubscribing from the old action stops it from updating this item after it is
                // replaced.
                if (action != null)
                {
                    action.EnabledChanged -= action_EnabledChanged;
                    action.ShortcutKeysChanged -= action_ShortcutKeysChanged;
                }

                action = value;

                if (action != null)
                {
                    action.EnabledChanged += action_EnabledChanged;
                    action.ShortcutKeysChanged += action_ShortcutKeysChanged;
                    base.Enabled = action.Enabled;
                }

                // Setting Action to null leaves the previous shortcut text and enabled state as
                // they were.
                UpdateShortcutText();
            }
        }

        private void UpdateShortcutText()
        {
            if (action != null)
            {
                KeysConverter converter = new KeysConverter();
                // KeysConverter turns the key combination into display text, for example Control
                // plus S becomes "Ctrl+S". Only the display string is set; base.ShortcutKeys is
                // left untouched.
                base.ShortcutKeyDisplayString = converter.ConvertToString(action.ShortcutKeys);
            }
        }

        void action_ShortcutKeysChanged(object sender, EventArgs e)
        {
            UpdateShortcutText();
        }

        void action_EnabledChanged(object sender, EventArgs e)
        {
            base.Enabled = action.Enabled;
        }

        protected override void OnClick(EventArgs e)
        {
            if (action != null)
            {
                action.DoAction();
            }
            base.OnClick(e);
        }

        private ShotcutKeysAction action;
    }
}
