/*
 * Draws a flat button that becomes a drop-down when a ContextMenuStrip is attached. A mouse press,
 * a click or the Down arrow key opens the menu under the button. The pressed flag stays set while
 * the menu is visible, and only the menu's Closed event clears it. The active flag tracks hover or
 * focus, and it clears only when both are gone. OnPaint reads the two flags to choose a
 * visual-style border state, or falls back to hand-drawn bevel lines, and then draws the arrow and
 * the text in the area left of it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace ProxyUI
{
    class FlatButton : Button
    {
        private const int DownArrowWidth = 16;

        private bool active = false;
        private bool pressed = false;
        private bool isMouseEntered;

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                // The Closed handler is removed from the previous menu before the swap, so a
                // replaced menu can no longer reset this button's state.
                if (ContextMenuStrip != null)
                {
                    ContextMenuStrip.Closed -= ContextMenuStrip_Closed;
                }

                base.ContextMenuStrip = value;
                if (ContextMenuStrip != null)
                {
                    ContextMenuStrip.Closed += ContextMenuStrip_Closed;
                }
            }
        }

        private bool IsDropDown
        {
            get
            {
                return ContextMenuStrip != null;
            }
        }

        private bool OpenedMenu
        {
            get
            {
                return ContextMenuStrip != null && ContextMenuStrip.Visible;
            }
        }

        private void ShowDropDownMenu()
        {
            if (IsDropDown)
            {
                // A Y of Height - 1 puts the menu's top edge on the button's bottom row, so the
                // two overlap by one pixel. Focus moves to the menu so the keyboard navigates it.
                ContextMenuStrip.Show(this, new Point(0, this.Height - 1), ToolStripDropDownDirection.BelowRight);
                ContextMenuStrip.Focus();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // If pressed is already true, OnMouseDown has opened the menu and the click that
            // follows must not open it again. Clicks from PerformClick, such as the Down arrow
            // path, arrive with pressed false and open the menu here.
            if (!pressed)
            {
                ShowDropDownMenu();
                pressed = true;
            }
            this.Invalidate();
            base.OnClick(e);
            // With no visible menu, nothing would clear pressed later, so it is reset now. While
            // the menu is open, ContextMenuStrip_Closed clears it instead.
            if (!OpenedMenu)
            {
                pressed = false;
            }
        }

        private void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Clearing pressed and repainting drops the Pressed border once the menu is gone.
            // Focus is then handed to the parent control.
            pressed = false;
            this.Parent.Focus();
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button opens the menu, but any button sets pressed, so the Pressed
            // border shows during any press.
            if (mevent.Button == MouseButtons.Left && !pressed)
            {
                ShowDropDownMenu();
            }

            pressed = true;

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // While the menu is open, pressed stays set so the button keeps its Pressed look until
            // the menu closes.
            if (!OpenedMenu)
            {
                pressed = false;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            active = true;
            isMouseEntered = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseEntered = false;
            // When the mouse leaves, the highlight stays if the button still has focus.
            active = this.Focused;
            base.OnMouseLeave(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            active = true;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // When focus leaves, the highlight stays if the mouse is still over the button.
            active = isMouseEntered;
            base.OnLeave(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Treating Down as an input key on drop-down buttons lets it reach OnKeyDown instead
            // of being used for focus navigation.
            if (keyData.Equals(Keys.Down) && IsDropDown)
            {
                return true;
            }

            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // Down opens the menu through PerformClick, which runs the opening path in OnClick.
            // The key is ignored while the menu is already showing.
            if (IsDropDown && kevent.KeyCode == Keys.Down && !ContextMenuStrip.Visible)
            {
                this.PerformClick();
            }

            base.OnKeyDown(kevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            //draw background color
            pevent.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

            //draw border
            VisualStyleElement border = VisualStyleElement.ToolBar.DropDownButton.Normal;
            // Pressed wins over hot, so hovering while the menu is open still paints the Pressed
            // state.
            if (pressed)
            {
                border = VisualStyleElement.ToolBar.DropDownButton.Pressed;
            }
            else if (active)
            {
                border = VisualStyleElement.ToolBar.DropDownButton.Hot;
            }

            // The toolbar drop-down visual style is used when the system defines it. Otherwise a
            // one-pixel bevel is drawn only in the hot or pressed states, and the normal state has
            // no border.
            if (VisualStyleRenderer.IsSupported && VisualStyleRenderer.IsElementDefined(border))
            {
                VisualStyleRenderer renderer = new VisualStyleRenderer(border);
                renderer.DrawBackground(pevent.Graphics, this.ClientRectangle, this.ClientRectangle);
            }
            else if (active || pressed)
            {
                // Swapping the light and dark pens makes the bevel look raised when hot and sunken
                // when pressed. The top and left edges use pen1, and the right and bottom edges
                // use pen2.
                Pen pen1 = pressed ? SystemPens.ControlDark : SystemPens.ControlLightLight;
                Pen pen2 = pressed ? SystemPens.ControlLightLight : SystemPens.ControlDark;

                pevent.Graphics.DrawLine(pen1, 0, 0, this.Width - 1, 0);
                pevent.Graphics.DrawLine(pen1, 0, 0, 0, this.Height - 1);
                pevent.Graphics.DrawLine(pen2, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                pevent.Graphics.DrawLine(pen2, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            }

            //draw down arrow
            if (IsDropDown)
            {
                DrawDownArrow(pevent.Graphics);
            }

            //draw text
            if (!string.IsNullOrEmpty(this.Text))
            {
                DrawText(pevent);
            }
        }

        private void DrawText(PaintEventArgs pevent)
        {
            Size textSize = Size.Round(pevent.Graphics.MeasureString(this.Text, this.Font));

            int left = 0, top = 0;
            // Only three alignments are handled, and any other TextAlign leaves the text at 0,0.
            // For MiddleCenter with Width 100, Height 24 and text 40x14, left is 50-20=30 and top
            // is 12-7=5.
            switch (this.TextAlign)
            {
                case System.Drawing.ContentAlignment.MiddleLeft:
                    left = this.Padding.Left;
                    top = this.Height / 2 - textSize.Height / 2;
                    break;
                case System.Drawing.ContentAlignment.BottomCenter:
                    left = this.Width / 2 - textSize.Width / 2;
                    top = this.Height - textSize.Height;
                    break;
                case System.Drawing.ContentAlignment.MiddleCenter:
                    left = this.Width / 2 - textSize.Width / 2;
                    top = this.Height / 2 - textSize.Height / 2;
                    break;
            }

            // DownArrowWidth is reserved at the right so the text and its ellipsis stop short of
            // the arrow. For a 100-wide drop-down with left 30, the text rectangle is 84-30=54
            // wide.
            int width = this.Width;
            if (IsDropDown)
            {
                width -= DownArrowWidth;
            }

            Rectangle textRectangle = new Rectangle(left, top, width - left, this.Height - top);

            TextFormatFlags flags = TextFormatFlags.Default;
            if (this.AutoEllipsis)
            {
                flags |= TextFormatFlags.EndEllipsis;
            }

            //honor calls to make the text non-mnemonic
            if (!this.UseMnemonic)
            {
                // NoPrefix shows '&' literally. HidePrefix still treats '&' as a mnemonic but
                // hides the underline when keyboard cues are off.
                flags |= TextFormatFlags.NoPrefix;
            }
            else if (!this.ShowKeyboardCues)
            {
                flags |= TextFormatFlags.HidePrefix;
            }
            TextRenderer.DrawText(pevent.Graphics, this.Text, this.Font, textRectangle, this.ForeColor, flags);
        }

        private void DrawDownArrow(Graphics graphics)
        {
            // The centre point sits 9 px in from the right edge, inside the reserved arrow strip,
            // at half height.
            Point point = new Point(this.Width - 8 - 1, this.Height / 2);

            // The triangle spans from x-2 to x+3 along the top and narrows to a point 3 px lower.
            // For Width 100 and Height 24 its corners are (89,11), (94,11) and (91,14).
            Point[] triangle = new Point[] { new Point(point.X - 2, point.Y - 1), new Point(point.X + 3, point.Y - 1), new Point(point.X, point.Y + 2) };

            graphics.FillPolygon(SystemBrushes.ControlText, triangle);
        }


        public override Size GetPreferredSize(Size proposedSize)
        {
            // Returning the current size means layout and AutoSize never resize the button to fit
            // its text.
            return this.Size;
        }
    }
}
