/*
 * A Windows Forms dialog that edits a working list of proxy rules and writes it back to
 * Globals.Rules on OK or Apply. The constructor wraps each global rule in a RuleAgent and binds
 * the list to the RulesView grid. Grid events drive dataGrid_CurrentCellChanged, which keeps the
 * edit, delete, move and enable actions in step with the current row and the selection. Every edit
 * turns on Apply, and ApplyChanges rebuilds the global list, saves the config and turns Apply off
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ProxyUI
{
	public class RulesDialog : Form
	{
		/// <summary>
		/// Working copy bound to the grid; nothing reaches Globals.Rules until ApplyChanges copies
		/// it over.
		/// </summary>
		RuleList list;
		/// <summary>
		/// While true, the enable and disable buttons stay hidden, ShowEnableDisableButtons never
		/// shows tbDisable, and AutoSizeButtons leaves their widths out of the minimum form width.
		/// </summary>
		bool noDisableButton = true;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip;
		private ToolActionButton tbAdd;
		private ToolActionButton tbEdit;
		private ToolActionButton tbDelete;
		private System.Windows.Forms.ToolStripSeparator separator2;
		private ToolActionButton tbUp;
		private ToolActionButton tbDown;
		private System.Windows.Forms.ToolStripSeparator separator3;
		private System.Windows.Forms.ToolStripButton tbEnable;
		private RulesView rules;
		private LangProvider langProvider;
		private System.Windows.Forms.ToolStripButton tbDisable;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private MenuActionItem miEdit;
		private MenuActionItem miDelete;
		private MenuActionItem miAdd;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bApply;
		private FormStateProvider stateProvider;
		private ShotcutKeysAction addAction;
		private ShotcutKeysAction deleteAction;
		private ShotcutKeysAction upAction;
		private ShotcutKeysAction downAction;
		private ShotcutKeysAction enableAction;
		private ShotcutKeysAction editAction;
		private System.Windows.Forms.HelpProvider helpProvider;

		public RulesDialog()
		{
			InitializeComponent();

			helpProvider.HelpNamespace = Globals.HelpFile;

			list = new RuleList();
			foreach (Rule ob in Globals.Rules)
				list.Add(new RuleAgent(ob));
			rules.RuleList = list;
			rules.ContextMenu = contextMenu;
			// Both events go to one handler, so a change to a multi-row selection also refreshes
			// the button states.
			rules.dataGrid.CurrentCellChanged += new EventHandler(dataGrid_CurrentCellChanged);
			rules.dataGrid.SelectionChanged += new EventHandler(dataGrid_CurrentCellChanged);
			rules.OnCurrentRuleEnabledChanged += new RulesView.RuleEnabledDelegate(rules_OnCurrentRuleEnabledChanged);
			rules.OnEditRule += new RulesView.EditRuleHandler(rules_OnEditRule);
			rules.OnEditList += new EventHandler(rules_OnEditList);

			if (noDisableButton)
			{
				tbDisable.Visible = false;
				tbEnable.Visible = false;
				separator3.Visible = false;
			}
		}

		private void rules_OnEditList(object sender, EventArgs e)
		{
			bApply.Enabled = true;
		}

		private void rules_OnEditRule(Rule rule)
		{
			bApply.Enabled = true;
		}

		// Auto sizes toolstrip buttons with equal width
		private void AutoSizeButtons()
		{
			// AutoSize is switched on only to measure each button's natural width. The pair then
			// gets fixed at the wider width, with a floor of 64. For example, Up at 40 and Down at
			// 54 both become 64.
			tbUp.AutoSize = true;
			tbDown.AutoSize = true;
			int maxWidth = Math.Max(tbUp.Width, tbDown.Width);
			if (maxWidth < 64)
				maxWidth = 64;
			tbUp.AutoSize = false;
			tbDown.AutoSize = false;
			tbUp.Width = tbDown.Width = maxWidth;

			tbAdd.AutoSize = tbEdit.AutoSize = tbDelete.AutoSize = true;
			maxWidth = Math.Max(Math.Max(tbAdd.Width, tbEdit.Width), tbDelete.Width);
			tbAdd.AutoSize = tbEdit.AutoSize = tbDelete.AutoSize = false;
			if (maxWidth < 64)
				maxWidth = 64;
			tbAdd.Width = tbEdit.Width = tbDelete.Width = maxWidth;

			// Each toolbar item adds its width plus 2 px, which sets a minimum form width that
			// keeps the toolbar from being clipped; the hidden enable/disable items are taken back
			// out below.
			int width = 0;
			foreach (ToolStripItem item in toolStrip.Items)
				width += item.Width + 2;

			if (noDisableButton)
				width -= (tbDisable.Width + 2) + (tbEnable.Width + 2) + (separator3.Width + 2);

			MinimumSize = new Size(width, MinimumSize.Height);
		}

		private void RulesDialog_Load(object sender, EventArgs e)
		{
			rules.Activate();
			AutoSizeButtons();
		}

		/// <summary>
		/// The new rule starts with empty proxy and application lists.
		/// </summary>
		private void addAction_Execute(object sender, EventArgs e)
		{
			RuleDialog dialog = new RuleDialog();
			Rule rule = new Rule();
			if (Globals.Settings.AutoRuleName)
			{
				rule.Name = langProvider.GetString("Rule") + " #" + Globals.Settings.NextRuleID;
			}

			rule.Proxies = new ProxyList();
			rule.Applications = new AppList();
			if (dialog.ShowDialog(rule) == DialogResult.OK)
			{
				// The hint appears when at least one rule existed before this insert, because the
				// new rule goes in at index 0 and is examined first.
				if (list.Count >= 1)
				{
					Message.CustomInfo("SecondRule", "You add more than one rule. Order of rules in table is significant.\nRules are examined from top to bottom and first matching rule is applied.");
				}

				// The counter advances only when the dialog is accepted, so a cancelled add reuses
				// the same number.
				if (Globals.Settings.AutoRuleName)
				{
					Globals.Settings.NextRuleID++;
				}

				list.Insert(0, rule);
				rules.UpdateGrid();
				// Inserting can move the current row, so the button states are recomputed.
				dataGrid_CurrentCellChanged(sender, e);
				bApply.Enabled = true;
			}
		}

		private void editAction_Execute(object sender, EventArgs e)
		{
			if (rules.EditCurrentRule())
				bApply.Enabled = true;
		}

		private void deleteAction_Execute(object sender, EventArgs e)
		{
			if (rules.DeleteSelectedRules())
			{
				bApply.Enabled = true;
				dataGrid_CurrentCellChanged(sender, e);
			}
		}

		private void upAction_Execute(object sender, EventArgs e)
		{
			rules.UpRule();
		}

		private void downAction_Execute(object sender, EventArgs e)
		{
			rules.DownRule();
		}

		private void enableAction_Execute(object sender, EventArgs e)
		{
			// With tbDisable hidden, Space goes through tbEnable_Click, which also handles
			// multi-row selections.
			if (!tbDisable.Visible)
			{
				tbEnable_Click(sender, e);
			}
			else
			{
				rules.ChangeEnableCurrentRule();
			}
		}


		/// <summary>
		/// Up is disabled on the first row and Down on the last. For example, with 3 rows and the
		/// current row at index 2, Up is on and Down is off. When more than one row is selected,
		/// Up, Down and Edit turn off, and the enable button resets to its Enable form.
		/// </summary>
		private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			bool v = (rules.dataGrid.CurrentCell != null);
			deleteAction.Enabled = editAction.Enabled = v;
			tbEnable.Enabled = v;

			if (v)
			{
				upAction.Enabled = rules.dataGrid.CurrentRow != rules.dataGrid.Rows[0];
				downAction.Enabled = rules.dataGrid.CurrentRow != rules.dataGrid.Rows[rules.dataGrid.Rows.Count - 1];
			}
			else
			{
				upAction.Enabled =downAction.Enabled = false;
			}

			if (rules.dataGrid.SelectedRows.Count>1)
			{
				upAction.Enabled = downAction.Enabled = editAction.Enabled = false;

				ShowEnableDisableButtons();
			}
			else
			{
				Rule rule = rules.CurrentRule;
				if (rule != null)
				{
					ChangeEnableButton(rule.Enabled);
				}
			}
		}

		private void ShowEnableDisableButtons()
		{
			ChangeEnableButton(false);
			if (!noDisableButton)
				tbDisable.Visible = true;
		}

		/// <summary>
		/// tbEnable works as a toggle: an enabled rule shows the Disable text and stop icon, and a
		/// disabled rule shows Enable.
		/// </summary>
		private void ChangeEnableButton(bool enabled)
		{
			tbDisable.Visible = false;

			if (enabled)
			{
				tbEnable.Text = langProvider.GetString("DisableRule", "Disable");
				tbEnable.Image = Properties.Resources.stop_vista_32x32;
			}
			else
			{
				tbEnable.Text = langProvider.GetString("EnableRule", "Enable");
				tbEnable.Image = Properties.Resources.apply_vista_32x32;
			}
		}

		private void rules_OnCurrentRuleEnabledChanged(Rule rule)
		{
			bApply.Enabled = true;

			// The label is refreshed only while the single-button mode is in effect.
			if (!tbDisable.Visible && rule!=null)
				ChangeEnableButton(rule.Enabled);
		}

		private void tbEnable_Click(object sender, EventArgs e)
		{
			// A single selected row is toggled; a multi-row selection is enabled as a whole.
			if (rules.dataGrid.SelectedRows.Count==1)
				rules.ChangeEnableCurrentRule();
			else
				rules.SetEnableSelRules(true);
		}

		private void tbDisable_Click(object sender, EventArgs e)
		{
			rules.SetEnableSelRules(false);
		}

		/// <summary>
		/// Rebuilds Globals.Rules in grid order. Agents contribute the result of their own
		/// ApplyChanges, and plain Rule objects, such as the ones addAction inserts, are added
		/// unchanged.
		/// </summary>
		private void ApplyChanges()
		{
			Globals.Rules.Clear();

			foreach (Rule rule in list)
			{
				RuleAgent agent = rule as RuleAgent;
				if (agent != null)
					Globals.Rules.Add(agent.ApplyChanges());
				else
					Globals.Rules.Add(rule);
			}

			Globals.SaveConfig();

			bApply.Enabled = false;
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			// bOK has DialogResult OK, so the form closes after the changes are applied.
			ApplyChanges();
		}

		private void bApply_Click(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The toolbar buttons and menu items are bound to the same action objects whose Enabled
		/// flags the handlers above set.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesDialog));
			toolStrip = new System.Windows.Forms.ToolStrip();
			tbAdd = new ToolActionButton(components);
			addAction = new ShotcutKeysAction(components);
			tbEdit = new ToolActionButton(components);
			editAction = new ShotcutKeysAction(components);
			rules = new RulesView();
			tbDelete = new ToolActionButton(components);
			deleteAction = new ShotcutKeysAction(components);
			separator2 = new System.Windows.Forms.ToolStripSeparator();
			tbUp = new ToolActionButton(components);
			upAction = new ShotcutKeysAction(components);
			tbDown = new ToolActionButton(components);
			downAction = new ShotcutKeysAction(components);
			separator3 = new System.Windows.Forms.ToolStripSeparator();
			tbEnable = new System.Windows.Forms.ToolStripButton();
			tbDisable = new System.Windows.Forms.ToolStripButton();
			contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			miAdd = new MenuActionItem(components);
			miEdit = new MenuActionItem(components);
			miDelete = new MenuActionItem(components);
			panel1 = new System.Windows.Forms.Panel();
			bOK = new System.Windows.Forms.Button();
			bCancel = new System.Windows.Forms.Button();
			bApply = new System.Windows.Forms.Button();
			helpProvider = new System.Windows.Forms.HelpProvider();
			langProvider = new LangProvider(components);
			stateProvider = new FormStateProvider(components);
			enableAction = new ShotcutKeysAction(components);
			toolStrip.SuspendLayout();
			contextMenu.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// toolStrip
			// 
			toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				tbAdd,
				tbEdit,
				tbDelete,
				separator2,
				tbUp,
				tbDown,
				separator3,
				tbEnable,
				tbDisable});
			toolStrip.Location = new System.Drawing.Point(0, 0);
			toolStrip.Name = "toolStrip";
			toolStrip.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			toolStrip.Size = new System.Drawing.Size(726, 35);
			toolStrip.TabIndex = 1;
			toolStrip.TabStop = true;
			toolStrip.Text = "toolStrip1";
			// 
			// tbAdd
			// 
			tbAdd.Action = addAction;
			tbAdd.AutoSize = false;
			tbAdd.Image = Properties.Resources.add_m;
			tbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbAdd, "AddRule");
			langProvider.SetLangKeyHint(tbAdd, "AddRule_Hint");
			tbAdd.Name = "tbAdd";
			tbAdd.Size = new System.Drawing.Size(64, 32);
			tbAdd.Text = "Add rule";
			// 
			// addAction
			// 
			addAction.Parent = this;
			addAction.ShortcutKeys = System.Windows.Forms.Keys.Insert;
			addAction.Execute += new System.EventHandler(addAction_Execute);
			// 
			// tbEdit
			// 
			tbEdit.Action = editAction;
			tbEdit.AutoSize = false;
			tbEdit.Image = Properties.Resources.edit_m;
			tbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbEdit, "EditRule");
			langProvider.SetLangKeyHint(tbEdit, "EditRule_Hint");
			tbEdit.Name = "tbEdit";
			tbEdit.Size = new System.Drawing.Size(64, 32);
			tbEdit.Text = "Edit rule";
			// 
			// editAction
			// 
			editAction.Enabled = false;
			editAction.Parent = rules;
			editAction.ShortcutKeys = System.Windows.Forms.Keys.Return;
			editAction.Execute += new System.EventHandler(editAction_Execute);
			// 
			// rules
			// 
			rules.Dock = System.Windows.Forms.DockStyle.Fill;
			langProvider.SetLangKey(rules, "RulesPage");
			rules.Location = new System.Drawing.Point(0, 35);
			rules.Name = "rules";
			rules.Size = new System.Drawing.Size(726, 230);
			rules.TabIndex = 0;
			// 
			// tbDelete
			// 
			tbDelete.Action = deleteAction;
			tbDelete.AutoSize = false;
			tbDelete.Image = Properties.Resources.delete_m;
			tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbDelete, "RemoveRule");
			langProvider.SetLangKeyHint(tbDelete, "RemoveRule_Hint");
			tbDelete.Name = "tbDelete";
			tbDelete.Size = new System.Drawing.Size(80, 32);
			tbDelete.Text = "Delete rule";
			// 
			// deleteAction
			// 
			deleteAction.Enabled = false;
			deleteAction.Parent = rules;
			deleteAction.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			deleteAction.Execute += new System.EventHandler(deleteAction_Execute);
			// 
			// separator2
			// 
			langProvider.SetLangKey(separator2, "");
			langProvider.SetLangKeyHint(separator2, "");
			separator2.Name = "separator2";
			separator2.Size = new System.Drawing.Size(6, 35);
			separator2.Visible = false;
			// 
			// tbUp
			// 
			tbUp.Action = upAction;
			tbUp.Image = Properties.Resources.up_m;
			tbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbUp, "Up");
			langProvider.SetLangKeyHint(tbUp, "Up_Hint");
			tbUp.Name = "tbUp";
			tbUp.Size = new System.Drawing.Size(40, 32);
			tbUp.Text = "Up";
			// 
			// upAction
			// 
			upAction.Enabled = false;
			upAction.Parent = rules;
			upAction.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up;
			upAction.Execute += new System.EventHandler(upAction_Execute);
			// 
			// tbDown
			// 
			tbDown.Action = downAction;
			tbDown.Image = Properties.Resources.down_m;
			tbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbDown, "Down");
			langProvider.SetLangKeyHint(tbDown, "Down_Hint");
			tbDown.Name = "tbDown";
			tbDown.Size = new System.Drawing.Size(54, 32);
			tbDown.Text = "Down";
			// 
			// downAction
			// 
			downAction.Enabled = false;
			downAction.Parent = rules;
			downAction.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down;
			downAction.Execute += new System.EventHandler(downAction_Execute);
			// 
			// separator3
			// 
			langProvider.SetLangKey(separator3, "toolStripSeparator2");
			langProvider.SetLangKeyHint(separator3, "toolStripSeparator2_Hint");
			separator3.Name = "separator3";
			separator3.Size = new System.Drawing.Size(6, 35);
			// 
			// tbEnable
			// 
			tbEnable.AutoSize = false;
			tbEnable.Enabled = false;
			tbEnable.Image = Properties.Resources.apply_vista_32x32;
			tbEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbEnable, "EnableRule");
			langProvider.SetLangKeyHint(tbEnable, "EnableRule_Hint");
			tbEnable.Name = "tbEnable";
			tbEnable.Size = new System.Drawing.Size(64, 32);
			tbEnable.Text = "Enable";
			tbEnable.Click += new System.EventHandler(tbEnable_Click);
			// 
			// tbDisable
			// 
			tbDisable.AutoSize = false;
			tbDisable.Image = Properties.Resources.stop_vista_32x32;
			tbDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
			langProvider.SetLangKey(tbDisable, "DisableRule");
			langProvider.SetLangKeyHint(tbDisable, "DisableRule_Hint");
			tbDisable.Name = "tbDisable";
			tbDisable.Size = new System.Drawing.Size(64, 32);
			tbDisable.Text = "Disable";
			tbDisable.Visible = false;
			tbDisable.Click += new System.EventHandler(tbDisable_Click);
			// 
			// contextMenu
			// 
			contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				miAdd,
				miEdit,
				miDelete});
			contextMenu.Name = "contextMenu";
			contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			contextMenu.Size = new System.Drawing.Size(160, 70);
			// 
			// miAdd
			// 
			miAdd.Action = addAction;
			miAdd.Image = Properties.Resources.add_m;
			langProvider.SetLangKey(miAdd, "AddRule");
			langProvider.SetLangKeyHint(miAdd, "");
			miAdd.Name = "miAdd";
			miAdd.Size = new System.Drawing.Size(159, 22);
			miAdd.Text = "Add rule";
			// 
			// miEdit
			// 
			miEdit.Action = editAction;
			miEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			miEdit.Image = (System.Drawing.Image)resources.GetObject("miEdit.Image");
			langProvider.SetLangKey(miEdit, "EditRule");
			langProvider.SetLangKeyHint(miEdit, "");
			miEdit.Name = "miEdit";
			miEdit.ShowShortcutKeys = false;
			miEdit.Size = new System.Drawing.Size(159, 22);
			miEdit.Text = "Edit rule";
			// 
			// miDelete
			// 
			miDelete.Action = deleteAction;
			miDelete.Image = (System.Drawing.Image)resources.GetObject("miDelete.Image");
			langProvider.SetLangKey(miDelete, "RemoveRule");
			langProvider.SetLangKeyHint(miDelete, "");
			miDelete.Name = "miDelete";
			miDelete.Size = new System.Drawing.Size(159, 22);
			miDelete.Text = "Delete rule";
			// 
			// panel1
			// 
			panel1.Controls.Add(bOK);
			panel1.Controls.Add(bCancel);
			panel1.Controls.Add(bApply);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 265);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(726, 40);
			panel1.TabIndex = 2;
			// 
			// bOK
			// 
			bOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			langProvider.SetLangKey(bOK, "OK");
			bOK.Location = new System.Drawing.Point(477, 8);
			bOK.Name = "bOK";
			bOK.Size = new System.Drawing.Size(75, 23);
			bOK.TabIndex = 0;
			bOK.Text = "OK";
			bOK.UseVisualStyleBackColor = true;
			bOK.Click += new System.EventHandler(bOK_Click);
			// 
			// bCancel
			// 
			bCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			langProvider.SetLangKey(bCancel, "Cancel");
			bCancel.Location = new System.Drawing.Point(558, 8);
			bCancel.Name = "bCancel";
			bCancel.Size = new System.Drawing.Size(75, 23);
			bCancel.TabIndex = 0;
			bCancel.Text = "Cancel";
			bCancel.UseVisualStyleBackColor = true;
			// 
			// bApply
			// 
			bApply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			bApply.Enabled = false;
			langProvider.SetLangKey(bApply, "Apply");
			bApply.Location = new System.Drawing.Point(639, 8);
			bApply.Name = "bApply";
			bApply.Size = new System.Drawing.Size(75, 23);
			bApply.TabIndex = 0;
			bApply.Text = "Apply";
			bApply.UseVisualStyleBackColor = true;
			bApply.Click += new System.EventHandler(bApply_Click);
			// 
			// helpProvider
			// 
			helpProvider.HelpNamespace = "";
			// 
			// langProvider
			// 
			langProvider.MainControl = this;
			langProvider.Tables = new string[] {
				"",
				"Strings",
				"RulesDialog"};
			// 
			// stateProvider
			// 
			stateProvider.BaseControl = this;
			// 
			// enableAction
			// 
			enableAction.Parent = rules;
			enableAction.ShortcutKeys = System.Windows.Forms.Keys.Space;
			enableAction.Execute += new System.EventHandler(enableAction_Execute);
			// 
			// RulesDialog
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = bCancel;
			ClientSize = new System.Drawing.Size(726, 305);
			Controls.Add(rules);
			Controls.Add(toolStrip);
			Controls.Add(panel1);
			DoubleBuffered = true;
			helpProvider.SetHelpKeyword(this, "working/workingwith.html#rules-list");
			helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			langProvider.SetLangKey(this, "RulesDialog");
			MinimumSize = new System.Drawing.Size(550, 135);
			Name = "RulesDialog";
			helpProvider.SetShowHelp(this, true);
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Rules";
			Load += new System.EventHandler(RulesDialog_Load);
			toolStrip.ResumeLayout(false);
			toolStrip.PerformLayout();
			contextMenu.ResumeLayout(false);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

	}
}
