/*
 * Shows a modal editor for one proxy profile: its name, its proxy choice, and optional lists of
 * applications, addresses with ports, and accounts. EditProfile stores the profile and shows the
 * form; the Load handler copies each list into a working field, binds the grids and selects the
 * proxy, and OK validates the ports, then SaveProfile writes the working copies and control values
 * back. Each list tab has a check box that disables its grid and toolbar, and a checked box is
 * saved as a null list. Shared Insert, Delete and Shift+Insert hot keys act on whichever tab is
 * selected, and UpdateCommands enables them again on each tab or current-cell change. TRACE is
 * defined so the Trace.WriteLine calls in the catch blocks are compiled in.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

internal sealed class ServerSettingsDialog : Form
{
	public ServerSettingsDialog()
	{
		this.InitializeComponent();
		this.applicationsGrid.AutoGenerateColumns = false;
		this.addressesGrid.AutoGenerateColumns = false;
		this.accountsGrid.AutoGenerateColumns = false;
		this.helpProvider.HelpNamespace = AppRuntime.GetHelpFilePath();
		// The placeholder shown in an empty ports box. ValidatePorts, OnPortsEnter and
		// OnPortsLeave compare against this exact translated text.
		this.anyPortsText = this.langExtender.TranslateKey(StringTable.Get(1034128274));
		this.portsTextBox.Text = this.anyPortsText;
		this.errorToolTip.ToolTipTitle = this.langExtender.TranslateKey(StringTable.Get(1034133260));
		this.infoToolTip.ToolTipTitle = this.langExtender.TranslateKey(StringTable.Get(1034130168));
		this.hintToolTip.ToolTipTitle = this.langExtender.TranslateKey(StringTable.Get(1034130168));
		if (AppRuntime.GetConfiguration().ShowHints())
		{
			string text = this.langExtender.Translate(StringTable.Get(1034154682), StringTable.Get(1034154666));
			this.hintToolTip.SetToolTip(this.profileLabel, text);
			this.hintToolTip.SetToolTip(this.nameTextBox, text);
			text = this.langExtender.Translate(StringTable.Get(1034154745), StringTable.Get(1034154726));
			this.hintToolTip.SetToolTip(this.proxyChainLabel, text);
			this.hintToolTip.SetToolTip(this.proxyComboBox, text);
			text = this.langExtender.Translate(StringTable.Get(1034154764), StringTable.Get(1034154810));
			this.hintToolTip.SetToolTip(this.NoApplicationsCheckBox, text);
			text = this.langExtender.Translate(StringTable.Get(1034154827), StringTable.Get(1034154874));
			this.hintToolTip.SetToolTip(this.NoAddressesCheckBox, text);
			text = this.langExtender.Translate(StringTable.Get(1034154933), StringTable.Get(1034154914));
			this.hintToolTip.SetToolTip(this.portsLabel, text);
			this.hintToolTip.SetToolTip(this.portsTextBox, text);
		}
		// Each tab's Tag holds its grid, so OnTabsKeyDown can move focus into the grid of the
		// selected tab.
		this.addressesTab.Tag = this.addressesGrid;
		this.applicationsTab.Tag = this.applicationsGrid;
		this.accountsTab.Tag = this.accountsGrid;
		if (AppRuntime.GetConfiguration().FillColumns())
		{
			this.typeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.fileNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.fullPathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.accountTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.accountUrlColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.accountUserColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.accountPasswordColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}
		this.addressFileDialog.Title = this.langExtender.Translate(StringTable.Get(1034154999), this.addressFileDialog.Title);
		this.addressFileDialog.Filter = this.langExtender.Translate(StringTable.Get(1034157075), this.addressFileDialog.Filter);
		// With address import enabled, the drop-down offers both new and import, and the single
		// add button is hidden.
		if (AppRuntime.GetConfiguration().ShowAddressImport())
		{
			this.addAddressDropDown.Visible = true;
			this.addAddressButton.Visible = false;
		}
	}

	/// <summary>
	/// Byte sequence that ContainsShellSignature searches for in dragged shell data.
	/// </summary>
	private static byte[] shellIdListSignature = new byte[]
	{
		0, 0, 20, 0, 31, 104, 128, 83, 28, 135, 160, 66, 105, 16, 162, 234, 8, 0, 43, 48, 48, 157, 0, 0
	};

	/// <summary>
	/// Takes a 1-based index: SelectTab(1) selects the first tab page.
	/// </summary>
	internal void SelectTab(int index)
	{
		this.tabs.SelectedIndex = index - 1;
	}

	/// <summary>
	/// The profile must be stored before ShowDialog, because OnDialogLoad reads it during Load and
	/// fills nothing when it is null.
	/// </summary>
	internal DialogResult EditProfile(ProxyProfile profile)
	{
		this.profile = profile;
		return base.ShowDialog();
	}

	/// <summary>
	/// Checks run in priority order. Main proxies win over any list. A non-empty list without the
	/// all marker selects its first entry: for a list [A, B], A is shown, and SaveProfile later
	/// stores only A. A list with the all marker selects the All item, and anything else selects
	/// None.
	/// </summary>
	private void LoadProxySelection()
	{
		this.proxyComboBox.RebuildItems();
		if (this.profile.IsMainProxies)
		{
			this.proxyComboBox.SelectPlaceholderItem();
			return;
		}
		if (this.profile.Proxies != null && this.profile.Proxies.Count > 0 && !this.profile.Proxies.ContainsAll())
		{
			this.proxyComboBox.SelectAccount(this.profile.Proxies[0]);
			return;
		}
		if (this.profile.Proxies != null && this.profile.Proxies.ContainsAll())
		{
			this.proxyComboBox.SelectAllItem();
			return;
		}
		this.proxyComboBox.SelectNoneItem();
	}

	/// <summary>
	/// An empty box or the placeholder means any port and passes. On invalid text the user is moved
	/// to the addresses tab, and the ports box is focused again after the message box closes, so
	/// they land on the field to correct.
	/// </summary>
	private bool ValidatePorts()
	{
		string text = this.portsTextBox.Text.Trim();
		if (text == string.Empty || text == this.anyPortsText)
		{
			return true;
		}
		if (InputValidator.IsValidPorts(text))
		{
			return true;
		}
		this.tabs.SelectedTab = this.addressesTab;
		this.portsTextBox.Focus();
		MessageBoxes.ShowInformation(StringTable.Get(1034157109), StringTable.Get(1034157090), new object[0]);
		this.portsTextBox.Focus();
		return false;
	}

	/// <summary>
	/// Maps the combo selection onto two profile fields. A Proxy token gives a one-entry list, All
	/// gives ProxyList.CreateAll, and any other token or no selection gives null. IsMainProxies is
	/// true only for a MainProxies token. Each list is saved as null when its check box is checked;
	/// otherwise the working copy is saved.
	/// </summary>
	private void SaveProfile()
	{
		this.profile.Name = this.nameTextBox.Text;
		Token token = this.proxyComboBox.GetSelectedItem();
		if (token == null || token.GetKind() != ItemKind.Proxy)
		{
			if (token != null && token.GetKind() == ItemKind.All)
			{
				this.profile.Proxies = ProxyList.CreateAll();
			}
			else
			{
				this.profile.Proxies = null;
			}
		}
		else
		{
			this.profile.Proxies = new ProxyList();
			this.profile.Proxies.Add(token.GetNode());
		}
		this.profile.IsMainProxies = token != null && token.GetKind() == ItemKind.MainProxies;
		if (this.NoApplicationsCheckBox.Checked)
		{
			this.profile.Applications = null;
		}
		else
		{
			this.profile.Applications = this.applications;
		}
		if (this.NoAddressesCheckBox.Checked)
		{
			this.profile.Addresses = null;
		}
		else
		{
			this.profile.Addresses = this.addresses;
		}
		if (this.noAccountsCheckBox.Checked)
		{
			this.profile.Accounts = null;
		}
		else
		{
			this.profile.Accounts = this.accounts;
		}
		this.profile.Ports = InputValidator.ParsePorts(this.portsTextBox.Text);
	}

	/// <summary>
	/// An invalid ports entry returns without setting DialogResult, so the dialog stays open.
	/// Setting OK first still lets SaveProfile run, because the form closes only after this handler
	/// returns.
	/// </summary>
	private void OnOkClick(object sender, EventArgs e)
	{
		if (!this.ValidatePorts())
		{
			return;
		}
		base.DialogResult = DialogResult.OK;
		this.SaveProfile();
	}

	/// <summary>
	/// The DataSource is cleared first so the grid rebinds and shows list changes. An empty list
	/// leaves the grid unbound instead of bound to zero rows.
	/// </summary>
	private void BindApplications()
	{
		this.applicationsGrid.DataSource = null;
		if (this.applications.Count > 0)
		{
			this.applicationsGrid.DataSource = this.applications;
		}
	}

	private void BindAddresses()
	{
		this.addressesGrid.DataSource = null;
		if (this.addresses.Count > 0)
		{
			this.addressesGrid.DataSource = this.addresses;
		}
	}

	private void BindAccounts()
	{
		this.accountsGrid.DataSource = null;
		if (this.accounts.Count > 0)
		{
			this.accountsGrid.DataSource = this.accounts;
		}
	}

	/// <summary>
	/// Works on clones of the profile's lists, so edits reach the profile only through SaveProfile.
	/// In restricted sessions the profile's own address list is cleared here and the check box can
	/// no longer be toggled by clicking.
	/// </summary>
	private void OnDialogLoad(object sender, EventArgs e)
	{
		if (this.profile == null)
		{
			return;
		}
		if (SessionState.IsRestricted())
		{
			if (this.profile.Addresses != null)
			{
				this.profile.Addresses = null;
			}
			this.NoAddressesCheckBox.AutoCheck = false;
		}
		this.nameTextBox.Text = this.profile.Name;
		if (this.profile.Applications != null)
		{
			this.applications = this.profile.Applications.Clone();
			// Unchecking the box runs its CheckedChanged handler, which enables the grid and
			// toolbar; the boxes start checked in InitializeComponent.
			this.NoApplicationsCheckBox.Checked = false;
		}
		else
		{
			this.applications = new ApplicationList();
		}
		if (this.profile.Addresses != null)
		{
			this.addresses = this.profile.Addresses.Clone();
			this.NoAddressesCheckBox.Checked = false;
		}
		else
		{
			this.addresses = new AddressList();
		}
		if (this.profile.Ports != null)
		{
			this.portsTextBox.Text = this.profile.Ports.ToString();
			if (this.portsTextBox.Text.Trim() == string.Empty)
			{
				this.portsTextBox.Text = this.anyPortsText;
			}
		}
		if (this.profile.Accounts != null)
		{
			this.accounts = this.profile.Accounts.Clone();
			this.noAccountsCheckBox.Checked = false;
		}
		else
		{
			this.accounts = new RuleList();
		}
		// The accounts tab is removed only when the profile has no accounts, that tab is not
		// already selected, and the configuration hides it.
		if (this.profile.Accounts == null && this.tabs.SelectedTab != this.accountsTab && !AppRuntime.GetConfiguration().ShowAccountsTab())
		{
			this.tabs.TabPages.Remove(this.accountsTab);
		}
		this.BindApplications();
		this.UpdateApplicationsTabText();
		this.BindAddresses();
		this.UpdateAddressesTabText();
		this.BindAccounts();
		this.UpdateAccountsTabText();
		this.LoadProxySelection();
		// Switching to index 1 and back raises SelectedIndexChanged, which runs UpdateCommands for
		// the starting tab. No event is raised when the starting index is already 1.
		int selectedIndex = this.tabs.SelectedIndex;
		this.tabs.SelectedIndex = 1;
		this.tabs.SelectedIndex = selectedIndex;
	}

	/// <summary>
	/// Label is the translated title, a separator, then the item count or one of two fixed strings.
	/// With the box unchecked and three applications, it reads title + separator + "3".
	/// </summary>
	private void UpdateApplicationsTabText()
	{
		string text = this.langExtender.Translate(StringTable.Get(1034157181), StringTable.Get(1034135388));
		if (this.NoApplicationsCheckBox.Checked)
		{
			this.applicationsTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128253));
			return;
		}
		if (this.applications.Count > 0)
		{
			this.applicationsTab.Text = text + StringTable.Get(1034157163) + this.applications.Count.ToString();
			return;
		}
		this.applicationsTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128231));
	}

	private void AddApplicationsFromFiles()
	{
		if (this.applicationFileDialog.ShowDialog() == DialogResult.OK)
		{
			this.AddApplicationFiles(this.applicationFileDialog.FileNames);
		}
	}

	private void PickApplications()
	{
		ApplicationPickerDialog dialog = new ApplicationPickerDialog();
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			this.AddApplications(dialog.GetSelectedApplications());
		}
	}

	/// <summary>
	/// Returns at once for null or empty input. Each item goes through AddItem, and the item it
	/// returns is collected, so those exact objects can be matched against grid rows after
	/// rebinding.
	/// </summary>
	private void AddApplications(AppItem[] items)
	{
		if (items == null || items.Length <= 0)
		{
			return;
		}
		ApplicationList added = new ApplicationList();
		foreach (AppItem item in items)
		{
			AppItem addedItem = this.applications.AddItem(item);
			added.Add(addedItem);
		}
		this.BindApplications();
		this.UpdateApplicationsTabText();
		this.SelectApplications(added);
	}

	private void AddApplicationFiles(string[] files)
	{
		this.AddApplications(ApplicationList.FromFiles(files).ToArray());
	}

	/// <summary>
	/// Consumes the given list: each matched row is removed from it, and the scan stops once the
	/// list is empty. The first matched row also becomes the current cell, which scrolls it into
	/// view.
	/// </summary>
	private void SelectApplications(ApplicationList items)
	{
		bool flag = true;
		foreach (object obj in this.applicationsGrid.Rows)
		{
			DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
			AppItem item = dataGridViewRow.DataBoundItem as AppItem;
			if (items.Remove(item))
			{
				dataGridViewRow.Selected = true;
				if (flag)
				{
					this.applicationsGrid.CurrentCell = dataGridViewRow.Cells[0];
					flag = false;
				}
			}
			if (items.Count == 0)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Naive substring search of the dragged bytes for the signature. On a mismatch after num
	/// matching bytes, i is moved back by num, so the loop's i++ restarts one byte after where the
	/// partial match began. Exceptions, such as when the data is not a MemoryStream, go to the
	/// callers' catch blocks.
	/// </summary>
	private static bool ContainsShellSignature(IDataObject data)
	{
		MemoryStream memoryStream = data.GetData(StringTable.Get(1034157204)) as MemoryStream;
		byte[] array = memoryStream.ToArray();
		bool result = false;
		int num = 0;
		for (int i = 0; i < array.Length; i++)
		{
			if (ServerSettingsDialog.shellIdListSignature[num] == array[i])
			{
				num++;
				if (num >= ServerSettingsDialog.shellIdListSignature.Length)
				{
					result = true;
					break;
				}
			}
			else
			{
				i -= num;
				num = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the resolved path only when its lowercase extension, which includes the dot, equals
	/// the expected string; otherwise it returns null.
	/// </summary>
	private static string GetApplicationPath(string path)
	{
		path = PathHelper.ResolvePath(path);
		if (Path.GetExtension(path).ToLower() == StringTable.Get(1034157197))
		{
			return path;
		}
		return null;
	}

	/// <summary>
	/// The effect starts as None and stays None when the grid is disabled. For a file list, the
	/// first accepted path decides the effect: Copy if resolving changed the path and the source
	/// allows Copy, otherwise Link. Shell data containing the signature gets Link.
	/// </summary>
	private void OnApplicationsDragEnter(object sender, DragEventArgs e)
	{
		e.Effect = DragDropEffects.None;
		if (!this.applicationsGrid.Enabled)
		{
			return;
		}
		try
		{
			if (e.Data.GetDataPresent(StringTable.Get(1034134963)))
			{
				string[] array = (string[])e.Data.GetData(StringTable.Get(1034134963));
				foreach (string text in array)
				{
					string text2 = ServerSettingsDialog.GetApplicationPath(text);
					bool flag = text2 != text;
					if (text2 != null)
					{
						if (flag && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
						{
							e.Effect = DragDropEffects.Copy;
							break;
						}
						e.Effect = DragDropEffects.Link;
						break;
					}
				}
			}
			else if (e.Data.GetDataPresent(StringTable.Get(1034157204)) && ServerSettingsDialog.ContainsShellSignature(e.Data))
			{
				e.Effect = DragDropEffects.Link;
			}
		}
		catch (Exception ex)
		{
			Trace.WriteLine(StringTable.Get(1034157330) + ex.Message);
		}
	}

	private void DeleteApplications()
	{
		this.applicationsGrid.DeleteSelectedRows();
		this.UpdateApplicationsTabText();
	}

	private void OnGridCurrentCellChanged(object sender, EventArgs e)
	{
		this.UpdateCommands();
	}

	/// <summary>
	/// Only rows bound to an AppInfo are edited. Multiselect is turned off so that a single file is
	/// picked, and it is turned back on afterwards whether or not the user confirmed.
	/// </summary>
	private void OnApplicationDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (this.applicationsGrid.CurrentCell == null)
		{
			return;
		}
		AppInfo info = this.applicationsGrid.CurrentRow.DataBoundItem as AppInfo;
		if (info == null)
		{
			return;
		}
		this.applicationFileDialog.Multiselect = false;
		this.applicationFileDialog.FileName = info.GetFileName();
		if (this.applicationFileDialog.ShowDialog() == DialogResult.OK)
		{
			info.SetFileName(this.applicationFileDialog.FileName);
			this.BindApplications();
			this.UpdateApplicationsTabText();
		}
		this.applicationFileDialog.Multiselect = true;
	}

	private void UpdateAddressesTabText()
	{
		string text = this.langExtender.Translate(StringTable.Get(1034157366), StringTable.Get(1034135455));
		if (this.NoAddressesCheckBox.Checked)
		{
			this.addressesTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128274));
			return;
		}
		if (this.addresses.Count > 0)
		{
			this.addressesTab.Text = text + StringTable.Get(1034157163) + this.addresses.Count.ToString();
			return;
		}
		this.addressesTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128231));
	}

	/// <summary>
	/// The grid and toolbar are enabled together. Clearing the current cell when the box is checked
	/// leaves no current cell, so UpdateCommands disables Delete.
	/// </summary>
	private void OnNoAddressesCheckedChanged(object sender, EventArgs e)
	{
		this.addressesGrid.Enabled = (this.addressesToolStrip.Enabled = !this.NoAddressesCheckBox.Checked);
		this.UpdateCommands();
		this.BindAddresses();
		if (this.NoAddressesCheckBox.Checked)
		{
			this.addressesGrid.CurrentCell = null;
		}
		this.UpdateAddressesTabText();
	}

	/// <summary>
	/// A new host-kind entry is added to the working list only if the address dialog returns OK.
	/// </summary>
	private void AddAddress()
	{
		HostSpec hostSpec = new HostSpec();
		hostSpec.SetKind(AddressKind.Host);
		IpAddressDialog dialog = new IpAddressDialog(hostSpec);
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			this.addresses.Add(hostSpec);
			this.BindAddresses();
			this.UpdateAddressesTabText();
		}
	}

	/// <summary>
	/// The dialog edits the bound HostSpec in place. The grid is rebound on OK so it shows the new
	/// values.
	/// </summary>
	private void OnEditAddress(object sender, EventArgs e)
	{
		if (this.addressesGrid.CurrentRow == null)
		{
			return;
		}
		HostSpec hostSpec = this.addressesGrid.CurrentRow.DataBoundItem as HostSpec;
		IpAddressDialog dialog = new IpAddressDialog(hostSpec);
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			this.BindAddresses();
			this.UpdateAddressesTabText();
		}
	}

	private void DeleteAddresses()
	{
		this.addressesGrid.DeleteSelectedRows();
		this.UpdateAddressesTabText();
	}

	/// <summary>
	/// Activating a row reuses the edit menu item's Click handler, OnEditAddress.
	/// </summary>
	private void OnAddressRowActivated(object sender, DataGridViewRowEventArgs e)
	{
		this.editAddressMenuItem.PerformClick();
	}

	/// <summary>
	/// Clears the placeholder so the user types into an empty box. Clearing the grid's current cell
	/// disables the address Delete command while the ports box has focus.
	/// </summary>
	private void OnPortsEnter(object sender, EventArgs e)
	{
		if (this.portsTextBox.Text.Trim() == this.anyPortsText)
		{
			this.portsTextBox.Text = string.Empty;
		}
		this.addressesGrid.CurrentCell = null;
	}

	private void OnPortsLeave(object sender, EventArgs e)
	{
		if (this.portsTextBox.Text.Trim() == string.Empty)
		{
			this.portsTextBox.Text = this.anyPortsText;
		}
	}

	/// <summary>
	/// Parsed entries are appended; existing entries are kept.
	/// </summary>
	private void ImportAddresses(string text)
	{
		this.addresses.AddRange(AddressList.Parse(text));
		this.BindAddresses();
		this.UpdateAddressesTabText();
	}

	private void OnAddressesDragEnter(object sender, DragEventArgs e)
	{
		e.Effect = DragDropEffects.None;
		if (!this.addressesGrid.Enabled)
		{
			return;
		}
		if (e.Data.GetDataPresent(StringTable.Get(1034157436)))
		{
			e.Effect = DragDropEffects.Copy;
		}
	}

	/// <summary>
	/// Each file is imported on its own, so files read before a failure keep their entries. With
	/// two or more failures a general message is shown; with exactly one, the message names that
	/// file and its error; with none, a message appears only if the list did not grow. For example,
	/// three files with two failures give the general message.
	/// </summary>
	private void ImportAddressFiles()
	{
		if (this.addressFileDialog.ShowDialog() == DialogResult.OK)
		{
			string path = string.Empty;
			string message = string.Empty;
			int num = 0;
			int count = this.addresses.Count;
			foreach (string text in this.addressFileDialog.FileNames)
			{
				try
				{
					this.ImportAddresses(File.ReadAllText(text));
				}
				catch (Exception ex)
				{
					message = ex.Message;
					path = text;
					num++;
					Trace.WriteLine(StringTable.Get(1034157456) + text + StringTable.Get(1034155810) + ex.Message);
				}
			}
			if (num > 1)
			{
				MessageBoxes.ShowInformation(StringTable.Get(1034157500), StringTable.Get(1034157527), new object[0]);
				return;
			}
			if (num == 1)
			{
				string caption = StringTable.Get(1034157585);
				string format = StringTable.Get(1034157580);
				object[] array = new object[2];
				array[0] = path;
				array[1] = message;
				MessageBoxes.ShowInformation(caption, format, array);
				return;
			}
			if (count == this.addresses.Count)
			{
				MessageBoxes.ShowInformation(StringTable.Get(1034157633), StringTable.Get(1034157689), new object[0]);
			}
		}
	}

	private void UpdateAccountsTabText()
	{
		string text = this.langExtender.Translate(StringTable.Get(1034157707), StringTable.Get(1034130040));
		if (this.noAccountsCheckBox.Checked)
		{
			this.accountsTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128274));
			return;
		}
		if (this.accounts.Count > 0)
		{
			this.accountsTab.Text = text + StringTable.Get(1034157163) + this.accounts.Count.ToString();
			return;
		}
		this.accountsTab.Text = text + StringTable.Get(1034157163) + AppRuntime.GetString(StringTable.Get(1034128231));
	}

	/// <summary>
	/// Adds every account picked in the URL account picker, then rebinds the grid and refreshes the
	/// tab label.
	/// </summary>
	private void AddUrlAccounts()
	{
		AccountPickerDialog dialog = new AccountPickerDialog(WmiGridControl.WmiSources.Url);
		if (dialog.ShowDialog() == DialogResult.OK)
		{
			foreach (Account account in dialog.GetSelectedAccounts())
			{
				this.accounts.Add(account);
			}
			this.BindAccounts();
			this.UpdateAccountsTabText();
		}
	}

	private void DeleteAccounts()
	{
		this.accountsGrid.DeleteSelectedRows();
		this.UpdateAccountsTabText();
	}

	/// <summary>
	/// Draws an image in place of the status column's text for rows bound to an Account: a group
	/// image for groups, otherwise a URL image. Both are centered using the URL image's size; a
	/// 32-pixel cell with a 16-pixel image gives an x offset of 8. Handled stops the default cell
	/// painting.
	/// </summary>
	private void OnAccountsCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.ColumnIndex == this.accountStatusColumn.Index)
		{
			DataGridViewRow dataGridViewRow = this.accountsGrid.Rows[e.RowIndex];
			if (dataGridViewRow == null)
			{
				return;
			}
			Account account = dataGridViewRow.DataBoundItem as Account;
			if (account == null)
			{
				return;
			}
			e.PaintBackground(e.CellBounds, true);
			int width = AppResources.GetUrlImage().Width;
			int height = AppResources.GetUrlImage().Height;
			int x = e.CellBounds.X + (e.CellBounds.Width - width) / 2;
			int y = e.CellBounds.Y + (e.CellBounds.Height - height) / 2;
			Rectangle rectangle = new Rectangle(x, y, width, height);
			if (account.IsGroup)
			{
				e.Graphics.DrawImage(AppResources.GetGroupImage(), rectangle);
			}
			else
			{
				e.Graphics.DrawImage(AppResources.GetUrlImage(), rectangle);
			}
			e.Handled = true;
		}
	}

	/// <summary>
	/// The hot keys are shared by all tabs, so their enabled state is recomputed for the selected
	/// tab only. Insert depends on that tab's check box, and Delete on the grid having a current
	/// cell. Import is set only on the addresses tab, and Pick only on the applications tab.
	/// </summary>
	private void UpdateCommands()
	{
		if (this.tabs.SelectedTab == this.addressesTab)
		{
			bool enabled;
			this.insertHotKey.SetEnabled(enabled = !this.NoAddressesCheckBox.Checked);
			this.importHotKey.SetEnabled(enabled);
			this.deleteHotKey.SetEnabled(this.addressesGrid.CurrentCell != null);
			return;
		}
		if (this.tabs.SelectedTab == this.applicationsTab)
		{
			bool enabled2;
			this.pickHotKey.SetEnabled(enabled2 = !this.NoApplicationsCheckBox.Checked);
			this.insertHotKey.SetEnabled(enabled2);
			this.deleteHotKey.SetEnabled(this.applicationsGrid.CurrentCell != null);
			return;
		}
		if (this.tabs.SelectedTab == this.accountsTab)
		{
			this.insertHotKey.SetEnabled(!this.noAccountsCheckBox.Checked);
			this.deleteHotKey.SetEnabled(this.accountsGrid.CurrentCell != null);
		}
	}

	private void OnPickApplication(object sender, EventArgs e)
	{
		if (this.tabs.SelectedTab == this.applicationsTab)
		{
			this.PickApplications();
		}
	}

	/// <summary>
	/// Up or Down on the focused tab strip moves focus into the selected tab's grid, which is found
	/// through the Tag set in the constructor.
	/// </summary>
	private void OnTabsKeyDown(object sender, KeyEventArgs e)
	{
		if (!this.tabs.Focused)
		{
			return;
		}
		if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
		{
			DataGridView dataGridView = this.tabs.SelectedTab.Tag as DataGridView;
			if (dataGridView != null)
			{
				dataGridView.Focus();
			}
		}
	}

	/// <summary>
	/// Left or Right in a grid returns focus to the tab strip, the reverse of OnTabsKeyDown.
	/// </summary>
	private void OnGridKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
		{
			this.tabs.Focus();
		}
	}

	private void OnDialogShown(object sender, EventArgs e)
	{
		this.nameTextBox.Focus();
	}

	/// <summary>
	/// Disposes the container that owns the components created with it in InitializeComponent.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and wires every control. The Insert, Delete and Shift+Insert triggers are hosted on
	/// the tab control, and each handler checks the selected tab; Shift+Insert is bound to three
	/// triggers, for import, group accounts and pick application. Grids and toolbars start disabled
	/// and each list's check box starts checked. Empty address cells are displayed as the any-ports
	/// text. Dropped executables or shell items are added as applications, and dropped text is
	/// imported as addresses.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ServerSettingsDialog));
		this.topPanel = new Panel();
		this.generalLayout = new TableLayoutPanel();
		this.nameTextBox = new TextBox();
		this.proxyComboBox = new LookupComboBox(this.components);
		this.profilePanel = new Panel();
		this.profileLabel = new Label();
		this.proxyChainPanel = new Panel();
		this.proxyChainLabel = new Label();
		this.applicationsTab = new TabPage();
		this.applicationsGrid = new ColumnMenuGrid();
		this.iconColumn = new DataGridViewImageColumn();
		this.typeColumn = new DataGridViewTextBoxColumn();
		this.fileNameColumn = new DataGridViewTextBoxColumn();
		this.fullPathColumn = new DataGridViewTextBoxColumn();
		this.applicationsContextMenu = new ContextMenuStrip(this.components);
		this.insertApplicationMenuItem = new CommandMenuItem(this.components);
		this.insertHotKey = new HotKeyTrigger(this.components);
		this.tabs = new TabControl();
		this.addressesTab = new TabPage();
		this.addressesGrid = new ColumnMenuGrid();
		this.addressColumn = new DataGridViewTextBoxColumn();
		this.addressesContextMenu = new ContextMenuStrip(this.components);
		this.newAddressMenuItem = new CommandMenuItem(this.components);
		this.editAddressMenuItem = new ToolStripMenuItem();
		this.deleteAddressMenuItem = new CommandMenuItem(this.components);
		this.deleteHotKey = new HotKeyTrigger(this.components);
		this.portsPanel = new Panel();
		this.portsTextPanel = new Panel();
		this.portsTextBox = new TextBox();
		this.portsLabelPanel = new Panel();
		this.portsLabel = new Label();
		this.addressesToolStrip = new ToolStrip();
		this.addAddressDropDown = new ToolStripDropDownButton();
		this.newAddressDropDownItem = new CommandMenuItem(this.components);
		this.importAddressesDropDownItem = new CommandMenuItem(this.components);
		this.importHotKey = new HotKeyTrigger(this.components);
		this.addAddressButton = new CommandButton(this.components);
		this.editAddressButton = new ToolStripButton();
		this.deleteAddressButton = new CommandButton(this.components);
		this.addressesPanel = new Panel();
		this.NoAddressesCheckBox = new CheckBox();
		this.accountsTab = new TabPage();
		this.accountsGrid = new ColumnMenuGrid();
		this.accountStatusColumn = new DataGridViewTextBoxColumn();
		this.accountTypeColumn = new DataGridViewTextBoxColumn();
		this.accountUrlColumn = new DataGridViewTextBoxColumn();
		this.accountUserColumn = new DataGridViewTextBoxColumn();
		this.accountPasswordColumn = new DataGridViewTextBoxColumn();
		this.accountsContextMenu = new ContextMenuStrip(this.components);
		this.urlAccountMenuItem = new CommandMenuItem(this.components);
		this.groupAccountMenuItem = new CommandMenuItem(this.components);
		this.groupHotKey = new HotKeyTrigger(this.components);
		this.deleteAccountMenuItem = new CommandMenuItem(this.components);
		this.accountsToolStrip = new ToolStrip();
		this.addAccountDropDown = new ToolStripDropDownButton();
		this.addUrlAccountMenuItem = new CommandMenuItem(this.components);
		this.addGroupAccountMenuItem = new CommandMenuItem(this.components);
		this.deleteAccountButton = new CommandButton(this.components);
		this.accountsPanel = new Panel();
		this.noAccountsCheckBox = new CheckBox();
		this.pickApplicationMenuItem = new CommandMenuItem(this.components);
		this.pickHotKey = new HotKeyTrigger(this.components);
		this.deleteApplicationMenuItem = new CommandMenuItem(this.components);
		this.applicationsToolStrip = new ToolStrip();
		this.addApplicationDropDown = new ToolStripDropDownButton();
		this.addApplicationFileMenuItem = new CommandMenuItem(this.components);
		this.pickApplicationDropDownItem = new CommandMenuItem(this.components);
		this.deleteApplicationButton = new CommandButton(this.components);
		this.applicationsPanel = new Panel();
		this.NoApplicationsCheckBox = new CheckBox();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.optionCheckBox = new CheckBox();
		this.buttonsPanel = new Panel();
		this.applicationFileDialog = new OpenFileDialog();
		this.infoToolTip = new ToolTip(this.components);
		this.errorToolTip = new ToolTip(this.components);
		this.hintToolTip = new ToolTip(this.components);
		this.helpProvider = new HelpProvider();
		this.addressFileDialog = new OpenFileDialog();
		this.langExtender = new LangExtender(this.components);
		this.gridStyler = new GridStyler(this.components);
		this.topPanel.SuspendLayout();
		this.generalLayout.SuspendLayout();
		this.profilePanel.SuspendLayout();
		this.proxyChainPanel.SuspendLayout();
		this.applicationsTab.SuspendLayout();
		((ISupportInitialize)this.applicationsGrid).BeginInit();
		this.applicationsContextMenu.SuspendLayout();
		this.tabs.SuspendLayout();
		this.addressesTab.SuspendLayout();
		((ISupportInitialize)this.addressesGrid).BeginInit();
		this.addressesContextMenu.SuspendLayout();
		this.portsPanel.SuspendLayout();
		this.portsTextPanel.SuspendLayout();
		this.portsLabelPanel.SuspendLayout();
		this.addressesToolStrip.SuspendLayout();
		this.addressesPanel.SuspendLayout();
		this.accountsTab.SuspendLayout();
		((ISupportInitialize)this.accountsGrid).BeginInit();
		this.accountsContextMenu.SuspendLayout();
		this.accountsToolStrip.SuspendLayout();
		this.accountsPanel.SuspendLayout();
		this.applicationsToolStrip.SuspendLayout();
		this.applicationsPanel.SuspendLayout();
		this.buttonsPanel.SuspendLayout();
		base.SuspendLayout();
		this.topPanel.Controls.Add(this.generalLayout);
		this.topPanel.Dock = DockStyle.Top;
		this.topPanel.Location = new Point(0, 0);
		this.topPanel.Name = StringTable.Get(1034129638);
		this.topPanel.Size = new Size(413, 63);
		this.topPanel.TabIndex = 3;
		this.generalLayout.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.generalLayout.ColumnCount = 2;
		this.generalLayout.ColumnStyles.Add(new ColumnStyle());
		this.generalLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this.generalLayout.Controls.Add(this.nameTextBox, 1, 0);
		this.generalLayout.Controls.Add(this.proxyComboBox, 1, 1);
		this.generalLayout.Controls.Add(this.profilePanel, 0, 0);
		this.generalLayout.Controls.Add(this.proxyChainPanel, 0, 1);
		this.generalLayout.Location = new Point(8, 8);
		this.generalLayout.Name = StringTable.Get(1034131568);
		this.generalLayout.RowCount = 2;
		this.generalLayout.RowStyles.Add(new RowStyle());
		this.generalLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		this.generalLayout.Size = new Size(397, 52);
		this.generalLayout.TabIndex = 3;
		this.nameTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.langExtender.SetLangKey(this.nameTextBox, string.Empty);
		this.nameTextBox.Location = new Point(63, 3);
		this.nameTextBox.Name = StringTable.Get(1034128911);
		this.nameTextBox.Size = new Size(331, 20);
		this.nameTextBox.TabIndex = 0;
		this.proxyComboBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.proxyComboBox.DrawMode = DrawMode.OwnerDrawVariable;
		this.proxyComboBox.DropDownHeight = 200;
		this.proxyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.proxyComboBox.IntegralHeight = false;
		this.langExtender.SetLangKey(this.proxyComboBox, string.Empty);
		this.proxyComboBox.Location = new Point(63, 29);
		this.proxyComboBox.Name = StringTable.Get(1034157757);
		this.proxyComboBox.Size = new Size(331, 21);
		this.proxyComboBox.TabIndex = 2;
		this.profilePanel.AutoSize = true;
		this.profilePanel.Controls.Add(this.profileLabel);
		this.profilePanel.Location = new Point(0, 0);
		this.profilePanel.Margin = new Padding(0);
		this.profilePanel.MinimumSize = new Size(60, 20);
		this.profilePanel.Name = StringTable.Get(1034157741);
		this.profilePanel.Size = new Size(60, 20);
		this.profilePanel.TabIndex = 3;
		this.profileLabel.AutoSize = true;
		this.langExtender.SetLangKey(this.profileLabel, StringTable.Get(1034130885));
		this.profileLabel.Location = new Point(4, 6);
		this.profileLabel.Name = StringTable.Get(1034130885);
		this.profileLabel.Size = new Size(38, 13);
		this.profileLabel.TabIndex = 0;
		this.profileLabel.Text = StringTable.Get(1034128955);
		this.proxyChainPanel.AutoSize = true;
		this.proxyChainPanel.Controls.Add(this.proxyChainLabel);
		this.proxyChainPanel.Location = new Point(0, 26);
		this.proxyChainPanel.Margin = new Padding(0);
		this.proxyChainPanel.MinimumSize = new Size(60, 20);
		this.proxyChainPanel.Name = StringTable.Get(1034157762);
		this.proxyChainPanel.Size = new Size(60, 20);
		this.proxyChainPanel.TabIndex = 4;
		this.proxyChainLabel.AutoSize = true;
		this.langExtender.SetLangKey(this.proxyChainLabel, StringTable.Get(1034157816));
		this.proxyChainLabel.Location = new Point(4, 6);
		this.proxyChainLabel.Name = StringTable.Get(1034157816);
		this.proxyChainLabel.Size = new Size(36, 13);
		this.proxyChainLabel.TabIndex = 1;
		this.proxyChainLabel.Text = StringTable.Get(1034157797);
		this.applicationsTab.Controls.Add(this.applicationsGrid);
		this.applicationsTab.Controls.Add(this.applicationsToolStrip);
		this.applicationsTab.Controls.Add(this.applicationsPanel);
		this.langExtender.SetLangKey(this.applicationsTab, StringTable.Get(1034157181));
		this.applicationsTab.Location = new Point(4, 22);
		this.applicationsTab.Name = StringTable.Get(1034157181);
		this.applicationsTab.Padding = new Padding(3);
		this.applicationsTab.Size = new Size(405, 142);
		this.applicationsTab.TabIndex = 3;
		this.applicationsTab.Text = StringTable.Get(1034146831);
		this.applicationsTab.UseVisualStyleBackColor = true;
		this.applicationsGrid.AllowDrop = true;
		this.applicationsGrid.AllowUserToAddRows = false;
		this.applicationsGrid.AllowUserToResizeRows = false;
		dataGridViewCellStyle.BackColor = SystemColors.Info;
		this.applicationsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
		this.applicationsGrid.BackgroundColor = SystemColors.Window;
		this.applicationsGrid.BorderStyle = BorderStyle.Fixed3D;
		this.applicationsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = SystemColors.Control;
		dataGridViewCellStyle2.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
		this.applicationsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
		this.applicationsGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.iconColumn,
			this.typeColumn,
			this.fileNameColumn,
			this.fullPathColumn
		});
		this.applicationsGrid.ContextMenuStrip = this.applicationsContextMenu;
		dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = SystemColors.Window;
		dataGridViewCellStyle3.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
		this.applicationsGrid.DefaultCellStyle = dataGridViewCellStyle3;
		this.applicationsGrid.Dock = DockStyle.Fill;
		this.applicationsGrid.Enabled = false;
		this.applicationsGrid.SetCustomHeaderPaint(true);
		this.applicationsGrid.GridColor = SystemColors.Window;
		this.langExtender.SetLangKey(this.applicationsGrid, StringTable.Get(1034157842));
		this.applicationsGrid.Location = new Point(3, 47);
		this.applicationsGrid.Name = StringTable.Get(1034157842);
		dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle4.BackColor = SystemColors.Control;
		dataGridViewCellStyle4.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
		this.applicationsGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
		this.applicationsGrid.RowHeadersVisible = false;
		this.gridStyler.SetColumnFit(this.applicationsGrid, ColumnFit.Fill);
		this.applicationsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.applicationsGrid.Size = new Size(399, 92);
		this.applicationsGrid.StandardTab = true;
		this.applicationsGrid.TabIndex = 2;
		this.applicationsGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.OnApplicationDoubleClick);
		this.applicationsGrid.DragEnter += new DragEventHandler(this.OnApplicationsDragEnter);
		this.applicationsGrid.CurrentCellChanged += new EventHandler(this.OnGridCurrentCellChanged);
		this.applicationsGrid.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
		this.applicationsGrid.DragDrop += delegate(object sender, DragEventArgs e)
		{
			if (!this.applicationsGrid.Enabled)
			{
				return;
			}
			try
			{
				if (e.Data.GetDataPresent(StringTable.Get(1034134963)))
				{
					string[] array = (string[])e.Data.GetData(StringTable.Get(1034134963));
					List<string> list = new List<string>();
					foreach (string text in array)
					{
						string text2 = ServerSettingsDialog.GetApplicationPath(text);
						if (text2 != null)
						{
							list.Add(text2);
						}
					}
					this.AddApplicationFiles(list.ToArray());
				}
				else if (e.Data.GetDataPresent(StringTable.Get(1034157204)) && ServerSettingsDialog.ContainsShellSignature(e.Data))
				{
					string text3 = Registry.GetValue(StringTable.Get(1034157240), null, null) as string;
					string[] files = new string[]
					{
						text3
					};
					this.AddApplicationFiles(files);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(StringTable.Get(1034157330) + ex.Message);
			}
		};
		this.iconColumn.DataPropertyName = StringTable.Get(1034140089);
		this.iconColumn.Frozen = true;
		this.iconColumn.HeaderText = string.Empty;
		this.iconColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
		this.iconColumn.Name = StringTable.Get(1034140040);
		this.iconColumn.ReadOnly = true;
		this.iconColumn.Resizable = DataGridViewTriState.False;
		this.iconColumn.Width = 32;
		this.typeColumn.DataPropertyName = StringTable.Get(1034132335);
		this.typeColumn.HeaderText = StringTable.Get(1034132335);
		this.typeColumn.Name = StringTable.Get(1034157824);
		this.typeColumn.ReadOnly = true;
		this.typeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.fileNameColumn.DataPropertyName = StringTable.Get(1034134862);
		this.fileNameColumn.HeaderText = StringTable.Get(1034134862);
		this.fileNameColumn.Name = StringTable.Get(1034134907);
		this.fileNameColumn.ReadOnly = true;
		this.fileNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.fileNameColumn.Width = 216;
		this.fullPathColumn.DataPropertyName = StringTable.Get(1034140114);
		this.fullPathColumn.HeaderText = StringTable.Get(1034134894);
		this.fullPathColumn.Name = StringTable.Get(1034134942);
		this.fullPathColumn.ReadOnly = true;
		this.fullPathColumn.Visible = false;
		this.fullPathColumn.Width = 150;
		this.applicationsContextMenu.Items.AddRange(new ToolStripItem[]
		{
			this.insertApplicationMenuItem,
			this.pickApplicationMenuItem,
			this.deleteApplicationMenuItem
		});
		this.applicationsContextMenu.Name = StringTable.Get(1034157876);
		this.applicationsContextMenu.RenderMode = ToolStripRenderMode.System;
		this.applicationsContextMenu.Size = new Size(245, 70);
		this.insertApplicationMenuItem.SetCommand(this.insertHotKey);
		this.insertApplicationMenuItem.Image = AppResources.GetInsertImage();
		this.langExtender.SetLangKey(this.insertApplicationMenuItem, StringTable.Get(1034157861));
		this.langExtender.SetLangKeyHint(this.insertApplicationMenuItem, string.Empty);
		this.insertApplicationMenuItem.Name = StringTable.Get(1034157861);
		this.insertApplicationMenuItem.Size = new Size(244, 22);
		this.insertApplicationMenuItem.Text = StringTable.Get(1034157916);
		this.insertHotKey.SetHostControl(this.tabs);
		this.insertHotKey.SetHotKey(Keys.Insert);
		this.insertHotKey.AddTriggeredHandler(delegate(object sender, EventArgs e)
		{
			if (this.tabs.SelectedTab == this.addressesTab)
			{
				this.AddAddress();
				return;
			}
			if (this.tabs.SelectedTab == this.applicationsTab)
			{
				this.AddApplicationsFromFiles();
				return;
			}
			if (this.tabs.SelectedTab == this.accountsTab)
			{
				this.AddUrlAccounts();
			}
		});
		this.tabs.Controls.Add(this.applicationsTab);
		this.tabs.Controls.Add(this.addressesTab);
		this.tabs.Controls.Add(this.accountsTab);
		this.tabs.Dock = DockStyle.Fill;
		this.tabs.Location = new Point(0, 63);
		this.tabs.Name = StringTable.Get(1034148254);
		this.tabs.SelectedIndex = 0;
		this.tabs.ShowToolTips = true;
		this.tabs.Size = new Size(413, 168);
		this.tabs.TabIndex = 4;
		this.tabs.SelectedIndexChanged += delegate(object sender, EventArgs e)
		{
			this.UpdateCommands();
		};
		this.tabs.KeyDown += new KeyEventHandler(this.OnTabsKeyDown);
		this.addressesTab.Controls.Add(this.addressesGrid);
		this.addressesTab.Controls.Add(this.portsPanel);
		this.addressesTab.Controls.Add(this.addressesToolStrip);
		this.addressesTab.Controls.Add(this.addressesPanel);
		this.helpProvider.SetHelpKeyword(this.addressesTab, StringTable.Get(1034157939));
		this.helpProvider.SetHelpNavigator(this.addressesTab, HelpNavigator.Topic);
		this.langExtender.SetLangKey(this.addressesTab, StringTable.Get(1034157366));
		this.addressesTab.Location = new Point(4, 22);
		this.addressesTab.Name = StringTable.Get(1034157366);
		this.addressesTab.Padding = new Padding(3);
		this.helpProvider.SetShowHelp(this.addressesTab, true);
		this.addressesTab.Size = new Size(405, 142);
		this.addressesTab.TabIndex = 2;
		this.addressesTab.Text = StringTable.Get(1034157976);
		this.addressesTab.UseVisualStyleBackColor = true;
		this.addressesGrid.AllowDrop = true;
		this.addressesGrid.AllowUserToAddRows = false;
		this.addressesGrid.AllowUserToResizeRows = false;
		dataGridViewCellStyle5.BackColor = SystemColors.Info;
		this.addressesGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
		this.addressesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		this.addressesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
		this.addressesGrid.BackgroundColor = SystemColors.Window;
		this.addressesGrid.BorderStyle = BorderStyle.Fixed3D;
		this.addressesGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle6.BackColor = SystemColors.Control;
		dataGridViewCellStyle6.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
		this.addressesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
		this.addressesGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.addressColumn
		});
		this.addressesGrid.ContextMenuStrip = this.addressesContextMenu;
		dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle7.BackColor = SystemColors.Window;
		dataGridViewCellStyle7.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
		this.addressesGrid.DefaultCellStyle = dataGridViewCellStyle7;
		this.addressesGrid.Dock = DockStyle.Fill;
		this.addressesGrid.Enabled = false;
		this.addressesGrid.SetCustomHeaderPaint(true);
		this.addressesGrid.GridColor = SystemColors.Window;
		this.langExtender.SetLangKey(this.addressesGrid, StringTable.Get(1034158000));
		this.addressesGrid.Location = new Point(3, 47);
		this.addressesGrid.Name = StringTable.Get(1034158000);
		dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle8.BackColor = SystemColors.Control;
		dataGridViewCellStyle8.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
		this.addressesGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
		this.addressesGrid.RowHeadersVisible = false;
		this.addressesGrid.RowHeadersWidth = 16;
		this.addressesGrid.RowTemplate.Height = 20;
		this.gridStyler.SetColumnFit(this.addressesGrid, ColumnFit.Fill);
		this.addressesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.addressesGrid.Size = new Size(399, 64);
		this.addressesGrid.StandardTab = true;
		this.addressesGrid.TabIndex = 2;
		this.addressesGrid.AddRowActivatedHandler(new DataGridViewRowEventHandler(this.OnAddressRowActivated));
		this.addressesGrid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.Value.ToString() == string.Empty)
			{
				e.Value = this.langExtender.TranslateKey(StringTable.Get(1034128274));
			}
		};
		this.addressesGrid.DragEnter += new DragEventHandler(this.OnAddressesDragEnter);
		this.addressesGrid.CurrentCellChanged += delegate(object sender, EventArgs e)
		{
			this.UpdateCommands();
			int count = this.addressesGrid.SelectedRows.Count;
			bool enabled = count == 1 || (count == 0 && this.addressesGrid.CurrentCell != null);
			this.editAddressMenuItem.Enabled = (this.editAddressButton.Enabled = enabled);
		};
		this.addressesGrid.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
		this.addressesGrid.DragDrop += delegate(object sender, DragEventArgs e)
		{
			if (!this.addressesGrid.Enabled)
			{
				return;
			}
			if (e.Data.GetDataPresent(StringTable.Get(1034157436)))
			{
				this.ImportAddresses((string)e.Data.GetData(StringTable.Get(1034157436)));
			}
		};
		this.addressColumn.DataPropertyName = StringTable.Get(1034157988);
		this.addressColumn.HeaderText = StringTable.Get(1034133402);
		this.addressColumn.MinimumWidth = 150;
		this.addressColumn.Name = StringTable.Get(1034140436);
		this.addressColumn.ReadOnly = true;
		this.addressColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.addressesContextMenu.Items.AddRange(new ToolStripItem[]
		{
			this.newAddressMenuItem,
			this.editAddressMenuItem,
			this.deleteAddressMenuItem
		});
		this.addressesContextMenu.Name = StringTable.Get(1034158035);
		this.addressesContextMenu.RenderMode = ToolStripRenderMode.System;
		this.addressesContextMenu.Size = new Size(139, 70);
		this.newAddressMenuItem.SetCommand(this.insertHotKey);
		this.newAddressMenuItem.Image = AppResources.GetAddImage();
		this.langExtender.SetLangKey(this.newAddressMenuItem, StringTable.Get(1034158020));
		this.langExtender.SetLangKeyHint(this.newAddressMenuItem, string.Empty);
		this.newAddressMenuItem.Name = StringTable.Get(1034158067);
		this.newAddressMenuItem.Size = new Size(138, 22);
		this.newAddressMenuItem.Text = StringTable.Get(1034154064);
		this.editAddressMenuItem.Enabled = false;
		this.editAddressMenuItem.Font = new Font(StringTable.Get(1034131679), 8.25f, FontStyle.Bold);
		this.editAddressMenuItem.Image = AppResources.GetEditImage();
		this.langExtender.SetLangKey(this.editAddressMenuItem, StringTable.Get(1034158050));
		this.langExtender.SetLangKeyHint(this.editAddressMenuItem, string.Empty);
		this.editAddressMenuItem.Name = StringTable.Get(1034156050);
		this.editAddressMenuItem.Size = new Size(138, 22);
		this.editAddressMenuItem.Text = StringTable.Get(1034154111);
		this.editAddressMenuItem.Click += new EventHandler(this.OnEditAddress);
		this.deleteAddressMenuItem.SetCommand(this.deleteHotKey);
		this.deleteAddressMenuItem.Image = AppResources.GetDeleteImage();
		this.langExtender.SetLangKey(this.deleteAddressMenuItem, StringTable.Get(1034156034));
		this.langExtender.SetLangKeyHint(this.deleteAddressMenuItem, string.Empty);
		this.deleteAddressMenuItem.Name = StringTable.Get(1034156081);
		this.deleteAddressMenuItem.Size = new Size(138, 22);
		this.deleteAddressMenuItem.Text = StringTable.Get(1034156064);
		this.deleteHotKey.SetEnabled(false);
		this.deleteHotKey.SetHostControl(this.tabs);
		this.deleteHotKey.SetHotKey(Keys.Delete);
		this.deleteHotKey.AddTriggeredHandler(delegate(object sender, EventArgs e)
		{
			if (this.tabs.SelectedTab == this.addressesTab)
			{
				this.DeleteAddresses();
				return;
			}
			if (this.tabs.SelectedTab == this.applicationsTab)
			{
				this.DeleteApplications();
				return;
			}
			if (this.tabs.SelectedTab == this.accountsTab)
			{
				this.DeleteAccounts();
			}
		});
		this.portsPanel.Controls.Add(this.portsTextPanel);
		this.portsPanel.Controls.Add(this.portsLabelPanel);
		this.portsPanel.Dock = DockStyle.Bottom;
		this.portsPanel.Location = new Point(3, 111);
		this.portsPanel.Name = StringTable.Get(1034156077);
		this.portsPanel.Size = new Size(399, 28);
		this.portsPanel.TabIndex = 4;
		this.portsTextPanel.Controls.Add(this.portsTextBox);
		this.portsTextPanel.Dock = DockStyle.Fill;
		this.portsTextPanel.Location = new Point(47, 0);
		this.portsTextPanel.Margin = new Padding(0);
		this.portsTextPanel.Name = StringTable.Get(1034156126);
		this.portsTextPanel.Size = new Size(352, 28);
		this.portsTextPanel.TabIndex = 3;
		this.portsTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
		this.portsTextBox.ForeColor = SystemColors.WindowText;
		this.langExtender.SetLangKey(this.portsTextBox, string.Empty);
		this.portsTextBox.Location = new Point(3, 4);
		this.portsTextBox.Name = StringTable.Get(1034156148);
		this.portsTextBox.Size = new Size(349, 20);
		this.portsTextBox.TabIndex = 1;
		this.portsTextBox.Text = StringTable.Get(1034128253);
		this.portsTextBox.Leave += new EventHandler(this.OnPortsLeave);
		this.portsTextBox.Enter += new EventHandler(this.OnPortsEnter);
		this.portsLabelPanel.AutoSize = true;
		this.portsLabelPanel.Controls.Add(this.portsLabel);
		this.portsLabelPanel.Dock = DockStyle.Left;
		this.portsLabelPanel.Location = new Point(0, 0);
		this.portsLabelPanel.Margin = new Padding(0);
		this.portsLabelPanel.MinimumSize = new Size(47, 28);
		this.portsLabelPanel.Name = StringTable.Get(1034156129);
		this.portsLabelPanel.Size = new Size(47, 28);
		this.portsLabelPanel.TabIndex = 2;
		this.portsLabel.AutoSize = true;
		this.langExtender.SetLangKey(this.portsLabel, StringTable.Get(1034156183));
		this.portsLabel.Location = new Point(0, 7);
		this.portsLabel.Name = StringTable.Get(1034156183);
		this.portsLabel.Size = new Size(34, 13);
		this.portsLabel.TabIndex = 0;
		this.portsLabel.Text = StringTable.Get(1034156164);
		this.addressesToolStrip.BackColor = Color.Transparent;
		this.addressesToolStrip.Enabled = false;
		this.addressesToolStrip.GripStyle = ToolStripGripStyle.Hidden;
		this.addressesToolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.addAddressDropDown,
			this.addAddressButton,
			this.editAddressButton,
			this.deleteAddressButton
		});
		this.addressesToolStrip.Location = new Point(3, 22);
		this.addressesToolStrip.Name = StringTable.Get(1034156209);
		this.addressesToolStrip.RenderMode = ToolStripRenderMode.System;
		this.addressesToolStrip.Size = new Size(399, 25);
		this.addressesToolStrip.TabIndex = 1;
		this.addressesToolStrip.TabStop = true;
		this.addressesToolStrip.Text = StringTable.Get(1034136840);
		this.addAddressDropDown.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.newAddressDropDownItem,
			this.importAddressesDropDownItem
		});
		this.addAddressDropDown.Image = AppResources.GetAddImage();
		this.addAddressDropDown.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.addAddressDropDown, StringTable.Get(1034158020));
		this.langExtender.SetLangKeyHint(this.addAddressDropDown, StringTable.Get(1034156192));
		this.addAddressDropDown.Name = StringTable.Get(1034156244);
		this.addAddressDropDown.Size = new Size(55, 22);
		this.addAddressDropDown.Text = StringTable.Get(1034154064);
		this.addAddressDropDown.Visible = false;
		this.newAddressDropDownItem.SetCommand(this.insertHotKey);
		this.newAddressDropDownItem.Image = AppResources.GetNewImage();
		this.langExtender.SetLangKey(this.newAddressDropDownItem, StringTable.Get(1034156228));
		this.langExtender.SetLangKeyHint(this.newAddressDropDownItem, StringTable.Get(1034156276));
		this.newAddressDropDownItem.Name = StringTable.Get(1034156228);
		this.newAddressDropDownItem.ShowShortcutKeys = false;
		this.newAddressDropDownItem.Size = new Size(120, 22);
		this.newAddressDropDownItem.Text = StringTable.Get(1034156265);
		this.importAddressesDropDownItem.SetCommand(this.importHotKey);
		this.importAddressesDropDownItem.Image = AppResources.GetImportImage();
		this.langExtender.SetLangKey(this.importAddressesDropDownItem, StringTable.Get(1034156314));
		this.langExtender.SetLangKeyHint(this.importAddressesDropDownItem, StringTable.Get(1034156338));
		this.importAddressesDropDownItem.Name = StringTable.Get(1034156314);
		this.importAddressesDropDownItem.ShowShortcutKeys = false;
		this.importAddressesDropDownItem.Size = new Size(120, 22);
		this.importAddressesDropDownItem.Text = StringTable.Get(1034154463);
		this.importHotKey.SetHostControl(this.tabs);
		this.importHotKey.SetHotKey(Keys.Shift | Keys.Insert);
		this.importHotKey.AddTriggeredHandler(delegate(object sender, EventArgs e)
		{
			if (this.tabs.SelectedTab == this.addressesTab)
			{
				this.ImportAddressFiles();
			}
		});
		this.addAddressButton.SetCommand(this.insertHotKey);
		this.addAddressButton.Image = (Image)componentResourceManager.GetObject(StringTable.Get(1034156335));
		this.addAddressButton.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.addAddressButton, StringTable.Get(1034158020));
		this.langExtender.SetLangKeyHint(this.addAddressButton, StringTable.Get(1034156192));
		this.addAddressButton.Name = StringTable.Get(1034158020);
		this.addAddressButton.Size = new Size(46, 22);
		this.addAddressButton.Text = StringTable.Get(1034154064);
		this.addAddressButton.ToolTipText = StringTable.Get(1034156356);
		this.editAddressButton.Enabled = false;
		this.editAddressButton.Image = (Image)componentResourceManager.GetObject(StringTable.Get(1034156386));
		this.editAddressButton.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.editAddressButton, StringTable.Get(1034158050));
		this.langExtender.SetLangKeyHint(this.editAddressButton, StringTable.Get(1034156440));
		this.editAddressButton.Name = StringTable.Get(1034158050);
		this.editAddressButton.Size = new Size(45, 22);
		this.editAddressButton.Text = StringTable.Get(1034154111);
		this.editAddressButton.ToolTipText = StringTable.Get(1034156429);
		this.editAddressButton.Click += new EventHandler(this.OnEditAddress);
		this.deleteAddressButton.SetCommand(this.deleteHotKey);
		this.deleteAddressButton.Image = (Image)componentResourceManager.GetObject(StringTable.Get(1034156459));
		this.deleteAddressButton.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.deleteAddressButton, StringTable.Get(1034156034));
		this.langExtender.SetLangKeyHint(this.deleteAddressButton, StringTable.Get(1034156480));
		this.deleteAddressButton.Name = StringTable.Get(1034156034);
		this.deleteAddressButton.Size = new Size(58, 22);
		this.deleteAddressButton.Text = StringTable.Get(1034156064);
		this.deleteAddressButton.ToolTipText = StringTable.Get(1034156532);
		this.addressesPanel.Controls.Add(this.NoAddressesCheckBox);
		this.addressesPanel.Dock = DockStyle.Top;
		this.addressesPanel.Location = new Point(3, 3);
		this.addressesPanel.Name = StringTable.Get(1034145630);
		this.addressesPanel.Size = new Size(399, 19);
		this.addressesPanel.TabIndex = 0;
		this.NoAddressesCheckBox.AutoSize = true;
		this.NoAddressesCheckBox.Checked = true;
		this.NoAddressesCheckBox.CheckState = CheckState.Checked;
		this.langExtender.SetLangKey(this.NoAddressesCheckBox, StringTable.Get(1034156562));
		this.NoAddressesCheckBox.Location = new Point(0, 0);
		this.NoAddressesCheckBox.Name = StringTable.Get(1034156574);
		this.NoAddressesCheckBox.Size = new Size(182, 17);
		this.NoAddressesCheckBox.TabIndex = 0;
		this.NoAddressesCheckBox.Text = StringTable.Get(1034156593);
		this.NoAddressesCheckBox.UseVisualStyleBackColor = true;
		this.NoAddressesCheckBox.Click += delegate(object sender, EventArgs e)
		{
			if (SessionState.IsRestricted())
			{
				MessageBoxes.ShowInformation(StringTable.Get(1034157348), StringTable.Get(1034157397), new object[0]);
			}
		};
		this.NoAddressesCheckBox.CheckedChanged += new EventHandler(this.OnNoAddressesCheckedChanged);
		this.accountsTab.Controls.Add(this.accountsGrid);
		this.accountsTab.Controls.Add(this.accountsToolStrip);
		this.accountsTab.Controls.Add(this.accountsPanel);
		this.langExtender.SetLangKey(this.accountsTab, StringTable.Get(1034156632));
		this.accountsTab.Location = new Point(4, 22);
		this.accountsTab.Name = StringTable.Get(1034157707);
		this.accountsTab.Padding = new Padding(3);
		this.accountsTab.Size = new Size(405, 142);
		this.accountsTab.TabIndex = 4;
		this.accountsTab.Text = StringTable.Get(1034156615);
		this.accountsTab.UseVisualStyleBackColor = true;
		this.accountsGrid.AllowUserToAddRows = false;
		this.accountsGrid.AllowUserToResizeRows = false;
		dataGridViewCellStyle9.BackColor = SystemColors.Info;
		this.accountsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
		this.accountsGrid.BackgroundColor = SystemColors.Window;
		this.accountsGrid.BorderStyle = BorderStyle.Fixed3D;
		this.accountsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle10.BackColor = SystemColors.Control;
		dataGridViewCellStyle10.Font = new Font(StringTable.Get(1034140922), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle10.WrapMode = DataGridViewTriState.False;
		this.accountsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
		this.accountsGrid.Columns.AddRange(new DataGridViewColumn[]
		{
			this.accountStatusColumn,
			this.accountTypeColumn,
			this.accountUrlColumn,
			this.accountUserColumn,
			this.accountPasswordColumn
		});
		this.accountsGrid.ContextMenuStrip = this.accountsContextMenu;
		this.accountsGrid.Dock = DockStyle.Fill;
		this.accountsGrid.Enabled = false;
		this.accountsGrid.SetCustomHeaderPaint(true);
		this.accountsGrid.GridColor = SystemColors.Window;
		this.langExtender.SetLangKey(this.accountsGrid, StringTable.Get(1034156641));
		this.accountsGrid.Location = new Point(3, 47);
		this.accountsGrid.Name = StringTable.Get(1034156641);
		this.accountsGrid.RowHeadersVisible = false;
		this.gridStyler.SetColumnFit(this.accountsGrid, ColumnFit.Fill);
		this.accountsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.accountsGrid.Size = new Size(399, 92);
		this.accountsGrid.TabIndex = 2;
		this.accountsGrid.CellPainting += new DataGridViewCellPaintingEventHandler(this.OnAccountsCellPainting);
		this.accountsGrid.CurrentCellChanged += new EventHandler(this.OnGridCurrentCellChanged);
		this.accountsGrid.CellToolTipTextNeeded += delegate(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.ColumnIndex == this.accountStatusColumn.Index && e.RowIndex >= 0)
			{
				DataGridViewRow dataGridViewRow = this.accountsGrid.Rows[e.RowIndex];
				if (dataGridViewRow == null)
				{
					return;
				}
				Account account = dataGridViewRow.DataBoundItem as Account;
				if (account == null)
				{
					return;
				}
				e.ToolTipText = (account.IsGroup ? this.langExtender.Translate(StringTable.Get(1034139511), StringTable.Get(1034139511)) : this.langExtender.Translate(StringTable.Get(1034139468), StringTable.Get(1034139468)));
			}
		};
		this.accountStatusColumn.DataPropertyName = StringTable.Get(1034156692);
		this.accountStatusColumn.Frozen = true;
		this.accountStatusColumn.HeaderText = string.Empty;
		this.accountStatusColumn.Name = StringTable.Get(1034156674);
		this.accountStatusColumn.ReadOnly = true;
		this.accountStatusColumn.Resizable = DataGridViewTriState.False;
		this.accountStatusColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.accountStatusColumn.Width = 32;
		this.accountTypeColumn.DataPropertyName = StringTable.Get(1034133021);
		this.accountTypeColumn.HeaderText = StringTable.Get(1034133021);
		this.accountTypeColumn.Name = StringTable.Get(1034141652);
		this.accountTypeColumn.ReadOnly = true;
		this.accountTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.accountUrlColumn.DataPropertyName = StringTable.Get(1034126477);
		this.accountUrlColumn.HeaderText = StringTable.Get(1034132335);
		this.accountUrlColumn.Name = StringTable.Get(1034141639);
		this.accountUrlColumn.ReadOnly = true;
		this.accountUrlColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.accountUrlColumn.Width = 140;
		this.accountUserColumn.DataPropertyName = StringTable.Get(1034141688);
		this.accountUserColumn.HeaderText = StringTable.Get(1034141688);
		this.accountUserColumn.Name = StringTable.Get(1034139671);
		this.accountUserColumn.ReadOnly = true;
		this.accountUserColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.accountUserColumn.Visible = false;
		this.accountUserColumn.Width = 140;
		this.accountPasswordColumn.DataPropertyName = StringTable.Get(1034141590);
		this.accountPasswordColumn.HeaderText = StringTable.Get(1034139491);
		this.accountPasswordColumn.Name = StringTable.Get(1034139660);
		this.accountPasswordColumn.ReadOnly = true;
		this.accountPasswordColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		this.accountPasswordColumn.Visible = false;
		this.accountPasswordColumn.Width = 140;
		this.accountsContextMenu.Items.AddRange(new ToolStripItem[]
		{
			this.urlAccountMenuItem,
			this.groupAccountMenuItem,
			this.deleteAccountMenuItem
		});
		this.accountsContextMenu.Name = StringTable.Get(1034156724);
		this.accountsContextMenu.RenderMode = ToolStripRenderMode.System;
		this.accountsContextMenu.Size = new Size(188, 70);
		this.urlAccountMenuItem.SetCommand(this.insertHotKey);
		this.urlAccountMenuItem.Image = AppResources.GetCredentialsImage();
		this.langExtender.SetLangKey(this.urlAccountMenuItem, StringTable.Get(1034156714));
		this.langExtender.SetLangKeyHint(this.urlAccountMenuItem, StringTable.Get(1034156762));
		this.urlAccountMenuItem.Name = StringTable.Get(1034156714);
		this.urlAccountMenuItem.Size = new Size(187, 22);
		this.urlAccountMenuItem.Text = StringTable.Get(1034156751);
		this.groupAccountMenuItem.SetCommand(this.groupHotKey);
		this.groupAccountMenuItem.Image = AppResources.GetGroupCredentialsImage();
		this.langExtender.SetLangKey(this.groupAccountMenuItem, StringTable.Get(1034156798));
		this.langExtender.SetLangKeyHint(this.groupAccountMenuItem, StringTable.Get(1034156783));
		this.groupAccountMenuItem.Name = StringTable.Get(1034156798);
		this.groupAccountMenuItem.Size = new Size(187, 22);
		this.groupAccountMenuItem.Text = StringTable.Get(1034156805);
		this.groupHotKey.SetHostControl(this.tabs);
		this.groupHotKey.SetHotKey(Keys.Shift | Keys.Insert);
		this.groupHotKey.AddTriggeredHandler(delegate(object sender, EventArgs e)
		{
			if (this.tabs.SelectedTab != this.accountsTab)
			{
				return;
			}
			AccountPickerDialog dialog = new AccountPickerDialog(WmiGridControl.WmiSources.Group);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				foreach (Account account in dialog.GetSelectedAccounts())
				{
					this.accounts.Add(account);
				}
				this.BindAccounts();
				this.UpdateAccountsTabText();
			}
		});
		this.deleteAccountMenuItem.SetCommand(this.deleteHotKey);
		this.deleteAccountMenuItem.Image = AppResources.GetDeleteImage();
		this.langExtender.SetLangKey(this.deleteAccountMenuItem, StringTable.Get(1034156853));
		this.langExtender.SetLangKeyHint(this.deleteAccountMenuItem, string.Empty);
		this.deleteAccountMenuItem.Name = StringTable.Get(1034156841);
		this.deleteAccountMenuItem.Size = new Size(187, 22);
		this.deleteAccountMenuItem.Text = StringTable.Get(1034156064);
		this.accountsToolStrip.BackColor = Color.Transparent;
		this.accountsToolStrip.Enabled = false;
		this.accountsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
		this.accountsToolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.addAccountDropDown,
			this.deleteAccountButton
		});
		this.accountsToolStrip.Location = new Point(3, 22);
		this.accountsToolStrip.Name = StringTable.Get(1034156895);
		this.accountsToolStrip.RenderMode = ToolStripRenderMode.System;
		this.accountsToolStrip.Size = new Size(399, 25);
		this.accountsToolStrip.TabIndex = 1;
		this.accountsToolStrip.TabStop = true;
		this.accountsToolStrip.Text = StringTable.Get(1034136840);
		this.addAccountDropDown.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.addUrlAccountMenuItem,
			this.addGroupAccountMenuItem
		});
		this.addAccountDropDown.Image = AppResources.GetAddImage();
		this.addAccountDropDown.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.addAccountDropDown, StringTable.Get(1034156914));
		this.langExtender.SetLangKeyHint(this.addAccountDropDown, StringTable.Get(1034156899));
		this.addAccountDropDown.Name = StringTable.Get(1034156953);
		this.addAccountDropDown.Size = new Size(55, 22);
		this.addAccountDropDown.Text = StringTable.Get(1034154064);
		this.addUrlAccountMenuItem.SetCommand(this.insertHotKey);
		this.addUrlAccountMenuItem.Image = AppResources.GetUrlImage();
		this.langExtender.SetLangKey(this.addUrlAccountMenuItem, StringTable.Get(1034156940));
		this.langExtender.SetLangKeyHint(this.addUrlAccountMenuItem, StringTable.Get(1034156985));
		this.addUrlAccountMenuItem.Name = StringTable.Get(1034156940);
		this.addUrlAccountMenuItem.ShowShortcutKeys = false;
		this.addUrlAccountMenuItem.Size = new Size(96, 22);
		this.addUrlAccountMenuItem.Text = StringTable.Get(1034139468);
		this.addGroupAccountMenuItem.SetCommand(this.groupHotKey);
		this.addGroupAccountMenuItem.Image = AppResources.GetGroupImage();
		this.langExtender.SetLangKey(this.addGroupAccountMenuItem, StringTable.Get(1034156971));
		this.langExtender.SetLangKeyHint(this.addGroupAccountMenuItem, StringTable.Get(1034157017));
		this.addGroupAccountMenuItem.Name = StringTable.Get(1034156971);
		this.addGroupAccountMenuItem.ShowShortcutKeys = false;
		this.addGroupAccountMenuItem.Size = new Size(96, 22);
		this.addGroupAccountMenuItem.Text = StringTable.Get(1034139511);
		this.deleteAccountButton.SetCommand(this.deleteHotKey);
		this.deleteAccountButton.Image = AppResources.GetDeleteImage();
		this.deleteAccountButton.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.deleteAccountButton, StringTable.Get(1034156853));
		this.langExtender.SetLangKeyHint(this.deleteAccountButton, StringTable.Get(1034157004));
		this.deleteAccountButton.Name = StringTable.Get(1034157029);
		this.deleteAccountButton.Size = new Size(58, 22);
		this.deleteAccountButton.Text = StringTable.Get(1034156064);
		this.accountsPanel.Controls.Add(this.noAccountsCheckBox);
		this.accountsPanel.Dock = DockStyle.Top;
		this.accountsPanel.Location = new Point(3, 3);
		this.accountsPanel.Name = StringTable.Get(1034150939);
		this.accountsPanel.Size = new Size(399, 19);
		this.accountsPanel.TabIndex = 0;
		this.noAccountsCheckBox.AutoSize = true;
		this.noAccountsCheckBox.Checked = true;
		this.noAccountsCheckBox.CheckState = CheckState.Checked;
		this.langExtender.SetLangKey(this.noAccountsCheckBox, StringTable.Get(1034150920));
		this.noAccountsCheckBox.Location = new Point(0, 0);
		this.noAccountsCheckBox.Name = StringTable.Get(1034150920);
		this.noAccountsCheckBox.Size = new Size(181, 17);
		this.noAccountsCheckBox.TabIndex = 0;
		this.noAccountsCheckBox.Text = StringTable.Get(1034150971);
		this.noAccountsCheckBox.UseVisualStyleBackColor = true;
		this.noAccountsCheckBox.CheckedChanged += delegate(object sender, EventArgs e)
		{
			this.accountsGrid.Enabled = (this.accountsToolStrip.Enabled = !this.noAccountsCheckBox.Checked);
			this.UpdateCommands();
			this.BindAccounts();
			if (this.noAccountsCheckBox.Checked)
			{
				this.accountsGrid.CurrentCell = null;
			}
			this.UpdateAccountsTabText();
		};
		this.pickApplicationMenuItem.SetCommand(this.pickHotKey);
		this.pickApplicationMenuItem.Image = AppResources.GetPickApplicationImage();
		this.langExtender.SetLangKey(this.pickApplicationMenuItem, StringTable.Get(1034150979));
		this.langExtender.SetLangKeyHint(this.pickApplicationMenuItem, StringTable.Get(1034151039));
		this.pickApplicationMenuItem.Name = StringTable.Get(1034150979);
		this.pickApplicationMenuItem.Size = new Size(244, 22);
		this.pickApplicationMenuItem.Text = StringTable.Get(1034151040);
		this.pickHotKey.SetHostControl(this.tabs);
		this.pickHotKey.SetHotKey(Keys.Shift | Keys.Insert);
		this.pickHotKey.AddTriggeredHandler(new EventHandler(this.OnPickApplication));
		this.deleteApplicationMenuItem.SetCommand(this.deleteHotKey);
		this.deleteApplicationMenuItem.Image = AppResources.GetDeleteImage();
		this.langExtender.SetLangKey(this.deleteApplicationMenuItem, StringTable.Get(1034151100));
		this.langExtender.SetLangKeyHint(this.deleteApplicationMenuItem, string.Empty);
		this.deleteApplicationMenuItem.Name = StringTable.Get(1034151083);
		this.deleteApplicationMenuItem.Size = new Size(244, 22);
		this.deleteApplicationMenuItem.Text = StringTable.Get(1034156064);
		this.applicationsToolStrip.BackColor = Color.Transparent;
		this.applicationsToolStrip.Enabled = false;
		this.applicationsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
		this.applicationsToolStrip.Items.AddRange(new ToolStripItem[]
		{
			this.addApplicationDropDown,
			this.deleteApplicationButton
		});
		this.applicationsToolStrip.Location = new Point(3, 22);
		this.applicationsToolStrip.Name = StringTable.Get(1034151130);
		this.applicationsToolStrip.RenderMode = ToolStripRenderMode.System;
		this.applicationsToolStrip.Size = new Size(399, 25);
		this.applicationsToolStrip.TabIndex = 1;
		this.applicationsToolStrip.TabStop = true;
		this.applicationsToolStrip.Text = StringTable.Get(1034151113);
		this.addApplicationDropDown.DropDownItems.AddRange(new ToolStripItem[]
		{
			this.addApplicationFileMenuItem,
			this.pickApplicationDropDownItem
		});
		this.addApplicationDropDown.Image = (Image)componentResourceManager.GetObject(StringTable.Get(1034151162));
		this.addApplicationDropDown.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.addApplicationDropDown, StringTable.Get(1034151151));
		this.langExtender.SetLangKeyHint(this.addApplicationDropDown, StringTable.Get(1034151198));
		this.addApplicationDropDown.Name = StringTable.Get(1034151151);
		this.addApplicationDropDown.Size = new Size(55, 22);
		this.addApplicationDropDown.Text = StringTable.Get(1034154064);
		this.addApplicationDropDown.ToolTipText = StringTable.Get(1034151218);
		this.addApplicationFileMenuItem.SetCommand(this.insertHotKey);
		this.addApplicationFileMenuItem.Image = AppResources.GetFileImage();
		this.langExtender.SetLangKey(this.addApplicationFileMenuItem, StringTable.Get(1034151208));
		this.langExtender.SetLangKeyHint(this.addApplicationFileMenuItem, StringTable.Get(1034151260));
		this.addApplicationFileMenuItem.Name = StringTable.Get(1034151208);
		this.addApplicationFileMenuItem.ShowShortcutKeys = false;
		this.addApplicationFileMenuItem.Size = new Size(154, 22);
		this.addApplicationFileMenuItem.Text = StringTable.Get(1034154463);
		this.pickApplicationDropDownItem.SetCommand(this.pickHotKey);
		this.pickApplicationDropDownItem.Image = AppResources.GetApplicationImage();
		this.langExtender.SetLangKey(this.pickApplicationDropDownItem, StringTable.Get(1034151285));
		this.langExtender.SetLangKeyHint(this.pickApplicationDropDownItem, StringTable.Get(1034151278));
		this.pickApplicationDropDownItem.Name = StringTable.Get(1034151285);
		this.pickApplicationDropDownItem.ShowShortcutKeys = false;
		this.pickApplicationDropDownItem.Size = new Size(154, 22);
		this.pickApplicationDropDownItem.Text = StringTable.Get(1034151308);
		this.deleteApplicationButton.SetCommand(this.deleteHotKey);
		this.deleteApplicationButton.Image = (Image)componentResourceManager.GetObject(StringTable.Get(1034151332));
		this.deleteApplicationButton.ImageTransparentColor = Color.Magenta;
		this.langExtender.SetLangKey(this.deleteApplicationButton, StringTable.Get(1034151100));
		this.langExtender.SetLangKeyHint(this.deleteApplicationButton, StringTable.Get(1034151385));
		this.deleteApplicationButton.Name = StringTable.Get(1034151100);
		this.deleteApplicationButton.Size = new Size(58, 22);
		this.deleteApplicationButton.Text = StringTable.Get(1034156064);
		this.deleteApplicationButton.ToolTipText = StringTable.Get(1034151373);
		this.applicationsPanel.Controls.Add(this.NoApplicationsCheckBox);
		this.applicationsPanel.Dock = DockStyle.Top;
		this.applicationsPanel.Location = new Point(3, 3);
		this.applicationsPanel.Name = StringTable.Get(1034140877);
		this.applicationsPanel.Size = new Size(399, 19);
		this.applicationsPanel.TabIndex = 0;
		this.NoApplicationsCheckBox.AutoSize = true;
		this.NoApplicationsCheckBox.Checked = true;
		this.NoApplicationsCheckBox.CheckState = CheckState.Checked;
		this.langExtender.SetLangKey(this.NoApplicationsCheckBox, StringTable.Get(1034151449));
		this.NoApplicationsCheckBox.Location = new Point(0, 0);
		this.NoApplicationsCheckBox.Name = StringTable.Get(1034151429);
		this.NoApplicationsCheckBox.Size = new Size(143, 17);
		this.NoApplicationsCheckBox.TabIndex = 0;
		this.NoApplicationsCheckBox.Text = StringTable.Get(1034151485);
		this.NoApplicationsCheckBox.UseVisualStyleBackColor = true;
		this.NoApplicationsCheckBox.CheckedChanged += delegate(object sender, EventArgs e)
		{
			this.applicationsGrid.Enabled = (this.applicationsToolStrip.Enabled = !this.NoApplicationsCheckBox.Checked);
			this.UpdateCommands();
			this.BindApplications();
			if (this.NoApplicationsCheckBox.Checked)
			{
				this.applicationsGrid.CurrentCell = null;
			}
			this.UpdateApplicationsTabText();
		};
		this.okButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.langExtender.SetLangKey(this.okButton, StringTable.Get(1034129475));
		this.okButton.Location = new Point(245, 10);
		this.okButton.Name = StringTable.Get(1034129484);
		this.okButton.Size = new Size(75, 23);
		this.okButton.TabIndex = 2;
		this.okButton.Text = StringTable.Get(1034129475);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.OnOkClick);
		this.cancelButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.langExtender.SetLangKey(this.cancelButton, StringTable.Get(1034129928));
		this.cancelButton.Location = new Point(326, 10);
		this.cancelButton.Name = StringTable.Get(1034129973);
		this.cancelButton.Size = new Size(75, 23);
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = StringTable.Get(1034129928);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.optionCheckBox.AutoSize = true;
		this.optionCheckBox.Checked = true;
		this.optionCheckBox.CheckState = CheckState.Checked;
		this.langExtender.SetLangKey(this.optionCheckBox, StringTable.Get(1034151488));
		this.optionCheckBox.Location = new Point(12, 14);
		this.optionCheckBox.Name = StringTable.Get(1034151488);
		this.optionCheckBox.Size = new Size(79, 17);
		this.optionCheckBox.TabIndex = 1;
		this.optionCheckBox.Text = StringTable.Get(1034151503);
		this.optionCheckBox.UseVisualStyleBackColor = true;
		this.optionCheckBox.Visible = false;
		this.buttonsPanel.Controls.Add(this.optionCheckBox);
		this.buttonsPanel.Controls.Add(this.okButton);
		this.buttonsPanel.Controls.Add(this.cancelButton);
		this.buttonsPanel.Dock = DockStyle.Bottom;
		this.buttonsPanel.Location = new Point(0, 231);
		this.buttonsPanel.Name = StringTable.Get(1034151521);
		this.buttonsPanel.Size = new Size(413, 42);
		this.buttonsPanel.TabIndex = 5;
		this.applicationFileDialog.AddExtension = false;
		this.applicationFileDialog.DefaultExt = StringTable.Get(1034151535);
		this.applicationFileDialog.Filter = StringTable.Get(1034151577);
		this.applicationFileDialog.Multiselect = true;
		this.infoToolTip.AutoPopDelay = 5000;
		this.infoToolTip.InitialDelay = 500;
		this.infoToolTip.IsBalloon = true;
		this.infoToolTip.ReshowDelay = 100;
		this.infoToolTip.ShowAlways = true;
		this.infoToolTip.ToolTipIcon = ToolTipIcon.Info;
		this.infoToolTip.ToolTipTitle = StringTable.Get(1034130168);
		this.errorToolTip.AutoPopDelay = 5000;
		this.errorToolTip.InitialDelay = 500;
		this.errorToolTip.ReshowDelay = 100000000;
		this.errorToolTip.ToolTipIcon = ToolTipIcon.Warning;
		this.errorToolTip.ToolTipTitle = StringTable.Get(1034133260);
		this.hintToolTip.AutoPopDelay = 0;
		this.hintToolTip.InitialDelay = 500;
		this.hintToolTip.IsBalloon = true;
		this.hintToolTip.ReshowDelay = 100;
		this.hintToolTip.ShowAlways = true;
		this.hintToolTip.ToolTipIcon = ToolTipIcon.Info;
		this.hintToolTip.ToolTipTitle = StringTable.Get(1034130168);
		this.addressFileDialog.DefaultExt = StringTable.Get(1034154217);
		this.addressFileDialog.Filter = StringTable.Get(1034154259);
		this.addressFileDialog.Title = StringTable.Get(1034151597);
		this.langExtender.SetExtenderHost(this);
		LangExtender langExtender = this.langExtender;
		string[] array = new string[4];
		array[0] = string.Empty;
		array[1] = StringTable.Get(1034133458);
		array[2] = StringTable.Get(1034129001);
		array[3] = StringTable.Get(1034151623);
		langExtender.SetLanguageKeys(array);
		this.gridStyler.AttachForm(this);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = this.cancelButton;
		base.ClientSize = new Size(413, 273);
		base.Controls.Add(this.tabs);
		base.Controls.Add(this.buttonsPanel);
		base.Controls.Add(this.topPanel);
		this.helpProvider.SetHelpKeyword(this, StringTable.Get(1034151672));
		this.helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		base.Icon = (Icon)componentResourceManager.GetObject(StringTable.Get(1034133353));
		this.langExtender.SetLangKey(this, StringTable.Get(1034151623));
		this.MinimumSize = new Size(410, 296);
		base.Name = StringTable.Get(1034151623);
		this.helpProvider.SetShowHelp(this, true);
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = StringTable.Get(1034139609);
		base.Load += new EventHandler(this.OnDialogLoad);
		base.Shown += new EventHandler(this.OnDialogShown);
		this.topPanel.ResumeLayout(false);
		this.generalLayout.ResumeLayout(false);
		this.generalLayout.PerformLayout();
		this.profilePanel.ResumeLayout(false);
		this.profilePanel.PerformLayout();
		this.proxyChainPanel.ResumeLayout(false);
		this.proxyChainPanel.PerformLayout();
		this.applicationsTab.ResumeLayout(false);
		this.applicationsTab.PerformLayout();
		((ISupportInitialize)this.applicationsGrid).EndInit();
		this.applicationsContextMenu.ResumeLayout(false);
		this.tabs.ResumeLayout(false);
		this.addressesTab.ResumeLayout(false);
		this.addressesTab.PerformLayout();
		((ISupportInitialize)this.addressesGrid).EndInit();
		this.addressesContextMenu.ResumeLayout(false);
		this.portsPanel.ResumeLayout(false);
		this.portsPanel.PerformLayout();
		this.portsTextPanel.ResumeLayout(false);
		this.portsTextPanel.PerformLayout();
		this.portsLabelPanel.ResumeLayout(false);
		this.portsLabelPanel.PerformLayout();
		this.addressesToolStrip.ResumeLayout(false);
		this.addressesToolStrip.PerformLayout();
		this.addressesPanel.ResumeLayout(false);
		this.addressesPanel.PerformLayout();
		this.accountsTab.ResumeLayout(false);
		this.accountsTab.PerformLayout();
		((ISupportInitialize)this.accountsGrid).EndInit();
		this.accountsContextMenu.ResumeLayout(false);
		this.accountsToolStrip.ResumeLayout(false);
		this.accountsToolStrip.PerformLayout();
		this.accountsPanel.ResumeLayout(false);
		this.accountsPanel.PerformLayout();
		this.applicationsToolStrip.ResumeLayout(false);
		this.applicationsToolStrip.PerformLayout();
		this.applicationsPanel.ResumeLayout(false);
		this.applicationsPanel.PerformLayout();
		this.buttonsPanel.ResumeLayout(false);
		this.buttonsPanel.PerformLayout();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// The profile being edited. It is written only by SaveProfile and by the restricted-session
	/// clearing in OnDialogLoad.
	/// </summary>
	private ProxyProfile profile;

	/// <summary>
	/// Working copy of the profile's applications. It is cloned on load, or left empty when the
	/// profile has none, and is never null after OnDialogLoad.
	/// </summary>
	private ApplicationList applications;

	/// <summary>
	/// Working copy of the profile's addresses, created in the same way as the applications copy.
	/// </summary>
	private AddressList addresses;

	/// <summary>
	/// Working copy of the profile's accounts, created in the same way as the applications copy.
	/// </summary>
	private RuleList accounts;

	/// <summary>
	/// Translated placeholder set in the constructor. It stands for "any port" in the ports box.
	/// </summary>
	private string anyPortsText;

	private IContainer components;

	private Panel topPanel;

	private TextBox nameTextBox;

	private Label profileLabel;

	private TabControl tabs;

	private TabPage addressesTab;

	private ColumnMenuGrid addressesGrid;

	private ToolStrip addressesToolStrip;

	private CommandButton addAddressButton;

	private ToolStripButton editAddressButton;

	private CommandButton deleteAddressButton;

	private Panel addressesPanel;

	private TabPage applicationsTab;

	private ColumnMenuGrid applicationsGrid;

	private ToolStrip applicationsToolStrip;

	private ToolStripDropDownButton addApplicationDropDown;

	private CommandButton deleteApplicationButton;

	private Panel applicationsPanel;

	private Button okButton;

	private Button cancelButton;

	private CheckBox optionCheckBox;

	private Panel buttonsPanel;

	private OpenFileDialog applicationFileDialog;

	private LangExtender langExtender;

	private ToolTip infoToolTip;

	private ToolTip errorToolTip;

	private ToolTip hintToolTip;

	/// <summary>
	/// Internal rather than private, so other code in the assembly can read or set it.
	/// </summary>
	internal CheckBox NoAddressesCheckBox;

	internal CheckBox NoApplicationsCheckBox;

	private Panel portsPanel;

	private TextBox portsTextBox;

	private Label portsLabel;

	private ContextMenuStrip applicationsContextMenu;

	private ContextMenuStrip addressesContextMenu;

	private CommandMenuItem insertApplicationMenuItem;

	private CommandMenuItem deleteApplicationMenuItem;

	private CommandMenuItem newAddressMenuItem;

	private ToolStripMenuItem editAddressMenuItem;

	private CommandMenuItem deleteAddressMenuItem;

	private Label proxyChainLabel;

	private LookupComboBox proxyComboBox;

	private CommandMenuItem pickApplicationMenuItem;

	private GridStyler gridStyler;

	private TableLayoutPanel generalLayout;

	private Panel profilePanel;

	private Panel proxyChainPanel;

	private Panel portsTextPanel;

	private Panel portsLabelPanel;

	private HotKeyTrigger insertHotKey;

	private HotKeyTrigger pickHotKey;

	private HotKeyTrigger deleteHotKey;

	private CommandMenuItem addApplicationFileMenuItem;

	private CommandMenuItem pickApplicationDropDownItem;

	private DataGridViewTextBoxColumn addressColumn;

	private DataGridViewImageColumn iconColumn;

	private DataGridViewTextBoxColumn typeColumn;

	private DataGridViewTextBoxColumn fileNameColumn;

	private DataGridViewTextBoxColumn fullPathColumn;

	private HelpProvider helpProvider;

	private TabPage accountsTab;

	private Panel accountsPanel;

	private CheckBox noAccountsCheckBox;

	private ColumnMenuGrid accountsGrid;

	private ToolStrip accountsToolStrip;

	private CommandButton deleteAccountButton;

	private ToolStripDropDownButton addAccountDropDown;

	private CommandMenuItem addUrlAccountMenuItem;

	private CommandMenuItem addGroupAccountMenuItem;

	private HotKeyTrigger groupHotKey;

	private ContextMenuStrip accountsContextMenu;

	private CommandMenuItem urlAccountMenuItem;

	private CommandMenuItem groupAccountMenuItem;

	private CommandMenuItem deleteAccountMenuItem;

	private DataGridViewTextBoxColumn accountStatusColumn;

	private DataGridViewTextBoxColumn accountTypeColumn;

	private DataGridViewTextBoxColumn accountUrlColumn;

	private DataGridViewTextBoxColumn accountUserColumn;

	private DataGridViewTextBoxColumn accountPasswordColumn;

	private ToolStripDropDownButton addAddressDropDown;

	private CommandMenuItem newAddressDropDownItem;

	private CommandMenuItem importAddressesDropDownItem;

	private HotKeyTrigger importHotKey;

	private OpenFileDialog addressFileDialog;
}
