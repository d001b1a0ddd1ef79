/*
 * Shows the service's live connections in a grid bound to a list, keeps the user's row selection
 * across refreshes, and lets the user abort the selected connections. Add and remove events from
 * Globals.Service.Connections change the list through its WithoutUpdate methods, and a later
 * OnChanges event refreshes it, restores the scroll position and reapplies the selection.
 * Selection is tracked by connection Id: RowStateChanged writes it, and ListChanged sets a flag
 * that stops those writes until DataBindingComplete has reapplied it. A separate VScrollBar
 * mirrors the grid's vertical offset in pixels and is resized on every refresh and resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ProxyUI.Properties;

namespace ProxyUI {
	public class ConnectionsView : UserControl {
		/// <summary>
		/// Set by every list change and cleared after RestoreSelection, so row-state events raised
		/// while the grid rebinds do not overwrite selectedConnections.
		/// </summary>
		private bool disableStoreSelection;
		private IContainer components;
		internal BeltaTroGrid dataGrid;
		private LangProvider langProvider;
		private VScrollBar vScrollBar;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem miAbort;
		private FormStateProvider stateProvider;
		private DataGridViewTextBoxColumn IdColumn;
		private DataGridViewImageColumn IconColumn;
		private DataGridViewTextBoxColumn NameColumn;
		private DataGridViewTextBoxColumn HostColumn;
		private DataGridViewTextBoxColumn IPColumn;
		private DataGridViewTextBoxColumn PortColumn;
		private DataGridViewTextBoxColumn RuleColumn;
		private DataGridViewTextBoxColumn ProxyColumn;
		private DataGridViewTextBoxColumn StartDateColumn;
		private DataGridViewTextBoxColumn StartTimeColumn;
		private DataGridViewTextBoxColumn TimeColumn;
		private DataGridViewTextBoxColumn InColumn;
		private DataGridViewTextBoxColumn OutColumn;
		private DataGridViewTextBoxColumn SpeedInColumn;
		private DataGridViewTextBoxColumn SpeedOutColumn;
		private DataGridViewTextBoxColumn SpeedColumn;
		private string noConnectionsStr = "";
		private NormalBindingList<Connection> list = new NormalBindingList<Connection>();
		/// <summary>
		/// Keyed by connection Id and used as the record of selection, because grid rows are
		/// rebuilt on refresh; removed connections are dropped here so miAbort_Click does not count
		/// them.
		/// </summary>
		private Dictionary<uint, Connection> selectedConnections = new Dictionary<uint, Connection>();

		public ConnectionsView() {
			InitializeComponent();
			dataGrid.AutoGenerateColumns = false;
			Globals.Service.Connections.OnAddConnection += Connections_OnAddConnection;
			Globals.Service.Connections.OnRemoveConnection += Connections_OnRemoveConnection;
			Globals.Service.Connections.OnChanges += Connections_OnChanges;
			noConnectionsStr = Globals.GetString("NoActiveConnections", "No active connections");

			// Fill mode applies only when grids auto-size outside the designer; In and Out start
			// at 45 and are clamped later in ConnectionsPage_Resize.
			if (Globals.Settings.AutoSizeGrids && !DesignMode) {
				NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				HostColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				IPColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				ProxyColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				StartDateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				StartTimeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				TimeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				InColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				OutColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				SpeedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				SpeedInColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				SpeedOutColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				InColumn.Width = 45;
				OutColumn.Width = 45;
			}
			list.ListChanged += connections_ListChanged;
		}

		/// <summary>
		/// Ratio of horizontal DPI to 96; at 144 DPI it returns 1.5, so the 17-pixel scroll bar
		/// becomes (int)25.5 = 25 pixels wide in ConnectionsPage_Load.
		/// </summary>
		private float GetDpiScale() {
			Graphics g = CreateGraphics();
			float dpiScale = g.DpiX / 96f;
			g.Dispose();
			return dpiScale;
		}
		internal void LoadLang() {
			langProvider.Load(true);
			noConnectionsStr = Globals.GetString("NoActiveConnections", "No active connections");
		}

		private void Connections_OnChanges(object sender, EventArgs e) {
			// Both offsets are saved before the refresh because rebinding resets them.
			int oldIndex = dataGrid.FirstDisplayedScrollingRowIndex;
			int oldHOff = dataGrid.HorizontalScrollingOffset;

			list.Refresh();
			// Mono's grid raises no DataBindingComplete after a Reset, so the same work is done here
			// once the grid is bound.
			if (dataGrid.DataSource != null)
				dataGrid_DataBindingComplete(dataGrid, null);
			UpdateScrollBar();

			// Clamps the restored first row when the list shrank, e.g. old index 12 with 5 rows
			// left gives 4.
			if (oldIndex >= 0 && list.Count > 0) {
				dataGrid.FirstDisplayedScrollingRowIndex = Math.Min(oldIndex, list.Count - 1);
			}
			dataGrid.HorizontalScrollingOffset = oldHOff;
		}

		/// <summary>
		/// Binding happens at Load rather than in the constructor, and the first sort is descending
		/// by the Speed column, which is hidden by default.
		/// </summary>
		private void ConnectionsPage_Load(object sender, EventArgs e) {
			if (DesignMode) {
				return;
			}
			vScrollBar.Width = (int)(vScrollBar.Width * GetDpiScale());
			dataGrid.DataSource = list;
			dataGrid.Sort(SpeedColumn, ListSortDirection.Descending);
		}

		void Connections_OnRemoveConnection(Connection connection) {
			selectedConnections.Remove(connection.Id);
			list.RemoveWithoutUpdate(connection);
		}

		void Connections_OnAddConnection(Connection connection) {
			list.AddWithoutUpdate(connection);
		}

		/// <summary>
		/// Draws the placeholder text centred horizontally, 32 pixels down, whenever the service
		/// reports zero connections.
		/// </summary>
		private void dataGrid_Paint(object sender, PaintEventArgs e) {
			if (Globals.Service.ConnectionCount == 0) {
				e.Graphics.DrawString(noConnectionsStr, Font, new SolidBrush(SystemColors.GrayText), Width / 2 - e.Graphics.MeasureString(noConnectionsStr, Font).Width / 2f, 32f);
			}
		}

		/// <summary>
		/// Byte counts and speeds are shown through TrafficConverter, with a "/s" suffix added to
		/// the three speed columns.
		/// </summary>
		private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.ColumnIndex == InColumn.Index || e.ColumnIndex == OutColumn.Index) {
				e.Value = TrafficConverter.ToString(Convert.ToUInt64(e.Value));
			}
			if (e.ColumnIndex == SpeedInColumn.Index || e.ColumnIndex == SpeedOutColumn.Index || e.ColumnIndex == SpeedColumn.Index) {
				e.Value = TrafficConverter.ToString(Convert.ToUInt64(e.Value)) + "/s";
			}
		}

		/// <summary>
		/// Works in pixels: Maximum is the height of all visible rows, LargeChange is the client
		/// height minus headers and a 4-pixel margin (never below 0), and SmallChange is one row.
		/// The bar is shown only when more rows exist than fit, and its value is synced only at the
		/// moment it becomes visible.
		/// </summary>
		private void UpdateScrollBar() {
			bool oldVisible = vScrollBar.Visible;
			int rowsHeight = dataGrid.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
			int displayed = dataGrid.DisplayedRowCount(false);
			int viewHeight = dataGrid.ClientSize.Height - dataGrid.ColumnHeadersHeight - 4;
			vScrollBar.Visible = (dataGrid.RowCount > displayed) && (dataGrid.FirstDisplayedCell != null);
			vScrollBar.SmallChange = dataGrid.RowTemplate.Height;
			vScrollBar.LargeChange = viewHeight >= 0 ? viewHeight : 0;
			vScrollBar.Maximum = rowsHeight;
			vScrollBar.Minimum = 0;
			if (!oldVisible && vScrollBar.Visible) {
				vScrollBar.Value = dataGrid.VerticalScrollingOffset;
			}
			// Keeps the bar one pixel inside the right edge, spanning the control's height minus
			// 2.
			vScrollBar.Left = ClientRectangle.Right - vScrollBar.Width - 1;
			vScrollBar.Height = Height - 2;
		}

		/// <summary>
		/// When Name, Proxy and Host are each wider than 50, In and Out are widened to at least 55
		/// by raising MinimumWidth briefly, then dropped back to 5 so they can shrink again; under
		/// auto-size both are capped at 80.
		/// </summary>
		private void ConnectionsPage_Resize(object sender, EventArgs e) {
			if (Globals.Settings.AutoSizeGrids && !DesignMode) {
				if (NameColumn.Width > 50 && ProxyColumn.Width > 50 && HostColumn.Width > 50) {
					InColumn.MinimumWidth = 55;
					OutColumn.MinimumWidth = 55;
					if (InColumn.Width < 55) {
						InColumn.Width = 55;
					}
					if (OutColumn.Width < 55) {
						OutColumn.Width = 55;
					}
					InColumn.MinimumWidth = 5;
					OutColumn.MinimumWidth = 5;
				}

				if (InColumn.Width > 80) {
					InColumn.Width = 80;
				}
				if (OutColumn.Width > 80) {
					OutColumn.Width = 80;
				}
			}
			UpdateScrollBar();
		}

		private void dataGrid_Scroll(object sender, ScrollEventArgs e) {
			vScrollBar.Value = dataGrid.VerticalScrollingOffset;
		}

		/// <summary>
		/// Converts the pixel value to a row index by rounding up: with 20-pixel rows, a value of
		/// 41 gives (41 + 19) / 20 = 3. A value past the last row reverts the bar to its old value.
		/// </summary>
		private void vScrollBar_Scroll(object sender, ScrollEventArgs e) {
			int row = (e.NewValue + dataGrid.RowTemplate.Height - 1) / dataGrid.RowTemplate.Height;
			if (row >= dataGrid.RowCount) {
				e.NewValue = e.OldValue;
				return;
			}
			dataGrid.FirstDisplayedScrollingRowIndex = row;
		}

		private void dataGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
			RestoreSelection();
			disableStoreSelection = false;
		}

		/// <summary>
		/// Matches rows by Id, so a connection that stays across refreshes keeps its selection even
		/// if sorting moved its row.
		/// </summary>
		private void RestoreSelection() {
			foreach (DataGridViewRow r in dataGrid.Rows) {
				Connection connection = r.DataBoundItem as Connection;

				if (selectedConnections.ContainsKey(connection.Id)) {
					r.Selected = true;
				} else {
					r.Selected = false;
				}
			}
		}

		/// <summary>
		/// Asks for confirmation showing the count, aborts each stored connection, clears the
		/// current cell and asks the service to update.
		/// </summary>
		private void miAbort_Click(object sender, EventArgs e) {
			if (selectedConnections.Count == 0) {
				return;
			}
			if (Message.Question("QAbortConnections", "Do you want to abort selected ({0}) connections?", selectedConnections.Count)) {
				foreach (Connection connection in selectedConnections.Values) {
					Globals.Service.Abort(connection);
				}
				dataGrid.CurrentCell = null;
				Globals.Service.Update();
			}
		}

		/// <summary>
		/// Delete without Ctrl or Alt runs the same path as the menu item.
		/// </summary>
		private void dataGrid_KeyDown(object sender, KeyEventArgs e) {
			if (e.Control == false && e.Alt == false) {
				if (e.KeyCode == Keys.Delete) {
					miAbort.PerformClick();
				}
			}
		}

		/// <summary>
		/// Ignored during a rebind and for rows that are not bound to a Connection.
		/// </summary>
		private void dataGrid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e) {
			if (disableStoreSelection) {
				return;
			}
			Connection connection = e.Row.DataBoundItem as Connection;

			if (connection == null) {
				return;
			}
			if (e.Row.Selected) {
				selectedConnections[connection.Id] = connection;
			} else {
				selectedConnections.Remove(connection.Id);
			}
		}

		private void connections_ListChanged(object sender, ListChangedEventArgs e) {
			disableStoreSelection = true;
		}

		/// <summary>
		/// Unsubscribes from the service events so the service no longer calls into a disposed
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				Globals.Service.Connections.OnAddConnection -= Connections_OnAddConnection;
				Globals.Service.Connections.OnRemoveConnection -= Connections_OnRemoveConnection;
				Globals.Service.Connections.OnChanges -= Connections_OnChanges;
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds sixteen columns bound by property name, of which only Icon, Name, Host, Proxy, In
		/// and Out are visible by default. It attaches the abort menu to rows, registers the grid's
		/// columns with stateProvider for saving, and wires every handler above.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miAbort = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGrid = new ProxyUI.BeltaTroGrid();
			this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IconColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.HostColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IPColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PortColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RuleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ProxyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StartDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SpeedInColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SpeedOutColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.langProvider = new ProxyUI.LangProvider(this.components);
			this.stateProvider = new ProxyUI.FormStateProvider(this.components);
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// vScrollBar
			// 
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Location = new System.Drawing.Point(529, 1);
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(17, 80);
			this.vScrollBar.TabIndex = 1;
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbort});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.RenderMode = ToolStripRenderMode.System;
			this.contextMenu.Size = new System.Drawing.Size(168, 26);
			// 
			// miAbort
			// 
			this.miAbort.Image = global::ProxyUI.Properties.Resources.delete_m;
			this.langProvider.SetLangKey(this.miAbort, "miAbort");
			this.langProvider.SetLangKeyHint(this.miAbort, "miAbort_Hint");
			this.miAbort.Name = "miAbort";
			this.miAbort.Size = new System.Drawing.Size(167, 22);
			this.miAbort.Text = "Abort connection";
			this.miAbort.ToolTipText = "Abort selected connections";
			this.miAbort.Click += new System.EventHandler(this.miAbort_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToResizeRows = false;
			this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdColumn,
            this.IconColumn,
            this.NameColumn,
            this.HostColumn,
            this.IPColumn,
            this.PortColumn,
            this.RuleColumn,
            this.ProxyColumn,
            this.StartDateColumn,
            this.StartTimeColumn,
            this.TimeColumn,
            this.InColumn,
            this.OutColumn,
            this.SpeedInColumn,
            this.SpeedOutColumn,
            this.SpeedColumn});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.GridColor = System.Drawing.SystemColors.Window;
			this.langProvider.SetLangKey(this.dataGrid, "ConnectionsGrid");
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGrid.RowHeadersVisible = false;
			this.dataGrid.RowsContextMenu = this.contextMenu;
			this.stateProvider.SetSaveColumns(this.dataGrid, true);
			this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid.Size = new System.Drawing.Size(547, 367);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGrid_Scroll);
			this.dataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGrid_CellFormatting);
			this.dataGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid_Paint);
			this.dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid_KeyDown);
			this.dataGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGrid_DataBindingComplete);
			this.dataGrid.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dataGrid_RowStateChanged);
			// 
			// IdColumn
			// 
			this.IdColumn.DataPropertyName = "Id";
			this.IdColumn.HeaderText = "Id";
			this.IdColumn.Name = "IdColumn";
			this.IdColumn.ReadOnly = true;
			this.IdColumn.Visible = false;
			this.IdColumn.Width = 32;
			// 
			// IconColumn
			// 
			this.IconColumn.DataPropertyName = "AppIcon";
			this.IconColumn.HeaderText = "";
			this.IconColumn.Name = "IconColumn";
			this.IconColumn.ReadOnly = true;
			this.IconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.IconColumn.ToolTipText = "Icon";
			this.IconColumn.Width = 35;
			// 
			// NameColumn
			// 
			this.NameColumn.DataPropertyName = "AppName";
			this.NameColumn.HeaderText = "Name";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			// 
			// HostColumn
			// 
			this.HostColumn.DataPropertyName = "DestHost";
			this.HostColumn.HeaderText = "Host";
			this.HostColumn.Name = "HostColumn";
			this.HostColumn.ReadOnly = true;
			// 
			// IPColumn
			// 
			this.IPColumn.DataPropertyName = "DestIP";
			this.IPColumn.HeaderText = "IP";
			this.IPColumn.Name = "IPColumn";
			this.IPColumn.ReadOnly = true;
			this.IPColumn.Visible = false;
			// 
			// PortColumn
			// 
			this.PortColumn.DataPropertyName = "DestPort";
			this.PortColumn.HeaderText = "Port";
			this.PortColumn.Name = "PortColumn";
			this.PortColumn.ReadOnly = true;
			this.PortColumn.Visible = false;
			this.PortColumn.Width = 40;
			// 
			// RuleColumn
			// 
			this.RuleColumn.DataPropertyName = "RuleName";
			this.RuleColumn.HeaderText = "Rule";
			this.RuleColumn.Name = "RuleColumn";
			this.RuleColumn.ReadOnly = true;
			this.RuleColumn.Visible = false;
			this.RuleColumn.Width = 64;
			// 
			// ProxyColumn
			// 
			this.ProxyColumn.DataPropertyName = "ProxyStr";
			this.ProxyColumn.HeaderText = "Proxy";
			this.ProxyColumn.Name = "ProxyColumn";
			this.ProxyColumn.ReadOnly = true;
			this.ProxyColumn.Width = 90;
			// 
			// StartDateColumn
			// 
			this.StartDateColumn.DataPropertyName = "StartDateString";
			this.StartDateColumn.HeaderText = "Start date";
			this.StartDateColumn.Name = "StartDateColumn";
			this.StartDateColumn.ReadOnly = true;
			this.StartDateColumn.Visible = false;
			this.StartDateColumn.Width = 64;
			// 
			// StartTimeColumn
			// 
			this.StartTimeColumn.DataPropertyName = "StartTimeString";
			this.StartTimeColumn.HeaderText = "Start time";
			this.StartTimeColumn.Name = "StartTimeColumn";
			this.StartTimeColumn.ReadOnly = true;
			this.StartTimeColumn.Visible = false;
			this.StartTimeColumn.Width = 56;
			// 
			// TimeColumn
			// 
			this.TimeColumn.DataPropertyName = "TimeString";
			this.TimeColumn.HeaderText = "Time";
			this.TimeColumn.Name = "TimeColumn";
			this.TimeColumn.ReadOnly = true;
			this.TimeColumn.Visible = false;
			this.TimeColumn.Width = 56;
			// 
			// InColumn
			// 
			this.InColumn.DataPropertyName = "BytesIn";
			this.InColumn.HeaderText = "In";
			this.InColumn.Name = "InColumn";
			this.InColumn.ReadOnly = true;
			this.InColumn.Width = 50;
			// 
			// OutColumn
			// 
			this.OutColumn.DataPropertyName = "BytesOut";
			this.OutColumn.HeaderText = "Out";
			this.OutColumn.Name = "OutColumn";
			this.OutColumn.ReadOnly = true;
			this.OutColumn.Width = 50;
			// 
			// SpeedInColumn
			// 
			this.SpeedInColumn.DataPropertyName = "SpeedIn";
			this.SpeedInColumn.HeaderText = "Speed In";
			this.SpeedInColumn.Name = "SpeedInColumn";
			this.SpeedInColumn.ReadOnly = true;
			this.SpeedInColumn.Visible = false;
			this.SpeedInColumn.Width = 64;
			// 
			// SpeedOutColumn
			// 
			this.SpeedOutColumn.DataPropertyName = "SpeedOut";
			this.SpeedOutColumn.HeaderText = "SpeedOut";
			this.SpeedOutColumn.Name = "SpeedOutColumn";
			this.SpeedOutColumn.ReadOnly = true;
			this.SpeedOutColumn.Visible = false;
			this.SpeedOutColumn.Width = 64;
			// 
			// SpeedColumn
			// 
			this.SpeedColumn.DataPropertyName = "Speed";
			this.SpeedColumn.HeaderText = "Speed";
			this.SpeedColumn.Name = "SpeedColumn";
			this.SpeedColumn.ReadOnly = true;
			this.SpeedColumn.Visible = false;
			// 
			// langProvider
			// 
			this.langProvider.MainControl = this;
			this.langProvider.Tables = new string[] {
        "",
        "ConnectionsPage"};
			// 
			// stateProvider
			// 
			this.stateProvider.BaseControl = this;
			// 
			// ConnectionsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.dataGrid);
			this.langProvider.SetLangKey(this, "ConnectionsPage");
			this.Name = "ConnectionsView";
			this.Size = new System.Drawing.Size(547, 367);
			this.Load += new System.EventHandler(this.ConnectionsPage_Load);
			this.Resize += new System.EventHandler(this.ConnectionsPage_Resize);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
