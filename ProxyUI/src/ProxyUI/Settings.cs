/*
 * Keeps UI preferences in one XML file under Globals.DataDir. Root attributes hold scalar options,
 * a Messages child holds per-message hide flags, and a Forms child holds window geometry and grid
 * column layout for each form. The constructor loads the document once. SetValue, SaveFormState
 * and HideMessage write the whole file and record its last-write time, so Update and IsUpdated can
 * tell when the file has changed since then. Booleans are stored as "1"/"0" and points as "x;y",
 * and readers fall back to a caller-supplied default when a value is blank or cannot be parsed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ProxyUI {

	class Settings {
		static string fileName = Globals.DataDir + "UI.xml";
		const char PointSeparator = ';';
		/// <summary>
		/// Last-write time of the file as of the latest load or save; it is compared with the
		/// file's current timestamp to detect later changes.
		/// </summary>
		DateTime docTime;
		XmlDocument doc = new XmlDocument();
		public Settings() {
			Load();
		}

		XmlElement AddMainChild(String name) {
			XmlElement res = doc.CreateElement(name);
			doc.DocumentElement.AppendChild(res);
			return res;
		}

		public void Load() {
			UISettingsLoad();
		}

		void Save() {
			doc.Save(fileName);
			// The timestamp is read after writing so that this object's own save is not reported
			// as a newer file by IsUpdated.
			docTime = File.GetLastWriteTime(fileName);
		}

		//---------------------------------------------
		XmlElement messagesNode, formsNode;

		void UISettingsLoad() {
			try {
				docTime = File.GetLastWriteTime(fileName);
				doc.Load(fileName);
			} catch {
				// A missing or unparsable file leaves a fresh empty UI root, so the section lookup
				// below always has a DocumentElement to scan.
				doc.AppendChild(doc.CreateElement("UI"));
			}
			// If a section name appears more than once, the last matching child is the one kept.
			foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
				if (node.Name == "Messages") {
					messagesNode = node as XmlElement;
				}
				if (node.Name == "Forms") {
					formsNode = node as XmlElement;
				}
			}
			// Sections created here exist only in memory until the next save writes the document.
			if (messagesNode == null) {
				messagesNode = AddMainChild("Messages");
			}
			if (formsNode == null) {
				formsNode = AddMainChild("Forms");
			}

		}

		public void Update() {
			if (File.GetLastWriteTime(fileName) > docTime)
				UISettingsLoad();
		}

		public bool IsUpdated() {
			return File.GetLastWriteTime(fileName) > docTime;
		}

		//---------------------------------------------
		static String GetString(XmlElement node, string name, string def) {
			var s = node.GetAttribute(name);
			// GetAttribute yields an empty string for an absent attribute, so absent and
			// whitespace-only values both give def; a non-blank value is returned untrimmed.
			if (s.Trim() == "")
				s = def;
			return s;
		}

		string GetString(string name, string def) {
			return GetString(doc.DocumentElement, name, def);
		}

		static int GetInt32(XmlElement node, string name, int def) {
			// The default goes in as text, so a blank attribute parses back to def; text such as
			// "abc" throws, and the catch returns def.
			var s = GetString(node, name, def.ToString());
			try {
				return Convert.ToInt32(s);
			} catch {
			}
			return def;
		}

		int GetInt32(string name, int def) {
			return GetInt32(doc.DocumentElement, name, def);
		}

		void SetValue(string name, object val) {
			doc.DocumentElement.SetAttribute(name, val.ToString());
			Save();
		}

		public string Language {
			get { return GetString("lang", "English"); }
			set { SetValue("lang", value); }
		}

		public string TestWebSite {
			get { return GetString("test_website", "google.com"); }
			set { SetValue("test_website", value); }
		}

		public bool AutoRuleName {
			// Only exactly "1" reads true: a non-blank value such as "yes" reads false, and only a
			// blank value takes the default.
			get { return GetString("auto_rulename", "1") == "1"; }
			set { SetValue("auto_rulename", value ? "1" : "0"); }
		}

		public int NextRuleID {
			get { return GetInt32("next_ruleid", 0); }
			set { SetValue("next_ruleid", value); }
		}

		public bool AutoProxyName {
			get { return GetString("auto_proxyname", "1") == "1"; }
			set { SetValue("auto_proxyname", value ? "1" : "0"); }
		}

		public int NextProxyID {
			get { return GetInt32("next_proxyid", 0); }
			set { SetValue("next_proxyid", value); }
		}

		public bool Autorun {
			get { return GetString("autorun", "1") == "1"; }
			set { SetValue("autorun", value ? "1" : "0"); }
		}

		public bool EnableOnStart {
			get { return GetString("enabled", "1") == "1"; }
			set { SetValue("enabled", value ? "1" : "0"); }
		}

		public bool AnimTray {
			get { return GetString("animtray", "1") == "1"; }
			set { SetValue("animtray", value ? "1" : "0"); }
		}

		/// <summary>
		/// These options have no setter here, so they change only through the file itself.
		/// </summary>
		public bool ExtraToolTip {
			get { return GetString("extra_tooltip", "1") == "1"; }
		}

		public bool AutoSizeGrids {
			get { return GetString("autosize_grids", "1") == "1"; }
		}

		public bool DefaultHttpProxy {
			get { return GetString("default_http", "0") == "1"; }
		}

		public bool ShowLogo {
			get { return GetString("showlogo", "0") == "1"; }
		}

		public bool StrictIPCheck {
			get { return GetString("strict_ip_check", "1") == "1"; }
		}

		public bool ResetProxyType {
			get { return GetString("reset_proxytype", "0") == "1"; }
		}

		public bool AbortOnDisable {
			get { return GetString("abort_on_disable", "1") == "1"; }
		}

		public bool EnableHttpWeb {
			get { return GetString("enable_http_web", "1") == "1"; }
		}

		public int ToolTipLines {
			get { return GetInt32("tooltip_lines", 30); }
			set { SetValue("tooltip_lines", value); }
		}
		//---------------------------------------------
		static XmlElement CreateUniqueNode(string name, XmlElement baseNode) {
			// The first existing child of that name is reused, so repeated saves overwrite one
			// element instead of adding duplicates.
			XmlElement node = baseNode.SelectSingleNode(name) as XmlElement;
			if (node == null) {
				node = baseNode.OwnerDocument.CreateElement(name);
				baseNode.AppendChild(node);
			}
			return node;
		}

		static Point GetPoint(XmlElement node, string name, Point def) {
			try {
				string str = node.GetAttribute(name);
				// For "120;45" this gives Point(120, 45); an absent attribute, a value with no
				// separator, or a non-numeric part throws, and def is returned.
				string[] parts = str.Split(PointSeparator);
				var pt = new Point(Convert.ToInt32(parts[0].Trim()), Convert.ToInt32(parts[1].Trim()));
				return pt;
			} catch { }
			return def;
		}

		static Size GetSize(XmlElement node, string name, Size def) {
			// A size is stored in the same "w;h" form, passed through Point for parsing.
			return new Size(GetPoint(node, name, new Point(def)));
		}

		static void SetPoint(XmlElement node, string name, Point value) {
			// The empty string forces string concatenation; without it, X plus the char separator
			// would be added as numbers. X=10, Y=20 gives "10;20".
			node.SetAttribute(name, value.X + "" + PointSeparator + value.Y);
		}

		static void SetSize(XmlElement node, string name, Size size) {
			SetPoint(node, name, new Point(size));
		}

		public void RestoreFormState(Form form) {
			XmlElement node = formsNode.SelectSingleNode(form.Name) as XmlElement;
			if (node == null)
				return;
			Point pos = GetPoint(node, "position", form.Location);
			// The saved position is applied only if some screen contains it, so a location on a
			// screen that is no longer present leaves the form where it is; size and maximized
			// state are still applied.
			foreach (var screen in Screen.AllScreens) {
				if (screen.Bounds.Contains(pos)) {
					form.Location = pos;
					break;
				}
			}
			form.Size = GetSize(node, "size", form.Size);
			var ch = node.GetAttribute("maximized");
			if (ch == "1")
				form.WindowState = FormWindowState.Maximized;
		}

		public void SaveFormState(Form form) {
			XmlElement node = CreateUniqueNode(form.Name, formsNode);
			Point pos = form.Location;
			Size size = form.Size;
			// When the form is minimized or maximized, RestoreBounds supplies its normal-state
			// geometry, so un-maximizing after a restore returns to that earlier size.
			if (form.WindowState != FormWindowState.Normal) {
				pos = form.RestoreBounds.Location;
				size = form.RestoreBounds.Size;
			}
			SetPoint(node, "position", pos);
			SetSize(node, "size", size);
			node.SetAttribute("maximized", form.WindowState == FormWindowState.Maximized ? "1" : "0");
			Save();
		}

		//---------------------------------------------
		static void SaveColumn(XmlElement colNode, DataGridViewColumn col) {
			colNode.SetAttribute("width", col.Width.ToString());
			colNode.SetAttribute("visible", col.Visible ? "1" : "0");
		}

		static string ToUpperFirst(String s) {
			// Requires a non-empty string; "grid" becomes "Grid".
			return s.Substring(0, 1).ToUpper() + s.Substring(1);
		}

		static void SaveGrid(XmlElement node, DataGridView grid) {
			foreach (DataGridViewColumn col in grid.Columns) {
				// Columns without a name are skipped because their name is what becomes the
				// element name.
				if (!String.IsNullOrEmpty(col.Name)) {
					XmlElement colNode = CreateUniqueNode(col.Name, node);
					SaveColumn(colNode, col);
				}
			}

		}

		/// <summary>
		/// The layout goes under Forms/&lt;form name&gt;/&lt;grid name with first letter
		/// upper-cased&gt;/&lt;column name&gt;; this method changes the document in memory and does
		/// not call Save itself.
		/// </summary>
		public void SaveGrid(Form form, string gridName, DataGridView grid) {
			XmlElement formNode = CreateUniqueNode(form.Name, formsNode);
			XmlElement gridNode = CreateUniqueNode(ToUpperFirst(gridName), formNode);
			SaveGrid(gridNode, grid);
		}

		static void RestoreGrid(XmlElement gridNode, DataGridView grid) {
			var dict = new Dictionary<XmlElement, DataGridViewColumn>();
			foreach (DataGridViewColumn col in grid.Columns) {
				if (!String.IsNullOrEmpty(col.Name)) {
					var colNode = gridNode.SelectSingleNode(col.Name) as XmlElement;
					if (colNode != null)
						dict.Add(colNode, col);
				}
			}
			// An absent visible attribute leaves the column's current visibility unchanged.
			foreach (var elem in dict) {
				if (elem.Key.HasAttribute("visible"))
					elem.Value.Visible = elem.Key.GetAttribute("visible") == "1";
			}
			foreach (var elem in dict) {
				// A blank or non-numeric width keeps the column's current width.
				elem.Value.Width = GetInt32(elem.Key, "width", elem.Value.Width);
			}
		}


		public void RestoreGrid(Form form, string gridName, DataGridView grid) {
			gridName = ToUpperFirst(gridName);
			// The path matches the nesting that SaveGrid builds, including the upper-cased first
			// letter.
			XmlElement gridNode = formsNode.SelectSingleNode(form.Name + "/" + gridName) as XmlElement;
			if (gridNode == null)
				return;
			RestoreGrid(gridNode, grid);
		}

		public bool IsHideMessage(String key) {
			key = key.ToLower();
			// Keys are lower-cased, so "Confirm" and "confirm" share one attribute; only an
			// explicit "0" means hidden.
			return messagesNode.GetAttribute(key) == "0";
		}

		public void HideMessage(String key, bool p) {
			key = key.ToLower();
			// Passing true stores "0", the value IsHideMessage reads as hidden.
			messagesNode.SetAttribute(key, p ? "0" : "1");
			doc.Save(fileName);
			docTime = File.GetLastWriteTime(fileName);
		}

		/// <summary>
		/// Unlike the property getters, this compares the trimmed value, so " 1 " reads true.
		/// </summary>
		bool GetBool(string name, bool def) {
			string s = doc.DocumentElement.GetAttribute(name);
			if (s.Trim() == "")
				return def;
			else if (s.Trim() == "1")
				return true;
			else
				return false;
		}
	}
}
