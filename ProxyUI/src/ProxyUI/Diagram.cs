/*
 * Plots scrolling line graphs on a black control, one line per DiagramColumn, with the newest
 * value at the right edge. The paint handler scans each column's recent values for the largest one
 * and derives one vertical scale shared by all lines. It then draws the axes and two guide lines,
 * passes each column to DrawColumn, and labels the guides with rates. Columns live in a list that
 * AddColumn and RemoveColumn edit, and a resize forces a repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace ProxyUI
{
    /// <summary>
    /// Summary description for Diagram.
    /// </summary>
    public class Diagram : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        const int OffsetAxisX = 8;
        const int OffsetAxisY = 8;
        const int OffsetTopBorder = 8;
        const int StepWidth = 3;

        List<DiagramColumn> columns = new List<DiagramColumn>();

        public Diagram()
        {
            InitializeComponent();
        }

        private void Diagram_Paint(object sender, PaintEventArgs e)
        {

            // In the designer nothing is painted beyond the background.
            if (DesignMode)
            {
                return;
            }

            decimal MaxYaxix = 0;

            // Find maximum
            int dots_count = (Width - OffsetAxisX) / StepWidth;
            foreach (DiagramColumn column in columns)
            {
                // Only the last dots_count + 4 values count toward the maximum, so values that
                // scrolled off the left no longer stretch the scale. For example, a width of 177
                // gives (177-8)/3 = 56 dots, so with 100 values the scan starts at index 40.
                int start = Math.Max(0, column.Values.Count - (dots_count + 4));
                for (int i = column.Values.Count - 1; i >= start; i--)
                {
                    MaxYaxix = Math.Max(MaxYaxix, column.Values[i]);
                }
            }

            decimal scale = 1;
            if (MaxYaxix > 0)
            {
                // The scale maps the maximum onto the top guide line. For example, a height of 167
                // leaves 151 pixels, so a maximum of 302 gives a scale of 0.5. With all values at
                // zero the scale stays 1.
                scale = (decimal)(Height - OffsetAxisY - OffsetTopBorder) / MaxYaxix;
            }

            Pen pen_ena = new Pen(Color.Gray);
            e.Graphics.DrawLine(pen_ena, 0, Height - OffsetAxisY , Width, Height - OffsetAxisY);
            e.Graphics.DrawLine(pen_ena, Width - OffsetAxisX, 0, Width - OffsetAxisX, Height);

            Color pen_color = Color.FromArgb(150, Color.Gray);
            Pen pen = new Pen(pen_color);
            e.Graphics.DrawLine(pen, 0, OffsetTopBorder, Width, OffsetTopBorder);

            // With both offsets at 8, this is simply Height/2, and it carries the label for half
            // the maximum.
            int half = (Height - OffsetTopBorder + OffsetAxisY) / 2;
            e.Graphics.DrawLine(pen, 0, half, Width, half);

            // Draw plot
            foreach (DiagramColumn column in columns)
            {
                DrawColumn(column, scale, e.Graphics);
            }

            // Draw text
            e.Graphics.DrawString(TrafficConverter.ToString((ulong)MaxYaxix) + "/s", Font, new SolidBrush(pen_color), 0, OffsetTopBorder);
            e.Graphics.DrawString(TrafficConverter.ToString((ulong)MaxYaxix /2 ) + "/s", Font, new SolidBrush(pen_color), 0, half);
            
        }
        
        private void DrawColumn(DiagramColumn column, decimal scale, Graphics graphics)
        {
            // The point count is the number of values capped by the control's width in pixels.
            // Fewer than two points cannot form a line.
            int width = Math.Min(Width, column.Values.Count);
            if (width <= 1)
            {
                return;
            }

            Pen pen = new Pen(column.Color);
            pen.Width = 2;
            pen.LineJoin = LineJoin.Round;
            pen.DashCap = DashCap.Round;
            
            int i = 0;
            PointF[] pointfs = new PointF[width];
            
            for (int index = column.Values.Count - 1; index >= 0; index--)
            {
                decimal y = column.Values[index] * scale;
                // A nonzero value that scales to under one pixel is lifted to 1 so it stays
                // visible above the axis.
                if (column.Values[index] > 0 && y < 1 )
                {
                    y = 1;
                }
                // Points are filled from the newest value backward, each StepWidth pixels further
                // left of the vertical axis. Y is measured upward from the horizontal axis.
                float x = Width - i * StepWidth - OffsetAxisX;
                pointfs[i] = new PointF(x, Height - (float)y - OffsetAxisY);
                i++;
                if (i >= pointfs.Length )
                {
                    break;
                }

            }
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.DrawLines(pen, pointfs);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Repaints at once so the scale and the number of dots follow the new size.
            Refresh();
        }

        #region Columns

        /// <summary>
        /// The new column is returned so the caller can append values to it. Adding or removing a
        /// column does not repaint by itself.
        /// </summary>
        public DiagramColumn AddColumn(string name, Color color)
        {
            DiagramColumn column = new DiagramColumn(name, color);
            columns.Add(column);
            return column;
        }

        public void AddColumn(DiagramColumn column)
        {
            columns.Add(column);
        }

        public void RemoveColumn(DiagramColumn column)
        {
            // Removing a column that is not in the list leaves the list unchanged.
            columns.Remove(column);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.DoubleBuffered = true;
            this.Name = "Diagram";
            this.Size = new System.Drawing.Size(177, 167);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Diagram_Paint);

            this.ResumeLayout(false);
        }
    }
}
