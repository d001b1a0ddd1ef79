/*
 * Keeps application settings in one XML file under the application data folder and exposes them
 * through typed getters and setters. Loading falls back to a built-in default document when the
 * file can't be read, then finds or creates two sections: one for general settings and one for
 * saved window states. Named values hold their value in an attribute, and reads fall back to a
 * caller default when the value is missing or can't be parsed. Window position, size and maximized
 * state, plus per-grid column width, visibility and sort order, are kept per form name. Only some
 * methods write the file; other setters change the in-memory document until Save runs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;


internal sealed class XmlSettings {

	/// <summary>
	/// Built once when the class is first used: the application data folder plus a fixed file name
	/// from the string table.
	/// </summary>
	static string filePath = string.Concat(AppRuntime.GetApplicationDataFolder(), StringTable.Get(1034138449));

	public XmlSettings() {
		this.Reload();
	}

	#region Private Properties

	/// <summary>
	/// Last-write time seen at load or save. ReloadIfChanged and IsChangedOnDisk compare the file
	/// against it.
	/// </summary>
	DateTime previousWriteTime;
	XmlDocument xmlDocument = new XmlDocument();
	XmlElement rootForGeneralSettings;
	XmlElement rootForSavedWindowStates;

	/// <summary>
	/// Used only by LoadFromFile when a section is missing; appends the new section under the
	/// document element.
	/// </summary>
	XmlElement CreateRootForConfig(string tagName) {
		XmlElement root = xmlDocument.CreateElement (tagName);
		xmlDocument.DocumentElement.AppendChild(root);
		return root;
	}
	#endregion Private Properties


#region Public Methods
	public void Reload() {
		LoadFromFile();
	}

	public void Save() {
		this.xmlDocument.DocumentElement.SetAttribute(StringTable.Get(1034138897), StringTable.Get(1034131952));
		xmlDocument.Save(filePath);
		// Recording the time of this class's own write keeps IsChangedOnDisk from treating it as
		// an outside change.
		previousWriteTime = File.GetLastWriteTime(filePath);
	}
	/// <summary>
	/// Any failure to load, such as a missing or malformed file, replaces the document with the
	/// built-in default XML. The top-level children are then scanned by name for the two sections.
	/// </summary>
	private void LoadFromFile() {
		try {
			previousWriteTime = File.GetLastWriteTime(filePath);
			xmlDocument.Load(filePath);
		}
		catch  {
			xmlDocument.LoadXml(StringTable.Get(1034139588));
		}
		// If several top-level elements share a section name, the last one wins.
		foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes) {
			if (node.Name == StringTable.Get(1034133411)) {
				rootForGeneralSettings = node as XmlElement;
			}

			if (node.Name == StringTable.Get(1034139645)) {
				rootForSavedWindowStates = node as XmlElement;
			}
		}
		if (rootForGeneralSettings == null) {
			rootForGeneralSettings = CreateRootForConfig(StringTable.Get(1034133411));
		}
		if (rootForSavedWindowStates == null) {
			rootForSavedWindowStates = CreateRootForConfig(StringTable.Get(1034139645));
		}
	}

	/// <summary>
	/// Reloads the settings from file system if the settings file has been modified since settings were last read from it.
	/// </summary>
	public void ReloadIfChanged() {
		// Reloading replaces the whole in-memory document, so changes made since the last Save are
		// lost.
		if (File.GetLastWriteTime(filePath) > previousWriteTime) {
			LoadFromFile();
		}
	}
	/// <summary>
	/// Same comparison as ReloadIfChanged, but leaves reloading to the caller.
	/// </summary>
	public bool IsChangedOnDisk() {
		return File.GetLastWriteTime(filePath) > previousWriteTime;
	}
	#region General
	private static string Attribute(XmlElement element, string attributeName, string defaultValue) {
		string value = element.GetAttribute(attributeName);
		// GetAttribute yields an empty string for a missing attribute, so missing and
		// whitespace-only values both take the default. A non-blank value is returned untrimmed.
		if (value.Trim() == string.Empty) {
			value = defaultValue;
		}
		return value;
	}
	private static int Attribute(XmlElement element, string attributeName, int defaultValue) {
		string value = Attribute(element, attributeName, defaultValue.ToString());
		int result = defaultValue;
		// Int32.TryParse accepts surrounding whitespace: " 42 " reads as 42, while "abc" falls
		// back to the default.
		if (Int32.TryParse(value, out result)) {
			return result;
		} else {
			return defaultValue;
		}
	}
	private string GetValue(string name, string defaultValue) {
		// Searches the whole document for a named element. Its value lives in an attribute, not in
		// the element text.
		XmlElement element = this.xmlDocument.SelectSingleNode(StringTable.Get(1034139625) + name + StringTable.Get(1034137600)) as XmlElement;
		if (element == null) {
			return defaultValue;
		} else {
			return Attribute(element, StringTable.Get(1034138977), defaultValue);
		}
	}
	private int GetValue(string name, int defaultvalue) {
		string value = this.GetValue(name, defaultvalue.ToString());
		int result = defaultvalue;
		if (Int32.TryParse(value, out result)) {
			return result;
		} else {
			return defaultvalue;
		}
	}
	/// <summary>
	/// The value reads true only when it equals the exact string SetValue(bool) writes for true.
	/// Any other stored text reads false. With no element, the default is turned into that same
	/// string first, so it survives the comparison.
	/// </summary>
	private bool GetValue(string name, bool defaultValue) {
		return (this.GetValue(name, defaultValue ? StringTable.Get(1034131931) : StringTable.Get(1034131879)) == StringTable.Get(1034131931)) ? true : false;
	}
	/// <summary>
	/// Creates the named element when absent and prepends it under the document element, outside
	/// both sections. Nothing is written to disk here.
	/// </summary>
	private void SetValue(string name, object value) {
		XmlElement element = this.xmlDocument.DocumentElement.SelectSingleNode(StringTable.Get(1034139625) + name + StringTable.Get(1034137600)) as XmlElement;
		if (element == null) {
			element = xmlDocument.CreateElement(StringTable.Get(1034137609));
			element.SetAttribute(StringTable.Get(1034132168), name);
			xmlDocument.DocumentElement.PrependChild(element);
		}
		element.SetAttribute(StringTable.Get(1034138977), value.ToString());
	}
	private void SetValue(string name, bool value) {
		this.SetValue(name, value ? StringTable.Get(1034131931) : StringTable.Get(1034131879));
	}

	/// <summary>
	/// Each pair below shares one key, and the getter's second argument is the default used when
	/// the key is missing or blank.
	/// </summary>
	public string GetLanguage() {
		return this.GetValue(StringTable.Get(1034137653), StringTable.Get(1034137636));
	}
	public void SetLanguage(string value) {
		this.SetValue(StringTable.Get(1034137653), value);
	}
	public string GetTestWebSite() {
		return this.GetValue(StringTable.Get(1034137682), StringTable.Get(1034137674));
	}
	public void SetTestWebSite(string value) {
		this.SetValue(StringTable.Get(1034137682), value);
	}
	public bool IsAutoSaveEnabled() {
		return this.GetValue(StringTable.Get(1034137723), false);
	}
	public void SetAutoSaveEnabled(bool value) {
		this.SetValue(StringTable.Get(1034137723), value);
	}
	public bool IsShowGridLines() {
		return this.GetValue(StringTable.Get(1034137746), false);
	}
	public void SetShowGridLines(bool value) {
		this.SetValue(StringTable.Get(1034137746), value);
	}
	public bool IsCompactMode() {
		return this.GetValue(StringTable.Get(1034137743), false);
	}
	public void SetCompactMode(bool value) {
		this.SetValue(StringTable.Get(1034137743), value);
	}
	public bool IsConfirmOnExit() {
		return this.GetValue(StringTable.Get(1034137771), true);
	}
	public void SetConfirmOnExit(bool value) {
		this.SetValue(StringTable.Get(1034137771), value);
	}
	public bool IsEnableOnStart() {
		return this.GetValue(StringTable.Get(1034137817), true);
	}
	public void SetEnableOnStart(bool value) {
		this.SetValue(StringTable.Get(1034137817), value);
	}
	public bool IsEnableSounds() {
		return this.GetValue(StringTable.Get(1034137799), true);
	}
	public void SetEnableSounds(bool value) {
		this.SetValue(StringTable.Get(1034137799), value);
	}
	public bool IsExtraToolTip() {
		return this.GetValue(StringTable.Get(1034137851), true);
	}
	/// <summary>
	/// Writes the same key that IsExtraToolTip reads.
	/// </summary>
	public void SetCheckForUpdates(bool value) {
		this.SetValue(StringTable.Get(1034137851), value);
	}
	public bool IsAutoSizeGrids() {
		return this.GetValue(StringTable.Get(1034137875), true);
	}
	/// <summary>
	/// Writes the same key that IsAutoSizeGrids reads.
	/// </summary>
	public void SetRememberLastFile(bool value) {
		this.SetValue(StringTable.Get(1034137875), value);
	}
	public bool IsShowLogo() {
		return this.GetValue(StringTable.Get(1034137864), false);
	}
	public bool IsHighlightChanges() {
		return this.GetValue(StringTable.Get(1034137911), true);
	}
	public void SetHighlightChanges(bool value) {
		this.SetValue(StringTable.Get(1034137911), value);
	}
	public int GetRecentCount() {
		return this.GetValue(StringTable.Get(1034137899), 0);
	}
	public void SetRecentCount(int value) {
		this.SetValue(StringTable.Get(1034137899), (object)value);
	}
	public bool IsAllowDrop() {
		return this.GetValue(StringTable.Get(1034137949), false);
	}
	public void SetAllowDrop(bool value) {
		this.SetValue(StringTable.Get(1034137949), value);
	}
	public bool IsStrictIPCheck() {
		return this.GetValue(StringTable.Get(1034137975), true);
	}
	public bool IsAutoLoad() {
		return this.GetValue(StringTable.Get(1034138000), false);
	}
	public void SetAutoLoad(bool value) {
		this.SetValue(StringTable.Get(1034138000), value);
	}
	public bool IsShowLineNumbers() {
		return this.GetValue(StringTable.Get(1034138033), false);
	}
	public void SetShowLineNumbers(bool value) {
		this.SetValue(StringTable.Get(1034138033), value);
	}
	public bool IsAutoProxyName() {
		return this.GetValue(StringTable.Get(1034138028), true);
	}
	public void SetAutoProxyName(bool value) {
		this.SetValue(StringTable.Get(1034138028), value);
	}
	public int GetNextProxyID() {
		return this.GetValue(StringTable.Get(1034138049), 0);
	}
	public void SetNextProxyID(int value) {
		this.SetValue(StringTable.Get(1034138049), (object)value);
	}
	public bool IsDefaultHttpProxy() {
		return this.GetValue(StringTable.Get(1034138100), false);
	}
	public bool IsResetProxyType() {
		return this.GetValue(StringTable.Get(1034138092), false);
	}
	public bool IsEnableHttpWeb() {
		return this.GetValue(StringTable.Get(1034138114), true);
	}
	public bool IsAbortOnDisable() {
		return this.GetValue(StringTable.Get(1034138171), true);
	}
	/// <summary>
	/// Defaults to 30 when unset or not an integer.
	/// </summary>
	public int GetTimeoutSeconds() {
		return this.GetValue(StringTable.Get(1034138192), 30);
	}
	public void SetTimeoutSeconds(int value) {
		this.SetValue(StringTable.Get(1034138192), (object)value);
	}
	public bool IsLegacyMode() {
		return this.GetValue(StringTable.Get(1034138182), false);
	}
#endregion General

#region Saved Window States
	#region Window Locations And Sizes
	/// <summary>
	/// Returns null when no child with this tag and name exists under root.
	/// </summary>
	private static XmlElement GetRootForItem(string tagName, string name, XmlElement root) {
		return root.SelectSingleNode(tagName + StringTable.Get(1034138211) + name + StringTable.Get(1034137600)) as XmlElement;
	}
	/// <summary>
	/// An existing element is returned with its attributes and children kept.
	/// </summary>
	private static XmlElement GetOrCreateRootForItem(string tagName, string name, XmlElement root) {
		XmlElement result = GetRootForItem(tagName, name, root);
		if (result == null) {
			result = root.OwnerDocument.CreateElement(tagName);
			result.SetAttribute(StringTable.Get(1034132168), name);
			root.AppendChild(result);
		}
		return result;
	}
	/// <summary>
	/// RemoveAll drops attributes and children alike, so the name attribute is written again.
	/// Entries from an earlier save don't survive.
	/// </summary>
	private static XmlElement CreateOrEmptyRootForItem(string tagName, string name, XmlElement root) {
		XmlElement result = GetRootForItem(tagName, name, root);
		if (result == null) {
			result = root.OwnerDocument.CreateElement(tagName);
			result.SetAttribute(StringTable.Get(1034132168), name);
			root.AppendChild(result);
		} else {
			result.RemoveAll();
			result.SetAttribute(StringTable.Get(1034132168), name);
		}
		return result;
	}
	/// <summary>
	/// Always yields an element, creating the window entry under the window-states section if
	/// needed.
	/// </summary>
	private XmlElement GetRootForWindow(string windowName) {
		return GetOrCreateRootForItem(StringTable.Get(1034138258), windowName, this.rootForSavedWindowStates);
	}
	/// <summary>
	/// Expects "x;y", e.g. "10;20" gives (10, 20). A missing attribute, a missing part or a
	/// non-number throws inside the try and returns the default.
	/// </summary>
	private static Point Attribute(XmlElement element, string attributeName, Point defaultValue) {
		try {
			string value = element.GetAttribute(attributeName);
			string[] parts = value.Split(';');
			Point property = new Point(Convert.ToInt32(parts[0].Trim()), Convert.ToInt32(parts[1].Trim()));
			return property;
		}
		catch  {
			return defaultValue;
		}
	}
	/// <summary>
	/// Reuses the point format, so a size is stored as "width;height".
	/// </summary>
	private static Size Attribute(XmlElement element, string attributeName, Size defaultValue) {
		return new Size(Attribute(element, attributeName, new Point(defaultValue)));
	}
	private static void WriteAttribute(XmlElement element, string attributeName, Point value) {
		element.SetAttribute(attributeName, value.X.ToString() + ';' + value.Y);
	}
	private static void WriteAttribute(XmlElement element, string attributeName, Size value) {
		WriteAttribute(element, attributeName, new Point(value));
	}
	/// <summary>
	/// With no saved entry the form is left untouched.
	/// </summary>
	public void RestoreFormLocation(Form form) {
		XmlElement rootForCurrentWindow = GetRootForItem(StringTable.Get(1034138258), form.Name, this.rootForSavedWindowStates);
		if (rootForCurrentWindow == null) {
			return;
		}
		Point location = Attribute(rootForCurrentWindow, StringTable.Get(1034138269), form.Location);
		// The saved location is applied only if some screen contains it. This keeps a form from
		// opening off-screen when a monitor is gone.
		foreach (Screen screen in Screen.AllScreens) {
			if (screen.Bounds.Contains(location)) {
				form.Location = location;
				break;
			}
		}
		// The size is applied without any screen check. The maximized flag can only switch the
		// form to maximized, never back.
		form.Size = Attribute(rootForCurrentWindow, StringTable.Get(1034138252), form.Size);
		if (rootForCurrentWindow.GetAttribute(StringTable.Get(1034138295)) == StringTable.Get(1034131931)) {
			form.WindowState = FormWindowState.Maximized;
		}
	}
	public void SaveFormLocation(Form form) {
		XmlElement rootForCurrentWindow = GetRootForWindow(form.Name);

		Point location = form.Location;
		Size size = form.Size;
		// For a maximized or minimized form, RestoreBounds gives the normal-state bounds, so a
		// later restore doesn't reopen at the maximized size.
		if (form.WindowState != FormWindowState.Normal) {
			Rectangle bounds = form.RestoreBounds;
			location = bounds.Location;
			size = form.RestoreBounds.Size;
		}

		WriteAttribute(rootForCurrentWindow, StringTable.Get(1034138269), location);
		WriteAttribute(rootForCurrentWindow, StringTable.Get(1034138252), size);

		rootForCurrentWindow.SetAttribute(StringTable.Get(1034138295), (form.WindowState == FormWindowState.Maximized) ? StringTable.Get(1034131931) : StringTable.Get(1034131879));

		Save();
	}
	public void ClearLayout() {
		// Setting InnerText to empty removes all saved windows but keeps the section's own
		// attributes.
		this.rootForSavedWindowStates.InnerText = string.Empty;
		this.Save();
	}
	#endregion Window Locations And Sizes

	#region Grid Layouts
	/// <summary>
	/// Writes only the parts whose flag is set in states. Unset parts stay absent, since the caller
	/// empties the element first.
	/// </summary>
	private static void SaveColumnState(XmlElement rootForItem, DataGridViewColumn col, ColumnFit states) {
		if (states.HasFlag(ColumnFit.Width)) {
			rootForItem.SetAttribute(StringTable.Get(1034138279), col.Width.ToString());
		}
		if (states.HasFlag(ColumnFit.Visibility)) {
			rootForItem.SetAttribute(StringTable.Get(1034138323), col.Visible ? StringTable.Get(1034131931) : StringTable.Get(1034131879));
		}
	}
	/// <summary>
	/// Upper-cases the first character, e.g. "proxies" becomes "Proxies". An empty string throws.
	/// </summary>
	private static string CapitalizeNameOfRoot(string name) {
		return name.Substring(0, 1).ToUpper() + name.Substring(1);
	}
	private static void SaveDataGridViewStates(XmlElement root, DataGridView dataGrid, ColumnFit states) {
		XmlElement running;
		foreach (DataGridViewColumn column in dataGrid.Columns) {
			// Unnamed columns are skipped because the column name is the lookup key.
			if (!string.IsNullOrEmpty(column.Name)) {
				running = CreateOrEmptyRootForItem(StringTable.Get(1034138305), column.Name, root);
				SaveColumnState(running, column, states);

				if ((column == dataGrid.SortedColumn) && (states.HasFlag(ColumnFit.SortOrder))) {
					// Sort order is stored only on the grid's sorted column, as the SortOrder
					// member name.
					running.SetAttribute(StringTable.Get(1034138318), dataGrid.SortOrder.ToString());
				}
			}
		}
	}
	public void SaveGridLayout(Form form, string itemName, DataGridView dataGrid, ColumnFit states) {
		// Emptying the item element drops entries for columns no longer in the grid. The file is
		// written only on a later Save.
		if (states == ColumnFit.None) {
			return;
		}
		XmlElement rootForCurrentWindow = GetRootForWindow(form.Name);
		XmlElement rootForItem = CreateOrEmptyRootForItem(StringTable.Get(1034138361), CapitalizeNameOfRoot(itemName), rootForCurrentWindow);
		SaveDataGridViewStates(rootForItem, dataGrid, states);
	}
	/// <summary>
	/// Keeps other saved attributes of the column and doesn't write the file.
	/// </summary>
	public void SetGridColumnVisibility(string formName, string itemName, string columnName, bool columnIsVisible) {
		XmlElement rootForCurrentWindow = GetRootForWindow(formName);
		XmlElement rootForItem = GetOrCreateRootForItem(StringTable.Get(1034138361), CapitalizeNameOfRoot(itemName), rootForCurrentWindow);
		XmlElement rootForColumn = GetOrCreateRootForItem(StringTable.Get(1034138305), columnName, rootForItem);
		rootForColumn.SetAttribute(StringTable.Get(1034138323), columnIsVisible ? StringTable.Get(1034131931) : StringTable.Get(1034131879));
	}
	private static void RestoreDataGridViewStates(XmlElement root, DataGridView dataGrid) {
		// A hidden grid is restored later, when it first becomes visible.
		if (dataGrid.Visible == false) {
			DataGridRestorer.Watch(root, dataGrid);
			return;
		}

		// Matching saved entries are gathered first. Visibility, widths and sorting are then
		// applied in separate passes, and columns without a saved entry keep their current
		// settings.
		Dictionary<XmlElement, DataGridViewColumn> columns = new Dictionary<XmlElement, DataGridViewColumn>();

		XmlElement rootForItem;
		foreach (DataGridViewColumn column in dataGrid.Columns) {
			if (!string.IsNullOrEmpty(column.Name)) {
				rootForItem = GetRootForItem(StringTable.Get(1034138305), column.Name, root);
				if (rootForItem != null) {
					columns.Add(rootForItem, column);
				}
			}
		}

		foreach (KeyValuePair<XmlElement, DataGridViewColumn> entry in columns) {
			if (entry.Key.HasAttribute(StringTable.Get(1034138323))) {
				entry.Value.Visible = (entry.Key.GetAttribute(StringTable.Get(1034138323)) == StringTable.Get(1034131931)) ? true : false;
			}
		}

		foreach (KeyValuePair<XmlElement, DataGridViewColumn> entry in columns) {
			entry.Value.Width = Attribute(entry.Key, StringTable.Get(1034138279), entry.Value.Width);
		}
		string sortOrderString;
		SortOrder sortOrder;
		foreach (KeyValuePair<XmlElement, DataGridViewColumn> entry in columns) {
			sortOrderString = Attribute(entry.Key, StringTable.Get(1034138318), string.Empty);
			// Only an exact SortOrder member name is accepted. If several columns carry Ascending
			// or Descending, each one sorts in turn and the last applied wins.
			if (Enum.IsDefined(typeof(SortOrder), sortOrderString)) {
				sortOrder = (SortOrder )Enum.Parse(typeof(SortOrder), sortOrderString);
				if (sortOrder != SortOrder.None) {
					dataGrid.Sort(entry.Value, (sortOrder == SortOrder.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
				}
			}
		}
	}
	public void RestoreGridLayout(Form form, string itemName, DataGridView dataGrid) {
		itemName = CapitalizeNameOfRoot(itemName);
		// One path selects the window by form name and then the item by its capitalized name,
		// matching the names SaveGridLayout writes.
		XmlElement rootForItem = this.rootForSavedWindowStates.SelectSingleNode(StringTable.Get(1034138340) + form.Name + StringTable.Get(1034138391) + itemName + StringTable.Get(1034137600)) as XmlElement;
		if (rootForItem == null) {
			return;
		}
		RestoreDataGridViewStates(rootForItem, dataGrid);
	}
	#endregion Grid Layouts

	#region Hidden Items
	public bool IsHidden(string columnName) {
		XmlElement rootForColumn = this.rootForGeneralSettings.SelectSingleNode(StringTable.Get(1034138381) + columnName + StringTable.Get(1034137600)) as XmlElement;
		if (rootForColumn == null) {
			return false;
		}
		// Hidden is stored inverted: the visibility attribute holds the false string. A missing
		// entry means not hidden.
		return (rootForColumn.GetAttribute(StringTable.Get(1034138323)) == StringTable.Get(1034131879)) ? true : false;
	}
	public void SetHidden(string columnName, bool hidden) {
		XmlElement rootForColumn = this.rootForGeneralSettings.SelectSingleNode(StringTable.Get(1034138381) + columnName + StringTable.Get(1034137600)) as XmlElement;
		if (rootForColumn == null) {
			// Hidden entries live in the general-settings section, unlike values written by
			// SetValue.
			rootForColumn = xmlDocument.CreateElement(StringTable.Get(1034138403));
			rootForColumn.SetAttribute(StringTable.Get(1034132168), columnName);
			rootForGeneralSettings.AppendChild(rootForColumn);
		}
		rootForColumn.SetAttribute(StringTable.Get(1034138323), hidden ? StringTable.Get(1034131879) : StringTable.Get(1034131931));
		Save();
	}
	public void ClearVisibility() {
		// Clears the section's attributes and children. Values written by SetValue sit outside
		// this section, so they are kept.
		this.rootForGeneralSettings.Attributes.RemoveAll();
		this.rootForGeneralSettings.InnerText = string.Empty;
		Save();
	}
	#endregion Hidden Items
#endregion Saved Window States
#endregion Public Methods

	/// <summary>
	/// One-shot helper that waits for a grid to become visible and then applies its saved layout.
	/// The grid's event delegate holds the only reference to each instance.
	/// </summary>
	private sealed class DataGridRestorer {
		XmlElement root;
		DataGridView dataGrid;
		private DataGridRestorer(XmlElement root, DataGridView dataGrid) {
			this.dataGrid = dataGrid;
			this.root = root;
			dataGrid.VisibleChanged += this.OnVisibilityChanged;
		}
		public static void Watch(XmlElement root, DataGridView dataGrid) {
			// The new instance is not stored; subscribing in the constructor keeps it alive.
			new DataGridRestorer(root, dataGrid);
		}
		private void OnVisibilityChanged(object sender, EventArgs e) {
			// Unsubscribes before restoring, so the layout is applied only once. If the grid never
			// becomes visible, the instance stays subscribed.
			if (dataGrid.Visible == true) {
				dataGrid.VisibleChanged -= this.OnVisibilityChanged;
				XmlSettings.RestoreDataGridViewStates (root, dataGrid);
			}
		}
	}
}
