/*
 * Remembers a window's state and the column layouts of chosen DataGridViews between runs, as a
 * designer component dropped onto a form or user control. Setting BaseControl hooks the host's
 * Load event. For a form, Load restores the window and grid state, and FormClosed saves it again.
 * For a user control, Load finds the enclosing form and hooks that form's Load and FormClosed, so
 * grids are restored and saved with the form's lifetime. The SaveColumns extender property fills
 * gridSet, which is the only set of grids handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ProxyUI
{
    [ProvideProperty("SaveColumns", typeof(DataGridView))]
    [Designer(typeof(FormStateProviderDesigner))]
    public class FormStateProvider : Component, IExtenderProvider
    {
        Form baseForm;
        UserControl baseUserControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds only the grids whose SaveColumns is true; key and value are the same grid.
        /// </summary>
        private Dictionary<DataGridView, DataGridView> gridSet = new Dictionary<DataGridView, DataGridView>();
        /// <summary>
        /// Prefix put before each grid name to build its settings key; it stays empty when the host
        /// is a form.
        /// </summary>
        string gridPrefix = "";

        #region Constructors

        public FormStateProvider() : base()
        {
            InitializeComponent();
        }

        public FormStateProvider(IContainer container)
        {

            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        [Browsable(false)]
        public Control BaseControl
        {
            get
            {
                // After a user control's Load, baseForm holds its enclosing form, so from then on
                // the getter returns that form.
                if (baseForm == null)
                    return baseUserControl;

                return baseForm;
            }

            set
            {
                if (value == baseForm || value == baseUserControl)
                    return;

                // Detaches handlers from the previous host before switching, so events from an old
                // host stop reaching this instance.
                UnRegisterBase();
                // At most one of the two fields is non-null; a control that is neither leaves both
                // null and hooks nothing.
                baseForm = value as Form;
                baseUserControl = value as UserControl;

                if (baseForm != null)
                    baseForm.Load += new EventHandler(baseForm_Load);

                if (baseUserControl != null)
                    baseUserControl.Load += new EventHandler(userControl_Load);
            }
        }

        void UnRegisterBase()
        {
            if (baseForm != null)
            {
                baseForm.Load -= new EventHandler(baseForm_Load);
                baseForm.FormClosed -= new FormClosedEventHandler(baseForm_FormClosed);
            }

            if (baseUserControl != null)
                baseUserControl.Load -= new EventHandler(userControl_Load);
        }

        void RestoreGrids(string prefix)
        {
            foreach (DataGridView grid in gridSet.Keys)
            {
                // Grids are keyed by the prefix plus grid name, within the settings of baseForm.
                Globals.Settings.RestoreGrid(baseForm, prefix + grid.Name, grid); 
            }
        }

        void SaveGrids(string prefix)
        {
            foreach (DataGridView grid in gridSet.Keys)
            {
                Globals.Settings.SaveGrid(baseForm, prefix + grid.Name, grid);
            }
        }

        void userControl_Load(object sender, EventArgs e)
        {
            // Builds a dotted path from each enclosing user control's name, outermost first; for
            // grid1 in user control Orders inside user control Main on a form, the key becomes
            // "Main.Orders.grid1".
            gridPrefix = baseUserControl.Name + ".";
            Control parent = baseUserControl.Parent;
            var form = parent as Form;

            while (form == null && parent != null)
            {
                parent = parent.Parent;
                form = parent as Form;

                if (parent is UserControl)
                    gridPrefix = parent.Name + "." + gridPrefix;
            }

            // If no ancestor is a Form, nothing is hooked and the grids are never restored or
            // saved.
            if (form == null)
                return;

            form.Load += new EventHandler(userControlForm_Load);
            form.FormClosed += new FormClosedEventHandler(userControlForm_FormClosed);

            // Grid settings are stored under the enclosing form, since RestoreGrids and SaveGrids
            // read baseForm.
            baseForm = form;
        }

        void userControlForm_Load(object sender, EventArgs e)
        {
            RestoreGrids(gridPrefix);
        }

        void userControlForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveGrids(gridPrefix);
        }

        void baseForm_Load(object sender, EventArgs e)
        {
            Globals.Settings.RestoreFormState(baseForm);
            RestoreGrids(string.Empty);
            // FormClosed is subscribed only once the form has loaded, so saving never happens
            // without a prior restore.
            baseForm.FormClosed += new FormClosedEventHandler(baseForm_FormClosed);
        }

        void baseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveGrids(string.Empty);

            // A minimized window is set back to Normal first, so the state handed to SaveFormState
            // is never Minimized.
            if (baseForm.WindowState == FormWindowState.Minimized)
                baseForm.WindowState = FormWindowState.Normal;

            Globals.Settings.SaveFormState(baseForm);
        }

        #region IExtenderProvider Members

        public bool CanExtend(object extendee)
        {
            // Only DataGridView controls get the SaveColumns property in the designer.
            return extendee is DataGridView;
        }

        #endregion

        public void SetSaveColumns(DataGridView grid, bool value)
        {
            if (value)
                gridSet.Add(grid, grid);
            else
                gridSet.Remove(grid);
        }

        public bool GetSaveColumns(DataGridView grid)
        {
            return gridSet.ContainsKey(grid);
        }

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
				this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

    internal class FormStateProviderDesigner : System.ComponentModel.Design.ComponentDesigner
    {
        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);
            // Right after the component is added in the designer, BaseControl is set to the first
            // component in the design container, through its property descriptor so the value goes
            // through the designer's property system.
            PropertyDescriptor baseControlDescriptor = TypeDescriptor.GetProperties(Component)["BaseControl"];

            if ( (baseControlDescriptor != null)
                 && (baseControlDescriptor.PropertyType == typeof(Control))
                 && (!baseControlDescriptor.IsReadOnly) )
            {
                baseControlDescriptor.SetValue(Component, (Control)Component.Site.Container.Components[0]);
            }
        }
    }
}
