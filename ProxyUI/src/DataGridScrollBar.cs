/*
 * Overlays a vertical scroll bar on a DataGridView's right edge and keeps the two in step,
 * measuring position in pixels. SetGrid moves the event handlers to the new grid and, when needed,
 * moves the bar into the grid's container. Moving, resizing, row changes and binding completion on
 * the grid all call UpdateScrollBar, which recomputes range, visibility and placement. Scrolling
 * the bar sets the grid's first displayed row, and the grid's own Scroll event writes its offset
 * back into Value.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;

internal sealed class DataGridScrollBar : VScrollBar
{
    private DataGridView _boundGrid;

    // constructors /////////////////////
    public DataGridScrollBar()
    {
        DoubleBuffered = true;
    }

    // methods //////////////////////////
    public DataGridView Grid()
    {
        return _boundGrid;
    }

    public void SetGrid(DataGridView grid)
    {
        // Rebinding the same grid returns early, so its handlers are never subscribed twice.
        if(_boundGrid == grid)
            return;

        if(_boundGrid != null)
        {
            _boundGrid.LocationChanged      -= OnLocationChanged;
            _boundGrid.Resize               -= OnGridResize;
            _boundGrid.RowsAdded            -= OnRowsAdded;
            _boundGrid.RowsRemoved          -= OnRowsRemoved;
            _boundGrid.DataBindingComplete  -= OnDataBindingComplete;
            _boundGrid.Scroll               -= OnScroll;
        }

        _boundGrid = grid;

        if(_boundGrid != null)
        {
            // The bar moves into the grid's container only when both have a parent and the parents
            // differ; the grid goes to the back and the bar to the front so the bar is drawn over
            // it.
            if(Parent != _boundGrid.Parent && _boundGrid.Parent != null && Parent != null)
            {
                Parent.Controls.Remove(this);
                _boundGrid.Parent.Controls.Add(this);
                _boundGrid.SendToBack();
                BringToFront();
            }

            _boundGrid.LocationChanged      += OnLocationChanged;
            _boundGrid.Resize               += OnGridResize;
            _boundGrid.RowsAdded            += OnRowsAdded;
            _boundGrid.RowsRemoved          += OnRowsRemoved;
            _boundGrid.DataBindingComplete  += OnDataBindingComplete;
            _boundGrid.Scroll               += OnScroll;

            UpdateScrollBar();
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        // Also handles a bar whose parent was still null during SetGrid, which SetGrid then left
        // where it was.
        if(_boundGrid != null && Parent != _boundGrid.Parent && _boundGrid.Parent != null)
        {
            _boundGrid.Parent.Controls.Add(this);
            BringToFront();
        }

        AdjustSize();
    }

    private float GetZoomFactor()
    {
        Graphics g = CreateGraphics();
        // This is the screen DPI relative to 96; at 144 DPI it is 1.5.
        float result = g.DpiX / 96f;
        g.Dispose();

        return result;
    }

    private void AdjustSize()
    {
        // Scales whatever the width currently is: 17 at factor 1.5 becomes 25 after truncation.
        Width = (int) (Width * GetZoomFactor());
    }

    public void UpdateScrollBar()
    {
        // Every path dereferences the grid, so a grid must be bound before this is called; in the
        // designer only the placement is updated.
        if(DesignMode)
        {
            Top = _boundGrid.Top + 1;
            Left = _boundGrid.ClientRectangle.Right - Width - 1;
            Height = _boundGrid.Height - 2;
            return;
        }

        if((_boundGrid.ScrollBars & ScrollBars.Vertical) != ScrollBars.Vertical)
        {
            Visible = false;
            return;
        }

        bool oldVisibility = Visible;
        int totalRowsHeight = _boundGrid.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
        int displayedRowsCount = _boundGrid.DisplayedRowCount(false);
        int totalPixels = _boundGrid.ClientSize.Height - _boundGrid.ColumnHeadersHeight - 4;

        // The bar is shown only when not every row fits on screen and the grid has a displayed
        // cell.
        Visible = _boundGrid.RowCount > displayedRowsCount &&
                  _boundGrid.FirstDisplayedCell != null;

        SmallChange = _boundGrid.RowTemplate.Height;
        // One page is the client height below the column headers minus 4, clamped at zero; the
        // range runs from 0 to the summed height of the visible rows.
        LargeChange = totalPixels >= 0 ? totalPixels : 0;
        Maximum     = totalRowsHeight;
        Minimum     = 0;
        
        // Value is copied from the grid only when the bar turns visible; after that, the grid's
        // Scroll event keeps it current.
        if(oldVisibility != Visible && Visible)
            Value = _boundGrid.VerticalScrollingOffset;

        Top = _boundGrid.Top + 1;
        Left = _boundGrid.ClientRectangle.Right - Width - 1;
        Height = _boundGrid.Height - 2;
    }

    private int ConvertValueToRowIndex(int scrollBarValue)
    {
        // Rounds up by the template row height. With a height of 22, value 0 gives row 0, value 22
        // gives row 1, and value 30 gives (30 + 21) / 22 = 2.
        return (scrollBarValue + _boundGrid.RowTemplate.Height - 1) / _boundGrid.RowTemplate.Height;
    }

    protected override void OnScroll(ScrollEventArgs se)
    {
        base.OnScroll(se);

        int newIndex = ConvertValueToRowIndex(se.NewValue);
        // A value that maps past the last row restores the old value and leaves the grid
        // unscrolled.
        if(newIndex >= _boundGrid.RowCount)
        {
            se.NewValue = se.OldValue; // do not set value if we are exceed bound
            return;
        }
        _boundGrid.FirstDisplayedScrollingRowIndex = newIndex;
    }

    private void OnScroll(object sender, ScrollEventArgs e)
    {
        Value = _boundGrid.VerticalScrollingOffset;
    }

    private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
        UpdateScrollBar();
    }

    private void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
        // Only unbound grids update on each row change; bound grids update once, on
        // DataBindingComplete.
        if(_boundGrid.DataSource == null)
            UpdateScrollBar();
    }

    private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        if(_boundGrid.DataSource == null)
            UpdateScrollBar();
    }

    private void OnGridResize(object sender, System.EventArgs e)
    {
        UpdateScrollBar();
    }

    private void OnLocationChanged(object sender, System.EventArgs e)
    {
        UpdateScrollBar();
    }
}
