/*
 * Extends the standard data grid with several behaviours that share mouse, column and style state.
 * Each real column gets a checkable item in one shared header context menu that shows or hides it,
 * and an empty filler column soaks up spare width when no column fills it. The last visible column
 * is kept from being resized. Optional custom header painting adds hot tracking and swaps to
 * greyed styles when the grid is disabled. Enter or a double-click raises a row-activated
 * callback. Rows can be dragged to a new position, but the grid only reports the target index and
 * leaves the actual move to the drop handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Management;


public sealed class ColumnMenuGrid : System.Windows.Forms.DataGridView
{
    /// <summary>
    /// A cell-press handler runs when a left press may start a row drag, and it can veto the drag
    /// by calling SetSelectable(false) on the arguments.
    /// </summary>
    public delegate void CellPressHandler(object sender, CellPressEventArgs e);
    public delegate void RowMoveHandler(object sender, RowMoveEventArgs e);

    /// <summary>
    /// The target index is already corrected for the dragged row being taken out before it is
    /// reinserted.
    /// </summary>
    public sealed class RowMoveEventArgs : EventArgs
    {
        private DataGridViewRow _Row;
        private int _NewLocation;
        public RowMoveEventArgs(DataGridViewRow Row, int RowNewLocation)
        {
            _Row = Row;
            _NewLocation = RowNewLocation;
        }

        public DataGridViewRow GetRow()
        {
            return _Row;
        }

        public int GetTargetIndex()
        {
            return _NewLocation;
        }
    }

    /// <summary>
    /// Each instance starts out selectable, so a drag begins unless a handler clears the flag.
    /// </summary>
    public sealed class CellPressEventArgs : EventArgs
    {
        private int _ColumnIndex = 0;
        private int _RowIndex = 0;
        private int _X = 0;
        private int _Y = 0;
        private bool _Selectable;
        public CellPressEventArgs(int ColumnIndex, int RowIndex, int X, int Y)
        {
            _ColumnIndex = ColumnIndex;
            _RowIndex = RowIndex;
            _X = X;
            _Y = Y;
            SetSelectable(true);
        }

        public int GetColumnIndex()
        {
            return _ColumnIndex;
        }

        public int GetRowIndex()
        {
            return _RowIndex;
        }

        public int GetPointX()
        {
            return _X;
        }

        public int GetPointY()
        {
            return _Y;
        }

        public bool IsSelectable()
        {
            return _Selectable;
        }

        public void SetSelectable(bool value)
        {
            _Selectable = value;
        }
    }
    /// <summary>
    /// One menu is shared by every header cell, including the filler's, and it holds one item per
    /// real column, tagged with that column.
    /// </summary>
    private ContextMenuStrip _ColumnHeaderMenuStrip = new ContextMenuStrip();
    /// <summary>
    /// Handed to every row by OnRowContextMenuStripNeeded; it stays null until SetRowContextMenu is
    /// called.
    /// </summary>
    private ContextMenuStrip _RowsMenuStrip;
    private bool _CustomColumnHeaderPainting;
    /// <summary>
    /// X is the column index and Y the row index of the cell under the mouse, with -1 for header
    /// cells; default(Point) means no cell.
    /// </summary>
    private Point _MouseHoverCell;
    private bool _ClearOnEmptyClick = true;
    /// <summary>
    /// Invoked by Enter and by double-clicks on data rows; subscribers are added and removed only
    /// through the synchronized methods.
    /// </summary>
    private DataGridViewRowEventHandler RowDoubleClickEvent;
    /// <summary>
    /// These six styles are filled only by the Assign*Styles methods, and SetEnabled and
    /// SetDisabled swap between them.
    /// </summary>
    private DataGridViewCellStyle _DisabledColumnHeaderStyle;
    private DataGridViewCellStyle _EnabledColumnHeaderStyle;
    private DataGridViewCellStyle _DisabledRowStyle;
    private DataGridViewCellStyle _EnabledRowStyle;
    private DataGridViewCellStyle _DisabledAlternateRowStyle;
    private DataGridViewCellStyle _EnabledAlternateRowStyle;
    /// <summary>
    /// Records whether _LastColumn was resizable before it was locked, so that setting can be
    /// restored once another column becomes last.
    /// </summary>
    private bool _ShrinkLast = false;
    private DataGridViewColumn _LastColumn;
    /// <summary>
    /// The filler column is never given a header menu item, and it is left out of the add and
    /// remove bookkeeping.
    /// </summary>
    private DataGridViewTextBoxColumn _EmptyColumn = new DataGridViewTextBoxColumn();
    private CellPressHandler MoveRowInitEvent;
    private RowMoveHandler MoveRowDropEvent;
    /// <summary>
    /// Holds the index of the row pressed with the left button while reordering is allowed, or -1;
    /// the next move with the left button held starts the drag.
    /// </summary>
    private int DraggingRow = -1;
    /// <summary>
    /// Holds the insertion index where the drop line is drawn. RowCount means after the last row,
    /// and -1 means no feedback.
    /// </summary>
    private int DragOverRow = -1;
    /// <summary>
    /// While enabled, each 500 ms tick scrolls the grid by DragScrollSpeed rows, which is -1 or +1.
    /// </summary>
    private Timer DragScrollTimer = new Timer();
    private int DragScrollSpeed;
    private bool _EnableMoveRows = false;
    public ColumnMenuGrid()
    {
        InitializeComponents();
        DoubleBuffered = true;
        // Every time the menu opens, each item's text is rebuilt from the column's tooltip, or
        // from its header when the tooltip is blank. A single & is doubled so it shows literally
        // instead of marking a mnemonic. Setting Checked fires the item's CheckedChanged handler,
        // which sets Visible to the value it already has, so nothing changes.
        _ColumnHeaderMenuStrip.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (ToolStripMenuItem menu in _ColumnHeaderMenuStrip.Items)
            {
                DataGridViewColumn col = menu.Tag as DataGridViewColumn;
                menu.Text = col.ToolTipText.Replace("&", "&&");
                menu.Checked = col.Visible;
                if (menu.Text.Trim() == string.Empty)
                    menu.Text = col.HeaderText.Replace("&", "&&");
                if (menu.Text.Trim() == string.Empty)
                    menu.Visible = false;
            }
        };
        _ColumnHeaderMenuStrip.RenderMode = ToolStripRenderMode.System;
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
        DragScrollTimer.Interval = 500;
        DragScrollTimer.Tick += delegate(object sender, EventArgs e) {
            // Scrolling up stops at the first row. Scrolling down is limited by HandleDragScroll,
            // which turns the timer off near the end.
            if (DragScrollSpeed < 0 && FirstDisplayedScrollingRowIndex == 0)
            {
                return;
            }
            FirstDisplayedScrollingRowIndex += DragScrollSpeed;
        };
    }

    /// <summary>
    /// Synchronized methods lock on the instance, which serializes changes to the delegate field.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddRowActivatedHandler(DataGridViewRowEventHandler Handler)
    {
        RowDoubleClickEvent += Handler;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveRowActivatedHandler(DataGridViewRowEventHandler Handler)
    {
        RowDoubleClickEvent -= Handler;
    }

    public bool IsDoubleBufferedOn()
    {
        return DoubleBuffered;
    }

    public void SetDoubleBufferedOn(bool Value)
    {
        DoubleBuffered = Value;
    }

    public bool IsCustomHeaderPaint()
    {
        return _CustomColumnHeaderPainting;
    }

    public void SetCustomHeaderPaint(bool Value)
    {
        _CustomColumnHeaderPainting = Value;
    }

    public bool IsClearOnEmptyClick()
    {
        return _ClearOnEmptyClick;
    }

    public void SetClearOnEmptyClick(bool Value)
    {
        _ClearOnEmptyClick = Value;
    }

    public ContextMenuStrip GetRowContextMenu()
    {
        return _RowsMenuStrip;
    }

    public void SetRowContextMenu(ContextMenuStrip Value)
    {
        _RowsMenuStrip = Value;
    }

    public bool IsReorderEnabled()
    {
        return _EnableMoveRows;
    }

    public void SetReorderEnabled(bool Value)
    {
        _EnableMoveRows = Value;
    }

    public DataGridViewColumnHeadersHeightSizeMode GetHeadersHeightSizeMode()
    {
        return System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    }

    public int GetColumnHeadersHeight()
    {
        return ColumnHeadersHeight;
    }

    public bool AllowRowReorder()
    {
        return true;
    }

    /// <summary>
    /// Removes every selected row, then moves the current cell and the scroll position to sensible
    /// places. Returns at once when nothing is selected.
    /// </summary>
    public void DeleteSelectedRows()
    {
        if (SelectedRows.Count == 0)
            return;
        int FirstVisibleIndex = FirstDisplayedScrollingRowIndex;
        // If the top visible row is the current one, the grid scrolls back one row so the row
        // above stays in view after the deletion.
        if (FirstVisibleIndex == CurrentRow.Index && FirstVisibleIndex > 0)
            FirstVisibleIndex -= 1;
        bool LastVisible = false;
        // Each key is Rows.Count - index - 1, so the list runs from the bottom row upward, and
        // removing one row never shifts the index of a row still waiting to be removed.
        System.Collections.Generic.SortedList<int, DataGridViewRow> Lst = new System.Collections.Generic.SortedList<int, DataGridViewRow>();
        foreach (DataGridViewRow row in SelectedRows)
        {
            Lst.Add(Rows.Count - row.Index - 1, row);
            if (row.Index == Rows.Count - 1)
                LastVisible = true;
        }
        int RowIndex = CurrentRow.Index;
        if (Lst.Count > 0)
            RowIndex = Lst.Values[0].Index - Lst.Count + 1;

        IBindingList BindingList = DataSource as IBindingList;
        System.Collections.IList iList = DataSource as System.Collections.IList;
        // A plain IList gives the grid no change notifications. The bound items are therefore
        // removed from the list, and the grid is then rebound.
        if (BindingList == null && iList != null)
        {
            foreach (DataGridViewRow row in Lst.Values)
                iList.Remove(row.DataBoundItem);
            ResetDataSource();
        }
        else
        {
            // Otherwise the rows are removed through the grid, either because it is unbound or
            // because an IBindingList carries the change back to its source.
            foreach (DataGridViewRow row in Lst.Values)
                Rows.Remove(row);
        }

        if (Rows.Count > 0)
        {
            // The current cell goes to the new last row if the old last row was deleted or the
            // computed index runs past the end. Otherwise it goes to the row that followed the
            // deleted block, always in column 0.
            if (LastVisible || RowIndex >= Rows.Count)
                CurrentCell = Rows[Rows.Count - 1].Cells[0];
            else
                CurrentCell = Rows[RowIndex].Cells[0];
            if (FirstVisibleIndex >= Rows.Count)
                FirstDisplayedScrollingRowIndex = Rows.Count - 1;
            else
                FirstDisplayedScrollingRowIndex = FirstVisibleIndex;
            // If the new current row is off screen, the grid scrolls so that it appears just below
            // the top row.
            if (CurrentCell != null && (CurrentRow.State & DataGridViewElementStates.Displayed) != DataGridViewElementStates.Displayed)
            {
                if (CurrentRow.Index > 0)
                    FirstDisplayedScrollingRowIndex = CurrentRow.Index - 1;
                else
                    FirstDisplayedScrollingRowIndex = 0;
            }
        }
    }

    /// <summary>
    /// Assigning null forces the grid to drop its rows and bind again. An empty IList is left
    /// unassigned, so the grid ends up with no data source.
    /// </summary>
    public void ResetDataSource()
    {
        object value = DataSource;
        DataSource = null;
        IList lst = value as IList;
        if (lst == null || lst.Count > 0)
            DataSource = value;
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // The styles are captured only here. Custom header painting must therefore be on before
        // the control is created, or OnEnabledChanged has no saved styles to swap in.
        if (IsCustomHeaderPaint())
        {
            AssignDisabledStyles();
            AssignEnabledStyles();
            if (!Enabled)
                SetDisabled();
        }
    }

    private void AssignDisabledStyles()
    {
        // The auto-sized header height is frozen before visual styles are turned off for headers,
        // which is needed for the grey ForeColor to show.
        int HeightColumnHeaders = GetColumnHeadersHeight();
        ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        ColumnHeadersHeight = HeightColumnHeaders;
        EnableHeadersVisualStyles = false;
        _EnabledColumnHeaderStyle = ColumnHeadersDefaultCellStyle.Clone();
        _DisabledColumnHeaderStyle = ColumnHeadersDefaultCellStyle.Clone();
        _DisabledColumnHeaderStyle.ForeColor = SystemColors.GrayText;
    }

    private void AssignEnabledStyles()
    {
        // Both row styles and alternating row styles get a grey copy, with the grey applied to
        // both normal and selected text.
        _EnabledRowStyle = RowsDefaultCellStyle.Clone();
        _DisabledRowStyle = RowsDefaultCellStyle.Clone();
        _EnabledAlternateRowStyle = AlternatingRowsDefaultCellStyle.Clone();
        _DisabledAlternateRowStyle = AlternatingRowsDefaultCellStyle.Clone();
        _DisabledRowStyle.ForeColor = SystemColors.GrayText;
        _DisabledRowStyle.SelectionForeColor = SystemColors.GrayText;
        _DisabledAlternateRowStyle.ForeColor = SystemColors.GrayText;
        _DisabledAlternateRowStyle.SelectionForeColor = SystemColors.GrayText;
    }

    protected override void OnEnabledChanged(System.EventArgs e)
    {
        base.OnEnabledChanged(e);
        if (IsCustomHeaderPaint())
        {
            if (Enabled)
            {
                SetEnabled();
            }
            else
            {
                SetDisabled();
            }
        }
    }

    private void SetDisabled()
    {
        ColumnHeadersDefaultCellStyle = _DisabledColumnHeaderStyle;
        RowsDefaultCellStyle = _DisabledRowStyle;
        AlternatingRowsDefaultCellStyle = _DisabledAlternateRowStyle;
    }

    private void SetEnabled()
    {
        ColumnHeadersDefaultCellStyle = _EnabledColumnHeaderStyle;
        RowsDefaultCellStyle = _EnabledRowStyle;
        AlternatingRowsDefaultCellStyle = _EnabledAlternateRowStyle;
    }

    /// <summary>
    /// Paints only column header cells when custom painting is on. RowIndex &lt; 0 with ColumnIndex
    /// &gt;= 0 leaves out the top-left corner cell.
    /// </summary>
    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
    {
        base.OnCellPainting(e);
        if (e.Handled)
            return;
        if (e.RowIndex < 0 && e.ColumnIndex >= 0 && _CustomColumnHeaderPainting)
        {
            DataGridViewColumn Column = this.Columns[e.ColumnIndex];
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported && System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal))
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = null;
                // The hot header image is drawn only under the mouse, and only for a column that
                // can be sorted.
                if (!_MouseHoverCell.IsEmpty && Column.SortMode != DataGridViewColumnSortMode.NotSortable && _MouseHoverCell.X == e.ColumnIndex && _MouseHoverCell.Y == e.RowIndex)
                {
                    renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Hot);
                }
                else
                {
                    renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Header.Item.Normal);
                }
                // The background is drawn with the clip height less one pixel, not the cell
                // height, so the border painted just before stays visible.
                renderer.DrawBackground(e.Graphics, new Rectangle(e.CellBounds.Location, new Size(e.CellBounds.Width, e.ClipBounds.Height - 1)));
            }
            else
            {
                e.PaintBackground(e.CellBounds, false);
            }
            e.PaintContent(e.CellBounds);
            // Marking the event handled stops the base grid from painting over this header.
            e.Handled = true;
        }
    }

    protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
    {
        base.OnCellMouseLeave(e);
        // The cell that was hovered is repainted so its hot look goes away.
        UpdateMouseHoverCell(_MouseHoverCell);
        _MouseHoverCell = default(Point);
    }

    protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
    {
        base.OnCellMouseEnter(e);
        Point Cell = _MouseHoverCell;
        _MouseHoverCell.X = e.ColumnIndex;
        _MouseHoverCell.Y = e.RowIndex;
        if (_MouseHoverCell.X != Cell.X || _MouseHoverCell.Y != Cell.Y)
        {
            // Both the old and the new cell are repainted, so only one header looks hot at a time.
            UpdateMouseHoverCell(Cell);
            UpdateMouseHoverCell(_MouseHoverCell);
        }
    }

    private void UpdateMouseHoverCell(Point Cell)
    {
        // This guards against stale coordinates after columns or rows have been removed. A header
        // row of -1 passes the Y check.
        if (!Cell.IsEmpty && Cell.X < ColumnCount && Cell.Y < RowCount)
        {
            InvalidateCell(Cell.X, Cell.Y);
        }
    }

    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
        // Enter raises RowActivated for the current row, if there is one, and the key is marked
        // handled before the base class sees it.
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
        {
            if (this.CurrentRow != null)
                RaiseRowActivated(new DataGridViewRowEventArgs(CurrentRow));
            e.Handled = true;
        }
        base.OnKeyDown(e);
    }

    protected override bool ProcessDataGridViewKey(System.Windows.Forms.KeyEventArgs e)
    {
        try
        {
            // An ExternalException from the base key handling is swallowed, and the key is
            // reported as not processed.
            return base.ProcessDataGridViewKey(e);
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
        }
        return false;
    }

    protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
    {
        base.OnCellDoubleClick(e);
        // The double-click passes CurrentRow rather than looking up e.RowIndex, and header
        // double-clicks (row -1) are ignored.
        if (e.RowIndex >= 0)
            RaiseRowActivated(new DataGridViewRowEventArgs(CurrentRow));
    }

    protected void RaiseRowActivated(DataGridViewRowEventArgs e)
    {
        if (RowDoubleClickEvent != null)
        {
            RowDoubleClickEvent(this, e);
        }
    }

    protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
    {
        // Real columns get the shared header menu and a menu item, while the filler only updates
        // the last-column lock; this keeps the filler from being re-evaluated as it is added.
        if (e.Column != _EmptyColumn)
        {
            ToolStripMenuItem Menu = new ToolStripMenuItem();
            e.Column.HeaderCell.ContextMenuStrip = _ColumnHeaderMenuStrip;
            Menu.Tag = e.Column;
            Menu.CheckOnClick = true;
            Menu.CheckedChanged += delegate(object sender, EventArgs ee) {
                ToolStripMenuItem Item = sender as ToolStripMenuItem;
                DataGridViewColumn Col = Item.Tag as DataGridViewColumn;
                if (!Item.Checked)
                {
                    // DisplayedColumnCount counts the filler while it is shown, so at least one
                    // real column must stay visible. With the filler shown, 2 displayed columns
                    // means only 1 real one, and the item is checked again.
                    int ColumnsVisible = DisplayedColumnCount(true);
                    bool AddEmptyColumn = _EmptyColumn.Visible && _EmptyColumn.DataGridView != null;
                    if ((AddEmptyColumn && ColumnsVisible <= 2) || !AddEmptyColumn && ColumnsVisible <= 1)
                        Item.Checked = true;
                }
                Col.Visible = Item.Checked;
            };
            _ColumnHeaderMenuStrip.Items.Add(Menu);
            // Taking the filler out and re-evaluating it puts it back at the last display
            // position, after the new column.
            RemoveEmptyColumn();
            UpdateEmptyColumn();
        }
        UpdateLastColumn();
        base.OnColumnAdded(e);
    }

    protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
    {
        if (e.Column != _EmptyColumn)
        {
            foreach (ToolStripItem i in _ColumnHeaderMenuStrip.Items)
            {
                // The loop stops after the first match, because the collection has just been
                // changed and the foreach cannot go on.
                if (i.Tag == e.Column)
                {
                    _ColumnHeaderMenuStrip.Items.Remove(i);
                    break;
                }
            }
            UpdateEmptyColumn();
        }
        UpdateLastColumn();
        base.OnColumnRemoved(e);
    }

    /// <summary>
    /// Keeps the last visible column, by display order, from being resized. It unlocks the previous
    /// last column only if that column was resizable before it was locked. For example, if B is
    /// last and resizable, B is locked with _ShrinkLast true; hiding B makes A last and sets B back
    /// to resizable.
    /// </summary>
    private void UpdateLastColumn()
    {
        if (DesignMode)
            return;
        DataGridViewColumn Column = Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
        if (Column == _LastColumn)
            return;
        if (_ShrinkLast && _LastColumn != null)
        {
            _LastColumn.Resizable = DataGridViewTriState.True;
        }
        _LastColumn = Column;
        if (Column != null)
        {
            _ShrinkLast = Column.Resizable != DataGridViewTriState.False;
            Column.Resizable = DataGridViewTriState.False;
        }
        else
            _ShrinkLast = false;
    }

    private void InitializeComponents()
    {
        // The filler fills all spare width, shows a blank header, cannot be edited, sized or
        // sorted, and opens the column menu when its header is right-clicked.
        _EmptyColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        _EmptyColumn.HeaderText = string.Empty;
        _EmptyColumn.ReadOnly = true;
        _EmptyColumn.Resizable = DataGridViewTriState.False;
        _EmptyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        _EmptyColumn.HeaderCell.ContextMenuStrip = _ColumnHeaderMenuStrip;
    }

    private void RemoveEmptyColumn()
    {
        if (_EmptyColumn.DataGridView == this)
        {
            Columns.Remove(_EmptyColumn);
        }
    }

    private void AddEmptyColumn()
    {
        if (_EmptyColumn.DataGridView != this)
        {
            Columns.Add(_EmptyColumn);
            // The column is moved to the last display position, so it sits after every real
            // column.
            _EmptyColumn.DisplayIndex = ColumnCount - 1;
        }
    }

    /// <summary>
    /// Shows the filler only when nothing else takes up spare width, that is, when the grid is not
    /// in Fill mode and no visible real column is set to Fill. Does nothing at design time.
    /// </summary>
    private void UpdateEmptyColumn()
    {
        if (DesignMode)
            return;
        bool FoundAutoFill = false;
        if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
        {
            foreach (DataGridViewColumn Column in Columns)
            {
                if (Column != _EmptyColumn && Column.Visible && Column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                {
                    FoundAutoFill = true;
                    break;
                }
            }
        }
        else
            FoundAutoFill = true;
        if (FoundAutoFill)
            RemoveEmptyColumn();
        else
            AddEmptyColumn();
    }

    protected override void OnAutoSizeColumnModeChanged(DataGridViewAutoSizeColumnModeEventArgs e)
    {
        UpdateEmptyColumn();
        base.OnAutoSizeColumnModeChanged(e);
    }

    protected override void OnAutoSizeColumnsModeChanged(DataGridViewAutoSizeColumnsModeEventArgs e)
    {
        base.OnAutoSizeColumnsModeChanged(e);
        UpdateEmptyColumn();
    }

    protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
    {
        base.OnColumnStateChanged(e);
        if (e.StateChanged == DataGridViewElementStates.Visible)
        {
            UpdateEmptyColumn();
            UpdateLastColumn();
        }
    }

    protected override void OnCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventArgs e)
    {
        // For header cells the method returns before calling base, so the event is not raised for
        // them.
        if (e.RowIndex < 0)
            return;
        base.OnCellContextMenuStripNeeded(e);
    }

    protected override void OnRowContextMenuStripNeeded(DataGridViewRowContextMenuStripNeededEventArgs e)
    {
        // The row menu is assigned before base raises the event, so subscribers can still replace
        // it.
        e.ContextMenuStrip = _RowsMenuStrip;
        base.OnRowContextMenuStripNeeded(e);
    }

    protected override void OnCurrentCellChanged(System.EventArgs e)
    {
        // Together with OnMouseDown, clicking an empty area clears both the current cell and the
        // selection.
        if (CurrentCell == null)
            ClearSelection();
        base.OnCurrentCellChanged(e);
    }

    protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.Focus();
            // A right-click on a cell that is not selected makes it current, so the row menu acts
            // on it. A right-click inside a multi-selection keeps that selection.
            if (e.RowIndex >= 0)
            {
                DataGridViewCell Cell = this[e.ColumnIndex, e.RowIndex];
                if (!Cell.Selected)
                    CurrentCell = Cell;
            }
        }
        base.OnCellMouseUp(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (!IsClearOnEmptyClick())
            return;
        HitTestInfo info = this.HitTest(e.X, e.Y);
        // A hit type of None means the click landed outside every cell and header.
        if (info.Type == DataGridViewHitTestType.None)
            CurrentCell = null;
    }

    protected override void SetSelectedRowCore(int rowIndex, bool selected)
    {
        // Row indexes out of range are ignored, so the base method never sees them.
        if (rowIndex < 0 || rowIndex >= RowCount)
            return;
        base.SetSelectedRowCore(rowIndex, selected);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // The drag check runs before the base handling. ArgumentOutOfRangeException from the base
        // mouse-move handling is swallowed.
        HandleDrag(e);
        try
        {
            base.OnMouseMove(e);
        }
        catch (ArgumentOutOfRangeException)
        {
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddCellPressHandler(CellPressHandler Handler)
    {
        MoveRowInitEvent += Handler;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveCellPressHandler(CellPressHandler Handler)
    {
        MoveRowInitEvent -= Handler;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddRowMoveHandler(RowMoveHandler Handler)
    {
        MoveRowDropEvent += Handler;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveRowMoveHandler(RowMoveHandler Handler)
    {
        MoveRowDropEvent -= Handler;
    }

    /// <summary>
    /// Non-left presses leave DraggingRow as it is. A press on a header row sets it to -1, which
    /// counts as no drag.
    /// </summary>
    private void SetDraggingRow(DataGridViewCellMouseEventArgs e)
    {
        if (!IsReorderEnabled())
        {
            DraggingRow = -1;
            return;
        }
        if (e.Button != System.Windows.Forms.MouseButtons.Left)
            return;
        CellPressEventArgs eCore = new CellPressEventArgs(e.ColumnIndex, e.RowIndex, e.X, e.Y);
        RaiseCellPress(eCore);
        if (eCore.IsSelectable())
        {
            DraggingRow = e.RowIndex;
            return;
        }
        DraggingRow = -1;
    }

    protected void RaiseCellPress(CellPressEventArgs e)
    {
        if (MoveRowInitEvent != null)
        {
            MoveRowInitEvent(this, e);
        }
    }

    private void ResetDraggingRow()
    {
        DraggingRow = -1;
    }

    /// <summary>
    /// DoDragDrop blocks until the drop or cancel. After that the drag state is reset, the scroll
    /// timer is stopped and the grid repainted to remove the drop line.
    /// </summary>
    private void HandleDrag(MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Left && DraggingRow >= 0)
        {
            DoDragDrop(Rows[DraggingRow], DragDropEffects.Move);
            DraggingRow = DragOverRow = -1;
            DragScrollTimer.Enabled = false;
            this.Refresh();
        }
    }

    protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
    {
        SetDraggingRow(e);
        base.OnCellMouseDown(e);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        // A double-click or a button release clears the pending drag, so a click without movement
        // never starts one later.
        ResetDraggingRow();
        base.OnMouseDoubleClick(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        ResetDraggingRow();
        base.OnMouseUp(e);
    }

    /// <summary>
    /// Returns a 3-pixel-high strip centred on the row's top border, or on the last row's bottom
    /// border for index RowCount. For example, a row with Top = 40 gives Y = 39 and height 3.
    /// </summary>
    private Rectangle GetDragFeedback(int RowIndex)
    {
        if (RowIndex == RowCount)
        {
            Rectangle rect = GetRowDisplayRectangle(RowIndex - 1, true);
            return new Rectangle(rect.Left, rect.Bottom - 1, rect.Width, 3);
        }
        else
        {
            Rectangle rect = GetRowDisplayRectangle(RowIndex, true);
            return new Rectangle(rect.Left, rect.Top - 1, rect.Width, 3);
        }
    }

    protected override void OnDragEnter(DragEventArgs e)
    {
        // Only rows from this same grid are accepted as a move. Any other data goes to the base
        // class.
        if (IsReorderEnabled() && e.Data.GetDataPresent(typeof(DataGridViewRow)))
        {
            DataGridViewRow row = (DataGridViewRow)(e.Data.GetData(typeof(DataGridViewRow)));
            if (row.DataGridView == this)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        else
        {
            base.OnDragEnter(e);
        }
    }

    protected override void OnDragOver(DragEventArgs e)
    {
        if (!IsReorderEnabled() || !e.Data.GetDataPresent(typeof(DataGridViewRow)))
        {
            base.OnDragOver(e);
            return;
        }

        DataGridViewRow dragRow = (DataGridViewRow)(e.Data.GetData(typeof(DataGridViewRow)));
        if (dragRow.DataGridView != this)
        {
            e.Effect = DragDropEffects.None;
            return;
        }

        Point locationOnGrid = this.PointToClient(new Point(e.X, e.Y));
        HitTestInfo hitTest = this.HitTest(locationOnGrid.X, locationOnGrid.Y);
        int row = hitTest.RowIndex;
        // A header hit gives row -1, which leads to no drop effect.
        if (hitTest.Type == DataGridViewHitTestType.None && RowCount > 0)
        {
            // Handle the situation where the mouse is under all rows; this enables dragging to end of grid
            Rectangle lastRow = GetRowDisplayRectangle(RowCount - 1, true);
            if (locationOnGrid.Y >= lastRow.Bottom && locationOnGrid.Y < (this.Height - 1))
                row = RowCount;
        }
        // When the target changes, both the old and the new strip are invalidated so OnPaint can
        // redraw the drop line.
        if (DragOverRow != row)
        {
            int oldDragOverRow = DragOverRow;
            DragOverRow = -1; //force hiding of feedback               
            if (oldDragOverRow >= 0)
                this.Invalidate(GetDragFeedback(oldDragOverRow));
            DragOverRow = row;
            if (DragOverRow >= 0)
                this.Invalidate(GetDragFeedback(DragOverRow));
        }
        if (DragOverRow >= 0)
        {
            HandleDragScroll(locationOnGrid);
            e.Effect = DragDropEffects.Move;
        }
        else
        {
            e.Effect = DragDropEffects.None;
        }
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
        if (!IsReorderEnabled() || !e.Data.GetDataPresent(typeof(DataGridViewRow)))
        {
            base.OnDragDrop(e);
            return;
        }

        DataGridViewRow row = (DataGridViewRow)(e.Data.GetData(typeof(DataGridViewRow)));
        if (row.DataGridView != this)
        {
            base.OnDragDrop(e);
            return;
        }

        // Example: dragging row 2 to insertion index 5 gives 4. Dropping at index 2 or 3 gives 2,
        // so nothing moves.
        int dropRow = DragOverRow;
        // Account for the moved row being removed before its new position
        if (row.Index < dropRow)
            --dropRow;

        if (dropRow < 0)
            return;

        DragOverRow = -1; // this supresses drag feedback
        if (dropRow == row.Index)
        {
            this.Refresh();
            return;
        }

        // The grid itself never moves the row. Drop handlers have to reorder the data, and
        // DragOverRow has already been reset before they run.
        if (MoveRowDropEvent != null)
        {
            MoveRowDropEvent(this, new RowMoveEventArgs(row, dropRow));
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        if (DragOverRow >= 0)
        {
            Rectangle rectangle = GetDragFeedback(DragOverRow);

            Pen pen = new Pen(Color.Black, 3);
            // The 3-pixel line is drawn one pixel below the strip's top, that is, along the row
            // boundary.
            e.Graphics.DrawLine(pen, rectangle.Left, rectangle.Top + 1, rectangle.Right, rectangle.Top + 1);
        }
    }

    /// <summary>
    /// The scroll zone is half the font height: just under the column headers, or at the bottom of
    /// the client area. For example, with Font.Height 16 the zone is 8 pixels. Outside both zones
    /// the timer stops.
    /// </summary>
    private void HandleDragScroll(Point locationOnGrid)
    {
        // Scroll if the mouse moves near the top or bottom edge
        if (locationOnGrid.Y <= GetColumnHeadersHeight() + (Font.Height / 2) && FirstDisplayedScrollingRowIndex > 0)
        {
            DragScrollSpeed = -1;
            DragScrollTimer.Enabled = true;
        }
        else if (locationOnGrid.Y >= (this.ClientSize.Height - (Font.Height / 2)) && FirstDisplayedScrollingRowIndex < (RowCount - 1))
        {
            DragScrollSpeed = 1;
            DragScrollTimer.Enabled = true;
        }
        else
            DragScrollTimer.Enabled = false;
    }
}
