/*
 * Shows a NamedEntryList of ProxyProfile rows in a ColumnMenuGrid and lets the user edit, delete,
 * reorder and enable or disable them. The list starts as the runtime rule list from
 * AppRuntime.GetRules. SetItems can swap in another list, and MarkDirty flags the runtime dirty
 * only while the held list is still that same object. Most changes follow one pattern: detach the
 * grid's DataSource, change the list, rebind only if the list is non-empty, restore the current
 * cell, then reapply the disabled-row colors, which rebinding drops. Subscribers hear about
 * changes through three private delegates, and custom painting and tooltips show each profile's
 * applications, hosts and main-proxy status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class ProxyListControl : UserControl
{
    /// <summary>
    /// Signature shared by ProxyAdded, which EditRowInMode raises with the profile just confirmed
    /// in the dialog.
    /// </summary>
    internal delegate void ItemEditedHandler(ProxyProfile setting);
    internal delegate void ItemCheckToggledHandler(ProxyProfile setting);

    /// <summary>
    /// Grid data source, by default the runtime rule list; IsRuntimeList compares it by reference,
    /// so replacing it through SetItems changes whether edits mark the runtime dirty.
    /// </summary>
    private NamedEntryList list;

    /// <summary>
    /// Null until a handler is added; raised only after the edit dialog returns OK.
    /// </summary>
    private ItemEditedHandler ProxyAdded;
    /// <summary>
    /// Raised with a null EventArgs after deletions and moves, but not after edits or check
    /// toggles.
    /// </summary>
    private EventHandler ListChanged;
    /// <summary>
    /// Raised only when a check box toggle happens on the grid's current row.
    /// </summary>
    private ItemCheckToggledHandler ProxyChecked;

    private IContainer components;
    private LangExtender langExtender;
    internal ColumnMenuGrid grid;
    private GridStyler gridStyler;
    private DataGridViewCheckBoxColumn colCheckBox;
    private DataGridViewTextBoxColumn colhost_enabled;
    private DataGridViewTextBoxColumn colProxies;
    private DataGridViewTextBoxColumn colApps;
    private DataGridViewTextBoxColumn colHosts;
    private DataGridViewTextBoxColumn colPorts;
    private DataGridViewTextBoxColumn colUsage;

    /// <summary>
    /// French default text for the Proxies column tooltip; InitDynamicsVariables passes it with a
    /// key to Translate and stores the result.
    /// </summary>
    private string tooltip_PROXIES = "N'oubliez pas que vous pouvez grouper plusieurs proxies en les séparant par une \",\" (un flux TCP d'une application pourra alors utiliser les différents proxies en basculant entre eux d'une manière transparente pour les applications...)";
    /// <summary>
    /// Used by the tooltip handler as the format string for rows whose profile is a main proxy
    /// group.
    /// </summary>
    private string tooltip_MAINPROXIES = "Il s'agit du proxy principal, toutes les applications sans destination spécifique l'utiliseront pour se connecter. Les autres proxies du groupe ne seront pas utilisés par défaut.";

    public ProxyListControl()
    {
        InitializeComponent();

        // The list is held by reference, so edits made through this control change the runtime
        // rules directly.
        list = AppRuntime.GetRules();

        this.grid.AutoGenerateColumns = false;
        // An empty list leaves the grid unbound, and every rebind below repeats this same
        // non-empty check.
        if (list.Count > 0)
            this.grid.DataSource = list;

        // Either four columns share leftover width in Fill mode, or Hosts and Apps get a fixed 170
        // pixels; both branches are skipped in the designer.
        if (AppRuntime.GetConfiguration().UseFillColumns() && !DesignMode)
        {
            this.colHosts.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colApps.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colPorts.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colUsage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
        else if (!DesignMode)
        {
            this.colHosts.Width = 170;
            this.colApps.Width = 170;
        }

        // Must follow InitializeComponent, which creates langExtender.
        InitDynamicsVariables();
    }

    /// <summary>
    /// Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls cannot
    /// lose a combined delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddItemEditedHandler(ItemEditedHandler handler)
    {
        ProxyAdded += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveItemEditedHandler(ItemEditedHandler handler)
    {
        ProxyAdded -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddListChangedHandler(EventHandler handler)
    {
        ListChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveListChangedHandler(EventHandler handler)
    {
        ListChanged -= handler;
    }

    private void InitDynamicsVariables()
    {
        tooltip_PROXIES = langExtender.Translate("ToolTipProxiesColumn", tooltip_PROXIES);
        tooltip_MAINPROXIES = langExtender.Translate("ToolTipProxiesColumnMain", tooltip_MAINPROXIES);
    }

    public void SetContextMenu(ContextMenuStrip contextMenuStrip_Proxies)
    {
        this.grid.ContextMenuStrip = contextMenuStrip_Proxies;
    }

    public ContextMenuStrip GetContextMenu()
    {
        return this.grid.ContextMenuStrip;
    }

    internal NamedEntryList GetItems()
    {
        return list;
    }

    /// <summary>
    /// Only replaces the reference; the grid keeps showing the old rows until ReloadItems or
    /// RefreshGrid rebinds it.
    /// </summary>
    internal void SetItems(NamedEntryList newList)
    {
        list = newList;
    }

    /// <summary>
    /// True only while list is the same object GetRules returns now, not an equal copy.
    /// </summary>
    private bool IsRuntimeList()
    {
        return list == AppRuntime.GetRules();
    }

    private void MarkDirty()
    {
        if (IsRuntimeList())
            AppRuntime.SetDirty(true);
    }

    /// <summary>
    /// Clears the current cell when focus leaves, so no row stays marked current in the unfocused
    /// grid.
    /// </summary>
    private void grid_Leave(object sender, EventArgs e)
    {
        grid.CurrentCell = null;
    }

    /// <summary>
    /// Unlike RefreshGrid, this also clears the current cell and runs the appearance pass even when
    /// the list is empty, where it loops over zero rows.
    /// </summary>
    public void ReloadItems()
    {
        this.grid.DataSource = null;
        if (list.Count > 0)
            this.grid.DataSource = list;
        this.grid.CurrentCell = null;
        ChangeDisabledRowsAppearance();
    }

    public bool EditCurrentItem()
    {
        if (grid.CurrentCell == null)
            return false; // nothing to edit

        // CurrentRow is non-null here because a current cell exists.
        return EditRow(grid.CurrentRow);
    }

    public bool EditRow(DataGridViewRow row)
    {
        return EditRowInMode(row, 0);
    }

    /// <summary>
    /// inputToDefault picks the dialog tab; the double-click handler passes 1 for applications, 2
    /// for hosts or ports, 3 for usage and 0 otherwise.
    /// </summary>
    public bool EditRowInMode(DataGridViewRow row, int inputToDefault)
    {
        ProxyProfile value = row.DataBoundItem as ProxyProfile;
        if (value == null)
            return false; // nothing to edit

        ServerSettingsDialog fe = new ServerSettingsDialog();

        fe.SelectTab(inputToDefault);

        // On OK each cell of the row is re-read from the bound profile, so the grid shows the new
        // values without rebinding.
        if (fe.EditProfile(value) == DialogResult.OK)
        {
            // Notify Datagridview...
            foreach (DataGridViewCell cell in row.Cells)
                grid.UpdateCellValue(cell.ColumnIndex, row.Index);
            if (ProxyAdded != null)
                ProxyAdded(value);

            MarkDirty();

            return true;
        }
        return false;
    }

    public bool DeleteCurrentItem()
    {
        if (grid.CurrentCell == null)
            return false;

        // True when the deleted row is the last of at least two; after rebinding the cursor moves
        // to the new last row, e.g. deleting row 2 of 3 makes row 1 current.
        bool goToLast = false;
        if (grid.CurrentRow.Index == grid.Rows.Count - 1 && grid.Rows.Count > 1)
            goToLast = true;

        ProxyProfile value = grid.CurrentRow.DataBoundItem as ProxyProfile;
        // A row with no bound profile is removed from the grid at once, with no prompt, and the
        // method reports false.
        if (value == null)
        {
            grid.Rows.Remove(grid.CurrentRow);
            if (goToLast)
                grid.CurrentCell = grid[0, grid.Rows.Count - 1];
            return false;
        }

        string title = "Supprimer le proxy...";
        string content = "Êtes-vous sûr de supprimer les proxies : \"{0}\" \nContinuer l'opération ?";
        if (MessageBoxes.PromptQuestion(title, content, new object[] { value.Name }))
        {
            // The grid is unbound before the removal; if the list becomes empty it stays unbound
            // with no rows and no current cell.
            this.grid.DataSource = null;
            list.Remove(value);

            MarkDirty();

            if (list.Count > 0)
            {
                this.grid.DataSource = list;
                if (goToLast)
                    grid.CurrentCell = grid[0, grid.Rows.Count - 1];
                ChangeDisabledRowsAppearance();
            }

            if (ListChanged != null)
                ListChanged(this, null);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs the multi-row path only when more than one row is selected; otherwise it falls back to
    /// DeleteCurrentItem and its single-row prompt.
    /// </summary>
    public bool DeleteSelectedItems()
    {
        if (grid.SelectedRows.Count > 1)
        {
            bool goToLast = false;
            string inputCall = String.Empty;
            List<ProxyProfile> proxiesToClear = new List<ProxyProfile>();

            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                // Unlike the single delete, this flag needs no second row; the row count check
                // before restoring the cursor covers the case where everything was deleted.
                if (row.Index == grid.Rows.Count - 1)
                    goToLast = true;

                ProxyProfile ps = row.DataBoundItem as ProxyProfile;
                if (ps != null)
                {
                    // Unnamed profiles appear in the prompt by their quoted ProxiesString, named
                    // ones each on a new "- name" line, e.g. "\n- Work\n- Home".
                    if (ps.Name.Trim() == String.Empty)
                    {
                        inputCall += " \"" + ps.ProxiesString + "\", ";
                    }
                    else
                    {
                        inputCall += "\n- " + ps.Name;
                    }
                    proxiesToClear.Add(ps);
                }
            }

            string title = "Supprimer plusieurs proxies...";
            string content = "Êtes-vous sûr de supprimer les proxies suivants :\n{0} \nContinuer l'opération ?";
            if (!MessageBoxes.PromptQuestion(title, content, new object[] { inputCall }))
                return false;

            this.grid.DataSource = null;

            foreach (ProxyProfile proxy in proxiesToClear)
            {
                list.Remove(proxy);
                MarkDirty();
            }

            // Rebinds only if rows remain and reapplies the disabled-row colors.
            RefreshGrid();

            if (goToLast && grid.Rows.Count > 0)
                grid.CurrentCell = grid[0, grid.Rows.Count - 1];

            if (ListChanged != null)
                ListChanged(this, null);

            return true;
        }

        return DeleteCurrentItem();
    }

    public void MoveCurrentItemUp()
    {
        DataGridViewRow row = grid.CurrentRow;
        if (row == null)
            return;

        ProxyProfile value = grid.CurrentRow.DataBoundItem as ProxyProfile;
        if (value == null)
            return;

        // The move is a remove and reinsert one slot earlier; e.g. index 3 goes to 2 and the old
        // item at 2 shifts to 3, while index 0 is a no-op.
        int index = list.IndexOf(value);
        if (index == 0)
            return;

        // The current column is kept so the cursor stays in the same column on the moved row.
        int column = grid.CurrentCellAddress.X;
        list.RemoveAt(index);
        list.Insert(index - 1, value);
        this.grid.DataSource = null;
        this.grid.DataSource = list;
        grid.CurrentCell = grid[column, index - 1];
        ChangeDisabledRowsAppearance();

        if (ListChanged != null)
            ListChanged(this, null);
    }

    public void MoveCurrentItemDown()
    {
        DataGridViewRow row = grid.CurrentRow;
        if (row == null)
            return;

        ProxyProfile value = grid.CurrentRow.DataBoundItem as ProxyProfile;
        if (value == null)
            return;

        int index = list.IndexOf(value);
        // The last row cannot move down, so index Count - 1 returns without changes.
        if (index >= list.Count - 1)
            return;

        int column = grid.CurrentCellAddress.X;
        list.RemoveAt(index);
        list.Insert(index + 1, value);
        this.grid.DataSource = null;
        this.grid.DataSource = list;
        grid.CurrentCell = grid[column, index + 1];
        ChangeDisabledRowsAppearance();

        if (ListChanged != null)
            ListChanged(this, null);
    }

    public void RefreshGrid()
    {
        grid.DataSource = null;
        if (list.Count > 0)
        {
            this.grid.DataSource = list;
            ChangeDisabledRowsAppearance();
        }
    }

    /// <summary>
    /// Linear interpolation on each channel, where percent 0 gives the start color and 1 the end;
    /// alpha is not carried over, so the result is opaque. Example: R from 255 to 0 at 0.6 gives
    /// 255 - 153 = 102.
    /// </summary>
    private static Color ColorLerp(Color colorStart, Color colorEnd, double percent)
    {
        int red = Convert.ToInt32(colorStart.R + ((colorEnd.R - colorStart.R) * percent));
        int green = Convert.ToInt32(colorStart.G + ((colorEnd.G - colorStart.G) * percent));
        int blue = Convert.ToInt32(colorStart.B + ((colorEnd.B - colorStart.B) * percent));
        return Color.FromArgb(red, green, blue);
    }

    private static Color ColorLerp(Color colorStart, Color colorEnd)
    {
        // 0.5 because interpolate central color between two colors
        return ColorLerp(colorStart, colorEnd, 0.5);
    }

    /// <summary>
    /// Refresh repaints at once so the new row colors show without waiting for another paint.
    /// </summary>
    private void ChangeDisabledRowsAppearance()
    {
        foreach (DataGridViewRow row in grid.Rows)
            ChangeDisabledRowAppearance(row);
        this.grid.Refresh();
    }

    /// <summary>
    /// row.Tag caches a clone of the row's first inherited style, so an enabled row can get its
    /// original colors back after being dimmed; later changes to the inherited style are not picked
    /// up.
    /// </summary>
    private void ChangeDisabledRowAppearance(DataGridViewRow row)
    {
        ProxyProfile value = row.DataBoundItem as ProxyProfile;
        if (value == null)
            return;

        if (row.Tag == null)
            row.Tag = row.InheritedStyle.Clone();
        DataGridViewCellStyle style = row.Tag as DataGridViewCellStyle;
        if (value.Enabled)
        {
            row.DefaultCellStyle.BackColor = style.BackColor;
            row.DefaultCellStyle.ForeColor = style.ForeColor;
            row.DefaultCellStyle.SelectionBackColor = style.SelectionBackColor;
            row.DefaultCellStyle.SelectionForeColor = style.SelectionForeColor;
        }
        else
        {
            // Disabled rows get a background 60% of the way from the grid background to the
            // original, and text midway between that new background and the original text color.
            // With white backgrounds and black text, back stays white and text becomes
            // (128,128,128) after rounding 127.5.
            row.DefaultCellStyle.BackColor = ColorLerp(grid.BackgroundColor, style.BackColor, .6);
            row.DefaultCellStyle.SelectionBackColor = ColorLerp(grid.BackgroundColor, style.SelectionBackColor, .6);
            row.DefaultCellStyle.ForeColor = ColorLerp(row.DefaultCellStyle.BackColor, style.ForeColor);
            row.DefaultCellStyle.SelectionForeColor = ColorLerp(row.DefaultCellStyle.SelectionBackColor, style.SelectionForeColor, .65);
        }
    }

    private void grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        ManageCheckColumnClick(e.ColumnIndex, e.RowIndex);
    }

    /// <summary>
    /// Ignores header cells (negative indices) and every column except the check box, then flips
    /// the cell's boolean value.
    /// </summary>
    private void ManageCheckColumnClick(int columnIndex, int rowIndex)
    {
        if (columnIndex < 0 || rowIndex < 0)
            return;

        if (grid.Columns[columnIndex] != this.colCheckBox)
            return;

        DataGridViewCheckBoxCell ckBox = grid[columnIndex, rowIndex] as DataGridViewCheckBoxCell;
        if (ckBox == null)
            return;

        ckBox.Value = !(bool)ckBox.Value;

        // The click only counts as being on the current row because grid_CellMouseDown has already
        // made the pressed cell current.
        if (ProxyChecked != null)
            if (grid.CurrentCellAddress.Y == ckBox.RowIndex)
                ProxyChecked(grid.Rows[ckBox.RowIndex].DataBoundItem as ProxyProfile);

        MarkDirty();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddCheckToggledHandler(ItemCheckToggledHandler handler)
    {
        ProxyChecked += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveCheckToggledHandler(ItemCheckToggledHandler handler)
    {
        ProxyChecked -= handler;
    }

    public void ToggleCurrentRowCheck()
    {
        DataGridViewRow row = grid.CurrentRow;
        if (row == null)
            return;
        // Column 0 is colCheckBox because InitializeComponent adds it first.
        ManageCheckColumnClick(0, row.Index);
    }

    /// <summary>
    /// Sets the value directly without raising ProxyChecked or ListChanged; MarkDirty runs once per
    /// row, which only repeats the same flag.
    /// </summary>
    internal void SetCheckedForSelectedRows(bool select)
    {
        DataGridViewCheckBoxCell ckBox;

        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            ckBox = row.Cells[0] as DataGridViewCheckBoxCell;
            if (ckBox != null)
            {
                ckBox.Value = select;
                MarkDirty();
            }
        }
    }

    internal ProxyProfile GetCurrentItem()
    {
        DataGridViewRow row = grid.CurrentRow;
        if (row == null)
            return null;

        ProxyProfile ps = row.DataBoundItem as ProxyProfile;
        return ps;
    }

    /// <summary>
    /// Custom painting runs only for cells bound to a profile; the Applications column with no
    /// items, and columns other than Apps and Proxies, fall through to default painting.
    /// </summary>
    private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
            return;

        DataGridViewRow row = grid.Rows[e.RowIndex];
        if (row == null)
            return;

        ProxyProfile ps = row.DataBoundItem as ProxyProfile;
        if (ps == null)
            return;

        SolidBrush text = ((e.State & DataGridViewElementStates.Selected) != 0)
            ? new SolidBrush(e.CellStyle.SelectionForeColor)
            : new SolidBrush(e.CellStyle.ForeColor);

        if (e.ColumnIndex == this.colApps.Index && ps.Applications != null)
        {
            if (ps.Applications.Count == 0)
                return;

            e.PaintBackground(e.CellBounds, true);

            int posX = e.CellBounds.X;
            // Icons are 16x16 at 18-pixel steps, SmallIcon first and Icon as fallback;
            // applications without either take no space. E.g. a cell at X=100 and 50 wide draws at
            // 100, 118 and 136, then posX reaches 154 and drawing stops.
            foreach (AppItem application in ps.Applications)
            {
                Rectangle imageLocal = new Rectangle(posX, e.CellBounds.Y, 16, 16);

                if (application.SmallIcon != null)
                {
                    e.Graphics.DrawImage(application.SmallIcon, imageLocal);
                }
                else if (application.Icon != null)
                {
                    e.Graphics.DrawImage(application.Icon, imageLocal);
                }
                else
                {
                    continue;
                }
                posX += 18;
                if (posX >= e.CellBounds.Right)
                    break;
            }

            // Row colors do not affect images, so disabled rows get a half-transparent layer of
            // the cell's back color over the icons.
            if (!ps.Enabled)
            {
                Color colorReflect = ((e.State & DataGridViewElementStates.Selected) != 0) ? Color.FromArgb(128, e.CellStyle.SelectionBackColor) : Color.FromArgb(128, e.CellStyle.BackColor);
                e.Graphics.FillRectangle(new SolidBrush(colorReflect), e.CellBounds);
            }

            // With a single application its name follows its icon, drawn at posX - 2; if that
            // application had no icon, posX is still the cell's left edge.
            if (ps.Applications.Count == 1)
                e.Graphics.DrawString(ps.Applications[0].Name, e.CellStyle.Font, text, posX - 2, e.CellBounds.Y + 2);

            // The border is painted last and Handled is set, so the default text painting does not
            // draw over the icons.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            e.Handled = true;
        }
        else if (e.ColumnIndex == this.colProxies.Index)
        {
            string proxiesString = ps.ProxiesString;
            e.PaintBackground(e.CellBounds, true);

            Font paintFont = e.CellStyle.Font;
            // Main proxy groups are drawn in bold so they stand out from other rows.
            if (ps.IsMainProxies)
            {
                paintFont = new Font(paintFont, FontStyle.Bold);
            }
            e.Graphics.DrawString(proxiesString, paintFont, text, e.CellBounds.X, e.CellBounds.Y + 2);

            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            e.Handled = true;
        }
    }

    private void grid_RowsMouvement(object sender, ColumnMenuGrid.RowMoveEventArgs e)
    {
        // The target index is applied after removal; e.g. moving row 0 of A,B,C to target 2 gives
        // B,C,A.
        ProxyProfile ps = list[e.GetRow().Index];
        list.RemoveAt(e.GetRow().Index);
        list.Insert(e.GetTargetIndex(), ps);
        RefreshGrid();
        this.grid.CurrentCell = this.grid[0, e.GetTargetIndex()];

        if (ListChanged != null)
            ListChanged(this, null);
    }

    private void grid_RowHeightInfoNeeded(object sender, DataGridViewRowHeightInfoNeededEventArgs e)
    {
        DataGridViewRow row = grid.Rows[e.RowIndex];
        // Row height is the larger preferred height of the check box cell and the name cell.
        e.Height = Math.Max(row.Cells[this.colCheckBox.Index].PreferredSize.Height,
            row.Cells[this.colhost_enabled.Index].PreferredSize.Height);
    }

    /// <summary>
    /// A change in the check box column recolors only that row instead of running the full
    /// appearance pass.
    /// </summary>
    private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
            return;

        if (grid.Columns[e.ColumnIndex] != this.colCheckBox)
            return;

        ChangeDisabledRowAppearance(grid.Rows[e.RowIndex]);
        grid.Refresh();
    }

    /// <summary>
    /// Making the pressed cell current before the click handler runs lets ManageCheckColumnClick
    /// treat the clicked row as current.
    /// </summary>
    private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
            return;

        grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
        grid.Refresh();
    }

    private void grid_CellPress(object sender, ColumnMenuGrid.CellPressEventArgs e)
    {
        // Presses on the check box column are flagged with SetSelectable(false) through the grid's
        // own press event.
        if (e.GetColumnIndex() == this.colCheckBox.Index)
            e.SetSelectable(false);
    }

    /// <summary>
    /// Double-click toggles the check box column, and in any other column opens the edit dialog on
    /// the tab matching that column.
    /// </summary>
    private void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
            return;

        if (grid.Columns[e.ColumnIndex] == this.colCheckBox)
        {
            ManageCheckColumnClick(e.ColumnIndex, e.RowIndex);
        }
        else if (e.ColumnIndex == this.colApps.Index)
        {
            EditRowInMode(this.grid.Rows[e.RowIndex], 1);
        }
        else if (e.ColumnIndex == this.colHosts.Index || e.ColumnIndex == this.colPorts.Index)
        {
            EditRowInMode(this.grid.Rows[e.RowIndex], 2);
        }
        else if (e.ColumnIndex == this.colUsage.Index)
        {
            EditRowInMode(this.grid.Rows[e.RowIndex], 3);
        }
        else
        {
            EditRow(this.grid.Rows[e.RowIndex]);
        }
    }

    private void grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
    {
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
            return;

        DataGridViewRow row = grid.Rows[e.RowIndex];
        if (row == null)
            return;

        ProxyProfile ps = row.DataBoundItem as ProxyProfile;
        if (ps == null)
            return;

        int limitPrint;

        // The item limit from configuration is decremented after each listed item; when it reaches
        // zero a "*[...]*" line ends the list. A limit of 0 or below never reaches zero, so every
        // item is listed.
        if (e.ColumnIndex == this.colApps.Index && ps.Applications != null)
        {
            limitPrint = AppRuntime.GetConfiguration().GetToolTipItemLimit();
            // With one item the header is left out and Trim removes the trailing newline, giving
            // just "- name"; with no items the tooltip becomes empty.
            if (ps.Applications.Count > 1)
                e.ToolTipText = langExtender.TranslateKey("ToolTipAppsColumn") + "\n*" + ps.Applications.Count + " éléments*\n\n";
            else
                e.ToolTipText = String.Empty;
            foreach (AppItem app in ps.Applications)
            {
                e.ToolTipText += "- " + app.Name + "\n";
                if (--limitPrint == 0)
                {
                    e.ToolTipText += "*[...]*\n";
                    break;
                }
            }
            if (ps.Applications.Count > 1)
                e.ToolTipText = e.ToolTipText.TrimEnd('\r', '\n');
            else
                e.ToolTipText = e.ToolTipText.Trim();
        }
        if (e.ColumnIndex == this.colHosts.Index && ps.Addresses != null)
        {
            limitPrint = AppRuntime.GetConfiguration().GetToolTipItemLimit();
            if (ps.Addresses.Count > 1)
                e.ToolTipText = langExtender.TranslateKey("ToolTipHostsColumn") + "\n*" + ps.Addresses.Count + " éléments*\n\n";
            else
                e.ToolTipText = String.Empty;
            foreach (HostSpec ip in ps.Addresses)
            {
                e.ToolTipText += "- " + ip.FullHost + "\n";
                if (--limitPrint == 0)
                {
                    e.ToolTipText += "*[...]*\n";
                    break;
                }
            }
            if (ps.Addresses.Count > 1)
                e.ToolTipText = e.ToolTipText.TrimEnd('\r', '\n');
            else
                e.ToolTipText = e.ToolTipText.Trim();
        }
        // For main proxy groups this replaces any text set above.
        if (e.ColumnIndex == this.colProxies.Index && ps.IsMainProxies)
        {
            e.ToolTipText = string.Format(tooltip_MAINPROXIES, ps.ProxiesString);
        }
    }

    private void grid_KeyDown(object sender, KeyEventArgs e)
    {
        // Forwards grid key presses to the control's own KeyDown, so handlers attached to this
        // control see them.
        this.OnKeyDown(e);
    }

    /// <summary>
    /// On load, row colors are applied once the rows exist, and the check column is widened to at
    /// least 28 pixels; auto-sizing is switched off around the assignment so the width can be set,
    /// then header sizing is restored.
    /// </summary>
    private void ProxyGrid_Load(object sender, EventArgs e)
    {
        grid.CurrentCell = null;
        ChangeDisabledRowsAppearance();
        if (colCheckBox.Width < 28)
        {
            colCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colCheckBox.Width = 28;
            colCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        }
    }

    /// <summary>
    /// components owns langExtender and gridStyler, so disposing it releases both with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid and its seven columns in a fixed order that puts the check box at index 0.
    /// Each column reads a ProxyProfile property through DataPropertyName, and all event handlers
    /// above are wired here. The grid is read-only with full-row selection, users cannot add or
    /// delete rows, and the Usage column is hidden.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
        this.grid = new ColumnMenuGrid();
        this.langExtender = new LangExtender(this.components);
        this.gridStyler = new GridStyler(this.components);
        this.colCheckBox = new DataGridViewCheckBoxColumn();
        this.colhost_enabled = new DataGridViewTextBoxColumn();
        this.colProxies = new DataGridViewTextBoxColumn();
        this.colApps = new DataGridViewTextBoxColumn();
        this.colHosts = new DataGridViewTextBoxColumn();
        this.colPorts = new DataGridViewTextBoxColumn();
        this.colUsage = new DataGridViewTextBoxColumn();
        ((ISupportInitialize)this.grid).BeginInit();
        this.SuspendLayout();
        // 
        // grid
        // 
        this.grid.AllowDrop = true;
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AllowUserToResizeRows = false;
        alternatingStyle.BackColor = SystemColors.Info;
        this.grid.AlternatingRowsDefaultCellStyle = alternatingStyle;
        this.grid.SetReorderEnabled(true);
        this.grid.BackgroundColor = SystemColors.Window;
        this.grid.BorderStyle = BorderStyle.Fixed3D;
        this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        headerStyle.BackColor = SystemColors.Control;
        headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        headerStyle.ForeColor = SystemColors.WindowText;
        headerStyle.SelectionBackColor = SystemColors.Highlight;
        headerStyle.SelectionForeColor = SystemColors.HighlightText;
        headerStyle.WrapMode = DataGridViewTriState.False;
        this.grid.ColumnHeadersDefaultCellStyle = headerStyle;
        this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.colCheckBox,
            this.colhost_enabled,
            this.colProxies,
            this.colApps,
            this.colHosts,
            this.colPorts,
            this.colUsage});
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = SystemColors.Window;
        cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        this.grid.DefaultCellStyle = cellStyle;
        this.grid.Dock = DockStyle.Fill;
        this.grid.GridColor = SystemColors.Window;
        this.langExtender.SetLangKey(this.grid, "ProxyGridView");
        this.grid.Location = new Point(0, 0);
        this.grid.Name = "grid";
        this.grid.ReadOnly = true;
        rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeaderStyle.BackColor = SystemColors.Control;
        rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        rowHeaderStyle.ForeColor = SystemColors.WindowText;
        rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeaderStyle.WrapMode = DataGridViewTriState.True;
        this.grid.RowHeadersDefaultCellStyle = rowHeaderStyle;
        this.grid.RowHeadersVisible = false;
        this.grid.RowTemplate.Height = 20;
        this.gridStyler.SetColumnFit(this.grid, ColumnFit.Fill);
        this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new Size(697, 299);
        this.grid.TabIndex = 0;
        this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
        this.grid.AddRowMoveHandler(new ColumnMenuGrid.RowMoveHandler(this.grid_RowsMouvement));
        this.grid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.grid_CellMouseClick);
        this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
        this.grid.RowHeightInfoNeeded += new DataGridViewRowHeightInfoNeededEventHandler(this.grid_RowHeightInfoNeeded);
        this.grid.Leave += new EventHandler(this.grid_Leave);
        this.grid.AddCellPressHandler(new ColumnMenuGrid.CellPressHandler(this.grid_CellPress));
        this.grid.CellPainting += new DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
        this.grid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDoubleClick);
        this.grid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.grid_CellToolTipTextNeeded);
        this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
        // 
        // langExtender
        // 
        this.langExtender.SetExtenderHost(this);
        this.langExtender.SetLanguageKeys(new string[] {
            string.Empty,
            "Common",
            "ProxyGridControl"});
        // 
        // gridStyler
        // 
        this.gridStyler.SetHost(this);
        // 
        // colCheckBox
        // 
        this.colCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        this.colCheckBox.DataPropertyName = "Enabled";
        this.colCheckBox.HeaderText = string.Empty;
        this.colCheckBox.MinimumWidth = 28;
        this.colCheckBox.Name = "colCheckBox";
        this.colCheckBox.ReadOnly = true;
        this.colCheckBox.Resizable = DataGridViewTriState.False;
        this.colCheckBox.Width = 28;
        // 
        // colhost_enabled
        // 
        this.colhost_enabled.DataPropertyName = "Name";
        this.colhost_enabled.FillWeight = 69.32409F;
        this.colhost_enabled.HeaderText = "Name";
        this.colhost_enabled.Name = "colhost_enabled";
        this.colhost_enabled.ReadOnly = true;
        this.colhost_enabled.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // colProxies
        // 
        this.colProxies.DataPropertyName = "ProxiesString";
        this.colProxies.FillWeight = 92.3161F;
        this.colProxies.HeaderText = "Proxies";
        this.colProxies.Name = "colProxies";
        this.colProxies.ReadOnly = true;
        this.colProxies.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.colProxies.Width = 120;
        // 
        // colApps
        // 
        this.colApps.DataPropertyName = "Applications";
        this.colApps.HeaderText = "ToolTipAppsColumn";
        this.colApps.Name = "colApps";
        this.colApps.ReadOnly = true;
        this.colApps.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.colApps.Width = 160;
        // 
        // colHosts
        // 
        this.colHosts.DataPropertyName = "HostsString";
        this.colHosts.FillWeight = 120F;
        this.colHosts.HeaderText = "Destinations";
        this.colHosts.Name = "colHosts";
        this.colHosts.ReadOnly = true;
        this.colHosts.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.colHosts.Width = 160;
        // 
        // colPorts
        // 
        this.colPorts.DataPropertyName = "PortsString";
        this.colPorts.HeaderText = "Ports";
        this.colPorts.Name = "colPorts";
        this.colPorts.ReadOnly = true;
        this.colPorts.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // colUsage
        // 
        this.colUsage.DataPropertyName = "Usage";
        this.colUsage.HeaderText = "Usage";
        this.colUsage.Name = "colUsage";
        this.colUsage.ReadOnly = true;
        this.colUsage.Visible = false;
        // 
        // ProxyGrid
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.grid);
        this.langExtender.SetLangKey(this, "ProxyGridControl");
        this.Name = "ProxyGrid";
        this.Size = new Size(697, 299);
        this.Load += new EventHandler(this.ProxyGrid_Load);
        ((ISupportInitialize)this.grid).EndInit();
        this.ResumeLayout(false);
    }
}
