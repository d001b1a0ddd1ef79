/*
 * A toolbar button whose enabled state follows an attached ShotcutKeysAction and whose click runs
 * DoAction before raising Click. Setting Action moves the EnabledChanged subscription to the new
 * action and copies its current Enabled value. Enabled is re-declared get-only so code using this
 * type cannot set it apart from the action.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ProxyUI
{
    public partial class ToolActionButton : ToolStripButton
    {
        public ToolActionButton()
        {
            InitializeComponent();
        }

        public ToolActionButton(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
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
                // Unsubscribing from the old action stops it from toggling this button after it is
                // replaced.
                if (action != null)
                {
                    action.EnabledChanged -= action_EnabledChanged;
                }

                action = value;

                // Setting Action to null leaves the last enabled state in place.
                if (action != null)
                {
                    action.EnabledChanged += action_EnabledChanged;
                    base.Enabled = action.Enabled;
                }
            }
        }

        private void action_EnabledChanged(object sender, EventArgs e)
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
