/*
 * Lets the user edit one proxy Rule in a modal form: its name, the proxy choice, which
 * applications and destination addresses it covers, and its destination ports. ShowDialog(Rule)
 * stores the rule, and Load copies the rule's application and address lists into the working lists
 * apps and addresses, which the two grids are bound to. Every add, edit, delete and drag-and-drop
 * works on those working lists. OK runs CheckPorts and then Apply, which writes everything back
 * into the rule; Cancel writes nothing. Three shortcut actions are shared by both tabs, and
 * CheckEnabledActions resets their state whenever the tab or the current cell changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ProxyUI {
	/// <summary>
	/// Modal editor for a single Rule; the caller decides what to do with the rule from the
	/// returned DialogResult.
	/// </summary>
	public class RuleDialog : Form {
		/// <summary>
		/// Set by ShowDialog(Rule); if the plain ShowDialog is used it stays null and Load returns
		/// without filling anything.
		/// </summary>
		private Rule rule;
		/// <summary>
		/// Working copy of the rule's applications, created in Load; Apply hands it to the rule
		/// only when "all applications" is unchecked.
		/// </summary>
		private AppList apps;
		/// <summary>
		/// Working copy of the rule's addresses, created in Load; handled by Apply the same way as
		/// apps.
		/// </summary>
		private AddressList addresses;
		/// <summary>
		/// Localized "Any" text shown in the ports box to mean no port restriction; CheckPorts,
		/// Load and the Enter/Leave handlers compare the trimmed text against it.
		/// </summary>
		private string anyport;

		private IContainer components;
		private Panel panel1;
		private TextBox eName;
		private Label lName;
		private TabControl tabControl;
		private TabPage adrPage;
		private BeltaTroGrid addressesGrid;
		private ToolStrip adrTools;
		private ToolActionButton tbAddAdr;
		private ToolStripButton tbEditAdr;
		private ToolActionButton tbDelAdr;
		private Panel panel2;
		private TabPage appPage;
		private BeltaTroGrid appGrid;
		private ToolStrip appTools;
		private ToolStripDropDownButton tbAddApp;
		private ToolActionButton tbDelApp;
		private Panel panel3;
		private Button bOK;
		private Button bCancel;
		private CheckBox cbEnable;
		private Panel panelOK;
		private OpenFileDialog openDialog;
		private LangProvider langProvider;
		private ToolTip toolTip;
		private ToolTip warningTip;
		private ToolTip infoTip;
		internal CheckBox cbAnyAddress;
		internal CheckBox cbAllApplications;
		private Panel portsPanel;
		private TextBox ePorts;
		private Label lPorts;
		private ContextMenuStrip appContext;
		private ContextMenuStrip adrContext;
		private MenuActionItem miAddAppFromFile;
		private MenuActionItem miDelApp;
		private MenuActionItem miAddAdr;
		private ToolStripMenuItem miEditAdr;
		private MenuActionItem miDelAdr;
		private Label lProxy;
		private ProxiesComboBox cbProxies;
		private ToolStripButton tbImport;
		private MenuActionItem miAddAppFromProcesses;
		private FormStateProvider stateProvider;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel labelNamePanel;
		private Panel labelProxyPanel;
		private Panel portsInputPanel;
		private Panel labelPortsPanel;
		private ShotcutKeysAction addAction;
		private ShotcutKeysAction addAppFromProcessesAction;
		private ShotcutKeysAction deleteAction;
		private MenuActionItem miAppFromFile;
		private MenuActionItem miAppFromProcesses;
		private DataGridViewTextBoxColumn IPColumn;
		private DataGridViewImageColumn IconColumn;
		private DataGridViewTextBoxColumn NameAppColumn;
		private DataGridViewTextBoxColumn FolderColumn;
		private DataGridViewTextBoxColumn FullPathColumn;
		private HelpProvider helpProvider;

		public RuleDialog() {
			InitializeComponent();
			// Without this, binding a list would add a column for every public property next to
			// the designer columns.
			appGrid.AutoGenerateColumns = false;
			addressesGrid.AutoGenerateColumns = false;

			helpProvider.HelpNamespace = Globals.HelpFile;
			
			anyport = langProvider.GetString("Any");
			ePorts.Text = anyport;

			warningTip.ToolTipTitle = langProvider.GetString("Warning");
			toolTip.ToolTipTitle = langProvider.GetString("Information");
			infoTip.ToolTipTitle = langProvider.GetString("Information");

			if(Globals.Settings.ExtraToolTip) {
				string tip = langProvider.GetString("IRuleName", "Name of rule for human only (optionally)");
				infoTip.SetToolTip(lName, tip);
				infoTip.SetToolTip(eName, tip);

				tip = langProvider.GetString("IProxy", "Select proxy for rule from list");
				infoTip.SetToolTip(lProxy, tip);
				infoTip.SetToolTip(cbProxies, tip);

				tip = langProvider.GetString("IAllApp", "Uncheck it to select applications for rule");
				infoTip.SetToolTip(cbAllApplications, tip);

				tip = langProvider.GetString("IAnyAddr", "Uncheck it to select destinations addresses for rule");
				infoTip.SetToolTip(cbAnyAddress, tip);

				tip = langProvider.GetString("IPorts", "Destination ports.\nExample: 80, 443, 8080-8090");
				infoTip.SetToolTip(lPorts, tip);
				infoTip.SetToolTip(ePorts, tip);
			}
			
			// The tab key handler reads Tag to find which grid should take focus for the current
			// page.
			adrPage.Tag = addressesGrid;
			appPage.Tag = appGrid;

			if(Globals.Settings.AutoSizeGrids) {
				NameAppColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				FolderColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				FullPathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
		}

		/// <summary>
		/// tab is one-based: 1 selects index 0, the applications page, and 2 the destinations page,
		/// following the order the pages were added.
		/// </summary>
		internal void SetActiveTab(int tab) {
			tabControl.SelectedIndex = tab - 1;
		}

		internal DialogResult ShowDialog(Rule rule) {
			this.rule = rule;
			return ShowDialog();
		}
		/// <summary>
		/// Inverse of Apply, checked in priority order: the main-proxies flag, then the first proxy
		/// of a non-empty unblocked list, then a blocked list, and otherwise Direct. For example,
		/// Proxies null with IsMainProxies false selects Direct.
		/// </summary>
		private void FillProxies() {
			cbProxies.UpdateProxies();
			if(rule.IsMainProxies) {
				cbProxies.SelectMainProxy();
			} else
				if(rule.Proxies != null && rule.Proxies.Count > 0 && !rule.Proxies.IsBlocked) {
					cbProxies.SelectedProxy = rule.Proxies[0];
				} else
					if(rule.Proxies != null && rule.Proxies.IsBlocked) {
						cbProxies.SelectBlock();
					} else {
						cbProxies.SelectDirect();
					}
		}

		/// <summary>
		/// Empty text or the "Any" text passes; anything else must satisfy PortList.CheckString,
		/// and a failure focuses the box and shows a message so bOK_Click keeps the dialog open.
		/// </summary>
		private bool CheckPorts() {
			string s = ePorts.Text.Trim();
			if(s == "" || s == anyport) {
				return true;
			}
			if(PortList.CheckString(s)) {
				return true;
			}
			tabControl.SelectedIndex = 2;
			ePorts.Focus();
			Message.Information("EPorts", "Ports string is invalid!\nExample: 80, 443, 8080-8090");
			ePorts.Focus();
			return false;
		}

		/// <summary>
		/// Copies the form state into rule: a Proxy item becomes a new one-entry list, Block
		/// becomes ProxyList.CreateBlocked(), and every other item leaves Proxies null;
		/// IsMainProxies is true only for the Main item.
		/// </summary>
		private void Apply() {
			rule.Name = eName.Text;

			ProxyComboItem item = cbProxies.SelectedItem;
			if(item != null && item.Type==ProxyComboItemType.Proxy) {
				rule.Proxies = new ProxyList();
				rule.Proxies.Add(item.Proxy);
			} else {
				if(item.Type == ProxyComboItemType.Block) {
					rule.Proxies = ProxyList.CreateBlocked();
				} else {
					rule.Proxies = null;
				}
			}
			rule.IsMainProxies = item.Type == ProxyComboItemType.Main;

			// A null list means the rule covers all applications; when the box is unchecked the
			// working list is assigned even if it is empty.
			if(cbAllApplications.Checked) {
				rule.Applications = null;
			} else {
				rule.Applications = apps;
			}
			if(cbAnyAddress.Checked) {
				rule.Addresses = null;
			} else {
				rule.Addresses = addresses;
			}

			rule.Ports = PortList.Parse(ePorts.Text);
		}

		/// <summary>
		/// Ports are validated before DialogResult is set, so invalid input leaves the form open; a
		/// modal form closes only after this handler returns, so Apply still runs.
		/// </summary>
		private void bOK_Click(object sender, EventArgs e) {
			if(!CheckPorts()) {
				return;
			}
			DialogResult = DialogResult.OK;

			Apply();
		}

		/// <summary>
		/// Clearing DataSource first makes the grid reread the list after it changed; an empty list
		/// is left unbound, so the grid shows no rows.
		/// </summary>
		private void UpdateAppGrid() {
			appGrid.DataSource = null;
			if(apps.Count > 0) {
				appGrid.DataSource = apps;
			}
		}

		private void UpdateAdrGrid() {
			addressesGrid.DataSource = null;
			if(addresses.Count > 0) {
				addressesGrid.DataSource = addresses;
			}
		}

		private void RuleDialog_Load(object sender, EventArgs e) {
			if(rule == null) {
				return;
			}

			// In trial mode, addresses are dropped and the checkbox stops toggling on click;
			// cbAny_Click then shows the limit message.
			if(Protect.IsTrial) {
				if(rule.Addresses != null) {
					rule.Addresses = null;
				}
				cbAnyAddress.AutoCheck = false;
			}

			eName.Text = rule.Name;

			if(rule.Applications != null) {
				// apps has to be assigned before Checked changes, because the CheckedChanged
				// handler rebinds the grid from apps.
				apps = rule.Applications.Clone();
				cbAllApplications.Checked = false;
			} else {
				apps = new AppList();
			}

			if(rule.Addresses != null) {
				addresses = rule.Addresses.Clone();
				cbAnyAddress.Checked = false;
			} else {
				addresses = new AddressList();
			}

			// If Ports is null the box keeps the "Any" text from the constructor; an empty string
			// from ToString is also shown as "Any".
			if(rule.Ports != null) {
				ePorts.Text = rule.Ports.ToString();
				if(ePorts.Text.Trim() == string.Empty) {
					ePorts.Text = anyport;
				}
			}

			UpdateAppGrid();
			UpdateAppCaption();
			UpdateAdrGrid();
			UpdateAdrCaption();

			FillProxies();

			// workaround for showing scroll bar
			int tab=tabControl.SelectedIndex;
			tabControl.SelectedIndex = 1;
			tabControl.SelectedIndex = tab;
		}

		/// <summary>
		/// Gives the tab caption a suffix: "All" when the box is checked, else the count (for
		/// example "Applications: 3"), else "None".
		/// </summary>
		private void UpdateAppCaption() {
			string capt=langProvider.GetString("appPage", "Applications");
			if(cbAllApplications.Checked) {
				appPage.Text = capt + ": " + Globals.GetString("All");
			} else if(apps.Count > 0) {
				appPage.Text = capt + ": " + apps.Count.ToString();
			} else {
				appPage.Text = capt + ": " + Globals.GetString("None");
			}
		}
		/// <summary>
		/// The grid and toolbar are usable only while the box is unchecked; checking it also clears
		/// the current cell so no row looks selected.
		/// </summary>
		private void cbAll_CheckedChanged(object sender, EventArgs e) {
			appGrid.Enabled = appTools.Enabled = !cbAllApplications.Checked;
			CheckEnabledActions();
			UpdateAppGrid();
			if(cbAllApplications.Checked) {
				appGrid.CurrentCell = null; // remove selection
			}
			UpdateAppCaption();
		}

		#region App
		/// <summary>
		/// openDialog is multi-select here, so several files can be added at once.
		/// </summary>
		private void AddAppFromFile() {
			if(openDialog.ShowDialog() == DialogResult.OK) {
				AddApplications(openDialog.FileNames);
			}
		}

		private void AddAppFromProcesses() {
			SelectProcessDialog dialog = new SelectProcessDialog();
			if(dialog.ShowDialog() == DialogResult.OK) {
				AddApplications(dialog.SelectedFiles);
			}
		}

		/// <summary>
		/// Collects the entries that AddUnique returns for each path, then rebinds and hands them
		/// to SelectApplications so the added rows end up highlighted.
		/// </summary>
		private void AddApplications(params string[] files) {
			if(files == null || files.Length <= 0) {
				return;
			}
			AppList list = new AppList();
			foreach(string path in files) {
				Application app = apps.AddUnique(path);
				list.Add(app);
			}

			UpdateAppGrid();
			UpdateAppCaption();
			SelectApplications(list);
		}

		/// <summary>
		/// Consumes appList: each row whose bound item is removed from it gets selected, the first
		/// such row becomes current, and the scan stops once the list is empty.
		/// </summary>
		private void SelectApplications(AppList appList) {
			bool first=true;

			Application app;
			foreach(DataGridViewRow r in appGrid.Rows) {
				app=r.DataBoundItem as Application;
				if(appList.Remove(app)) {
					r.Selected = true;
					if(first) {
						appGrid.CurrentCell = r.Cells[0];
						first = false;
					}
				}
				if(appList.Count == 0) {
					break;
				}
			}
		}

		/// <summary>
		/// Searches the shell ID list bytes for ieIdData. On a mismatch, i is moved back by the
		/// matched length, so after the loop's i++ the scan resumes one byte past where the partial
		/// match began. For example, the pattern [a,b] is still found in [a,a,b].
		/// </summary>
		static bool IsIeDrag(IDataObject dataobj) {
			MemoryStream ms = dataobj.GetData("Shell IDList Array") as MemoryStream;
			byte[] b=ms.ToArray();
			bool res = false;
			int index = 0;
			for(int i=0; i<b.Length; i++) {
				if(ieIdData[index] == b[i]) {
					index++;
					if(index >= ieIdData.Length) {
						res = true;
						break;
					}
				} else {
					i -= index;
					index = 0;
				}
			}
			return res;
		}

		/// <summary>
		/// .lnk files are resolved to their target through Shortcut. The result is returned only if
		/// its extension, ignoring case, is .exe; any other file, or a shortcut that fails to load,
		/// gives null.
		/// </summary>
		private static string ExtractAppPath(string file) {
			if(System.IO.Path.GetExtension(file).ToLower() == ".lnk") {
				try {
					Shortcut shortcut = new Shortcut();
					shortcut.Load(file);
					file = shortcut.Path;
				} catch(Exception ex) {
					Trace.WriteLine("Shortcut load error: " + ex.Message);
					return null;
				}
			}
			if(System.IO.Path.GetExtension(file).ToLower() == ".exe") {
				return file;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Files that are not executables or shortcuts to them are dropped silently; exceptions are
		/// only traced.
		/// </summary>
		private void appGrid_DragDrop(object sender, DragEventArgs e) {
			if(!appGrid.Enabled) {
				return;
			}
			try {
				if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
					string[] fileList=(string[])e.Data.GetData(DataFormats.FileDrop);
					List<string> appsList=new List<string>();
					foreach(string file in fileList) {
						string app=ExtractAppPath(file);
						if(app!=null) {
							appsList.Add(app);
						}
					}
					AddApplications(appsList.ToArray());
				} else
					if(e.Data.GetDataPresent("Shell IDList Array") && IsIeDrag(e.Data)) {
						string ieFile = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE", null, null) as string;
						AddApplications(ieFile);
					}
			} catch(Exception ex) {
				Trace.WriteLine("Application Drag&Drop error: " + ex.Message);
			}
		}

		/// <summary>
		/// The first dropped file that resolves decides the cursor: Copy when it was a shortcut (so
		/// the path changed) and the source allows Copy, otherwise Link; with no usable file the
		/// effect stays None.
		/// </summary>
		private void appGrid_DragEnter(object sender, DragEventArgs e) {
			e.Effect = DragDropEffects.None;
			if(!appGrid.Enabled) {
				return;
			}
			try {
				if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
					string[] fileList=(string[])e.Data.GetData(DataFormats.FileDrop);
					foreach(string file in fileList) {
						string app=ExtractAppPath(file);
						bool changed=app!=file;
						if(app==null) {
							continue;
						}
						if(changed && ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)) {
							e.Effect = DragDropEffects.Copy;
						} else {
							e.Effect = DragDropEffects.Link;
						}
						break;
					}
				} else
					if(e.Data.GetDataPresent("Shell IDList Array") && IsIeDrag(e.Data)) {
						e.Effect = DragDropEffects.Link;
					}
			} catch(Exception ex) {
				Trace.WriteLine("Application Drag&Drop error: " + ex.Message);
			}
		}

		/// <summary>
		/// If the top visible row is the current one, the saved scroll position moves up one row so
		/// a row above the deletion stays visible.
		/// </summary>
		private void DeleteSelectedApplications() {
			int scroll = appGrid.FirstDisplayedScrollingRowIndex;
			if(scroll==appGrid.CurrentRow.Index) {
				if(scroll>0) {
					scroll--;
				}
			}
			
			bool lastRow=false;
			SortedList<int, DataGridViewRow> list=new SortedList<int, DataGridViewRow>();
			foreach(DataGridViewRow r in appGrid.SelectedRows) {
				// The key Count - Index - 1 orders the rows bottom-up, so Values[0] is the lowest
				// selected row and deletion runs from the bottom.
				list.Add(appGrid.Rows.Count - r.Index - 1, r);
				if(r.Index ==appGrid.Rows.Count-1) {
					lastRow=true;
				}
			}
			int currentPos = appGrid.CurrentRow.Index;
			if(list.Count > 0) {
				// Example: 10 rows with 3, 4 and 5 selected gives 5 - 3 + 1 = 3; after removal,
				// row 3 holds what was row 6, the row just after the deleted block.
				currentPos = list.Values[0].Index - list.Count + 1;
			}

			Application app;
			foreach(DataGridViewRow r in list.Values) {
				app = r.DataBoundItem as Application;
				apps.Remove(app);
			}
			UpdateAppGrid();
			UpdateAppCaption();

			if(appGrid.Rows.Count > 0) {
				if(lastRow || currentPos>=appGrid.Rows.Count) {
					appGrid.CurrentCell = appGrid.Rows[appGrid.Rows.Count-1].Cells[0];
				} else {
					appGrid.CurrentCell = appGrid.Rows[currentPos].Cells[0];
				}
				if(scroll>= appGrid.Rows.Count) {
					appGrid.FirstDisplayedScrollingRowIndex = appGrid.Rows.Count-1;
				} else {
					appGrid.FirstDisplayedScrollingRowIndex = scroll;
				}
				// If the new current row is off-screen, scroll so it appears one row below the
				// top.
				if(appGrid.CurrentCell!=null && (appGrid.CurrentRow.State & DataGridViewElementStates.Displayed)!=DataGridViewElementStates.Displayed) {
					if(appGrid.CurrentRow.Index>0) {
						appGrid.FirstDisplayedScrollingRowIndex = appGrid.CurrentRow.Index-1;
					} else {
						appGrid.FirstDisplayedScrollingRowIndex =0;
					}
				}
			}
		}

		private void appGrid_CurrentCellChanged(object sender, EventArgs e) {
			CheckEnabledActions();
		}

		/// <summary>
		/// Replaces the path of the clicked application through a single-select file dialog;
		/// Multiselect is restored afterwards so the add-from-file action still takes several
		/// files.
		/// </summary>
		private void appGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			if(appGrid.CurrentCell == null) {
				return;
			}
			Application app = appGrid.CurrentRow.DataBoundItem as Application;
			if(app == null) {
				return;
			}
			openDialog.Multiselect = false;
			openDialog.FileName = app.Path;
			if(openDialog.ShowDialog() == DialogResult.OK) {
				app.Path = openDialog.FileName;
				UpdateAppGrid();
				UpdateAppCaption();
			}
			openDialog.Multiselect = true;
		}
		#endregion

		#region Adr
		/// <summary>
		/// Same caption scheme as UpdateAppCaption, with "Any" when the box is checked.
		/// </summary>
		private void UpdateAdrCaption() {
			string capt = langProvider.GetString("adrPage", "Destinations");
			if(cbAnyAddress.Checked) {
				adrPage.Text = capt+": " + Globals.GetString("Any");
			} else if(addresses.Count > 0) {
				adrPage.Text = capt + ": " + addresses.Count.ToString();
			} else {
				adrPage.Text = capt + ": " + Globals.GetString("None");
			}
		}

		private void cbAny_CheckedChanged(object sender, EventArgs e) {
			addressesGrid.Enabled = adrTools.Enabled = !cbAnyAddress.Checked;
			CheckEnabledActions();
			UpdateAdrGrid();
			if(cbAnyAddress.Checked) {
				addressesGrid.CurrentCell = null; // remove selection
			}
			UpdateAdrCaption();
		}

		/// <summary>
		/// Only informs the user; the toggle itself is blocked by AutoCheck being false, which Load
		/// sets in trial mode.
		/// </summary>
		private void cbAny_Click(object sender, EventArgs e) {
			if(Protect.IsTrial) {
				Message.Information("TrialLimit", "This action is disabled in trial");
			}
		}

		/// <summary>
		/// The new address defaults to a domain name and joins the list only if its dialog returns
		/// OK.
		/// </summary>
		private void AddNewAddress() {
			Address adr = new Address();
			adr.Type = AddressType.DomainName;
			AddressDialog dialog = new AddressDialog(adr);
			if(dialog.ShowDialog() == DialogResult.OK) {
				addresses.Add(adr);
				UpdateAdrGrid();
				UpdateAdrCaption();
			}
		}

		/// <summary>
		/// Shared by the toolbar button, the menu item and row actions; AddressDialog edits the
		/// bound Address object, and rebinding shows the new text.
		/// </summary>
		private void tbEditAdr_Click(object sender, EventArgs e) {
			if(addressesGrid.CurrentRow == null) {
				return;
			}
			Address adr = addressesGrid.CurrentRow.DataBoundItem as Address;
			AddressDialog dialog = new AddressDialog(adr);
			if(dialog.ShowDialog() == DialogResult.OK) {
				UpdateAdrGrid();
				UpdateAdrCaption();
			}
		}

		private void DeleteSelectedAddress() {
			if(addressesGrid.CurrentRow == null) {
				return;
			}
			Address adr = addressesGrid.CurrentRow.DataBoundItem as Address;
			int scroll=addressesGrid.FirstDisplayedScrollingRowIndex;
			// When the last of several rows is being deleted, the previous row becomes current
			// first, so after rebinding the selection lands on the new last row.
			if(addressesGrid.CurrentRow.Index == addressesGrid.Rows.Count - 1 && addressesGrid.Rows.Count>1) {
				addressesGrid.CurrentCell=addressesGrid[0, addressesGrid.CurrentRow.Index - 1];
			}
			addresses.Remove(adr);
			UpdateAdrGrid();
			UpdateAdrCaption();
			if(addressesGrid.Rows.Count>0) {
				// Restores the scroll position saved before rebinding, which otherwise resets to
				// the top.
				addressesGrid.FirstDisplayedScrollingRowIndex=scroll;
			}
			if(addressesGrid.CurrentRow!=null && (addressesGrid.CurrentRow.State & DataGridViewElementStates.Displayed)!=DataGridViewElementStates.Displayed) {
				if(addressesGrid.CurrentRow.Index>0) {
					addressesGrid.FirstDisplayedScrollingRowIndex=addressesGrid.CurrentRow.Index-1;
				} else {
					addressesGrid.FirstDisplayedScrollingRowIndex=0;
				}
			}
		}

		private void addressesGrid_CurrentCellChanged(object sender, EventArgs e) {
			CheckEnabledActions();
			// Edit is possible only while a row is current.
			miEditAdr.Enabled = tbEditAdr.Enabled = addressesGrid.CurrentCell!=null;
		}

		private void addressesGrid_RowAction(object sender, DataGridViewRowEventArgs e) {
			miEditAdr.PerformClick();
		}

		/// <summary>
		/// Clears the "Any" text so the user types into an empty box; ePorts_Leave puts it back if
		/// the box is left empty.
		/// </summary>
		private void ePorts_Enter(object sender, EventArgs e) {
			if(ePorts.Text.Trim() == anyport) {
				ePorts.Text = "";
			}
			addressesGrid.CurrentCell = null; //remove selection
		}

		private void ePorts_Leave(object sender, EventArgs e) {
			if(ePorts.Text.Trim() == string.Empty) {
				ePorts.Text = anyport;
			}
		}

		/// <summary>
		/// An empty host in the address column is shown as the localized "Any".
		/// </summary>
		private void addressesGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if(e.ColumnIndex==0 && e.Value.ToString()=="") {
				e.Value = langProvider.GetString("Any");
			}
		}

		/// <summary>
		/// Dropped text is parsed by AddressList.Parse, and every result is appended to the working
		/// list.
		/// </summary>
		private void AddAddresses(string content) {
			addresses.AddRange(AddressList.Parse(content));
			UpdateAdrGrid();
			UpdateAdrCaption();
		}

		/// <summary>
		/// Only plain text is accepted, and only while the grid is enabled.
		/// </summary>
		private void addressesGrid_DragEnter(object sender, DragEventArgs e) {
			e.Effect = DragDropEffects.None;
			if(!addressesGrid.Enabled) {
				return;
			}
			if(e.Data.GetDataPresent(DataFormats.StringFormat)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void addressesGrid_DragDrop(object sender, DragEventArgs e) {
			if(!addressesGrid.Enabled) {
				return;
			}
			if(e.Data.GetDataPresent(DataFormats.StringFormat)) {
				AddAddresses((string)e.Data.GetData(DataFormats.StringFormat));
			}
		}
		#endregion

		/// <summary>
		/// The same three actions serve both tabs, so their enabled state is reset for the visible
		/// tab. addAppFromProcessesAction is only updated on the applications page.
		/// </summary>
		private void CheckEnabledActions() {
			if(tabControl.SelectedTab == adrPage) {
				addAction.Enabled = !cbAnyAddress.Checked;
				deleteAction.Enabled = addressesGrid.CurrentCell!=null;
			} else if(tabControl.SelectedTab == appPage) {
				addAction.Enabled = addAppFromProcessesAction.Enabled = !cbAllApplications.Checked;
				deleteAction.Enabled = appGrid.CurrentCell!=null;
			}
		}

		#region Commands
		/// <summary>
		/// Insert adds an address or application files depending on the visible tab.
		/// </summary>
		private void addAction_Execute(object sender, EventArgs e) {
			if(tabControl.SelectedTab == adrPage) {
				AddNewAddress();
			} else if(tabControl.SelectedTab == appPage) {
				AddAppFromFile();
			}
		}

		private void addAppFromProcessesAction_Execute(object sender, EventArgs e) {
			if(tabControl.SelectedTab == appPage) {
				AddAppFromProcesses();
			}
		}

		private void deleteAction_Execute(object sender, EventArgs e) {
			if(tabControl.SelectedTab == adrPage) {
				DeleteSelectedAddress();
			} else if(tabControl.SelectedTab == appPage) {
				DeleteSelectedApplications();
			}
		}

		/// <summary>
		/// Up or Down on the focused tab header moves focus into that page's grid through Tag;
		/// grid_KeyDown moves it back on Left or Right.
		/// </summary>
		private void tabControl_KeyDown(object sender, KeyEventArgs e) {
			if(!tabControl.Focused) {
				return;
			}
			if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
				DataGridView grid = tabControl.SelectedTab.Tag as DataGridView;
				if(grid != null) {
					grid.Focus();
				}
			}
		}

		private void grid_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) {
				tabControl.Focus();
			}
		}
		#endregion

		private void RuleDialog_Shown(object sender, EventArgs e) {
			eName.Focus();
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
			CheckEnabledActions();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and links the shared actions (Insert to add, Delete to delete,
		/// Shift+Insert to add from processes) to their menu and toolbar items. Both grids and
		/// toolbars start disabled, matching the "all" and "any" boxes, which start checked.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			DataGridViewCellStyle appAlternatingStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle appHeaderStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle appCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle appRowHeaderStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle adrAlternatingStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle adrHeaderStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle adrCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle adrRowHeaderStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RuleDialog));
			panel1 = new Panel();
			tableLayoutPanel1 = new TableLayoutPanel();
			eName = new TextBox();
			cbProxies = new ProxiesComboBox(components);
			labelNamePanel = new Panel();
			lName = new Label();
			labelProxyPanel = new Panel();
			lProxy = new Label();
			appPage = new TabPage();
			appGrid = new BeltaTroGrid();
			IconColumn = new DataGridViewImageColumn();
			NameAppColumn = new DataGridViewTextBoxColumn();
			FolderColumn = new DataGridViewTextBoxColumn();
			FullPathColumn = new DataGridViewTextBoxColumn();
			appContext = new ContextMenuStrip(components);
			miAddAppFromFile = new MenuActionItem(components);
			addAction = new ShotcutKeysAction(components);
			tabControl = new TabControl();
			adrPage = new TabPage();
			addressesGrid = new BeltaTroGrid();
			IPColumn = new DataGridViewTextBoxColumn();
			adrContext = new ContextMenuStrip(components);
			miAddAdr = new MenuActionItem(components);
			miEditAdr = new ToolStripMenuItem();
			miDelAdr = new MenuActionItem(components);
			deleteAction = new ShotcutKeysAction(components);
			portsPanel = new Panel();
			portsInputPanel = new Panel();
			ePorts = new TextBox();
			labelPortsPanel = new Panel();
			lPorts = new Label();
			adrTools = new ToolStrip();
			tbAddAdr = new ToolActionButton(components);
			tbEditAdr = new ToolStripButton();
			tbDelAdr = new ToolActionButton(components);
			tbImport = new ToolStripButton();
			panel2 = new Panel();
			cbAnyAddress = new CheckBox();
			miAddAppFromProcesses = new MenuActionItem(components);
			addAppFromProcessesAction = new ShotcutKeysAction(components);
			miDelApp = new MenuActionItem(components);
			appTools = new ToolStrip();
			tbAddApp = new ToolStripDropDownButton();
			miAppFromFile = new MenuActionItem(components);
			miAppFromProcesses = new MenuActionItem(components);
			tbDelApp = new ToolActionButton(components);
			panel3 = new Panel();
			cbAllApplications = new CheckBox();
			bOK = new Button();
			bCancel = new Button();
			cbEnable = new CheckBox();
			panelOK = new Panel();
			openDialog = new OpenFileDialog();
			toolTip = new ToolTip(components);
			warningTip = new ToolTip(components);
			infoTip = new ToolTip(components);
			helpProvider = new HelpProvider();
			langProvider = new LangProvider(components);
			stateProvider = new FormStateProvider(components);
			panel1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			labelNamePanel.SuspendLayout();
			labelProxyPanel.SuspendLayout();
			appPage.SuspendLayout();
			((ISupportInitialize)appGrid).BeginInit();
			appContext.SuspendLayout();
			tabControl.SuspendLayout();
			adrPage.SuspendLayout();
			((ISupportInitialize)addressesGrid).BeginInit();
			adrContext.SuspendLayout();
			portsPanel.SuspendLayout();
			portsInputPanel.SuspendLayout();
			labelPortsPanel.SuspendLayout();
			adrTools.SuspendLayout();
			panel2.SuspendLayout();
			appTools.SuspendLayout();
			panel3.SuspendLayout();
			panelOK.SuspendLayout();
			SuspendLayout();
			// panel1
			panel1.Controls.Add(tableLayoutPanel1);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(413, 63);
			panel1.TabIndex = 3;
			// tableLayoutPanel1
			tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(eName, 1, 0);
			tableLayoutPanel1.Controls.Add(cbProxies, 1, 1);
			tableLayoutPanel1.Controls.Add(labelNamePanel, 0, 0);
			tableLayoutPanel1.Controls.Add(labelProxyPanel, 0, 1);
			tableLayoutPanel1.Location = new Point(8, 8);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Size = new Size(397, 52);
			tableLayoutPanel1.TabIndex = 3;
			// eName
			eName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			langProvider.SetLangKey(eName, "");
			eName.Location = new Point(63, 3);
			eName.Name = "eName";
			eName.Size = new Size(331, 20);
			eName.TabIndex = 0;
			// cbProxies
			cbProxies.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbProxies.DrawMode = DrawMode.OwnerDrawVariable;
			cbProxies.DropDownHeight = 200;
			cbProxies.DropDownStyle = ComboBoxStyle.DropDownList;
			cbProxies.IntegralHeight = false;
			langProvider.SetLangKey(cbProxies, "");
			cbProxies.Location = new Point(63, 29);
			cbProxies.Name = "cbProxies";
			cbProxies.Size = new Size(331, 21);
			cbProxies.TabIndex = 2;
			// labelNamePanel
			labelNamePanel.AutoSize = true;
			labelNamePanel.Controls.Add(lName);
			labelNamePanel.Location = new Point(0, 0);
			labelNamePanel.Margin = new Padding(0);
			labelNamePanel.MinimumSize = new Size(60, 20);
			labelNamePanel.Name = "labelNamePanel";
			labelNamePanel.Size = new Size(60, 20);
			labelNamePanel.TabIndex = 3;
			// lName
			lName.AutoSize = true;
			langProvider.SetLangKey(lName, "lName");
			lName.Location = new Point(4, 6);
			lName.Name = "lName";
			lName.Size = new Size(38, 13);
			lName.TabIndex = 0;
			lName.Text = "Name:";
			// labelProxyPanel
			labelProxyPanel.AutoSize = true;
			labelProxyPanel.Controls.Add(lProxy);
			labelProxyPanel.Location = new Point(0, 26);
			labelProxyPanel.Margin = new Padding(0);
			labelProxyPanel.MinimumSize = new Size(60, 20);
			labelProxyPanel.Name = "labelProxyPanel";
			labelProxyPanel.Size = new Size(60, 20);
			labelProxyPanel.TabIndex = 4;
			// lProxy
			lProxy.AutoSize = true;
			langProvider.SetLangKey(lProxy, "lProxy");
			lProxy.Location = new Point(4, 6);
			lProxy.Name = "lProxy";
			lProxy.Size = new Size(36, 13);
			lProxy.TabIndex = 1;
			lProxy.Text = "Proxy:";
			// appPage
			appPage.Controls.Add(appGrid);
			appPage.Controls.Add(appTools);
			appPage.Controls.Add(panel3);
			langProvider.SetLangKey(appPage, "appPage");
			appPage.Location = new Point(4, 22);
			appPage.Name = "appPage";
			appPage.Padding = new Padding(3);
			appPage.Size = new Size(405, 142);
			appPage.TabIndex = 3;
			appPage.Text = "Applications: All";
			appPage.UseVisualStyleBackColor = true;
			// appGrid
			appGrid.AllowDrop = true;
			appGrid.AllowUserToAddRows = false;
			appGrid.AllowUserToResizeRows = false;
			appAlternatingStyle.BackColor = SystemColors.Info;
			appGrid.AlternatingRowsDefaultCellStyle = appAlternatingStyle;
			appGrid.BackgroundColor = SystemColors.Window;
			appGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			appHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			appHeaderStyle.BackColor = SystemColors.Control;
			appHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			appHeaderStyle.ForeColor = SystemColors.WindowText;
			appHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			appHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			appHeaderStyle.WrapMode = DataGridViewTriState.False;
			appGrid.ColumnHeadersDefaultCellStyle = appHeaderStyle;
			appGrid.Columns.AddRange(new DataGridViewColumn[] {
				IconColumn,
				NameAppColumn,
				FolderColumn,
				FullPathColumn});
			appGrid.ContextMenuStrip = appContext;
			appCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			appCellStyle.BackColor = SystemColors.Window;
			appCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			appCellStyle.ForeColor = SystemColors.WindowText;
			appCellStyle.SelectionBackColor = SystemColors.Highlight;
			appCellStyle.SelectionForeColor = SystemColors.HighlightText;
			appCellStyle.WrapMode = DataGridViewTriState.False;
			appGrid.DefaultCellStyle = appCellStyle;
			appGrid.Dock = DockStyle.Fill;
			appGrid.Enabled = false;
			appGrid.GrayOnDisable = true;
			appGrid.GridColor = SystemColors.Window;
			langProvider.SetLangKey(appGrid, "appGrid");
			appGrid.Location = new Point(3, 47);
			appGrid.Name = "appGrid";
			appRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			appRowHeaderStyle.BackColor = SystemColors.Control;
			appRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			appRowHeaderStyle.ForeColor = SystemColors.WindowText;
			appRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			appRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			appRowHeaderStyle.WrapMode = DataGridViewTriState.True;
			appGrid.RowHeadersDefaultCellStyle = appRowHeaderStyle;
			appGrid.RowHeadersVisible = false;
			stateProvider.SetSaveColumns(appGrid, true);
			appGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			appGrid.Size = new Size(399, 92);
			appGrid.StandardTab = true;
			appGrid.TabIndex = 2;
			appGrid.CellDoubleClick += new DataGridViewCellEventHandler(appGrid_CellDoubleClick);
			appGrid.DragEnter += new DragEventHandler(appGrid_DragEnter);
			appGrid.CurrentCellChanged += new EventHandler(appGrid_CurrentCellChanged);
			appGrid.KeyDown += new KeyEventHandler(grid_KeyDown);
			appGrid.DragDrop += new DragEventHandler(appGrid_DragDrop);
			// IconColumn
			IconColumn.DataPropertyName = "Icon";
			IconColumn.Frozen = true;
			IconColumn.HeaderText = "";
			IconColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
			IconColumn.Name = "IconColumn";
			IconColumn.ReadOnly = true;
			IconColumn.Resizable = DataGridViewTriState.False;
			IconColumn.Width = 32;
			// NameAppColumn
			NameAppColumn.DataPropertyName = "Name";
			NameAppColumn.HeaderText = "Name";
			NameAppColumn.Name = "NameAppColumn";
			NameAppColumn.ReadOnly = true;
			NameAppColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// FolderColumn
			FolderColumn.DataPropertyName = "Folder";
			FolderColumn.HeaderText = "Folder";
			FolderColumn.Name = "FolderColumn";
			FolderColumn.ReadOnly = true;
			FolderColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			FolderColumn.Width = 216;
			// FullPathColumn
			FullPathColumn.DataPropertyName = "Path";
			FullPathColumn.HeaderText = "Full path";
			FullPathColumn.Name = "FullPathColumn";
			FullPathColumn.ReadOnly = true;
			FullPathColumn.Visible = false;
			FullPathColumn.Width = 150;
			// appContext
			appContext.Items.AddRange(new ToolStripItem[] {
				miAddAppFromFile,
				miAddAppFromProcesses,
				miDelApp});
			appContext.Name = "appContext";
			appContext.RenderMode = ToolStripRenderMode.System;
			appContext.Size = new Size(245, 70);
			// miAddAppFromFile
			miAddAppFromFile.Action = addAction;
			miAddAppFromFile.Image = Properties.Resources.add_app_file_m;
			langProvider.SetLangKey(miAddAppFromFile, "miAddAppFromFile");
			langProvider.SetLangKeyHint(miAddAppFromFile, "");
			miAddAppFromFile.Name = "miAddAppFromFile";
			miAddAppFromFile.Size = new Size(244, 22);
			miAddAppFromFile.Text = "Add from file...";
			// addAction
			addAction.Parent = tabControl;
			addAction.ShortcutKeys = Keys.Insert;
			addAction.Execute += new EventHandler(addAction_Execute);
			// tabControl
			tabControl.Controls.Add(appPage);
			tabControl.Controls.Add(adrPage);
			tabControl.Dock = DockStyle.Fill;
			tabControl.Location = new Point(0, 63);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.ShowToolTips = true;
			tabControl.Size = new Size(413, 168);
			tabControl.TabIndex = 4;
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			tabControl.KeyDown += new KeyEventHandler(tabControl_KeyDown);
			// adrPage
			adrPage.Controls.Add(addressesGrid);
			adrPage.Controls.Add(portsPanel);
			adrPage.Controls.Add(adrTools);
			adrPage.Controls.Add(panel2);
			helpProvider.SetHelpKeyword(adrPage, "working/settingref.html#remote");
			helpProvider.SetHelpNavigator(adrPage, HelpNavigator.Topic);
			langProvider.SetLangKey(adrPage, "adrPage");
			adrPage.Location = new Point(4, 22);
			adrPage.Name = "adrPage";
			adrPage.Padding = new Padding(3);
			helpProvider.SetShowHelp(adrPage, true);
			adrPage.Size = new Size(405, 142);
			adrPage.TabIndex = 2;
			adrPage.Text = "Destinations: All";
			adrPage.UseVisualStyleBackColor = true;
			// addressesGrid
			addressesGrid.AllowDrop = true;
			addressesGrid.AllowUserToAddRows = false;
			addressesGrid.AllowUserToResizeRows = false;
			adrAlternatingStyle.BackColor = SystemColors.Info;
			addressesGrid.AlternatingRowsDefaultCellStyle = adrAlternatingStyle;
			addressesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			addressesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			addressesGrid.BackgroundColor = SystemColors.Window;
			addressesGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			adrHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			adrHeaderStyle.BackColor = SystemColors.Control;
			adrHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			adrHeaderStyle.ForeColor = SystemColors.WindowText;
			adrHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			adrHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			adrHeaderStyle.WrapMode = DataGridViewTriState.False;
			addressesGrid.ColumnHeadersDefaultCellStyle = adrHeaderStyle;
			addressesGrid.Columns.AddRange(new DataGridViewColumn[] {
				IPColumn});
			addressesGrid.ContextMenuStrip = adrContext;
			adrCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			adrCellStyle.BackColor = SystemColors.Window;
			adrCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			adrCellStyle.ForeColor = SystemColors.ControlText;
			adrCellStyle.SelectionBackColor = SystemColors.Highlight;
			adrCellStyle.SelectionForeColor = SystemColors.HighlightText;
			adrCellStyle.WrapMode = DataGridViewTriState.False;
			addressesGrid.DefaultCellStyle = adrCellStyle;
			addressesGrid.Dock = DockStyle.Fill;
			addressesGrid.Enabled = false;
			addressesGrid.GrayOnDisable = true;
			addressesGrid.GridColor = SystemColors.Window;
			langProvider.SetLangKey(addressesGrid, "addressesGrid");
			addressesGrid.Location = new Point(3, 47);
			addressesGrid.MultiSelect = false;
			addressesGrid.Name = "addressesGrid";
			adrRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			adrRowHeaderStyle.BackColor = SystemColors.Control;
			adrRowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			adrRowHeaderStyle.ForeColor = SystemColors.WindowText;
			adrRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			adrRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			adrRowHeaderStyle.WrapMode = DataGridViewTriState.True;
			addressesGrid.RowHeadersDefaultCellStyle = adrRowHeaderStyle;
			addressesGrid.RowHeadersVisible = false;
			addressesGrid.RowHeadersWidth = 16;
			addressesGrid.RowTemplate.Height = 20;
			stateProvider.SetSaveColumns(addressesGrid, true);
			addressesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			addressesGrid.Size = new Size(399, 64);
			addressesGrid.StandardTab = true;
			addressesGrid.TabIndex = 2;
			addressesGrid.RowAction += new DataGridViewRowEventHandler(addressesGrid_RowAction);
			addressesGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(addressesGrid_CellFormatting);
			addressesGrid.DragEnter += new DragEventHandler(addressesGrid_DragEnter);
			addressesGrid.CurrentCellChanged += new EventHandler(addressesGrid_CurrentCellChanged);
			addressesGrid.KeyDown += new KeyEventHandler(grid_KeyDown);
			addressesGrid.DragDrop += new DragEventHandler(addressesGrid_DragDrop);
			// IPColumn
			IPColumn.DataPropertyName = "FullHost";
			IPColumn.HeaderText = "Address";
			IPColumn.MinimumWidth = 150;
			IPColumn.Name = "IPColumn";
			IPColumn.ReadOnly = true;
			IPColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			// adrContext
			adrContext.Items.AddRange(new ToolStripItem[] {
				miAddAdr,
				miEditAdr,
				miDelAdr});
			adrContext.Name = "adrContext";
			adrContext.RenderMode = ToolStripRenderMode.System;
			adrContext.Size = new Size(139, 70);
			// miAddAdr
			miAddAdr.Action = addAction;
			miAddAdr.Image = Properties.Resources.add_m;
			langProvider.SetLangKey(miAddAdr, "tbAddAdr");
			langProvider.SetLangKeyHint(miAddAdr, "");
			miAddAdr.Name = "miAddAdr";
			miAddAdr.Size = new Size(138, 22);
			miAddAdr.Text = "Add";
			// miEditAdr
			miEditAdr.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			miEditAdr.Image = Properties.Resources.edit_m;
			langProvider.SetLangKey(miEditAdr, "tbEditAdr");
			langProvider.SetLangKeyHint(miEditAdr, "");
			miEditAdr.Name = "miEditAdr";
			miEditAdr.Size = new Size(138, 22);
			miEditAdr.Text = "Edit";
			miEditAdr.Click += new EventHandler(tbEditAdr_Click);
			// miDelAdr
			miDelAdr.Action = deleteAction;
			miDelAdr.Image = Properties.Resources.delete_m;
			langProvider.SetLangKey(miDelAdr, "tbDelAdr");
			langProvider.SetLangKeyHint(miDelAdr, "");
			miDelAdr.Name = "miDelAdr";
			miDelAdr.Size = new Size(138, 22);
			miDelAdr.Text = "Delete";
			// deleteAction
			deleteAction.Enabled = false;
			deleteAction.Parent = tabControl;
			deleteAction.ShortcutKeys = Keys.Delete;
			deleteAction.Execute += new EventHandler(deleteAction_Execute);
			// portsPanel
			portsPanel.Controls.Add(portsInputPanel);
			portsPanel.Controls.Add(labelPortsPanel);
			portsPanel.Dock = DockStyle.Bottom;
			portsPanel.Location = new Point(3, 111);
			portsPanel.Name = "portsPanel";
			portsPanel.Size = new Size(399, 28);
			portsPanel.TabIndex = 4;
			// portsInputPanel
			portsInputPanel.Controls.Add(ePorts);
			portsInputPanel.Dock = DockStyle.Fill;
			portsInputPanel.Location = new Point(47, 0);
			portsInputPanel.Margin = new Padding(0);
			portsInputPanel.Name = "portsInputPanel";
			portsInputPanel.Size = new Size(352, 28);
			portsInputPanel.TabIndex = 3;
			// ePorts
			ePorts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ePorts.ForeColor = SystemColors.WindowText;
			langProvider.SetLangKey(ePorts, "");
			ePorts.Location = new Point(3, 4);
			ePorts.Name = "ePorts";
			ePorts.Size = new Size(349, 20);
			ePorts.TabIndex = 1;
			ePorts.Text = "All";
			ePorts.Leave += new EventHandler(ePorts_Leave);
			ePorts.Enter += new EventHandler(ePorts_Enter);
			// labelPortsPanel
			labelPortsPanel.AutoSize = true;
			labelPortsPanel.Controls.Add(lPorts);
			labelPortsPanel.Dock = DockStyle.Left;
			labelPortsPanel.Location = new Point(0, 0);
			labelPortsPanel.Margin = new Padding(0);
			labelPortsPanel.MinimumSize = new Size(47, 28);
			labelPortsPanel.Name = "labelPortsPanel";
			labelPortsPanel.Size = new Size(47, 28);
			labelPortsPanel.TabIndex = 2;
			// lPorts
			lPorts.AutoSize = true;
			langProvider.SetLangKey(lPorts, "lPorts");
			lPorts.Location = new Point(0, 7);
			lPorts.Name = "lPorts";
			lPorts.Size = new Size(34, 13);
			lPorts.TabIndex = 0;
			lPorts.Text = "Ports:";
			// adrTools
			adrTools.BackColor = Color.Transparent;
			adrTools.Enabled = false;
			adrTools.GripStyle = ToolStripGripStyle.Hidden;
			adrTools.Items.AddRange(new ToolStripItem[] {
				tbAddAdr,
				tbEditAdr,
				tbDelAdr,
				tbImport});
			adrTools.Location = new Point(3, 22);
			adrTools.Name = "adrTools";
			adrTools.RenderMode = ToolStripRenderMode.System;
			adrTools.Size = new Size(399, 25);
			adrTools.TabIndex = 1;
			adrTools.TabStop = true;
			adrTools.Text = "toolStrip1";
			// tbAddAdr
			tbAddAdr.Action = addAction;
			tbAddAdr.Image = (Image)resources.GetObject("tbAddAdr.Image");
			tbAddAdr.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbAddAdr, "tbAddAdr");
			langProvider.SetLangKeyHint(tbAddAdr, "tbAddAdr_Hint");
			tbAddAdr.Name = "tbAddAdr";
			tbAddAdr.Size = new Size(46, 22);
			tbAddAdr.Text = "Add";
			tbAddAdr.ToolTipText = "Add destination address";
			// tbEditAdr
			tbEditAdr.Enabled = false;
			tbEditAdr.Image = (Image)resources.GetObject("tbEditAdr.Image");
			tbEditAdr.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbEditAdr, "tbEditAdr");
			langProvider.SetLangKeyHint(tbEditAdr, "tbEditAdr_Hint");
			tbEditAdr.Name = "tbEditAdr";
			tbEditAdr.Size = new Size(45, 22);
			tbEditAdr.Text = "Edit";
			tbEditAdr.ToolTipText = "Change selected address";
			tbEditAdr.Click += new EventHandler(tbEditAdr_Click);
			// tbDelAdr
			tbDelAdr.Action = deleteAction;
			tbDelAdr.Image = (Image)resources.GetObject("tbDelAdr.Image");
			tbDelAdr.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbDelAdr, "tbDelAdr");
			langProvider.SetLangKeyHint(tbDelAdr, "tbDelAdr_Hint");
			tbDelAdr.Name = "tbDelAdr";
			tbDelAdr.Size = new Size(58, 22);
			tbDelAdr.Text = "Delete";
			tbDelAdr.ToolTipText = "Delete selected address";
			// tbImport
			tbImport.Alignment = ToolStripItemAlignment.Right;
			tbImport.DisplayStyle = ToolStripItemDisplayStyle.Text;
			tbImport.Image = (Image)resources.GetObject("tbImport.Image");
			tbImport.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbImport, "tbImport");
			langProvider.SetLangKeyHint(tbImport, "tbImport_Hint");
			tbImport.Name = "tbImport";
			tbImport.Size = new Size(43, 22);
			tbImport.Text = "Import";
			tbImport.Visible = false;
			// panel2
			panel2.Controls.Add(cbAnyAddress);
			panel2.Dock = DockStyle.Top;
			panel2.Location = new Point(3, 3);
			panel2.Name = "panel2";
			panel2.Size = new Size(399, 19);
			panel2.TabIndex = 0;
			// cbAnyAddress
			cbAnyAddress.AutoSize = true;
			cbAnyAddress.Checked = true;
			cbAnyAddress.CheckState = CheckState.Checked;
			langProvider.SetLangKey(cbAnyAddress, "cbAny");
			cbAnyAddress.Location = new Point(0, 0);
			cbAnyAddress.Name = "cbAnyAddress";
			cbAnyAddress.Size = new Size(182, 17);
			cbAnyAddress.TabIndex = 0;
			cbAnyAddress.Text = "Use any remote destination hosts";
			cbAnyAddress.UseVisualStyleBackColor = true;
			cbAnyAddress.Click += new EventHandler(cbAny_Click);
			cbAnyAddress.CheckedChanged += new EventHandler(cbAny_CheckedChanged);
			// miAddAppFromProcesses
			miAddAppFromProcesses.Action = addAppFromProcessesAction;
			miAddAppFromProcesses.Image = Properties.Resources.add_app_run_m;
			langProvider.SetLangKey(miAddAppFromProcesses, "miAddAppFromProcesses");
			langProvider.SetLangKeyHint(miAddAppFromProcesses, "miAddAppFromProcesses_Hint");
			miAddAppFromProcesses.Name = "miAddAppFromProcesses";
			miAddAppFromProcesses.Size = new Size(244, 22);
			miAddAppFromProcesses.Text = "Add from processes...";
			// addAppFromProcessesAction
			addAppFromProcessesAction.Parent = tabControl;
			addAppFromProcessesAction.ShortcutKeys = Keys.Shift | Keys.Insert;
			addAppFromProcessesAction.Execute += new EventHandler(addAppFromProcessesAction_Execute);
			// miDelApp
			miDelApp.Action = deleteAction;
			miDelApp.Image = Properties.Resources.delete_m;
			langProvider.SetLangKey(miDelApp, "tbDelApp");
			langProvider.SetLangKeyHint(miDelApp, "");
			miDelApp.Name = "miDelApp";
			miDelApp.Size = new Size(244, 22);
			miDelApp.Text = "Delete";
			// appTools
			appTools.BackColor = Color.Transparent;
			appTools.Enabled = false;
			appTools.GripStyle = ToolStripGripStyle.Hidden;
			appTools.Items.AddRange(new ToolStripItem[] {
				tbAddApp,
				tbDelApp});
			appTools.Location = new Point(3, 22);
			appTools.Name = "appTools";
			appTools.RenderMode = ToolStripRenderMode.System;
			appTools.Size = new Size(399, 25);
			appTools.TabIndex = 1;
			appTools.TabStop = true;
			appTools.Text = "toolStrip2";
			// tbAddApp
			tbAddApp.DropDownItems.AddRange(new ToolStripItem[] {
				miAppFromFile,
				miAppFromProcesses});
			tbAddApp.Image = (Image)resources.GetObject("tbAddApp.Image");
			tbAddApp.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbAddApp, "tbAddApp");
			langProvider.SetLangKeyHint(tbAddApp, "tbAddApp_Hint");
			tbAddApp.Name = "tbAddApp";
			tbAddApp.Size = new Size(55, 22);
			tbAddApp.Text = "Add";
			tbAddApp.ToolTipText = "Add application";
			// miAppFromFile
			miAppFromFile.Action = addAction;
			miAppFromFile.Image = Properties.Resources.app_file_m;
			langProvider.SetLangKey(miAppFromFile, "miAppFromFile");
			langProvider.SetLangKeyHint(miAppFromFile, "miAppFromFile_Hint");
			miAppFromFile.Name = "miAppFromFile";
			miAppFromFile.ShowShortcutKeys = false;
			miAppFromFile.Size = new Size(154, 22);
			miAppFromFile.Text = "From file...";
			// miAppFromProcesses
			miAppFromProcesses.Action = addAppFromProcessesAction;
			miAppFromProcesses.Image = Properties.Resources.app_run_m;
			langProvider.SetLangKey(miAppFromProcesses, "miAppFromProcesses");
			langProvider.SetLangKeyHint(miAppFromProcesses, "miAppFromProcesses_Hint");
			miAppFromProcesses.Name = "miAppFromProcesses";
			miAppFromProcesses.ShowShortcutKeys = false;
			miAppFromProcesses.Size = new Size(154, 22);
			miAppFromProcesses.Text = "From processes...";
			// tbDelApp
			tbDelApp.Action = deleteAction;
			tbDelApp.Image = (Image)resources.GetObject("tbDelApp.Image");
			tbDelApp.ImageTransparentColor = Color.Magenta;
			langProvider.SetLangKey(tbDelApp, "tbDelApp");
			langProvider.SetLangKeyHint(tbDelApp, "tbDelApp_Hint");
			tbDelApp.Name = "tbDelApp";
			tbDelApp.Size = new Size(58, 22);
			tbDelApp.Text = "Delete";
			tbDelApp.ToolTipText = "Delete selected application from list";
			// panel3
			panel3.Controls.Add(cbAllApplications);
			panel3.Dock = DockStyle.Top;
			panel3.Location = new Point(3, 3);
			panel3.Name = "panel3";
			panel3.Size = new Size(399, 19);
			panel3.TabIndex = 0;
			// cbAllApplications
			cbAllApplications.AutoSize = true;
			cbAllApplications.Checked = true;
			cbAllApplications.CheckState = CheckState.Checked;
			langProvider.SetLangKey(cbAllApplications, "cbAll");
			cbAllApplications.Location = new Point(0, 0);
			cbAllApplications.Name = "cbAllApplications";
			cbAllApplications.Size = new Size(143, 17);
			cbAllApplications.TabIndex = 0;
			cbAllApplications.Text = "Don't use all applications\r\n";
			cbAllApplications.UseVisualStyleBackColor = true;
			cbAllApplications.CheckedChanged += new EventHandler(cbAll_CheckedChanged);
			// bOK
			bOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			langProvider.SetLangKey(bOK, "OK");
			bOK.Location = new Point(245, 10);
			bOK.Name = "bOK";
			bOK.Size = new Size(75, 23);
			bOK.TabIndex = 2;
			bOK.Text = "OK";
			bOK.UseVisualStyleBackColor = true;
			bOK.Click += new EventHandler(bOK_Click);
			// bCancel
			bCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			bCancel.DialogResult = DialogResult.Cancel;
			langProvider.SetLangKey(bCancel, "Cancel");
			bCancel.Location = new Point(326, 10);
			bCancel.Name = "bCancel";
			bCancel.Size = new Size(75, 23);
			bCancel.TabIndex = 3;
			bCancel.Text = "Cancel";
			bCancel.UseVisualStyleBackColor = true;
			// cbEnable
			cbEnable.AutoSize = true;
			cbEnable.Checked = true;
			cbEnable.CheckState = CheckState.Checked;
			langProvider.SetLangKey(cbEnable, "cbEnable");
			cbEnable.Location = new Point(12, 14);
			cbEnable.Name = "cbEnable";
			cbEnable.Size = new Size(79, 17);
			cbEnable.TabIndex = 1;
			cbEnable.Text = "Enable rule";
			cbEnable.UseVisualStyleBackColor = true;
			cbEnable.Visible = false;
			// panelOK
			panelOK.Controls.Add(cbEnable);
			panelOK.Controls.Add(bOK);
			panelOK.Controls.Add(bCancel);
			panelOK.Dock = DockStyle.Bottom;
			panelOK.Location = new Point(0, 231);
			panelOK.Name = "panelOK";
			panelOK.Size = new Size(413, 42);
			panelOK.TabIndex = 5;
			// openDialog
			openDialog.AddExtension = false;
			openDialog.DefaultExt = "exe";
			openDialog.Filter = "Executable files (*.exe)|*.exe|All files(*)|*";
			openDialog.Multiselect = true;
			// toolTip
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 500;
			toolTip.IsBalloon = true;
			toolTip.ReshowDelay = 100;
			toolTip.ShowAlways = true;
			toolTip.ToolTipIcon = ToolTipIcon.Info;
			toolTip.ToolTipTitle = "Information";
			// warningTip
			warningTip.AutoPopDelay = 5000;
			warningTip.InitialDelay = 500;
			warningTip.ReshowDelay = 100000000;
			warningTip.ToolTipIcon = ToolTipIcon.Warning;
			warningTip.ToolTipTitle = "Warning";
			// infoTip
			infoTip.AutoPopDelay = 0;
			infoTip.InitialDelay = 500;
			infoTip.IsBalloon = true;
			infoTip.ReshowDelay = 100;
			infoTip.ShowAlways = true;
			infoTip.ToolTipIcon = ToolTipIcon.Info;
			infoTip.ToolTipTitle = "Information";
			// langProvider
			langProvider.MainControl = this;
			langProvider.Tables = new string[] {
				"",
				"Strings",
				"ProxyDialog",
				"RuleDialog"};
			// stateProvider
			stateProvider.BaseControl = this;
			// RuleDialog
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = bCancel;
			ClientSize = new Size(413, 273);
			Controls.Add(tabControl);
			Controls.Add(panelOK);
			Controls.Add(panel1);
			helpProvider.SetHelpKeyword(this, "working/workingwith.html#rule-adding");
			helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			Icon = (Icon)resources.GetObject("$this.Icon");
			langProvider.SetLangKey(this, "RuleDialog");
			MinimumSize = new Size(410, 296);
			Name = "RuleDialog";
			helpProvider.SetShowHelp(this, true);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Rule";
			Load += new EventHandler(RuleDialog_Load);
			Shown += new EventHandler(RuleDialog_Shown);
			panel1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			labelNamePanel.ResumeLayout(false);
			labelNamePanel.PerformLayout();
			labelProxyPanel.ResumeLayout(false);
			labelProxyPanel.PerformLayout();
			appPage.ResumeLayout(false);
			appPage.PerformLayout();
			((ISupportInitialize)appGrid).EndInit();
			appContext.ResumeLayout(false);
			tabControl.ResumeLayout(false);
			adrPage.ResumeLayout(false);
			adrPage.PerformLayout();
			((ISupportInitialize)addressesGrid).EndInit();
			adrContext.ResumeLayout(false);
			portsPanel.ResumeLayout(false);
			portsPanel.PerformLayout();
			portsInputPanel.ResumeLayout(false);
			portsInputPanel.PerformLayout();
			labelPortsPanel.ResumeLayout(false);
			labelPortsPanel.PerformLayout();
			adrTools.ResumeLayout(false);
			adrTools.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			appTools.ResumeLayout(false);
			appTools.PerformLayout();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			panelOK.ResumeLayout(false);
			panelOK.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Byte sequence that IsIeDrag looks for inside the dragged shell ID list data.
		/// </summary>
		private static byte[] ieIdData = new byte[]{
				0, 0, 20, 0, 31, 104, 128, 83, 28, 135, 160, 66, 105, 16, 162, 234, 8, 0, 43,
				48, 48, 157, 0, 0
			};
	}
}
