/*
 * Keeps a settings XML document for one name and shows live proxy connections in a grid.
 * XmlDataStore loads "<name>s.xml" from a directory, fills an XPath template with an id for each
 * lookup, and saves the whole document after every edit. ItemGridControl binds the launcher's
 * connection list to a grid and rebuilds the rows on each Refreshed event. The opened and closed
 * events change the list without notifying the grid. The control records selected connections by
 * Id in a dictionary so that selection survives rebinding, and a flag blocks row-state handling
 * until DataBindingComplete restores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

public sealed class XmlDataStore : Translator, ICloneable
{
    /// <summary>
    /// Replaced on every load; all queries and edits act on it, and Save writes it out whole.
    /// </summary>
    private XmlDocument _document;

    /// <summary>
    /// Holds the path-changed listeners, which SetName raises after the document has been reloaded.
    /// </summary>
    private EventHandler _event;

    private string _path = string.Empty;
    private string _name = string.Empty;
    /// <summary>
    /// Composite format string whose {0} is filled with an id by each lookup. SelectText and Exists
    /// catch any exception from formatting or querying and return their defaults.
    /// </summary>
    private string _xpath = string.Empty;
    /// <summary>
    /// Reset to true on each load and set false only when the file exists but could not be loaded,
    /// so Save never overwrites it.
    /// </summary>
    private bool _canSave = true;

    /// <summary>
    /// Leaves _document null until SetName or SetFileName runs. That call must come before
    /// SetValue, Save or CreateNode.
    /// </summary>
    public XmlDataStore(string path)
    {
        _path = path;
    }

    public XmlDataStore(string path, string name)
    {
        _path = path;
        SetName(name);
    }

    /// <summary>
    /// Synchronized locks the instance, so concurrent adds and removes do not lose handlers from
    /// the combined delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPathChanged(EventHandler value)
    {
        _event += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemovePathChanged(EventHandler value)
    {
        _event -= value;
    }

    /// <summary>
    /// Loads "&lt;name&gt;s.xml" from the store's path. A missing or unparsable file falls back to
    /// an empty &lt;root /&gt;, so _document is never left null after a load. Saves then create
    /// the file only when it was missing.
    /// </summary>
    void _load()
    {
        _document = new XmlDocument();
        string file = Path.Combine(_path, _name + "s.xml");
        _canSave = true;
        try
        {
            _document.Load(file);
        }
        catch
        {
            _canSave = !File.Exists(file);
            _document.LoadXml("<root />");
        }
    }

    /// <summary>
    /// Reloads before raising the event, so listeners already see the new document.
    /// </summary>
    public void SetName(string name)
    {
        _name = name;
        _load();

        if (_event != null)
            _event(this, EventArgs.Empty);
    }

    public string CurrentFile()
    {
        return _name;
    }

    public string FileName()
    {
        return _name;
    }

    public void SetFileName(string value)
    {
        SetName(value);
    }

    public bool SetXPathTemplate(params string[] xpath)
    {
        if (xpath == null) return false;

        _xpath = string.Format(
                "/root/*/*{0}", "[" + string.Join("][", xpath) + "]");

        return true;
    }

    public void ResetXPath()
    {
        _xpath = string.Empty;
    }

    /// <summary>
    /// Returns the InnerText of the first node the filled template matches. A missing node or any
    /// exception yields defval.
    /// </summary>
    public string SelectText(string id, string defval)
    {
        try
        {
            string xpath = string.Format(_xpath, id);

            XmlNode node = _document.SelectSingleNode(xpath);
            if (node != null)
                return node.InnerText;
        }
        catch
        {
        }

        return defval;
    }

    /// <summary>
    /// Finds the first child of root whose type attribute equals source; otherwise appends a new
    /// &lt;source type="..."&gt; element. The value is placed raw inside the quoted XPath literal,
    /// and a query exception is treated as not found.
    /// </summary>
    XmlElement _getNode(string source)
    {
        XmlElement ret = null;
        try
        {
            ret = _document.SelectSingleNode(
                    "/" + "root" + "/*[@type='" + source + "']") as XmlElement;
        }
        catch
        {
        }

        if (ret != null) return ret;

        ret = _document.CreateElement("source");
        ret.SetAttribute("type", source);

        _document.DocumentElement.AppendChild(ret);
        return ret;
    }

    /// <summary>
    /// If the template filled with xpath matches a node, its text is replaced. If nothing matches,
    /// the assignment on a null node throws and is caught, and a new element named xpath is
    /// appended under the id group. Both paths end in Save.
    /// </summary>
    public void SetValue(string id, string xpath, string value)
    {
        string xPath = string.Format(_xpath, xpath);

        XmlNode node = null;
        try
        {
            node = _document.SelectSingleNode(xPath);
            node.InnerText = value;
        }
        catch
        {
            node = null;
        }

        if (node != null)
        {
            Save();
            return;
        }

        XmlElement parent = _getNode(id);
        node = _document.CreateElement(xpath);
        node.InnerText = value;

        parent.AppendChild(node);
        Save();
    }

    /// <summary>
    /// Builds the same file name as _load and does nothing when _canSave is false.
    /// </summary>
    public void Save()
    {
        if (!_canSave) return;
        _document.Save(Path.Combine(_path, FileName() + "s.xml"));
    }

    public bool Exists(string id)
    {
        try
        {
            string xpath = string.Format(_xpath, id);
            XmlNode node = _document.SelectSingleNode(xpath);

            if (node != null)
                return true;
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// Removes every "amp;" before filling the template, so "a&amp;amp;b" becomes "a&amp;b".
    /// Returns a wrapper around the first match, or null when there is no document, no match, or
    /// the query fails.
    /// </summary>
    public IConfigNode SelectNode(string id)
    {
        if (_document == null) return null;

        id = id.Replace("amp;", string.Empty);
        string xPath = string.Format(_xpath, id);

        XmlNode node = null;
        try
        {
            node = _document.SelectSingleNode(xPath);
        }
        catch
        {
            return null;
        }
        if (node != null)
            return new XmlSettingsNode(this, node);

        return null;
    }

    /// <summary>
    /// Always appends a new element, even when a sibling with the same name exists, and then saves.
    /// </summary>
    public IConfigNode CreateNode(string source, string xpath)
    {
        XmlElement parent = _getNode(source);
        XmlNode node = _document.CreateElement(xpath);

        parent.AppendChild(node);
        Save();

        return new XmlSettingsNode(this, node);
    }

    public string this[string id]
    {
        // A missing entry returns the id itself as the text.
        get { return SelectText(id, id); }
    }

    public string this[string id, string defval]
    {
        get { return SelectText(id, defval); }
    }

    public object Clone()
    {
        return this;
    }
}

sealed class ItemGridControl : UserControl
{
    /// <summary>
    /// Starts false, so the constructor's SetColumnsFilled(false) returns early and only a true
    /// setting changes the columns.
    /// </summary>
    bool _columnsFilled;
    /// <summary>
    /// Set by every list change. While it is true, row-state events are ignored so that rebinding
    /// does not empty _selectedEntryDic, and DataBindingComplete clears it.
    /// </summary>
    bool _isSelectionChanged;

    IContainer _components;

    internal ColumnMenuGrid grid;

    LangExtender _box;

    VScrollBar _bar;
    ContextMenuStrip _contextMenu;
    ToolStripMenuItem _abortItem;

    GridStyler m_styler;

    DataGridViewTextBoxColumn _dgvID;
    DataGridViewImageColumn _dgvFlag;
    DataGridViewTextBoxColumn _dgvServer;
    DataGridViewTextBoxColumn _dgvTitle;
    DataGridViewTextBoxColumn _dgvSpendSecond;
    DataGridViewTextBoxColumn _dgvDelayMS;
    DataGridViewTextBoxColumn _dgvOutput;
    DataGridViewTextBoxColumn _dgvUsage;
    DataGridViewTextBoxColumn _dgvIPAddress;
    DataGridViewTextBoxColumn _dgvPort;
    DataGridViewTextBoxColumn _dgvCity;
    DataGridViewTextBoxColumn _dgvResponse;
    DataGridViewTextBoxColumn _dgvArea;
    DataGridViewTextBoxColumn _dgvISP;
    DataGridViewTextBoxColumn _dgvAnonymity;
    DataGridViewTextBoxColumn _dgvLink;
    DataGridViewTextBoxColumn _dgvUploadKB;
    DataGridViewTextBoxColumn _dgvDownloadKB;
    DataGridViewTextBoxColumn _dgvUploadTotal;
    DataGridViewTextBoxColumn _dgvDownloadTotal;
    DataGridViewTextBoxColumn _dgvScore;

    string _notice = string.Empty;

    /// <summary>
    /// Bound as the grid's DataSource in _handleLoad.
    /// </summary>
    ConnectionList<NetworkConnection> _entryCollection = new ConnectionList<NetworkConnection>();
    /// <summary>
    /// Keyed by connection Id so that selection can be reapplied to new row objects after each
    /// refresh.
    /// </summary>
    Dictionary<uint, NetworkConnection> _selectedEntryDic = new Dictionary<uint, NetworkConnection>();

    public ItemGridControl()
    {
        m_InitializeComponent();

        grid.AutoGenerateColumns = false;

        // These three columns are dropped entirely on systems before Windows 8.
        if (!AppRuntime.IsWindows8OrLater())
        {
            grid.Columns.Remove(_dgvDelayMS);
            grid.Columns.Remove(_dgvSpendSecond);
            grid.Columns.Remove(_dgvOutput);
        }

        AppRuntime.GetLauncher().GetConnections().SubscribeConnectionOpened(new ConnectionTracker.ConnectionHandler(delegate(NetworkConnection item)
        {
            // Added without notification; the grid picks up the change on the next Refreshed
            // event.
            _entryCollection.AddWithoutUpdate(item);
        }));

        AppRuntime.GetLauncher().GetConnections().SubscribeConnectionClosed(new ConnectionTracker.ConnectionHandler(delegate(NetworkConnection item)
        {
            // Removing the Id also drops closed connections from any pending deletion.
            _selectedEntryDic.Remove(item.Id);
            _entryCollection.RemoveWithoutUpdate(item);
        }));

        AppRuntime.GetLauncher().GetConnections().SubscribeRefreshed(new EventHandler(delegate(object sender, EventArgs e)
        {
            // Saves the scroll position across the rebuild. Math.Min clamps it when the list
            // shrank: index 40 with 25 rows becomes 24.
            int index = 
                grid.FirstDisplayedScrollingRowIndex;

            int horizontalOffset = grid.HorizontalScrollingOffset;

            _entryCollection.Refresh();
            _handleBarChange();

            if (index >= 0 && _entryCollection.Count > 0)
                grid.FirstDisplayedScrollingRowIndex = 
                    Math.Min(index, _entryCollection.Count - 1);

            grid.HorizontalScrollingOffset = horizontalOffset;
        }));

        _notice = AppRuntime.GetString("UI.ConfigView.NoticeEmpty", "暂时没有可用代理.请尝试添加代理服务器.");

        SetColumnsFilled(AppRuntime.GetConfiguration().IsAutoSizeGrids());

        _entryCollection.ListChanged +=delegate(object sender, ListChangedEventArgs e)
        {
            _isSelectionChanged = true;
        };

    }

    public bool GetColumnsFilled()
    {
        return _columnsFilled;
    }

    /// <summary>
    /// Switching to fill changes only the listed columns, not the grid's AutoSizeColumnsMode. In
    /// fill mode the two rate columns start at 45 pixels.
    /// </summary>
    public void SetColumnsFilled(bool v)
    {
        if (_columnsFilled == v) return;

        _columnsFilled = v;
        if (DesignMode) return;

        DataGridViewAutoSizeColumnMode _c;
        if (!_columnsFilled)
        {
            grid.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.None;
            _c = DataGridViewAutoSizeColumnMode.None;
        }
        else
        {
            _c = DataGridViewAutoSizeColumnMode.Fill;
        }

        _dgvTitle.AutoSizeMode = _c;
        _dgvUsage.AutoSizeMode = _c;
        _dgvIPAddress.AutoSizeMode = _c;
        _dgvResponse.AutoSizeMode = _c;

        _dgvISP.AutoSizeMode = _c;
        _dgvAnonymity.AutoSizeMode = _c;
        _dgvLink.AutoSizeMode = _c;
        _dgvUploadKB.AutoSizeMode = _c;
        _dgvDownloadKB.AutoSizeMode = _c;

        _dgvScore.AutoSizeMode = _c;
        _dgvUploadTotal.AutoSizeMode = _c;
        _dgvDownloadTotal.AutoSizeMode = _c;

        if (_columnsFilled)
        {
            _dgvUploadKB.Width = 45;
            _dgvDownloadKB.Width = 45;
        }
    }

    /// <summary>
    /// Uses 96 DPI as the baseline, so 144 DPI gives 1.5.
    /// </summary>
    float _getDpiScale()
    {
        Graphics _d = this.CreateGraphics();
        float v = _d.DpiX / 96f;
        _d.Dispose();

        return v;
    }

    internal void ReloadMessage()
    {
         _box.ApplyTranslations(true);
         _notice = AppRuntime.GetString(@"UI.ConfigView.NoticeEmpty", "\u6682\u65f6\u6ca1\u6709\u53ef\u7528\u4ee3\u7406.\u8bf7\u5c1d\u8bd5\u6dfb\u52a0\u4ee3\u7406\u670d\u52a1\u5668.");
    }

    #region
    private void _handleLoad(object sender, EventArgs e)
    {
        if (DesignMode) return;

        // Scales the scroll bar width; for example 17 at 1.5 becomes 25, because the cast
        // truncates 25.5.
        _bar.Width = (int)(_bar.Width * _getDpiScale());

        grid.DataSource = _entryCollection;
        grid.Sort(_dgvScore, ListSortDirection.Descending);
    }

    private void _handlePaint(object sender, PaintEventArgs e)
    {
        // When the launcher reports no connections, the notice is centred horizontally 32 pixels
        // from the top.
        if (AppRuntime.GetLauncher().GetConnectionCount() == 0)
        {
            e.Graphics.DrawString(
                _notice, Font,
                new SolidBrush(SystemColors.GrayText),

                Width / 2 - (e.Graphics.MeasureString(_notice, Font).Width) / 2,
                32);
        }
    }

    private void _handleFormattingCell(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex == _dgvUploadKB.Index ||
            e.ColumnIndex == _dgvDownloadKB.Index)
        {
            // Convert.ToUInt64 turns a null cell value into 0.
            e.Value = ByteFormatter.Format(Convert.ToUInt64(e.Value));
        }

        if (e.ColumnIndex == _dgvUploadTotal.Index ||
            e.ColumnIndex == _dgvDownloadTotal.Index ||
            e.ColumnIndex == _dgvScore.Index)
        {
            // Totals and score use the same byte formatting with a "/S" suffix.
            e.Value = ByteFormatter.Format(Convert.ToUInt64(
                e.Value)) + "/S";
        }
    }

    /// <summary>
    /// Drives the overlaid VScrollBar in pixels. Maximum is the total height of the visible rows,
    /// LargeChange is the client height minus the headers and 4 pixels (never below 0), and Value
    /// is synced only when the bar becomes visible.
    /// </summary>
    void _handleBarChange()
    {
        bool b = _bar.Visible;

        int templateHeight = grid.Rows.GetRowsHeight(
            DataGridViewElementStates.Visible);

        int displayCount = grid.DisplayedRowCount(false);
        int height =
            grid.ClientSize.Height - grid.GetColumnHeadersHeight() - 4;

        // Shown only when some rows do not fit on screen and at least one cell is displayed.
        _bar.Visible =
            grid.RowCount > displayCount && grid.FirstDisplayedCell != null;

        _bar.SmallChange = grid.RowTemplate.Height;
        _bar.LargeChange = (height) >= 0 ? (height) : 0;
        _bar.Maximum = templateHeight;
        _bar.Minimum = 0;

        if (!b && _bar.Visible)
        {
            _bar.Value = grid.VerticalScrollingOffset;
        }

        _bar.Left = this.ClientRectangle.Right - _bar.Width - 1;
        _bar.Height = Height - 2;
    }


    /// <summary>
    /// With auto-size on, MinimumWidth is raised to 55 to force the rate columns wider. It is then
    /// lowered to 5 so the user can still narrow them, and widths are capped at 80.
    /// </summary>
    private void _handleResize(object sender, EventArgs e)
    {
        if (AppRuntime.GetConfiguration().IsAutoSizeGrids() && !DesignMode)
        {
            if (_dgvTitle.Width > 50 &&
                _dgvResponse.Width > 50 &&
                _dgvUsage.Width > 50)
            {
                _dgvUploadKB.MinimumWidth = 55;
                _dgvDownloadKB.MinimumWidth = 55;

                if(_dgvUploadKB.Width < 55)
                    _dgvUploadKB.Width = 55;

                if(_dgvDownloadKB.Width < 55)
                    _dgvDownloadKB.Width = 55;

                _dgvUploadKB.MinimumWidth = 5;
                _dgvDownloadKB.MinimumWidth = 5;
            }

            if (_dgvUploadKB.Width > 80)
                _dgvUploadKB.Width = 80;

            if (_dgvDownloadKB.Width > 80)
                _dgvDownloadKB.Width = 80;
        }

        _handleBarChange();
    }

    /// <summary>
    /// Mirrors the grid's own scrolling into the overlaid bar.
    /// </summary>
    private void m_HandleScroll(object sender, ScrollEventArgs e)
    {
        _bar.Value = grid.VerticalScrollingOffset;
    }

    /// <summary>
    /// Reapplies the stored selection by Id to the rows created by the latest binding.
    /// </summary>
    void _updateSelection()
    {
        NetworkConnection t;
        foreach (DataGridViewRow x in grid.Rows)
        {
            t = (x.DataBoundItem as NetworkConnection);
            if (!_selectedEntryDic.ContainsKey(t.Id))
                x.Selected = false;
            else
                x.Selected = true;
        }
    }

    /// <summary>
    /// Deletion goes through the launcher for each selected connection and is followed by one
    /// Refresh call. Clearing CurrentCell first stops a removed row from staying current.
    /// </summary>
    private void _handleAbort(object sender, EventArgs e)
    {
        if (_selectedEntryDic.Count == 0)
            return;

        // The selected count fills the {0} slot of the warning.
        bool confirm = MessageBoxes.PromptQuestion(
            "注意", "警告: 你将删除 {0} 个代理服务器.操作不可恢复.", 
            new object[] { _selectedEntryDic.Count });

        if (confirm)
        {
            foreach(NetworkConnection e1 in _selectedEntryDic.Values )
            {
                AppRuntime.GetLauncher().AbortConnection2(e1);
            }

            grid.CurrentCell = null;
            AppRuntime.GetLauncher().Refresh();
        }
    }

    private void _handlePreviewKey(object sender,
         KeyEventArgs e)
    {
        // Routes Delete through the menu item so that it shows the same confirmation.
        if (!e.Control && !e.Alt && e.KeyCode == Keys.Delete)
            this._abortItem.PerformClick();
    }

    /// <summary>
    /// Keeps _selectedEntryDic in step with row selection, but only outside a rebinding.
    /// </summary>
    private void _handleSelectionChanged(object sender, DataGridViewRowStateChangedEventArgs e)
    {
        if (_isSelectionChanged)
            return;

        NetworkConnection _val = (e.Row.DataBoundItem as NetworkConnection);

        if (_val == null)
            return;

        if (e.Row.Selected == true)
        {
            _selectedEntryDic[_val.Id] = _val;
        }
        else
        {
            _selectedEntryDic.Remove(_val.Id);
        }
    }


    #endregion

    #region
    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control and column the constructor uses next, so it has to run first.
    /// </summary>
    void m_InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        this._bar = new System.Windows.Forms.VScrollBar();
        this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this._components);
        this._abortItem = new System.Windows.Forms.ToolStripMenuItem();
        this.grid = new ColumnMenuGrid();
        this._box = new LangExtender(this._components);
        this.m_styler = new GridStyler(this._components);
        this._dgvID = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvFlag = new System.Windows.Forms.DataGridViewImageColumn();
        this._dgvServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvSpendSecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvDelayMS = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvOutput = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvUsage = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvResponse = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvISP = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvAnonymity = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvUploadKB = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvDownloadKB = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvUploadTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvDownloadTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._dgvScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._contextMenu.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        this.SuspendLayout();
        // 
        // bar
        // 
        this._bar.LargeChange = 1;
        this._bar.Location = new System.Drawing.Point(529, 1);
        this._bar.Name = "bar";
        this._bar.Size = new System.Drawing.Size(17, 80);
        this._bar.TabIndex = 1;
        this._bar.Scroll += new System.Windows.Forms.ScrollEventHandler(delegate(object sender, ScrollEventArgs e)
        {
            int nt = (e.NewValue + grid.RowTemplate.Height - 1) / grid.RowTemplate.Height;

            if (nt >= grid.RowCount)
            {
                e.NewValue = e.OldValue;
                return;
            }

            grid.FirstDisplayedScrollingRowIndex = nt;
        });
        // 
        // contextMenu
        // 
        this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._abortItem});
        this._contextMenu.Name = "contextMenu";
        this._contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this._contextMenu.Size = new System.Drawing.Size(168, 26);
        // 
        // m_clear
        // 
        this._abortItem.Image = ((System.Drawing.Image)(AppResources.GetDeleteImage()));
        this._box.SetLangKey(this._abortItem, "m_clear");
        this._box.SetLangKeyHint(this._abortItem, "Delete the selected item");
        this._abortItem.Name = "m_clear";
        this._abortItem.Size = new System.Drawing.Size(167, 22);
        this._abortItem.Text = "删除选中的代理 ";
        this._abortItem.ToolTipText = "删除选中的代理";
        this._abortItem.Click += new System.EventHandler(this._handleAbort);
        // 
        // view
        // 
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AllowUserToResizeRows = false;
        this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
        this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this._dgvID,
        this._dgvFlag,
        this._dgvServer,
        this._dgvTitle,
        this._dgvSpendSecond,
        this._dgvDelayMS,
        this._dgvOutput,
        this._dgvUsage,
        this._dgvIPAddress,
        this._dgvPort,
        this._dgvCity,
        this._dgvResponse,
        this._dgvArea,
        this._dgvISP,
        this._dgvAnonymity,
        this._dgvLink,
        this._dgvUploadKB,
        this._dgvDownloadKB,
        this._dgvUploadTotal,
        this._dgvDownloadTotal,
        this._dgvScore});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.grid.DefaultCellStyle = dataGridViewCellStyle2;
        this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grid.GridColor = System.Drawing.SystemColors.Window;
        this._box.SetLangKey(this.grid, "m_view");
        this.grid.Location = new System.Drawing.Point(0, 0);
        this.grid.Name = "view";
        this.grid.ReadOnly = true;
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.grid.RowHeadersVisible = false;
        this.grid.SetRowContextMenu(this._contextMenu);
        this.m_styler.SetColumnFit(this.grid, ColumnFit.All);
        this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new System.Drawing.Size(547, 367);
        this.grid.TabIndex = 0;
        this.grid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_HandleScroll);
        this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this._handleFormattingCell);
        this.grid.Paint += new System.Windows.Forms.PaintEventHandler(this._handlePaint);
        this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this._handlePreviewKey);
        this.grid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(delegate(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            _updateSelection();
            _isSelectionChanged = false;
        });
        this.grid.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this._handleSelectionChanged);
        // 
        // box
        // 
        this._box.SetExtenderHost(this);
        this._box.SetLanguageKeys(new string[] {
        string.Empty,
        "ConfigView"});
        // 
        // styler
        // 
        this.m_styler.SetHost(this);
        // 
        // ID
        // 
        this._dgvID.DataPropertyName = StringTable.acq(1034140002);
        this._dgvID.HeaderText = StringTable.acq(1034140002);
        this._dgvID.Name = StringTable.acq(1034140011);
        this._dgvID.ReadOnly = true;
        this._dgvID.Visible = false;
        this._dgvID.Width = 32;
        // 
        // Flag
        // 
        this._dgvFlag.DataPropertyName = StringTable.acq(1034140058);
        this._dgvFlag.HeaderText = string.Empty;
        this._dgvFlag.Name = StringTable.acq(1034140040);
        this._dgvFlag.ReadOnly = true;
        this._dgvFlag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this._dgvFlag.ToolTipText = StringTable.acq(1034140089);
        this._dgvFlag.Width = 35;
        // 
        // Server
        // 
        this._dgvServer.DataPropertyName = StringTable.acq(1034140068);
        this._dgvServer.HeaderText = StringTable.acq(1034140114);
        this._dgvServer.Name = StringTable.acq(1034140125);
        this._dgvServer.ReadOnly = true;
        this._dgvServer.Visible = false;
        // 
        // Title
        // 
        this._dgvTitle.DataPropertyName = StringTable.acq(1034140110);
        this._dgvTitle.HeaderText = "type";
        this._dgvTitle.Name = StringTable.acq(1034140156);
        this._dgvTitle.ReadOnly = true;
        // 
        // SpendSecond
        // 
        this._dgvSpendSecond.DataPropertyName = StringTable.acq(1034140140);
        this._dgvSpendSecond.HeaderText = StringTable.acq(1034140161);
        this._dgvSpendSecond.Name = StringTable.acq(1034140215);
        this._dgvSpendSecond.ReadOnly = true;
        this._dgvSpendSecond.Visible = false;
        // 
        // DelayMS
        // 
        this._dgvDelayMS.DataPropertyName = StringTable.acq(1034140242);
        this._dgvDelayMS.HeaderText = StringTable.acq(1034140231);
        this._dgvDelayMS.Name = StringTable.acq(1034140285);
        this._dgvDelayMS.ReadOnly = true;
        this._dgvDelayMS.Visible = false;
        // 
        // Output
        // 
        this._dgvOutput.DataPropertyName = StringTable.acq(1034140312);
        this._dgvOutput.HeaderText = StringTable.acq(1034140299);
        this._dgvOutput.Name = StringTable.acq(1034140349);
        this._dgvOutput.ReadOnly = true;
        this._dgvOutput.Visible = false;
        // 
        // Usage
        // 
        this._dgvUsage.DataPropertyName = StringTable.acq(1034140371);
        this._dgvUsage.HeaderText = StringTable.acq(1034140354);
        this._dgvUsage.Name = StringTable.acq(1034140365);
        this._dgvUsage.ReadOnly = true;
        // 
        // IPAddress
        // 
        this._dgvIPAddress.DataPropertyName = StringTable.acq(1034140414);
        this._dgvIPAddress.HeaderText = StringTable.acq(1034140395);
        this._dgvIPAddress.Name = StringTable.acq(1034140436);
        this._dgvIPAddress.ReadOnly = true;
        this._dgvIPAddress.Visible = false;
        // 
        // Port
        // 
        this._dgvPort.DataPropertyName = StringTable.acq(1034140419);
        this._dgvPort.HeaderText = StringTable.acq(1034139457);
        this._dgvPort.Name = StringTable.acq(1034140466);
        this._dgvPort.ReadOnly = true;
        this._dgvPort.Visible = false;
        this._dgvPort.Width = 40;
        // 
        // City
        // 
        this._dgvCity.DataPropertyName = StringTable.acq(1034140451);
        this._dgvCity.HeaderText = StringTable.acq(1034139609);
        this._dgvCity.Name = StringTable.acq(1034140498);
        this._dgvCity.ReadOnly = true;
        this._dgvCity.Visible = false;
        this._dgvCity.Width = 64;
        // 
        // Response
        // 
        this._dgvResponse.DataPropertyName = StringTable.acq(1034140483);
        this._dgvResponse.HeaderText = StringTable.acq(1034126176);
        this._dgvResponse.Name = StringTable.acq(1034140530);
        this._dgvResponse.ReadOnly = true;
        this._dgvResponse.Width = 90;
        // 
        // Area
        // 
        this._dgvArea.DataPropertyName = StringTable.acq(1034140516);
        this._dgvArea.HeaderText = StringTable.acq(1034139468);
        this._dgvArea.Name = StringTable.acq(1034140563);
        this._dgvArea.ReadOnly = true;
        this._dgvArea.Visible = false;
        this._dgvArea.Width = 70;
        // 
        // ISP
        // 
        this._dgvISP.DataPropertyName = StringTable.acq(1034140548);
        this._dgvISP.HeaderText = StringTable.acq(1034140602);
        this._dgvISP.Name = StringTable.acq(1034140587);
        this._dgvISP.ReadOnly = true;
        this._dgvISP.Visible = false;
        this._dgvISP.Width = 64;
        // 
        // Anonymity
        // 
        this._dgvAnonymity.DataPropertyName = StringTable.acq(1034140609);
        this._dgvAnonymity.HeaderText = StringTable.acq(1034140663);
        this._dgvAnonymity.Name = StringTable.acq(1034140648);
        this._dgvAnonymity.ReadOnly = true;
        this._dgvAnonymity.Visible = false;
        this._dgvAnonymity.Width = 56;
        // 
        // Link
        // 
        this._dgvLink.DataPropertyName = StringTable.acq(1034134558);
        this._dgvLink.HeaderText = StringTable.acq(1034134543);
        this._dgvLink.Name = StringTable.acq(1034134586);
        this._dgvLink.ReadOnly = true;
        this._dgvLink.Visible = false;
        this._dgvLink.Width = 56;
        // 
        // UploadKB
        // 
        this._dgvUploadKB.DataPropertyName = StringTable.acq(1034134571);
        this._dgvUploadKB.HeaderText = StringTable.acq(1034134617);
        this._dgvUploadKB.Name = StringTable.acq(1034134594);
        this._dgvUploadKB.ReadOnly = true;
        this._dgvUploadKB.Width = 50;
        // 
        // DownloadKB
        // 
        this._dgvDownloadKB.DataPropertyName = StringTable.acq(1034134641);
        this._dgvDownloadKB.HeaderText = StringTable.acq(1034134624);
        this._dgvDownloadKB.Name = StringTable.acq(1034134634);
        this._dgvDownloadKB.ReadOnly = true;
        this._dgvDownloadKB.Width = 50;
        // 
        // UploadTotal
        // 
        this._dgvUploadTotal.DataPropertyName = StringTable.acq(1034134682);
        this._dgvUploadTotal.HeaderText = StringTable.acq(1034134664);
        this._dgvUploadTotal.Name = StringTable.acq(1034134711);
        this._dgvUploadTotal.ReadOnly = true;
        this._dgvUploadTotal.Visible = false;
        this._dgvUploadTotal.Width = 64;
        // 
        // DownloadTotal
        // 
        this._dgvDownloadTotal.DataPropertyName = StringTable.acq(1034134699);
        this._dgvDownloadTotal.HeaderText = StringTable.acq(1034134699);
        this._dgvDownloadTotal.Name = StringTable.acq(1034134746);
        this._dgvDownloadTotal.ReadOnly = true;
        this._dgvDownloadTotal.Visible = false;
        this._dgvDownloadTotal.Width = 64;
        // 
        // Score
        // 
        this._dgvScore.DataPropertyName = StringTable.acq(1034134735);
        this._dgvScore.HeaderText = StringTable.acq(1034134735);
        this._dgvScore.Name = StringTable.acq(1034134779);
        this._dgvScore.ReadOnly = true;
        this._dgvScore.Visible = false;
        // 
        // ConfigView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._bar);
        this.Controls.Add(this.grid);
        this._box.SetLangKey(this, "ConfigView");
        this.Name = "ConfigView";
        this.Size = new System.Drawing.Size(547, 367);
        this.Load += new System.EventHandler(this._handleLoad);
        this.Resize += new System.EventHandler(this._handleResize);
        this._contextMenu.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
}
