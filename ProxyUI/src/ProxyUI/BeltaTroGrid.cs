/*
 * Extends the standard grid with column-visibility toggling, a filler column, gray disabled
 * rendering, a row action event and in-grid row drag-and-drop. Every real column's header shares
 * one context menu, which has a check item per column whose Tag is that column; unchecking an item
 * hides its column. A read-only filler column is kept last whenever no visible column fills the
 * width, and the last visible column is locked against resizing. Row dragging runs from cell mouse
 * down through mouse move into the drag events, which draw a divider and auto-scroll; on drop the
 * target index goes to DropRow handlers, and the grid itself moves nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace ProxyUI
{
    public class BeltaTroGrid : DataGridView
    {
        /// <summary>
        /// One menu shared by every header cell, including the filler's. Each item is a
        /// ToolStripMenuItem whose Tag is the column it toggles.
        /// </summary>
        private ContextMenuStrip headersMenu = new ContextMenuStrip();
        /// <summary>
        /// Returned for every data row by OnRowContextMenuStripNeeded; null leaves rows without a
        /// menu unless a handler sets one.
        /// </summary>
        private ContextMenuStrip rowsMenu;
        private bool dropSelectionOnRowsMiss = true;
        /// <summary>
        /// Filler column, added and removed only by CheckNeedShowEmptyColumn through AddEmptyColumn
        /// and RemoveEmptyColumn. The column handlers compare against it so it never gets a menu
        /// item of its own.
        /// </summary>
        private DataGridViewTextBoxColumn emptyColumn = new DataGridViewTextBoxColumn();

        public BeltaTroGrid()
        {
            // Field initializers have already created headersMenu, which InitEmptyColumn attaches
            // to the filler's header.
            InitEmptyColumn();

            DoubleBuffered = true;
            headersMenu.Opening += new CancelEventHandler(headersMenu_Opening);
            headersMenu.RenderMode = ToolStripRenderMode.System;
            // Written through base because the hiding ColumnHeadersHeightSizeMode below has only a
            // getter.
            base.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;


            // While a dragged row is held near the top or bottom edge, the timer scrolls one row
            // every 500 ms.
            autoScrollTimer.Interval = 500;
            autoScrollTimer.Tick += new EventHandler(autoScrollTimer_Tick);
        }

        /// <summary>
        /// Double click or Enter key on some cell
        /// </summary>
        public event DataGridViewRowEventHandler RowAction;

        /// <summary>
        /// Makes the protected DoubleBuffered setting public; the default of true matches what the
        /// constructor sets.
        /// </summary>
        [DefaultValue(true)]
        public bool DoubleBufered
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        /// <summary>
        /// Read by OnCreateControl, where the style snapshots are taken, and later by
        /// OnEnabledChanged and OnCellPainting.
        /// </summary>
        private bool grayOnDisable;
        [DefaultValue(false)]
        public bool GrayOnDisable
        {
            get { return grayOnDisable; }
            set { grayOnDisable = value; }
        }

        /// <summary>
        /// When true, a mouse press on grid area outside any cell or header clears the current cell
        /// and, through OnCurrentCellChanged, the selection.
        /// </summary>
        [DefaultValue(true)]
        public bool DropSelectionOnRowsMiss
        {
            get { return dropSelectionOnRowsMiss; }
            set { dropSelectionOnRowsMiss = value; }
        }

        [DefaultValue(null)]
        public ContextMenuStrip RowsContextMenu
        {
            get { return rowsMenu; }
            set { rowsMenu = value; }
        }

        /// <summary>
        /// Gates DragStart and the row handling in OnDragEnter, OnDragOver and OnDragDrop; when
        /// false, those events go straight to the base grid.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoDragDropRows { get; set; }

        /// <summary>
        /// Hidden and read-only so callers always see AutoSize; the real mode is changed only
        /// through base, by the constructor and InitHeaderStyles.
        /// </summary>
        [DefaultValue(DataGridViewColumnHeadersHeightSizeMode.AutoSize)]
        [Browsable(false)]
        [ReadOnly(true)]
        public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            get { return DataGridViewColumnHeadersHeightSizeMode.AutoSize; }
        }

        /// <summary>
        /// Drops the setter; header height comes from auto-sizing or from the value
        /// InitHeaderStyles freezes.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public new int ColumnHeadersHeight
        {
            get { return base.ColumnHeadersHeight; }
        }

        /// <summary>
        /// Still reports true after InitHeaderStyles has turned base visual styles off, because
        /// themed header drawing is then done by OnCellPainting.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public new bool EnableHeadersVisualStyles
        {
            get { return true; }
        }

        /// <summary>
        /// Styles are captured when the control is created, so they hold whatever default styles
        /// were set before then.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (GrayOnDisable)
            {
                InitHeaderStyles();
                InitCellsStyles();

                if (!Enabled)
                {
                    SetDisabledStyle();
                }
            }
        }

        private DataGridViewCellStyle columnHeaderDisabledStyle;
        private DataGridViewCellStyle columnHeaderEnabledStyle;

        /// <summary>
        /// Fixes the header height at its current auto-sized value and turns off built-in header
        /// visual styles, so that a gray ForeColor in the header style actually shows. The cost is
        /// that header backgrounds are no longer themed, which OnCellPainting restores.
        /// </summary>
        private void InitHeaderStyles()
        {
            // Read before the size mode changes; a header auto-sized to 23 px stays at 23 px once
            // resizing is disabled.
            int height = ColumnHeadersHeight;
            base.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            base.ColumnHeadersHeight = height;
            base.EnableHeadersVisualStyles = false;


            // Separate clones let SetEnabledStyle and SetDisabledStyle swap whole style objects
            // without either one changing the other.
            columnHeaderEnabledStyle = ColumnHeadersDefaultCellStyle.Clone();
            columnHeaderDisabledStyle = ColumnHeadersDefaultCellStyle.Clone();

            columnHeaderDisabledStyle.ForeColor = SystemColors.GrayText;
        }

        private DataGridViewCellStyle cellDisabledStyle;
        private DataGridViewCellStyle cellEnabledStyle;

        private DataGridViewCellStyle alternatingCellDisabledStyle;
        private DataGridViewCellStyle alternatingCellEnabledStyle;

        private void InitCellsStyles()
        {
            // The enabled copies equal the current defaults; the disabled copies differ only in
            // the gray colours set below.
            cellEnabledStyle = RowsDefaultCellStyle.Clone();
            cellDisabledStyle = RowsDefaultCellStyle.Clone();

            alternatingCellEnabledStyle = AlternatingRowsDefaultCellStyle.Clone();
            alternatingCellDisabledStyle = AlternatingRowsDefaultCellStyle.Clone();


            // SelectionForeColor is also grayed so selected cells don't keep their normal
            // highlight text colour while disabled.
            cellDisabledStyle.ForeColor = SystemColors.GrayText;
            cellDisabledStyle.SelectionForeColor = SystemColors.GrayText;

            alternatingCellDisabledStyle.ForeColor = SystemColors.GrayText;
            alternatingCellDisabledStyle.SelectionForeColor = SystemColors.GrayText;
        }

        /// <summary>
        /// Swaps the captured style sets on every Enabled change, but only when gray-on-disable was
        /// set, since only then were they captured.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (GrayOnDisable)
            {
                if (Enabled)
                {
                    SetEnabledStyle();
                }
                else
                {
                    SetDisabledStyle();
                }
            }
        }

        private void SetDisabledStyle()
        {
            ColumnHeadersDefaultCellStyle = columnHeaderDisabledStyle;
            RowsDefaultCellStyle = cellDisabledStyle;
            AlternatingRowsDefaultCellStyle = alternatingCellDisabledStyle;
        }

        private void SetEnabledStyle()
        {
            ColumnHeadersDefaultCellStyle = columnHeaderEnabledStyle;
            RowsDefaultCellStyle = cellEnabledStyle;
            AlternatingRowsDefaultCellStyle = alternatingCellEnabledStyle;
        }

        /// <summary>
        /// With gray-on-disable, draws column header cells itself (the top-left corner cell has
        /// column index -1 and is left alone). It paints the border, then the themed header
        /// background, Hot when the mouse is over a sortable header, then the content using the
        /// current header style's colours. Marking the event handled stops the flat default header
        /// drawing that EnableHeadersVisualStyles = false would otherwise produce.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            // A CellPainting subscriber reached through base may already have drawn the cell.
            if (e.Handled)
                return;

            if (e.RowIndex < 0 && e.ColumnIndex >= 0 && grayOnDisable)
            {
                DataGridViewColumn col = Columns[e.ColumnIndex];

                // Without themes the plain style background is used, so the gray text still
                // applies.
                if (VisualStyleRenderer.IsSupported && VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.Item.Normal))
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                    VisualStyleRenderer renderer = null;
                    // Header cells have row index -1, so a match means the mouse is over this
                    // column's header.
                    if (!hotCellAddress.IsEmpty &&
                        col.SortMode != DataGridViewColumnSortMode.NotSortable &&
                       hotCellAddress.X == e.ColumnIndex && hotCellAddress.Y == e.RowIndex)
                    {
                        renderer = new VisualStyleRenderer(VisualStyleElement.Header.Item.Hot);
                    }
                    else
                    {
                        renderer = new VisualStyleRenderer(VisualStyleElement.Header.Item.Normal);
                    }
                    // The background height comes from the clip bounds minus one pixel rather than
                    // from the cell height.
                    renderer.DrawBackground(e.Graphics,
                        new Rectangle(e.CellBounds.Location,
                        new Size(e.CellBounds.Width, e.ClipBounds.Height - 1)));
                }
                else
                    e.PaintBackground(e.CellBounds, false);

                e.PaintContent(e.CellBounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Column index in X and row index in Y of the cell under the mouse; a default Point marks
        /// no hot cell.
        /// </summary>
        private Point hotCellAddress;

        /// <summary>
        /// Repaints the cell being left so its Hot background is removed, then clears the address.
        /// </summary>
        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            SafeInvalidateCell(hotCellAddress);
            hotCellAddress = new Point();
        }

        /// <summary>
        /// Moving from the header of column 2 (2,-1) to that of column 3 (3,-1) repaints both
        /// cells, so the Hot look moves with the mouse.
        /// </summary>
        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);

            Point prevHotCell = hotCellAddress;
            hotCellAddress.X = e.ColumnIndex;
            hotCellAddress.Y = e.RowIndex;

            if (hotCellAddress.X != prevHotCell.X || hotCellAddress.Y != prevHotCell.Y)
            {
                SafeInvalidateCell(prevHotCell);
                SafeInvalidateCell(hotCellAddress);
            }
        }


        /// <summary>
        /// Only upper bounds are checked, so row -1 (headers) passes and is repainted. Addresses
        /// left over after columns or rows were removed are skipped.
        /// </summary>
        private void SafeInvalidateCell(Point address)
        {
            if (!address.IsEmpty && address.X < ColumnCount && address.Y < RowCount)
            {
                InvalidateCell(address.X, address.Y);
            }
        }

        /// <summary>
        /// Enter raises RowAction for the current row, if there is one. The key is marked handled
        /// whether or not a row was current, and then still goes to the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CurrentRow != null)
                {
                    OnRowAction(new DataGridViewRowEventArgs(CurrentRow));
                }
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Header double-clicks (row -1) are ignored. The event carries CurrentRow, as it stands
        /// after base processing, rather than the row at e.RowIndex.
        /// </summary>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);

            if (e.RowIndex >= 0)
            {
                OnRowAction(new DataGridViewRowEventArgs(CurrentRow));
            }
        }

        protected virtual void OnRowAction(DataGridViewRowEventArgs e)
        {
            if (RowAction != null)
            {
                RowAction(this, e);
            }
        }

        /// <summary>
        /// Each real column gets an unchecked-by-default, check-on-click menu item, and its header
        /// gets the shared menu; item text is filled in when the menu opens.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            if (e.Column != emptyColumn)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                e.Column.HeaderCell.ContextMenuStrip = headersMenu;
                item.Tag = e.Column;
                item.CheckOnClick = true;

                item.CheckedChanged += new EventHandler(headersContextItem_CheckedChanged);
                headersMenu.Items.Add(item);

                // Removing the filler and then deciding again keeps it last: with A and the filler
                // present, adding B gives A, filler, B, which becomes A, B, filler.
                RemoveEmptyColumn();
                CheckNeedShowEmptyColumn();
            }

            LastColumnStateUpdate();
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Removing a real column deletes its menu item and re-checks whether the filler is needed;
        /// removing the filler itself only updates the last-column lock.
        /// </summary>
        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            if (e.Column != emptyColumn)
            {
                foreach (ToolStripItem item in headersMenu.Items)
                {
                    if (item.Tag == e.Column)
                    {
                        // The loop stops right after Remove, because going on with the foreach
                        // over the changed collection would throw.
                        headersMenu.Items.Remove(item);
                        break;
                    }
                }
                CheckNeedShowEmptyColumn();
            }
            LastColumnStateUpdate();
            base.OnColumnRemoved(e);
        }

        /// <summary>
        /// Hiding a column is refused when it would leave no real column on screen; setting Checked
        /// back to true re-enters this handler, and both passes end with the column visible.
        /// </summary>
        private void headersContextItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            DataGridViewColumn col = item.Tag as DataGridViewColumn;
            if (!item.Checked)
            {
                // Counts fully displayed columns. With the filler shown, a count of 2 means one
                // real column plus the filler, so unchecking that column is reverted.
                int visibleCount = DisplayedColumnCount(true);
                // The filler counts only when it is actually in a grid.
                bool emptyColVisible = emptyColumn.Visible && emptyColumn.DataGridView != null;
                if (emptyColVisible && visibleCount <= 2 ||
                    !emptyColVisible && visibleCount <= 1)
                {
                    item.Checked = true;
                }
            }
            col.Visible = item.Checked;
        }

        /// <summary>
        /// Refreshes every item from its column just before the menu shows. Text comes from
        /// ToolTipText, falling back to HeaderText. Setting Checked raises CheckedChanged, which
        /// writes the same visibility back to the column.
        /// </summary>
        private void headersMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The cast in foreach works because items are added to headersMenu only in
            // OnColumnAdded, as ToolStripMenuItems.
            foreach (ToolStripMenuItem item in headersMenu.Items)
            {
                DataGridViewColumn col = item.Tag as DataGridViewColumn;
                item.Text = col.ToolTipText;
                item.Checked = col.Visible;
                // Trim means whitespace-only tooltips also fall back to the header text.
                if (item.Text.Trim() == "")
                {
                    item.Text = col.HeaderText;
                }

                if (item.Text.Trim() == "")
                {
                    // Columns with neither tooltip nor header text have no label, so their items
                    // are hidden.
                    item.Visible = false;
                }
            }
        }

        /// <summary>
        /// Which column is currently locked as last, and whether it was resizable before being
        /// locked, so the lock can be undone when another column becomes last.
        /// </summary>
        private bool lastColumnIsResizable = false;
        private DataGridViewColumn lastColumn = null;

        /// <summary>
        /// Locks resizing on the last visible column in display order and releases the one locked
        /// before. With visible A and B, both resizable, B is locked; hiding B makes A last, sets B
        /// back to True and locks A.
        /// </summary>
        private void LastColumnStateUpdate()
        {
            // Skipped in design mode, leaving columns' Resizable as set there.
            if (DesignMode)
                return;

            DataGridViewColumn col = Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (col == lastColumn)
                return;

            // Restores to True rather than to the earlier value, so a column that was NotSet comes
            // back as True.
            if (lastColumnIsResizable && lastColumn != null)
            {
                lastColumn.Resizable = DataGridViewTriState.True;
            }

            lastColumn = col;
            if (col != null)
            {
                // When the filler is last it is already False, so nothing is restored when it
                // stops being last.
                lastColumnIsResizable = col.Resizable != DataGridViewTriState.False;
                col.Resizable = DataGridViewTriState.False;
            }
            else
            {
                lastColumnIsResizable = false;
            }
        }

        /// <summary>
        /// The filler takes any width left over, and can't be edited, resized or sorted. Its header
        /// shares headersMenu, so right-clicking the blank area still lists the columns.
        /// </summary>
        private void InitEmptyColumn()
        {
            emptyColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            emptyColumn.HeaderText = "";
            emptyColumn.ReadOnly = true;
            emptyColumn.Resizable = DataGridViewTriState.False;
            emptyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;


            emptyColumn.HeaderCell.ContextMenuStrip = headersMenu;
        }

        /// <summary>
        /// Checking ownership makes removal a no-op when the filler isn't in this grid.
        /// </summary>
        private void RemoveEmptyColumn()
        {
            if (emptyColumn.DataGridView == this)
            {
                Columns.Remove(emptyColumn);
            }
        }

        /// <summary>
        /// Adding is likewise a no-op when the filler is already present. DisplayIndex is then
        /// forced to the end, so it sits rightmost even if other columns were reordered.
        /// </summary>
        private void AddEmptyColumn()
        {
            if (emptyColumn.DataGridView != this)
            {
                Columns.Add(emptyColumn);
                emptyColumn.DisplayIndex = ColumnCount - 1;
            }
        }

        /// <summary>
        /// Checks that grid shoul show empty columns.
        /// Grid always should contain at least one column,
        /// colls not just with same size as itself,
        /// so that end user will have a reserve column for stretching
        /// Usually it allowed to user, but
        /// if user losts thin column ( with small fringe allowed to stretch),
        /// user will not able to make previous column smaller or bigger,
        /// because there are no column for safe
        /// Code is a bit too complicated, ain't it?
        /// </summary>
        private void CheckNeedShowEmptyColumn()
        {
            // Design mode is skipped, so the filler is never added in the designer.
            if (DesignMode)
                return;

            // The filler is needed only when nothing else fills the width. With
            // AutoSizeColumnsMode None, A set to None and B to Fill, B fills and the filler goes;
            // hiding B triggers this check again and brings the filler back.
            bool anyFill = false;
            if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill)
            {
                foreach (DataGridViewColumn col in Columns)
                {
                    if (col != emptyColumn && col.Visible && col.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                    {
                        anyFill = true;
                        break;
                    }
                }
            }
            else
            {
                // A grid-wide Fill mode sizes every column to fill, so no filler is needed.
                anyFill = true;
            }

            if (anyFill)
            {
                RemoveEmptyColumn();
            }
            else
            {
                AddEmptyColumn();
            }
        }

        /// <summary>
        /// A single column's AutoSizeMode changing to or from Fill can change whether the filler is
        /// needed.
        /// </summary>
        protected override void OnAutoSizeColumnModeChanged(DataGridViewAutoSizeColumnModeEventArgs e)
        {
            CheckNeedShowEmptyColumn();
            base.OnAutoSizeColumnModeChanged(e);
        }

        protected override void OnAutoSizeColumnsModeChanged(DataGridViewAutoSizeColumnsModeEventArgs e)
        {
            base.OnAutoSizeColumnsModeChanged(e);
            CheckNeedShowEmptyColumn();
        }

        /// <summary>
        /// Only visibility changes matter here: hiding or showing a column can change both the
        /// filler's presence and which column is last.
        /// </summary>
        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);
            if (e.StateChanged == DataGridViewElementStates.Visible)
            {
                CheckNeedShowEmptyColumn();
                LastColumnStateUpdate();
            }
        }

        /// <summary>
        /// Header cells return before base, so CellContextMenuStripNeeded is not raised for them;
        /// their menus are attached directly to the header cells.
        /// </summary>
        protected override void OnCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex < 0)
                return; // headers context menu is already attached to cells
            base.OnCellContextMenuStripNeeded(e);
        }

        /// <summary>
        /// The rows menu is assigned before base raises RowContextMenuStripNeeded, so handlers of
        /// that event can still replace it.
        /// </summary>
        protected override void OnRowContextMenuStripNeeded(DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            e.ContextMenuStrip = rowsMenu;
            base.OnRowContextMenuStripNeeded(e);
        }

        /// <summary>
        /// If there are no sensible focus select a nothing
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // A null current cell, for example from a press outside any cell in OnMouseDown, also
            // clears the selection.
            if (CurrentCell == null)
                ClearSelection();

            base.OnCurrentCellChanged(e);
        }

        /// <summary>
        /// A right-click focuses the grid and moves the current cell to the clicked cell, unless
        /// that cell is already selected. This keeps a multi-selection intact when right-clicking
        /// inside it. Right-clicking a header only focuses the grid.
        /// </summary>
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Focus();
                if (e.RowIndex >= 0)
                {
                    DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
                    if (!cell.Selected)
                        CurrentCell = cell;
                }
            }


            base.OnCellMouseUp(e);
        }

        /// <summary>
        /// detecting rows miss
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!DropSelectionOnRowsMiss)
                return;

            // HitTest returns None for blank area, such as below the last row; headers, cells and
            // scroll bars give other types and leave the selection alone.
            DataGridViewHitTestType ht = HitTest(e.X, e.Y).Type;
            if (ht == DataGridViewHitTestType.None)
            {
                CurrentCell = null;
            }
        }

        /// <summary>
        /// Prevent invalid index
        /// see http://social.msdn.microsoft.com/forums/en-US/winforms/thread/b17c3d8e-ee74-42ae-9cb3-15fdb9f8ac17/#b5c22d6f-256c-40f2-a622-feb9f7d19b07
        /// </summary>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // Indexes outside 0..RowCount-1 are ignored instead of being passed to base.
            if (rowIndex < 0 || rowIndex >= RowCount)
                return;
            base.SetSelectedRowCore(rowIndex, selected);
        }

        /// <summary>
        /// DragMove runs first; once it starts a drag, DoDragDrop blocks until the drop ends, and
        /// only then does base mouse-move handling run. ArgumentOutOfRangeException from base is
        /// swallowed.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            DragMove(e);

            try
            {
                // work around bug at
                // http://social.msdn.microsoft.com/Forums/en-US/winforms/thread/8c10d303-4909-497a-8c39-fe973f6d5723/
                base.OnMouseMove(e);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }





        #region Drag&Drop

        /// <summary>
        /// AllowDrag lets handlers veto a row drag at mouse press. DropRow reports a completed drop
        /// with the row and its target index; OnDragDrop only reports, and moving the row is left
        /// to DropRow handlers.
        /// </summary>
        public event AllowDragEventHandler AllowDrag;
        public event DropRowEventHandler DropRow;

        public delegate void AllowDragEventHandler(object sender, AllowDragEventArgs e);
        public delegate void DropRowEventHandler(object sender, DropRowEventArgs e);

        /// <summary>
        /// Carries the pressed cell and the mouse position within that cell. AllowDrag starts out
        /// true, so with no handler every row press may start a drag.
        /// </summary>
        public class AllowDragEventArgs : EventArgs
        {

            public AllowDragEventArgs(int columnIndex, int rowIndex, int x, int y)
            {
                this.columnIndex = columnIndex;
                this.rowIndex = rowIndex;

                this.x = x;
                this.y = y;

                AllowDrag = true;
            }

            private int columnIndex;
            public int ColumntIndex
            {
                get { return columnIndex; }
            }

            private int rowIndex;
            public int RowIndex
            {
                get { return rowIndex; }
            }

            private int x;
            public int X
            {
                get { return x; }
            }

            private int y;
            public int Y
            {
                get { return y; }
            }

            public bool AllowDrag { get; set; }

        }

        /// <summary>
        /// NewRowIndex is the index the row should have after being taken out of its old place, as
        /// computed in OnDragDrop.
        /// </summary>
        public class DropRowEventArgs : EventArgs
        {
            public DropRowEventArgs(DataGridViewRow row, int newRowIndex)
            {
                this.row = row;
                this.newRowIndex = newRowIndex;
            }

            private DataGridViewRow row;
            public DataGridViewRow Row
            {
                get { return row; }
            }

            private int newRowIndex;
            public int NewRowIndex
            {
                get { return newRowIndex; }
            }
        }

        // -1 if no row is being dragged
        private int startDragRowIndex = -1;

        // row (divider actually) over which drag was (possibly to be canceled)
        // -1 if no row is being dragged avoer divider
        private int currentDragRowIndex = -1;

        /// <summary>
        /// Called on every cell press. A press on a header has row index -1, so even an allowed
        /// drag leaves startDragRowIndex at -1 and DragMove does nothing.
        /// </summary>
        private void DragStart(DataGridViewCellMouseEventArgs e)
        {
            if (!AutoDragDropRows)
            {
                startDragRowIndex = -1;
                return;
            }

            // Other buttons leave the earlier state untouched; OnMouseUp clears it anyway.
            if (e.Button != MouseButtons.Left)
                return;

            AllowDragEventArgs dargE = new AllowDragEventArgs(e.ColumnIndex, e.RowIndex, e.X, e.Y);
            OnAllowDrag(dargE);

            if (dargE.AllowDrag)
            {
                startDragRowIndex = e.RowIndex;
            }
            else
            {
                startDragRowIndex = -1;
            }
        }

        protected virtual void OnAllowDrag(AllowDragEventArgs e)
        {
            if (AllowDrag != null)
            {
                AllowDrag(this, e);
            }
        }

        /// <summary>
        /// Called on mouse up and double click, so a press that ends without moving never starts a
        /// drag later.
        /// </summary>
        private void ClearDrag()
        {
            startDragRowIndex = -1;
        }

        /// <summary>
        /// The first move with the left button held after an accepted press starts the drag. The
        /// dragged DataGridViewRow itself is the drag data, which the drag handlers check.
        /// </summary>
        private void DragMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && startDragRowIndex >= 0)
            {
                DoDragDrop(Rows[startDragRowIndex], DragDropEffects.Move);

                // Drag complette even if it finished outside this grid
                startDragRowIndex = currentDragRowIndex = -1;
                // The timer is stopped here because DetectAutoScroll may have left it running when
                // the drag ended.
                autoScrollTimer.Enabled = false;

                // i dont know why but without this refresh sometimed we see wrongs rows selections
                // because runtime not refreshed grid on mouse up inside base.OnMouseUp
                // *  !  * This happens a) on Vista b) when row ws dragged alower but dropped erlower c) after second of third drag *  !  *
                Refresh();
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Drag state is decided before base handles the press.
            DragStart(e);
            base.OnCellMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ClearDrag();
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ClearDrag();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Returns a strip 3 pixels high centred on the row's top border, or for row == RowCount on
        /// the last row's bottom border. A row whose top is at y=60 gives y 59..61; a last row
        /// ending at 100 gives 99..101. Row == RowCount requires at least one row.
        /// </summary>
        private Rectangle GetDividerRect(int row)
        {
            Rectangle prevRect;
            if (row == RowCount)
            {
                prevRect = GetRowDisplayRectangle(row - 1, true);
                return new Rectangle(prevRect.Left, prevRect.Bottom - 1, prevRect.Width, 3);
            }
            else
            {
                Rectangle rect = GetRowDisplayRectangle(row, true);
                return new Rectangle(rect.Left, rect.Top - 1, rect.Width, 3);
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // Only rows belonging to this grid are accepted; rows from another grid are refused
            // and other data goes to base.
            if (AutoDragDropRows && e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                DataGridViewRow row = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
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

        /// <summary>
        /// Picks the divider under the pointer: index n means above row n, RowCount means below the
        /// last row, and -1 (headers or outside) means no drop. It repaints the old and new divider
        /// strips when the target changes, and sets the drop effect.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            if (!AutoDragDropRows || !e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                base.OnDragOver(e);
                return;
            }

            DataGridViewRow dragRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
            if (dragRow.DataGridView != this)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Drag coordinates are in screen space and must be converted before hit testing.
            Point clientPoint = PointToClient(new Point(e.X, e.Y));
            HitTestInfo hitTest = HitTest(clientPoint.X, clientPoint.Y);
            // Hitting a cell or row header gives that row, so the divider drawn is the one above
            // it.
            int targetRow = hitTest.RowIndex;

            if (hitTest.Type == DataGridViewHitTestType.None && RowCount > 0)
            {
                // With no rows, RowCount - 1 would be -1, so an empty grid is skipped here.
                Rectangle lastRowRect = GetRowDisplayRectangle(RowCount - 1, true);
                // Only blank space below the last row, down to just above the bottom edge, counts
                // as the final divider.
                if (clientPoint.Y >= lastRowRect.Bottom && clientPoint.Y < Height - 1)
                    targetRow = RowCount;       // over divider past last row
            }

            if (currentDragRowIndex != targetRow)
            {
                int prev = currentDragRowIndex;
                currentDragRowIndex = -1;   // so own Refrsh call now will not draw divider
                if (prev >= 0)
                {
                    // Only the strips are invalidated, so OnPaint redraws just the old and new
                    // divider areas.
                    Invalidate(GetDividerRect(prev));
                }

                currentDragRowIndex = targetRow;
                if (currentDragRowIndex >= 0)
                    Invalidate(GetDividerRect(currentDragRowIndex));
            }

            // Auto-scroll is checked only while a valid divider is targeted.
            if (currentDragRowIndex >= 0)
            {
                DetectAutoScroll(clientPoint);
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }



        /// <summary>
        /// Turns the target divider into the dragged row's final index. Dividers below the row
        /// shift up by one once it is taken out. With three rows, dropping row 0 on divider 2 gives
        /// index 1, and dropping row 2 on divider 0 gives 0. Dropping row 1 on divider 1 or 2 gives
        /// 1, its own index, so nothing moves.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {

            // Non-row data, or any data when row dragging is off, gets default handling.
            if (!AutoDragDropRows || !e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                base.OnDragDrop(e);
                return;
            }
            DataGridViewRow row = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
            if (row.DataGridView != this)
            {
                base.OnDragDrop(e);
                return;
            }

            /*
               Row                     0                   1               2                   // indexes on drop
             dragged  divider  0              divider   1              divider   2              divider    moved row new index      drop param   
             |         |                     |          |                     |         |                   |
             V         V                     V          V                     V         V                   V
            ------------------------------------------------------------------------------                  ----------
            |  row 0  |      1 (newIndex)   |   row 1  |       moves to       |  row 2  |  currentDragIndex |  row 2   |
            ------------------------------------------------------------------------------                  -----------
            |  row 1  |      2 (not change) |   row 2  |    currentDragIndex  |  row 3  |  currentDragIndex |  row 2   |       ->
            |  row 2  |      1 (newIndex)   |   row 0  |       -              |  row 3  |  currentDragIndex |  row 0   |
            ------------------------------------------------------------------------------                   ----------
                               !
                               +-- among divders only divider 0 is above curren rw it will not be changed during mowing


            */

            int endIndex = currentDragRowIndex;
            // Dragging row 0 to the divider past the last of three rows (3) gives 2, the last
            // index.
            if (row.Index < endIndex)
                endIndex--;

            if (endIndex < 0)
            {
                // disabled drop
                return;
            }

            // Cleared before any repaint so OnPaint stops drawing the divider.
            currentDragRowIndex = -1;

            if (endIndex == row.Index)
            {
                // no actual movemen, but we still need to unselect divider
                Refresh();
                return;
            }

            // Raised only when the index actually changes; without a handler the drop has no
            // effect beyond clearing the divider.
            if (DropRow != null)
            {
                DropRow(this, new DropRowEventArgs(row, endIndex));
            }
        }

        /// <summary>
        /// Plot divider if currenlty is dragged
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting after base puts the divider line over the rows.
            base.OnPaint(e);

            if (currentDragRowIndex >= 0)
            {
                // for uncocumented (hard to predict) reason previsious 
                // and next rows will be not invalidated on the boarders with current row
                // probably since this dragging code disabled preing mouse holded down a long time by OnMouseMove override
                Rectangle rect = GetDividerRect(currentDragRowIndex);
                // A 3-pixel black line along the strip's middle row, rect.Top + 1, which is the
                // row border itself.
                Pen pen = new Pen(Color.Black, 3);
                e.Graphics.DrawLine(pen, rect.Left, rect.Top + 1, rect.Right, rect.Top + 1);
            }
        }

        /// <summary>
        /// This resolves to the Windows Forms timer, whose Tick runs on the UI thread, so scrolling
        /// the grid from it is on the right thread.
        /// </summary>
        private Timer autoScrollTimer = new Timer();
        /// <summary>
        /// Scroll step applied on each tick: -1 scrolls up, 1 down, as set by DetectAutoScroll.
        /// </summary>
        private int autoScrollDirection = 0;

        // 1 is down -1 is up
        private void DetectAutoScroll(Point position)
        {
            // The edge zones are half a font height deep. With 23 px headers and a 13 px font, y ≤
            // 29 scrolls up, provided rows are hidden above; in a 200 px client area, y ≥ 194
            // scrolls down while the first shown row is not the last one.
            if (position.Y <= ColumnHeadersHeight + Font.Height / 2 && FirstDisplayedScrollingRowIndex > 0)
            {
                autoScrollDirection = -1;
                autoScrollTimer.Enabled = true;
            }
            else
                if (position.Y >= ClientSize.Height - Font.Height / 2 && FirstDisplayedScrollingRowIndex < (RowCount - 1))
                {
                    autoScrollDirection = 1;
                    autoScrollTimer.Enabled = true;
                }
                else
                {
                    autoScrollTimer.Enabled = false;
                }
        }

        private void autoScrollTimer_Tick(object sender, EventArgs e)
        {
            // Stops upward scrolling at the first row while the timer keeps running.
            if (autoScrollDirection < 0 && FirstDisplayedScrollingRowIndex == 0)
                return;

            // Scrolls one row per tick, two rows a second at the 500 ms interval.
            FirstDisplayedScrollingRowIndex += autoScrollDirection;
        }
        #endregion
    }
}
