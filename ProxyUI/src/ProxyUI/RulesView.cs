/*
 * Shows a list of Rule objects in a read-only grid bound to a RuleList, which is Globals.Rules
 * unless replaced, and lets the user edit, delete, reorder, drag and enable or disable rules.
 * Edits go through a modal RuleDialog. Deletes, moves and drops change the RuleList directly, then
 * rebind the grid by clearing DataSource and setting it again, but only when the list is
 * non-empty. After each rebind the row colors are reapplied, because disabled rules are drawn with
 * faded colors derived from a style cached in each row's Tag. Changes to the global list set
 * Globals.HasChanges, and the events OnEditRule, OnEditList and OnCurrentRuleEnabledChanged report
 * edits, list changes and toggles of the current row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ProxyUI
{
	public class RulesView : UserControl
	{
		/// <summary>
		/// List the grid binds to. Setting it through RuleList does not rebind; call Activate or
		/// UpdateGrid afterwards. Once it is no longer Globals.Rules, edits stop marking global
		/// changes.
		/// </summary>
		private RuleList ruleList = null;
		private System.ComponentModel.IContainer components = null;
		private LangProvider langProvider;
		internal BeltaTroGrid dataGrid;
		private FormStateProvider stateProvider;
		private DataGridViewCheckBoxColumn EnableColumn;
		private DataGridViewTextBoxColumn NameColumn;
		private DataGridViewTextBoxColumn ProxiesColumn;
		private DataGridViewTextBoxColumn AppsColumn;
		private DataGridViewTextBoxColumn AdrsColumn;
		private DataGridViewTextBoxColumn PortsColumn;
		/// <summary>
		/// Fallback texts, replaced in LoadLangStrs. The first is a format applied to ProxiesString
		/// when painting a main-proxy cell; the second is the tooltip format for that cell.
		/// </summary>
		private string mainProxyCellStr = "Main proxy";
		private string mainProxyHintStr = "{0}";

		public RulesView()
		{
			InitializeComponent();

			ruleList = Globals.Rules;
			dataGrid.AutoGenerateColumns = false;
			// An empty list leaves the grid unbound. Activate, UpdateGrid and the delete methods
			// follow the same rule.
			if (ruleList.Count > 0)
				dataGrid.DataSource = ruleList;

			// With AutoSizeGrids, the address, application and port columns share the spare width
			// by fill weight. Otherwise the address and application columns get a fixed 170
			// pixels. Neither branch runs while DesignMode is true.
			if (Globals.Settings.AutoSizeGrids && !DesignMode)
			{
				AdrsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				AppsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				PortsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			else if (!DesignMode)
			{
				AdrsColumn.Width = 170;
				AppsColumn.Width = 170;
			}

			LoadLangStrs();
		}

		internal delegate void EditRuleHandler(Rule rule);
		internal event EditRuleHandler OnEditRule;
		internal event EventHandler OnEditList;

		private void LoadLangStrs()
		{
			// The current text is passed as the second argument, the value to use when no
			// translation is found.
			mainProxyCellStr = langProvider.GetString("MainProxyCell", mainProxyCellStr);
			mainProxyHintStr = langProvider.GetString("MainProxyCell_Hint", mainProxyHintStr);
		}

		/// <summary>
		/// Hides the base member and forwards to the grid, which fills the whole control, so the
		/// menu opens over the rows.
		/// </summary>
		public new ContextMenuStrip ContextMenu
		{
			get { return dataGrid.ContextMenuStrip; }
			set { dataGrid.ContextMenuStrip = value; }
		}

		internal RuleList RuleList
		{
			get { return ruleList; }
			set { ruleList = value; }
		}

		private bool IsGlobal
		{
			// Reference comparison: a different list with the same rules still counts as
			// non-global.
			get { return ruleList == Globals.Rules; }
		}

		private void DoGlobalChanges()
		{
			if (IsGlobal)
				Globals.HasChanges = true;
		}

		private void dataGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Header cells have index -1 and are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;

			// The second argument picks the dialog tab: 1 for applications, 2 for addresses and
			// ports, 0 for every other column.
			if (dataGrid.Columns[e.ColumnIndex] == EnableColumn)
				EnableColumnClick(e.ColumnIndex, e.RowIndex);
			else if (e.ColumnIndex == AppsColumn.Index)
				EditRow(dataGrid.Rows[e.RowIndex], 1);
			else if (e.ColumnIndex == AdrsColumn.Index || e.ColumnIndex == PortsColumn.Index)
				EditRow(dataGrid.Rows[e.RowIndex], 2);
			else
				EditRow(dataGrid.Rows[e.RowIndex]);
		}

		private void dataGrid_Leave(object sender, EventArgs e)
		{
			// With no current cell, EditCurrentRule and DeleteCurrentRule return false until a
			// cell is chosen again.
			dataGrid.CurrentCell = null;
		}

		private void RulesPage_Load(object sender, EventArgs e)
		{
			dataGrid.CurrentCell = null;
			SetRowsStyle();
			// If the header-sized check column came out narrower than 28 pixels, autosizing is
			// switched off while Width is set and then restored.
			if (EnableColumn.Width < 28)
			{
				EnableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				EnableColumn.Width = 28;
				EnableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
			}
		}

		public void Activate()
		{
			// Rebinds so that changes made to ruleList elsewhere, or a new list set through
			// RuleList, show up.
			dataGrid.DataSource = null;
			if (ruleList.Count > 0)
				dataGrid.DataSource = ruleList;
			dataGrid.CurrentCell = null;

			SetRowsStyle();
		}

		public bool EditCurrentRule()
		{
			if (dataGrid.CurrentCell == null)
				return false;
			else
				return EditRow(dataGrid.CurrentRow);
		}

		public bool EditRow(DataGridViewRow row)
		{
			return EditRow(row, 0);
		}

		public bool EditRow(DataGridViewRow row, int tab)
		{
			// Rows not bound to a Rule cannot be edited.
			Rule or = row.DataBoundItem as Rule;
			if (or == null)
				return false;

			RuleDialog d = new RuleDialog();
			d.SetActiveTab(tab);

			// The dialog gets the bound Rule object itself. On OK, each cell of the row is re-read
			// from it, then OnEditRule fires and global changes are marked. Cancel returns false
			// and raises nothing.
			if (d.ShowDialog(or) == DialogResult.OK)
			{
				foreach(DataGridViewCell cell in row.Cells)
				{
					dataGrid.UpdateCellValue(cell.ColumnIndex, row.Index);
				}
				if (OnEditRule != null)
					OnEditRule(or);
				DoGlobalChanges();
				return true;
			}
			return false;
		}

		public bool DeleteCurrentRule()
		{
			if (dataGrid.CurrentCell == null)
				return false;

			bool removeFromEnd = false;
			// Remembers whether the last of several rows is being removed. Example: with 5 rows
			// and current index 4, after removal the current cell moves to row 3 of the remaining
			// 4.
			if (dataGrid.CurrentRow.Index == dataGrid.Rows.Count - 1 && dataGrid.Rows.Count > 1)
				removeFromEnd = true;

			Rule or = dataGrid.CurrentRow.DataBoundItem as Rule;
			if (or == null)
			{
				// An unbound row is removed from the grid only, and the method reports false.
				dataGrid.Rows.Remove(dataGrid.CurrentRow);
				if (removeFromEnd)
					dataGrid.CurrentCell = dataGrid[0, dataGrid.Rows.Count - 1];
				return false;
			}
			if (Message.Question("QRemoveRule", "Do you want remove rule '{0}'?", or.Name))
			{
				// The grid is unbound while the list changes and rebound only if rules remain.
				// OnEditList fires even when the list becomes empty.
				dataGrid.DataSource = null;
				ruleList.Remove(or);
				DoGlobalChanges();
				if (ruleList.Count > 0)
				{
					dataGrid.DataSource = ruleList;
					if (removeFromEnd)
						dataGrid.CurrentCell = dataGrid[0, dataGrid.Rows.Count - 1];
					SetRowsStyle();
				}
				if (OnEditList != null)
					OnEditList(this, null);

				return true;
			}
			return false;
		}

		public bool DeleteSelectedRules()
		{
			// With zero or one selected row, the call falls back to DeleteCurrentRule, which also
			// asks for confirmation.
			if (dataGrid.SelectedRows.Count > 1)
			{
				bool removeFromEnd = false;
				string names = "";
				List<Rule> rules = new List<Rule>();
				foreach (DataGridViewRow row in dataGrid.SelectedRows)
				{
					// The current cell moves to the new last row if any selected row was the last
					// one.
					if (row.Index == dataGrid.Rows.Count - 1)
						removeFromEnd = true;
					Rule r = row.DataBoundItem as Rule;
					if (r != null)
					{
						// Rules with a blank name appear in the confirmation by their proxies, in
						// brackets.
						if (r.Name.Trim() == "")
							names += "\r\n[" + r.ProxiesString + "]";
						else
							names += "\r\n" + r.Name;
						rules.Add(r);
					}
				}
				if (Message.Question("QRemoveRules", "Do you want remove folowing rules: {0}\r\n?", names))
				{
					// Only rows bound to a Rule were collected. UpdateGrid rebinds and restyles
					// when rules remain.
					dataGrid.DataSource = null;
					foreach (Rule r in rules)
					{
						ruleList.Remove(r);
						DoGlobalChanges();
					}
					UpdateGrid();
					if (removeFromEnd && dataGrid.Rows.Count > 0)
						dataGrid.CurrentCell = dataGrid[0, dataGrid.Rows.Count - 1];

					if (OnEditList != null)
						OnEditList(this, null);

					return true;
				}
				else
					return false;
			}
			else
				return DeleteCurrentRule();
		}

		public void UpRule()
		{
			DataGridViewRow row = dataGrid.CurrentRow;
			if (row == null)
				return;
			Rule r = dataGrid.CurrentRow.DataBoundItem as Rule;
			if (r == null)
				return;
			// The position is taken from the list, not the grid; index 0 is already at the top.
			int i = ruleList.IndexOf(r);
			if (i == 0)
				return;
			// Rebinding resets the current cell, so its column is taken first.
			int column = dataGrid.CurrentCellAddress.X;
			// Example: the rule at index 3 is removed and reinserted at 2. After the rebind, the
			// current cell is set to row 2 in the column it was in before.
			ruleList.RemoveAt(i);
			ruleList.Insert(i - 1, r);
			dataGrid.DataSource = null;
			dataGrid.DataSource = ruleList;
			dataGrid.CurrentCell = dataGrid[column, i - 1];
			SetRowsStyle();

			if (OnEditList != null)
				OnEditList(this, null);
		}

		public void DownRule()
		{
			DataGridViewRow row = dataGrid.CurrentRow;
			if (row == null)
				return;
			Rule r = dataGrid.CurrentRow.DataBoundItem as Rule;
			if (r == null)
				return;
			int i = ruleList.IndexOf(r);
			// The last rule cannot move down. Otherwise the rule moves to i + 1, mirroring UpRule.
			if (i >= ruleList.Count - 1)
				return;
			int column = dataGrid.CurrentCellAddress.X;
			ruleList.RemoveAt(i);
			ruleList.Insert(i + 1, r);
			dataGrid.DataSource = null;
			dataGrid.DataSource = ruleList;
			dataGrid.CurrentCell = dataGrid[column, i + 1];
			SetRowsStyle();

			if (OnEditList != null)
				OnEditList(this, null);
		}

		public void UpdateGrid()
		{
			// Unbinding first makes the grid drop its old rows before it reads the list again.
			dataGrid.DataSource = null;
			if (ruleList.Count > 0)
			{
				dataGrid.DataSource = ruleList;
				SetRowsStyle();
			}
		}

		/// <summary>
		/// Linear blend: coef 0 gives c1 and coef 1 gives c2. Example: red 255 toward 0 at 0.6
		/// gives 255 - 153 = 102. The result is opaque whatever the inputs' alpha.
		/// </summary>
		private static Color AvgColor(Color c1, Color c2, double coef)
		{
			int r = Convert.ToInt32(c1.R + (c2.R - c1.R) * coef);
			int g = Convert.ToInt32(c1.G + (c2.G - c1.G) * coef);
			int b = Convert.ToInt32(c1.B + (c2.B - c1.B) * coef);
			return Color.FromArgb(r, g, b);
		}

		private static Color AvgColor(Color c1, Color c2)
		{
			return AvgColor(c1, c2, 0.5);
		}

		private void SetRowsStyle()
		{
			foreach (DataGridViewRow r in dataGrid.Rows)
				SetRowStyle(r);
			// One refresh after all rows are restyled.
			dataGrid.Refresh();
		}

		private void SetRowStyle(DataGridViewRow row)
		{
			Rule r = row.DataBoundItem as Rule;
			if (r == null) return;
			// The row's inherited style, including any alternating-row color, is cloned once into
			// Tag. Later restyles start from these original colors rather than from already faded
			// ones.
			if (row.Tag == null)
				row.Tag = row.InheritedStyle.Clone();
			DataGridViewCellStyle ds = row.Tag as DataGridViewCellStyle;
			if (r.Enabled)
			{
				row.DefaultCellStyle.BackColor = ds.BackColor;
				row.DefaultCellStyle.ForeColor = ds.ForeColor;
				row.DefaultCellStyle.SelectionBackColor = ds.SelectionBackColor;
				row.DefaultCellStyle.SelectionForeColor = ds.SelectionForeColor;
			}
			else
			{
				// For disabled rules, backgrounds are 60 percent row color and 40 percent grid
				// background. Text is set halfway toward the new background, and selected text 65
				// percent toward its original color.
				row.DefaultCellStyle.BackColor = AvgColor(dataGrid.BackgroundColor, ds.BackColor, 0.6);
				row.DefaultCellStyle.SelectionBackColor = AvgColor(dataGrid.BackgroundColor, ds.SelectionBackColor, 0.6);
				row.DefaultCellStyle.ForeColor = AvgColor(row.DefaultCellStyle.BackColor, ds.ForeColor);
				row.DefaultCellStyle.SelectionForeColor = AvgColor(row.DefaultCellStyle.SelectionBackColor, ds.SelectionForeColor, 0.65);
			}
		}

		private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			// Only the Enabled column changes row colors. This catches values written by
			// EnableColumnClick and SetEnableSelRules.
			if (dataGrid.Columns[e.ColumnIndex] != EnableColumn)
				return;

			SetRowStyle(dataGrid.Rows[e.RowIndex]);
			dataGrid.Refresh();
		}

		private void dataGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// EnableColumnClick ignores clicks outside the check column.
			EnableColumnClick(e.ColumnIndex, e.RowIndex);
		}

		private void EnableColumnClick(int col, int row)
		{
			if (col < 0 || row < 0)
				return;

			if (dataGrid.Columns[col] != EnableColumn)
				return;

			DataGridViewCheckBoxCell c = dataGrid[col, row] as DataGridViewCheckBoxCell;
			if (c == null)
				return;

			// The column is read-only, so the value is flipped in code. Through DataPropertyName
			// it writes to Rule.Enabled, and CellValueChanged then restyles the row.
			c.Value = !((bool)c.Value);
			// Fires only for the current row. Because CellMouseDown makes the clicked cell current
			// first, a mouse click on any checkbox qualifies.
			if (OnCurrentRuleEnabledChanged != null)
				if (dataGrid.CurrentCellAddress.Y == c.RowIndex)
					OnCurrentRuleEnabledChanged(dataGrid.Rows[c.RowIndex].DataBoundItem as Rule);
			DoGlobalChanges();
		}

		internal delegate void RuleEnabledDelegate(Rule rule);
		internal event RuleEnabledDelegate OnCurrentRuleEnabledChanged;

		public void ChangeEnableCurrentRule()
		{
			DataGridViewRow row = dataGrid.CurrentRow;
			if (row == null)
				return;
			// Column 0 is EnableColumn, as it is added first in InitializeComponent.
			EnableColumnClick(0, row.Index);
		}

		internal void SetEnableSelRules(bool enabled)
		{
			foreach (DataGridViewRow row in dataGrid.SelectedRows)
			{
				// Same column-0 assumption. No enabled-changed event is raised here;
				// CellValueChanged still restyles each row.
				DataGridViewCheckBoxCell c = row.Cells[0] as DataGridViewCheckBoxCell;
				if (c != null)
				{
					c.Value = enabled;
					DoGlobalChanges();
				}
			}
		}

		internal Rule CurrentRule
		{
			get
			{
				// Null when there is no current row or the row is not bound to a Rule.
				var row = dataGrid.CurrentRow;
				if (row == null)
					return null;
				var r = row.DataBoundItem as Rule;
				return r;
			}
		}

		private void dataGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;
			DataGridViewRow row = dataGrid.Rows[e.RowIndex];
			if (row == null)
				return;
			Rule r = row.DataBoundItem as Rule;
			if (r == null)
				return;

			if (e.ColumnIndex == AppsColumn.Index && r.Applications != null)
			{
				// Caps the listed items. Example: ToolTipLines 3 with 5 apps gives a header line
				// "Applications 5:", three indented names and a "..." line. A value of 0 or less
				// never reaches zero, so every item is listed.
				int lines = Globals.Settings.ToolTipLines;
				if (r.Applications.Count > 1)
					e.ToolTipText = langProvider.GetString("Applications") + " " + r.Applications.Count + ":\r\n";
				else
					e.ToolTipText = "";
				foreach (Application app in r.Applications)
				{
					e.ToolTipText += "    " + app.Name + "    \r\n";
					if (--lines == 0)
					{
						e.ToolTipText += "    ...";
						break;
					}
				}
				// Several items keep their indentation and lose only the final line break. A
				// single item has no header and is fully trimmed.
				if (r.Applications.Count > 1)
					e.ToolTipText = e.ToolTipText.TrimEnd('\r', '\n');
				else
					e.ToolTipText = e.ToolTipText.Trim();
			}
			else if (e.ColumnIndex == AdrsColumn.Index && r.Addresses != null)
			{
				int lines = Globals.Settings.ToolTipLines;
				if (r.Addresses.Count > 1)
					e.ToolTipText = langProvider.GetString("Destinations") + " " + r.Addresses.Count + ":\r\n";
				else
					e.ToolTipText = "";
				foreach (Address adr in r.Addresses)
				{
					e.ToolTipText += "    " + adr.FullHost + "    \r\n";
					if (--lines == 0)
					{
						e.ToolTipText += "    ...";
						break;
					}
				}
				if (r.Addresses.Count > 1)
					e.ToolTipText = e.ToolTipText.TrimEnd('\r', '\n');
				else
					e.ToolTipText = e.ToolTipText.Trim();
			}
			else if (e.ColumnIndex == ProxiesColumn.Index && r.IsMainProxies)
			{
				e.ToolTipText = string.Format(mainProxyHintStr, r.ProxiesString);
			}
		}

		private void dataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;
			DataGridViewRow row = dataGrid.Rows[e.RowIndex];
			if (row == null)
				return;
			Rule r = row.DataBoundItem as Rule;
			if (r == null)
				return;
			// Text color follows the cell's selection state.
			SolidBrush brush = ((e.State & DataGridViewElementStates.Selected) != 0) ? new SolidBrush(e.CellStyle.SelectionForeColor) : new SolidBrush(e.CellStyle.ForeColor);

			if (e.ColumnIndex == AppsColumn.Index && r.Applications != null)
			{
				// With no applications, the default painting of the cell text is kept.
				if (r.Applications.Count == 0)
					return;

				e.PaintBackground(e.CellBounds, true);

				int x = e.CellBounds.X;
				foreach (Application app in r.Applications)
				{
					// Icons are 16-pixel squares placed 18 pixels apart. Applications without an
					// icon take no slot. Drawing stops once x reaches the cell's right edge.
					Rectangle rect = new Rectangle(x, e.CellBounds.Y, 16, 16);
					if (app.SmallIcon != null)
						e.Graphics.DrawImage(app.SmallIcon, rect);
					else if (app.Icon != null)
						e.Graphics.DrawImage(app.Icon, rect);
					else
						continue;
					x += 18;
					if (x >= e.CellBounds.Right)
						break;
				}
				if (!r.Enabled)
				{
					// For disabled rules, a half-transparent wash in the cell's background color
					// dims the icons.
					Color colorD = ((e.State & DataGridViewElementStates.Selected) != 0) ?
						Color.FromArgb(128, e.CellStyle.SelectionBackColor) :
						Color.FromArgb(128, e.CellStyle.BackColor);
					e.Graphics.FillRectangle(new SolidBrush(colorD), e.CellBounds);
				}
				// A single application also gets its name drawn just past its icon.
				if (r.Applications.Count == 1)
					e.Graphics.DrawString(r.Applications[0].Name, e.CellStyle.Font, brush, x - 2, e.CellBounds.Y + 2);

				// The border is painted separately, and Handled stops the default painting from
				// drawing the bound text over the icons.
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
				e.Handled = true;
			}
			else if (e.ColumnIndex == ProxiesColumn.Index)
			{
				string s = r.ProxiesString;
				e.PaintBackground(e.CellBounds, true);
				Font font = e.CellStyle.Font;
				// Main-proxy cells are drawn in bold, with the text wrapped in mainProxyCellStr.
				if (r.IsMainProxies)
				{
					font = new Font(font, FontStyle.Bold);
					s = string.Format(mainProxyCellStr, s);
				}
				e.Graphics.DrawString(s, font, brush, e.CellBounds.X, e.CellBounds.Y + 2);
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
				e.Handled = true;
			}
		}

		private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			// Making the pressed cell current before the click handlers run lets EnableColumnClick
			// treat the clicked row as the current row.
			dataGrid.CurrentCell = dataGrid[e.ColumnIndex, e.RowIndex];
			dataGrid.Refresh();
		}

		private void dataGrid_AllowDrag(object sender, BeltaTroGrid.AllowDragEventArgs e)
		{
			// Row drags cannot start from the check column.
			if (e.ColumntIndex == EnableColumn.Index)
				e.AllowDrag = false;
		}

		private void dataGrid_DropRow(object sender, BeltaTroGrid.DropRowEventArgs e)
		{
			// Relies on grid row indexes matching list indexes. This holds because the grid is
			// bound to ruleList and its columns are not sortable. The rule is removed first, then
			// inserted at NewRowIndex in the shortened list.
			Rule r = ruleList[e.Row.Index];
			ruleList.RemoveAt(e.Row.Index);
			ruleList.Insert(e.NewRowIndex, r);
			UpdateGrid();
			dataGrid.CurrentCell = dataGrid[0, e.NewRowIndex];

			if (OnEditList != null)
				OnEditList(this, null);
		}

		private void dataGrid_RowHeightInfoNeeded(object sender, DataGridViewRowHeightInfoNeededEventArgs e)
		{
			DataGridViewRow row = dataGrid.Rows[e.RowIndex];
			// Row height is the larger of the preferred heights of the check cell and the name
			// cell.
			e.Height = Math.Max(row.Cells[EnableColumn.Index].PreferredSize.Height, row.Cells[NameColumn.Index].PreferredSize.Height);
		}

		private void dataGrid_KeyDown(object sender, KeyEventArgs e)
		{
			// Re-raises grid key presses as this control's KeyDown so the host can handle them.
			OnKeyDown(e);
		}

		protected override void Dispose(bool disposing)
		{
			// components owns langProvider and stateProvider.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid as read-only with full-row selection, no user add, delete or row resize,
		/// and drag-and-drop of rows. Each column is bound to a Rule property by DataPropertyName.
		/// It wires every grid handler above and sets up the language tables and keys.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
			this.dataGrid = new BeltaTroGrid();
			this.EnableColumn = new DataGridViewCheckBoxColumn();
			this.NameColumn = new DataGridViewTextBoxColumn();
			this.ProxiesColumn = new DataGridViewTextBoxColumn();
			this.AppsColumn = new DataGridViewTextBoxColumn();
			this.AdrsColumn = new DataGridViewTextBoxColumn();
			this.PortsColumn = new DataGridViewTextBoxColumn();
			this.langProvider = new LangProvider(this.components);
			this.stateProvider = new FormStateProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.SuspendLayout();
			//
			// dataGrid
			//
			this.dataGrid.AllowDrop = true;
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToResizeRows = false;
			alternatingStyle.BackColor = SystemColors.Info;
			this.dataGrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
			this.dataGrid.AutoDragDropRows = true;
			this.dataGrid.BackgroundColor = SystemColors.Window;
			this.dataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			columnHeadersStyle.BackColor = SystemColors.Control;
			columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			columnHeadersStyle.ForeColor = SystemColors.WindowText;
			columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeadersStyle.WrapMode = DataGridViewTriState.False;
			this.dataGrid.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
			this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
				this.EnableColumn,
				this.NameColumn,
				this.ProxiesColumn,
				this.AppsColumn,
				this.AdrsColumn,
				this.PortsColumn});
			defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultStyle.BackColor = SystemColors.Window;
			defaultStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			defaultStyle.ForeColor = SystemColors.ControlText;
			defaultStyle.SelectionBackColor = SystemColors.Highlight;
			defaultStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultStyle.WrapMode = DataGridViewTriState.False;
			this.dataGrid.DefaultCellStyle = defaultStyle;
			this.dataGrid.Dock = DockStyle.Fill;
			this.dataGrid.GridColor = SystemColors.Window;
			this.langProvider.SetLangKey(this.dataGrid, "RulesGrid");
			this.dataGrid.Location = new Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			rowHeadersStyle.BackColor = SystemColors.Control;
			rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			rowHeadersStyle.ForeColor = SystemColors.WindowText;
			rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
			rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
			rowHeadersStyle.WrapMode = DataGridViewTriState.True;
			this.dataGrid.RowHeadersDefaultCellStyle = rowHeadersStyle;
			this.dataGrid.RowHeadersVisible = false;
			this.dataGrid.RowTemplate.Height = 20;
			this.stateProvider.SetSaveColumns(this.dataGrid, true);
			this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid.Size = new Size(697, 299);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
			this.dataGrid.DropRow += new BeltaTroGrid.DropRowEventHandler(this.dataGrid_DropRow);
			this.dataGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseClick);
			this.dataGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			this.dataGrid.RowHeightInfoNeeded += new DataGridViewRowHeightInfoNeededEventHandler(this.dataGrid_RowHeightInfoNeeded);
			this.dataGrid.Leave += new EventHandler(this.dataGrid_Leave);
			this.dataGrid.AllowDrag += new BeltaTroGrid.AllowDragEventHandler(this.dataGrid_AllowDrag);
			this.dataGrid.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGrid_CellPainting);
			this.dataGrid.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDoubleClick);
			this.dataGrid.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.dataGrid_CellToolTipTextNeeded);
			this.dataGrid.KeyDown += new KeyEventHandler(this.dataGrid_KeyDown);
			//
			// EnableColumn
			//
			this.EnableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.EnableColumn.DataPropertyName = "Enabled";
			this.EnableColumn.HeaderText = "";
			this.EnableColumn.MinimumWidth = 28;
			this.EnableColumn.Name = "EnableColumn";
			this.EnableColumn.ReadOnly = true;
			this.EnableColumn.Resizable = DataGridViewTriState.False;
			this.EnableColumn.Width = 28;
			//
			// NameColumn
			//
			this.NameColumn.DataPropertyName = "Name";
			this.NameColumn.FillWeight = 69.32409F;
			this.NameColumn.HeaderText = "Name";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			this.NameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// ProxiesColumn
			//
			this.ProxiesColumn.DataPropertyName = "ProxiesString";
			this.ProxiesColumn.FillWeight = 92.3161F;
			this.ProxiesColumn.HeaderText = "Proxy/Chain";
			this.ProxiesColumn.Name = "ProxiesColumn";
			this.ProxiesColumn.ReadOnly = true;
			this.ProxiesColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.ProxiesColumn.Width = 120;
			//
			// AppsColumn
			//
			this.AppsColumn.DataPropertyName = "ApplicationsString";
			this.AppsColumn.HeaderText = "Applications";
			this.AppsColumn.Name = "AppsColumn";
			this.AppsColumn.ReadOnly = true;
			this.AppsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.AppsColumn.Width = 160;
			//
			// AdrsColumn
			//
			this.AdrsColumn.DataPropertyName = "AddressesString";
			this.AdrsColumn.FillWeight = 120F;
			this.AdrsColumn.HeaderText = "Addresses";
			this.AdrsColumn.Name = "AdrsColumn";
			this.AdrsColumn.ReadOnly = true;
			this.AdrsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.AdrsColumn.Width = 160;
			//
			// PortsColumn
			//
			this.PortsColumn.DataPropertyName = "PortsString";
			this.PortsColumn.HeaderText = "Ports";
			this.PortsColumn.Name = "PortsColumn";
			this.PortsColumn.ReadOnly = true;
			this.PortsColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			//
			// langProvider
			//
			this.langProvider.MainControl = this;
			this.langProvider.Tables = new string[] {
				"",
				"Strings",
				"RulesPage"};
			//
			// stateProvider
			//
			this.stateProvider.BaseControl = this;
			//
			// RulesView
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.dataGrid);
			this.langProvider.SetLangKey(this, "RulesPage");
			this.Name = "RulesView";
			this.Size = new Size(697, 299);
			this.Load += new EventHandler(this.RulesPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
