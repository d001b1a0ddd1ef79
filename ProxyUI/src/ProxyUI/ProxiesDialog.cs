using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProxyUI
{
	public class ProxiesDialog : Form
	{
		ProxyList list;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip;
		private ToolActionButton tbAdd;
		private ToolActionButton tbEdit;
		private ToolActionButton tbDelete;
		internal BeltaTroGrid dataGrid;
		private DataGridViewTextBoxColumn NameColumn;
		private DataGridViewTextBoxColumn TypeColumn;
		private DataGridViewTextBoxColumn HostColumn;
		private DataGridViewTextBoxColumn PortColumn;
		private LangProvider langProvider;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private MenuActionItem miAdd;
		private MenuActionItem miEdit;
		private MenuActionItem miDelete;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private FormStateProvider stateProvider;
		private ShotcutKeysAction addAction;
		private ShotcutKeysAction editAction;
		private ShotcutKeysAction deleteAction;

		public ProxiesDialog()
		{
			InitializeComponent();

			// The grid works on ProxyAgent copies, and Globals.Proxies is rebuilt only on OK, so
			// Cancel leaves the saved proxies as they were.
			list = new ProxyList();
			foreach (Proxy proxy in Globals.Proxies)
				list.Add(new ProxyAgent(proxy));
			dataGrid.AutoGenerateColumns = false;
		}

		private void ProxiesDialog_Load(object sender, EventArgs e)
		{
			UpdateGrid();
		}

		private void UpdateGrid()
		{
			dataGrid.DataSource = null;
			if (list.Count > 0)
				dataGrid.DataSource = list;
			dataGrid.CurrentCell = null;
		}

		private Proxy CurrentProxy
		{
			get { return dataGrid.CurrentRow == null ? null : dataGrid.CurrentRow.DataBoundItem as Proxy; }
		}

		private void addAction_Execute(object sender, EventArgs e)
		{
			Proxy proxy = ProxyDialog.NewProxy();
			if (proxy != null)
			{
				list.Add(proxy);
				UpdateGrid();
			}
		}

		private void editAction_Execute(object sender, EventArgs e)
		{
			Proxy proxy = CurrentProxy;
			if (proxy == null)
				return;
			// The dialog edits the copy in place, so the row is only repainted.
			ProxyDialog dialog = new ProxyDialog(proxy);
			if (dialog.ShowDialog() == DialogResult.OK)
				dataGrid.InvalidateRow(dataGrid.CurrentRow.Index);
		}

		private void deleteAction_Execute(object sender, EventArgs e)
		{
			Proxy proxy = CurrentProxy;
			if (proxy == null)
				return;
			// Rules keep their proxies as chain links, so a proxy that rules use stays until those
			// rules are changed; the user is told which ones.
			if (!Globals.IsFreeProxy(proxy))
			{
				string names = "";
				foreach (Rule rule in Globals.GetRulesByProxy(proxy))
					names += "\r\n" + rule.Name;
				Message.Warning("EProxyUsed", "Proxy '{0}' is used by rules:{1}", proxy.ToString(Proxy.Format.Name), names);
				return;
			}
			// The list's binding keeps its position across rebinding; it goes back to the top
			// first, so that it is not past the end once the last row is removed.
			BindingContext[list].Position = 0;
			list.Remove(proxy);
			UpdateGrid();
		}

		private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			deleteAction.Enabled = editAction.Enabled = (dataGrid.CurrentCell != null);
		}

		private void dataGrid_RowAction(object sender, DataGridViewRowEventArgs e)
		{
			editAction.DoAction();
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			Globals.Proxies.Clear();
			foreach (Proxy proxy in list)
			{
				// Proxies added here are plain Proxy objects and are stored as they are.
				ProxyAgent agent = proxy as ProxyAgent;
				Globals.Proxies.Add(agent != null ? agent.ApplyChanges() : proxy);
			}
			// A deleted main proxy leaves direct connection. The assignment also tells the main
			// window to refill its proxy list.
			Globals.MainProxy = Globals.Proxies.Contains(Globals.MainProxy) ? Globals.MainProxy : null;
			Globals.SaveConfig();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolStrip = new System.Windows.Forms.ToolStrip();
			tbAdd = new ToolActionButton(components);
			addAction = new ShotcutKeysAction(components);
			tbEdit = new ToolActionButton(components);
			editAction = new ShotcutKeysAction(components);
			tbDelete = new ToolActionButton(components);
			deleteAction = new ShotcutKeysAction(components);
			dataGrid = new BeltaTroGrid();
			NameColumn = new DataGridViewTextBoxColumn();
			TypeColumn = new DataGridViewTextBoxColumn();
			HostColumn = new DataGridViewTextBoxColumn();
			PortColumn = new DataGridViewTextBoxColumn();
			contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			miAdd = new MenuActionItem(components);
			miEdit = new MenuActionItem(components);
			miDelete = new MenuActionItem(components);
			panel1 = new System.Windows.Forms.Panel();
			bOK = new System.Windows.Forms.Button();
			bCancel = new System.Windows.Forms.Button();
			langProvider = new LangProvider(components);
			stateProvider = new FormStateProvider(components);
			toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
			contextMenu.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// toolStrip
			// 
			toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				tbAdd,
				tbEdit,
				tbDelete});
			toolStrip.Location = new System.Drawing.Point(0, 0);
			toolStrip.Name = "toolStrip";
			toolStrip.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			toolStrip.Size = new System.Drawing.Size(520, 35);
			toolStrip.TabIndex = 1;
			toolStrip.TabStop = true;
			// 
			// tbAdd
			// 
			tbAdd.Action = addAction;
			tbAdd.Image = Properties.Resources.add_m;
			tbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbAdd, "AddProxy");
			langProvider.SetLangKeyHint(tbAdd, "AddProxy_Hint");
			tbAdd.Name = "tbAdd";
			tbAdd.Text = "New proxy";
			// 
			// addAction
			// 
			addAction.Parent = this;
			addAction.ShortcutKeys = System.Windows.Forms.Keys.Insert;
			addAction.Execute += new System.EventHandler(addAction_Execute);
			// 
			// tbEdit
			// 
			tbEdit.Action = editAction;
			tbEdit.Image = Properties.Resources.edit_m;
			tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbEdit, "EditProxy");
			langProvider.SetLangKeyHint(tbEdit, "EditProxy_Hint");
			tbEdit.Name = "tbEdit";
			tbEdit.Text = "Edit proxy";
			// 
			// editAction
			// 
			editAction.Enabled = false;
			editAction.Execute += new System.EventHandler(editAction_Execute);
			// 
			// tbDelete
			// 
			tbDelete.Action = deleteAction;
			tbDelete.Image = Properties.Resources.delete_m;
			tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbDelete, "RemoveProxy");
			langProvider.SetLangKeyHint(tbDelete, "RemoveProxy_Hint");
			tbDelete.Name = "tbDelete";
			tbDelete.Text = "Delete proxy";
			// 
			// deleteAction
			// 
			deleteAction.Enabled = false;
			deleteAction.Parent = dataGrid;
			deleteAction.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			deleteAction.Execute += new System.EventHandler(deleteAction_Execute);
			// 
			// dataGrid
			// 
			dataGrid.AllowUserToAddRows = false;
			dataGrid.AllowUserToDeleteRows = false;
			dataGrid.AllowUserToResizeRows = false;
			dataGrid.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Info;
			dataGrid.BackgroundColor = SystemColors.Window;
			dataGrid.Columns.AddRange(new DataGridViewColumn[] {
				NameColumn,
				TypeColumn,
				HostColumn,
				PortColumn});
			dataGrid.ContextMenuStrip = contextMenu;
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.GridColor = SystemColors.Window;
			langProvider.SetLangKey(dataGrid, "ProxiesGrid");
			dataGrid.Location = new Point(0, 35);
			dataGrid.Name = "dataGrid";
			dataGrid.ReadOnly = true;
			dataGrid.RowHeadersVisible = false;
			dataGrid.RowTemplate.Height = 20;
			stateProvider.SetSaveColumns(dataGrid, true);
			dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGrid.MultiSelect = false;
			dataGrid.Size = new Size(520, 230);
			dataGrid.TabIndex = 0;
			dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
			dataGrid.RowAction += new DataGridViewRowEventHandler(dataGrid_RowAction);
			// 
			// NameColumn
			// 
			NameColumn.DataPropertyName = "Name";
			NameColumn.HeaderText = "Name";
			NameColumn.Name = "NameColumn";
			NameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			NameColumn.Width = 140;
			// 
			// TypeColumn
			// 
			TypeColumn.DataPropertyName = "Type";
			TypeColumn.HeaderText = "Type";
			TypeColumn.Name = "TypeColumn";
			TypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			TypeColumn.Width = 80;
			// 
			// HostColumn
			// 
			HostColumn.DataPropertyName = "Host";
			HostColumn.HeaderText = "Host";
			HostColumn.Name = "HostColumn";
			HostColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			HostColumn.Width = 180;
			// 
			// PortColumn
			// 
			PortColumn.DataPropertyName = "Port";
			PortColumn.HeaderText = "Port";
			PortColumn.Name = "PortColumn";
			PortColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			PortColumn.Width = 64;
			// 
			// contextMenu
			// 
			contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				miAdd,
				miEdit,
				miDelete});
			contextMenu.Name = "contextMenu";
			contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// miAdd
			// 
			miAdd.Action = addAction;
			miAdd.Image = Properties.Resources.add_m;
			langProvider.SetLangKey(miAdd, "AddProxy");
			miAdd.Name = "miAdd";
			miAdd.Text = "New proxy";
			// 
			// miEdit
			// 
			miEdit.Action = editAction;
			miEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			miEdit.Image = Properties.Resources.edit_m;
			langProvider.SetLangKey(miEdit, "EditProxy");
			miEdit.Name = "miEdit";
			miEdit.Text = "Edit proxy";
			// 
			// miDelete
			// 
			miDelete.Action = deleteAction;
			miDelete.Image = Properties.Resources.delete_m;
			langProvider.SetLangKey(miDelete, "RemoveProxy");
			miDelete.Name = "miDelete";
			miDelete.Text = "Delete proxy";
			// 
			// panel1
			// 
			panel1.Controls.Add(bOK);
			panel1.Controls.Add(bCancel);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 265);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(520, 40);
			panel1.TabIndex = 2;
			// 
			// bOK
			// 
			bOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			langProvider.SetLangKey(bOK, "OK");
			bOK.Location = new System.Drawing.Point(352, 8);
			bOK.Name = "bOK";
			bOK.Size = new System.Drawing.Size(75, 23);
			bOK.TabIndex = 0;
			bOK.Text = "OK";
			bOK.UseVisualStyleBackColor = true;
			bOK.Click += new System.EventHandler(bOK_Click);
			// 
			// bCancel
			// 
			bCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			langProvider.SetLangKey(bCancel, "Cancel");
			bCancel.Location = new System.Drawing.Point(433, 8);
			bCancel.Name = "bCancel";
			bCancel.Size = new System.Drawing.Size(75, 23);
			bCancel.TabIndex = 1;
			bCancel.Text = "Cancel";
			bCancel.UseVisualStyleBackColor = true;
			// 
			// langProvider
			// 
			langProvider.MainControl = this;
			langProvider.Tables = new string[] {
				"",
				"Strings",
				"ProxiesDialog"};
			// 
			// stateProvider
			// 
			stateProvider.BaseControl = this;
			// 
			// ProxiesDialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = bCancel;
			ClientSize = new System.Drawing.Size(520, 305);
			Controls.Add(dataGrid);
			Controls.Add(toolStrip);
			Controls.Add(panel1);
			Icon = Properties.Resources.BeltaTro;
			KeyPreview = true;
			langProvider.SetLangKey(this, "ProxiesDialog");
			MinimumSize = new System.Drawing.Size(300, 135);
			Name = "ProxiesDialog";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Proxies";
			Load += new System.EventHandler(ProxiesDialog_Load);
			toolStrip.ResumeLayout(false);
			toolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
			contextMenu.ResumeLayout(false);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
