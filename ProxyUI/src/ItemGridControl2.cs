/*
 * Shows a caller-supplied list of ProxyEntry items in a read-only grid where entries can be
 * edited, reordered and added from dropped text or files. The list from SetItems is held by
 * reference and changed in place by AddItems, AddItem and row moves. Each change unbinds the grid
 * and then rebinds it through RebindGrid, and additions mark the application dirty through
 * AppRuntime.SetDirty. Editing opens ProxyEditForm as a modal dialog and, on OK, raises the
 * item-selected callback. A row move raises the order-changed callback. After each binding
 * completes, the default profile's row is drawn bold unless the control is read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// ItemGridControl2 类 代理条目表格编辑控件
/// <para>ItemGridControl2 class proxy entries Grid Editor control</para>
/// </summary>
internal sealed class ItemGridControl2 : UserControl
{
    /// <summary>
    /// 是否只读
    /// </summary>
    bool _ReadOnly = false;
    /// <summary>
    /// The caller's own list, not a copy, so every add and reorder here also changes the list the
    /// caller holds.
    /// </summary>
    IList<ProxyEntry> _DataSource = null;
    /// <summary>
    /// Set by SetItems only when the application's global entry list is bound, or directly by
    /// SetSelectedItem; it is both the row drawn bold and what GetSelectedItem returns.
    /// </summary>
    ProxyEntry _DefaultProfile = null;
    ItemSelectedHandler _ItemSelected;
    EventHandler _OrderChanged;
    IContainer components;
    LangExtender langExtender;
    internal ColumnMenuGrid grid;
    ContextMenuStrip contextMenuStrip;
    GridStyler gridStyler;
    DataGridViewTextBoxColumn idColumn;
    DataGridViewTextBoxColumn nameColumn;
    DataGridViewTextBoxColumn typeColumn;
    DataGridViewTextBoxColumn hostColumn;
    DataGridViewTextBoxColumn portColumn;
    DataGridViewTextBoxColumn infoColumn;
    /// <summary>
    /// One buffer reused by GetSelectedItems, so a result obtained earlier changes on the next
    /// call.
    /// </summary>
    ProxyList _SelectedProfiles = new ProxyList();

    public ItemGridControl2()
    {
        InitializeComponent();
        this.grid.AutoGenerateColumns = false;
        // Fill sizing is applied only when the configuration enables it and only at run time,
        // never in the designer.
        if (AppRuntime.GetConfiguration().IsAutoSizeGridViewColumnEnabled() && !this.DesignMode)
        {
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }
    void ItemGridControl2_Load(object sender, EventArgs e)
    {
        RebindGrid();
        // 设置默认不选择任何单元格
        this.grid.CurrentCell = null;
    }
    /// <summary>
    /// Synchronized locks on the instance, so concurrent adds and removes of handlers cannot lose
    /// one another's updates; the same holds for the three methods below.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddItemSelected(ItemSelectedHandler handler)
    {
        this._ItemSelected += handler;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveItemSelected(ItemSelectedHandler handler)
    {
        this._ItemSelected -= handler;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddOrderChanged(EventHandler handler)
    {
        this._OrderChanged += handler;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveOrderChanged(EventHandler handler)
    {
        this._OrderChanged -= handler;
    }
    internal void ApplyDefaultLayout()
    {
        this.langExtender.ApplyTranslations(true);
    }
    /// <summary>
    /// 设置数据源
    /// </summary>
    /// <param name="value">IList&lt;ProxyEntry&gt; 接口类型</param>
    internal void SetItems(IList<ProxyEntry> value)
    {
        this._DataSource = value;
        // This is a reference comparison, so an equal but different list does not pick up the
        // active profile and keeps any default set earlier.
        if (value == AppRuntime.GetEntryList())
        {
            this._DefaultProfile = AppRuntime.GetActiveProfile();
        }
        this.RebindGrid();
        this.grid.CurrentCell = null;
    }
    internal IList<ProxyEntry> GetItems()
    {
        return this._DataSource;
    }
    internal IList<ProxyEntry> GetItemsView()
    {
        return this.GetItems();
    }
    internal void BindItems(IList<ProxyEntry> value)
    {
        this.SetItems(value);
    }
    internal bool IsReadOnly()
    {
        return this._ReadOnly;
    }
    internal void SetReadOnly(bool value)
    {
        // Both values leave the grid read-only, because entries are only ever edited through
        // ProxyEditForm; the flag instead controls the editor's mode, the dirty marking and the
        // bold default row.
        this._ReadOnly = value; this.grid.ReadOnly = true;
    }
    internal ProxyEntry GetSelectedItem()
    {
        return this._DefaultProfile;
    }
    internal void SetSelectedItem(ProxyEntry value)
    {
        this._DefaultProfile = value;
    }
    internal ContextMenuStrip GetContextMenu()
    {
        return this.grid.ContextMenuStrip;
    }
    internal void SetContextMenu(ContextMenuStrip value)
    {
        this.grid.ContextMenuStrip = value;
    }
    /// <summary>
    /// 获取当前的代理条目
    /// </summary>
    /// <returns></returns>
    internal ProxyEntry GetCurrentItem()
    {
        if (this.grid.CurrentCell == null)
            return null;
        // Returns null when the current row's bound object is not a ProxyEntry.
        return this.grid.CurrentRow.DataBoundItem as ProxyEntry;
    }
    internal ProxyList GetSelectedItems()
    {
        this._SelectedProfiles.Clear();
        foreach (DataGridViewRow row in this.grid.SelectedRows)
        {
            ProxyEntry proxies = row.DataBoundItem as ProxyEntry;
            if (proxies != null)
                this._SelectedProfiles.Add(proxies);
        }
        return this._SelectedProfiles;
    }
    internal void AddItems(IList<ProxyEntry> profiles)
    {
        if (profiles == null)
            return;
        if (profiles.Count == 0)
            return;
        // With no list bound, the items are dropped without any change and the dirty flag is not
        // set.
        if (this._DataSource == null)
            return;
        // The grid is unbound while the list grows, so the rebind that follows shows the new rows.
        this.grid.DataSource = null;
        foreach (ProxyEntry profile in profiles)
            this._DataSource.Add(profile);
        this.RebindGrid();
        AppRuntime.SetDirty(true);
    }
    internal void AddItem(ProxyEntry profile)
    {
        if (profile == null)
            return;
        if (this._DataSource == null)
            return;
        this.grid.DataSource = null;
        this._DataSource.Add(profile);
        this.RebindGrid();
        AppRuntime.SetDirty(true);
    }
    internal ProxyEntry AddNewItem()
    {
        // A null result from the editor adds nothing and is passed back to the caller as null.
        ProxyEntry proxies = ProxyEditForm.EditProxy();
        if (proxies != null)
        {
            this.AddItem(proxies);
            return proxies;
        }
        return null;
    }
    void RefreshDefaultBoldCell()
    {
        // 设置作为当前全局代理类的粗体样式，不影响排序，但是影响选择的行编辑后的行为
        foreach (DataGridViewRow row in this.grid.Rows)
        {
            // Rows are matched by reference, and only the first matching row is styled.
            if (row.DataBoundItem == this._DefaultProfile)
            {
                row.DefaultCellStyle.Font = new Font(this.grid.Font, FontStyle.Bold);
                break;
            }
        }
    }
    internal void RebindGrid()
    {
        // 不能随便取代grid 静态数据源，因为可能编辑后还没有保存
        this.grid.DataSource = null;
        // An empty list leaves the grid with no data source, so it shows no rows and
        // GetCurrentItem returns null.
        if (this._DataSource != null && this._DataSource.Count > 0)
        {
            // 更新数据
            this.grid.DataSource = this._DataSource;
        }
    }
    public bool EditCurrentItem()
    {
        if (this.grid.CurrentCell == null)
            return false;
        return EditItem(this.grid.CurrentRow);
    }
    /// <summary>
    /// 调用编辑器编辑显示的代理条目
    /// </summary>
    /// <returns>如果修改或者重设成功，返回true，没有修改或者不修改返回false</returns>
    public bool EditItem(DataGridViewRow row)
    {
        ProxyEntry profile = row.DataBoundItem as ProxyEntry;
        if (profile == null)
            return false;
        ProxyEditForm editor = new ProxyEditForm(profile);
        editor.SetReadOnly(this._ReadOnly);
        if (editor.ShowDialog() == DialogResult.OK)
        {
            this.grid.Refresh();
            // The callback fires even in read-only mode, but the data is marked dirty only when
            // editing is allowed.
            if (_ItemSelected != null)
                _ItemSelected(profile);
            if (!this._ReadOnly)
            {
                AppRuntime.SetDirty(true);
            }
            return true;
        }
        return false;
    }

    private void grid_Leave(object sender, EventArgs e)
    {
        // 设置默认不选择任何单元格
        this.grid.CurrentCell = null;
    }
    private void grid_RowActivated(object sender, DataGridViewRowEventArgs e)
    {
        EditCurrentItem();
    }
    private void grid_RowMoved(object sender, ColumnMenuGrid.RowMoveEventArgs e)
    {
        // The entry is removed first and then inserted, so the target index counts positions after
        // removal. For example, moving index 1 to 3 in A,B,C,D,E gives A,C,D,E and then A,C,D,B,E.
        ProxyEntry item = this._DataSource[e.GetRow().Index];
        this._DataSource.RemoveAt(e.GetRow().Index);
        this._DataSource.Insert(e.GetTargetIndex(), item);
        this.RebindGrid();
        int columnIndex;
        // The selected column is kept if there is one; otherwise the first visible scrolling
        // column is used.
        if (this.grid.CurrentCell != null)
            columnIndex = this.grid.CurrentCell.ColumnIndex;
        else
            columnIndex = this.grid.FirstDisplayedScrollingColumnIndex;
        // The cursor follows the moved row to its new position.
        this.grid.CurrentCell = this.grid[columnIndex, e.GetTargetIndex()];
        if (_OrderChanged != null)
            _OrderChanged(this, EventArgs.Empty);
    }
    private void grid_DragEnter(object sender, DragEventArgs e)
    {
        // Plain text is always accepted as a copy. Dropped files are accepted only if at least one
        // has the expected extension, and Link is used when the source does not allow Copy.
        if (e.Data.GetDataPresent(typeof(string)))
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
        else if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            string[] fileArray = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string i in fileArray)
            {
                string filePath = PathHelper.GetPath(i);
                // The extension is lowered before the comparison, so upper- or mixed-case
                // extensions also match.
                if (Path.GetExtension(filePath).ToLower() == StringTable.Get(1034134946))
                {
                    if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                        e.Effect = DragDropEffects.Copy;
                    else
                        e.Effect = DragDropEffects.Link;
                    return;
                }
            }
        }
    }
    private void grid_DragDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(typeof(string)))
        {
            LoadFromText((string)e.Data.GetData(typeof(string)));
            e.Effect = DragDropEffects.Copy;
        }
        else if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            string[] fileArray = (string[])e.Data.GetData(DataFormats.FileDrop);
            string filePath;
            foreach (string i in fileArray)
            {
                filePath = PathHelper.GetPath(i);
                if (Path.GetExtension(filePath).ToLower() == StringTable.Get(1034134946))
                {
                    // Each matching file is read whole and appended as a separate batch; files
                    // with other extensions are skipped.
                    LoadFromText(File.ReadAllText(filePath));
                }
            }
        }
    }
    public void LoadFromText(string s)
    {
        // If parsing yields an empty list, AddItems returns early, so nothing is added and the
        // dirty flag stays unset.
        ProxyList profiles = ProxyList.Parse(s);

        this.AddItems(profiles);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds six read-only text columns, each bound by data property name; the constructor turns
    /// off AutoGenerateColumns, so only these columns appear. It also wires the DataBindingComplete
    /// handler that reapplies the bold default row after every RebindGrid.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeaderCellStyle = new DataGridViewCellStyle();
        this.contextMenuStrip = new ContextMenuStrip(this.components);
        this.grid = new ColumnMenuGrid();
        this.idColumn = new DataGridViewTextBoxColumn();
        this.nameColumn = new DataGridViewTextBoxColumn();
        this.typeColumn = new DataGridViewTextBoxColumn();
        this.hostColumn = new DataGridViewTextBoxColumn();
        this.portColumn = new DataGridViewTextBoxColumn();
        this.infoColumn = new DataGridViewTextBoxColumn();
        this.langExtender = new LangExtender(this.components);
        this.gridStyler = new GridStyler(this.components);
        ((ISupportInitialize)this.grid).BeginInit();
        this.SuspendLayout();
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Name = StringTable.Get(1034134957);
        this.contextMenuStrip.RenderMode = ToolStripRenderMode.System;
        this.contextMenuStrip.Size = new Size(61, 4);
        // 
        // grid
        // 
        this.grid.AllowDrop = true;
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AllowUserToResizeRows = false;
        alternatingCellStyle.BackColor = SystemColors.Info;
        this.grid.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
        this.grid.SetReorderEnabled(true);
        this.grid.BackgroundColor = SystemColors.Window;
        this.grid.BorderStyle = BorderStyle.Fixed3D;
        this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        headerCellStyle.BackColor = SystemColors.Control;
        headerCellStyle.Font = new Font(StringTable.Get(1034140922), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        headerCellStyle.ForeColor = SystemColors.WindowText;
        headerCellStyle.SelectionBackColor = SystemColors.Highlight;
        headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
        headerCellStyle.WrapMode = DataGridViewTriState.False;
        this.grid.ColumnHeadersDefaultCellStyle = headerCellStyle;
        this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.idColumn,
            this.nameColumn,
            this.typeColumn,
            this.hostColumn,
            this.portColumn,
            this.infoColumn});
        defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = SystemColors.Window;
        defaultCellStyle.Font = new Font(StringTable.Get(1034140922), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        defaultCellStyle.ForeColor = SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultCellStyle.WrapMode = DataGridViewTriState.False;
        this.grid.DefaultCellStyle = defaultCellStyle;
        this.grid.Dock = DockStyle.Fill;
        this.grid.GridColor = SystemColors.Window;
        this.langExtender.SetLangKey(this.grid, StringTable.Get(1034134980));
        this.grid.Location = new Point(0, 0);
        this.grid.Name = StringTable.Get(1034141605);
        this.grid.ReadOnly = true;
        rowHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeaderCellStyle.BackColor = SystemColors.Control;
        rowHeaderCellStyle.Font = new Font(StringTable.Get(1034140922), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        rowHeaderCellStyle.ForeColor = SystemColors.WindowText;
        rowHeaderCellStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeaderCellStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeaderCellStyle.WrapMode = DataGridViewTriState.True;
        this.grid.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
        this.grid.RowHeadersVisible = false;
        this.grid.RowTemplate.Height = 20;
        this.gridStyler.SetColumnFit(this.grid, ColumnFit.Fill);
        this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new Size(623, 397);
        this.grid.TabIndex = 0;
        this.grid.AddRowMoveHandler(new ColumnMenuGrid.RowMoveHandler(this.grid_RowMoved));
        this.grid.RowHeightInfoNeeded += new DataGridViewRowHeightInfoNeededEventHandler((sender, e) =>
        {
            e.Height = this.grid.Rows[e.RowIndex].Cells[this.nameColumn.Index].PreferredSize.Height;
        });
        this.grid.Leave += new EventHandler(this.grid_Leave);
        this.grid.AddRowActivatedHandler(new DataGridViewRowEventHandler(this.grid_RowActivated));
        this.grid.DragEnter += new DragEventHandler(this.grid_DragEnter);
        this.grid.KeyDown += new KeyEventHandler((sender, e) =>
        {
            this.OnKeyDown(e);
        });
        this.grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler((sender, e) =>
        {
            if (!this._ReadOnly)
                RefreshDefaultBoldCell();
        });
        this.grid.DragDrop += new DragEventHandler(this.grid_DragDrop);
        // 
        // idColumn
        // 
        this.idColumn.DataPropertyName = StringTable.Get(1034126477);
        this.idColumn.HeaderText = StringTable.Get(1034135030);
        this.idColumn.Name = StringTable.Get(1034135017);
        this.idColumn.ReadOnly = true;
        this.idColumn.Visible = false;
        // 
        // nameColumn
        // 
        this.nameColumn.DataPropertyName = StringTable.Get(1034132335);
        this.nameColumn.HeaderText = StringTable.Get(1034132335);
        this.nameColumn.Name = StringTable.Get(1034141639);
        this.nameColumn.ReadOnly = true;
        // 
        // typeColumn
        // 
        this.typeColumn.DataPropertyName = StringTable.Get(1034135041);
        this.typeColumn.HeaderText = StringTable.Get(1034135041);
        this.typeColumn.Name = StringTable.Get(1034135052);
        this.typeColumn.ReadOnly = true;
        this.typeColumn.Width = 64;
        // 
        // hostColumn
        // 
        this.hostColumn.DataPropertyName = StringTable.Get(1034140354);
        this.hostColumn.HeaderText = StringTable.Get(1034140354);
        this.hostColumn.Name = StringTable.Get(1034140365);
        this.hostColumn.ReadOnly = true;
        this.hostColumn.Width = 180;
        // 
        // portColumn
        // 
        this.portColumn.DataPropertyName = StringTable.Get(1034139457);
        this.portColumn.HeaderText = StringTable.Get(1034139457);
        this.portColumn.Name = StringTable.Get(1034140466);
        this.portColumn.ReadOnly = true;
        this.portColumn.Width = 64;
        // 
        // infoColumn
        // 
        this.infoColumn.DataPropertyName = StringTable.Get(1034135101);
        this.infoColumn.HeaderText = StringTable.Get(1034135101);
        this.infoColumn.Name = StringTable.Get(1034135081);
        this.infoColumn.ReadOnly = true;
        // 
        // langExtender
        // 
        this.langExtender.SetExtenderHost(this);
        this.langExtender.SetLanguageKeys(new string[] {
            string.Empty,
            StringTable.Get(1034135131)});
        // 
        // gridStyler
        // 
        this.gridStyler.SetContainerControl(this);
        // 
        // ItemGridControl2
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.grid);
        this.langExtender.SetLangKey(this, StringTable.Get(1034135131));
        this.Name = StringTable.Get(1034135117);
        this.Size = new Size(623, 397);
        this.Load += new EventHandler(this.ItemGridControl2_Load);
        ((ISupportInitialize)this.grid).EndInit();
        this.ResumeLayout(false);
    }
    /// <summary>
    /// Receives the entry that was just confirmed in the editor.
    /// </summary>
    internal delegate void ItemSelectedHandler(ProxyEntry item);
}
