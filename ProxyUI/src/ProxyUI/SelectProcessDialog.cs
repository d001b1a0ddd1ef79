using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ProxyUI {
	/// <summary>
	/// Lists the running processes with the path of their executable; the paths of the selected
	/// rows are SelectedFiles. The path is the process's main module: under Mono a managed program
	/// shows the mono runtime that runs it. Processes whose executable cannot be read, such as
	/// protected ones on Windows and kernel threads, are left out.
	/// </summary>
	class SelectProcessDialog : Form {
		private ListView list;

		public SelectProcessDialog() {
			Text = "Running applications";
			ClientSize = new Size(540, 360);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ShowInTaskbar = false;

			list = new ListView();
			list.View = View.Details;
			list.FullRowSelect = true;
			list.MultiSelect = true;
			list.HideSelection = false;
			list.Sorting = SortOrder.Ascending;
			list.Dock = DockStyle.Fill;
			list.Columns.Add("Process", 140);
			list.Columns.Add("Path", 380);
			foreach(Process process in Process.GetProcesses()) {
				string path;
				try {
					path = process.MainModule.FileName;
				} catch(Exception) {
					continue;
				}
				// Mono names a kernel thread's module by the bare thread name, not a path.
				if(System.IO.Path.IsPathRooted(path)) {
					list.Items.Add(new ListViewItem(new string[] { process.ProcessName, path }));
				}
			}

			Button bOK = new Button();
			bOK.Text = "OK";
			bOK.DialogResult = DialogResult.OK;
			Button bCancel = new Button();
			bCancel.Text = "Cancel";
			bCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.Add(bCancel);
			buttons.Controls.Add(bOK);

			Controls.Add(list);
			Controls.Add(buttons);
			AcceptButton = bOK;
			CancelButton = bCancel;
		}

		public string[] SelectedFiles {
			get {
				string[] files = new string[list.SelectedItems.Count];
				for(int i = 0; i < files.Length; i++) {
					files[i] = list.SelectedItems[i].SubItems[1].Text;
				}
				return files;
			}
		}
	}
}
