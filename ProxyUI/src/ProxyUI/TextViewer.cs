using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProxyUI
{
    /// <summary>
    /// Shows a text under a header line in a read-only box, so the user can copy it.
    /// </summary>
    class TextViewer : Form
    {
        TextViewer(string caption, string header, string text)
        {
            Text = caption;
            ClientSize = new Size(440, 260);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.Dock = DockStyle.Fill;
            box.Lines = text.Replace("\r\n", "\n").Split('\n');

            Label label = new Label();
            label.Text = header;
            label.Dock = DockStyle.Top;
            label.Height = 40;

            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.OK;
            close.Dock = DockStyle.Bottom;

            Controls.Add(box);
            Controls.Add(label);
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }

        public static void Show(string caption, string header, string text)
        {
            using (TextViewer viewer = new TextViewer(caption, header, text))
                viewer.ShowDialog();
        }
    }
}
