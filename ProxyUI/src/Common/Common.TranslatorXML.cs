/*
 * Loads one language file, named after the language with an .xml extension inside the main folder,
 * and answers lookups of strings and items by element name within the tables that are currently
 * open. OpenTables must run before lookups: it fills the XPath template, and while the query is
 * empty every lookup throws internally and returns the default or null. Writes change the
 * in-memory document and call Save, which rewrites the file only if loading did not fail on an
 * existing file. Setting the language reloads the document from disk.
 */
using System;
using System.IO;
using System.Xml;
using Interfaces;

namespace Common {
	public class TranslatorXML : ITranslator, ICloneable {
		//current document
		XmlDocument doc;
		string mainFolder = "";
		string lang = "";
		/// <summary>
		/// This holds the XPath that OpenTables fills in; an empty value means no table is open.
		/// </summary>
		string xPathQuery = "";
		/// <summary>
		/// This is false only after an existing file failed to load, so the fallback document never
		/// overwrites it.
		/// </summary>
		bool canSave = true;

		public TranslatorXML(string folder) {
			mainFolder = folder;
		}

		public TranslatorXML(string folder, string langName) {
			mainFolder = folder;
			SetLanguage(langName);
		}

		private void Load() {
			doc = new XmlDocument();
			string path = Path.Combine(mainFolder, lang + ".xml");
			canSave = true;
			try {
				// Any failure to read the file, including a missing file, falls back to an empty
				// Lang document; later saves create the file only when it was missing.
				doc.Load(path);
			} catch {
				canSave = !File.Exists(path);
				doc.LoadXml(@"<?xml version=""1.0"" encoding=""windows-1251"" ?><Lang></Lang>");
			}
		}

		public void SetLanguage(string LangName) {
			lang = LangName;
			Load();
		}

		public string GetLanguage() {
			return lang;
		}

		public string Language {
			get {
				return lang;
			}
			set {
				SetLanguage(value);
			}
		}

		/// <summary>
		/// {0} takes the space-padded table list and {{0}} stays as {0} for the item name. With
		/// tables Main and Menu the list is " Main Menu ", so Table Name="Menu" matches because "
		/// Menu " is contained in it, while Name="Men" does not.
		/// </summary>
		private static string xPath = "/Lang/Table/*[parent::*[contains('{0}', concat(' ', @Name,' '))] and name()='{{0}}']";

		/// <summary>
		/// Start using specified tables. The translator will look up strings in the tables.
		/// </summary>
		/// <param name="tables">Names of the tables</param>
		public bool OpenTables(params string[] tables) {
			if (tables == null) {
				return false;
			}
			xPathQuery = string.Format(xPath, " " + string.Join(" ", tables) + " ");
			return true;
		}

		/// <summary>
		/// Stop using all tables
		/// </summary>
		public void CloseTables() {
			xPathQuery = "";
		}

		public string GetLangString(string name, string defaultValue) {
			try {
				// The item name is placed into the table query; an empty or invalid query throws,
				// and the exception is caught.
				string text = string.Format(xPathQuery, name);
				XmlNode node = doc.SelectSingleNode(text);
				if (node != null) {
					return node.InnerText;
				}
			} catch {
			}
			return defaultValue;
		}

		private XmlElement CreateTable(string table) {
			XmlElement e = null;
			try {
				// An existing table with that name is reused; otherwise a new one is appended
				// under the root.
				e = doc.SelectSingleNode(@"/Lang/Table[@Name='" + table + "']") as XmlElement;
			} catch {
			}
			if (e != null) {
				return e;
			}
			e = doc.CreateElement("Table");
			e.SetAttribute("Name", table);
			doc.DocumentElement.AppendChild(e);
			return e;
		}

		public void SetLangString(string table, string Name, string LocString) {
			string text = string.Format(xPathQuery, Name);
			XmlNode node = null;
			try {
				node = doc.SelectSingleNode(text);
				// When nothing matches, node is null and the exception is caught, so a new element
				// is added to table. A match in any open table, not only in table, is updated in
				// place.
				node.InnerText = LocString;
			} catch {
				node = null;
			}
			if (node != null) {
				Save();
				return;
			}
			XmlElement element = CreateTable(table);
			XmlNode newChild = doc.CreateElement(Name);
			newChild.InnerText = LocString;
			element.AppendChild(newChild);
			Save();
		}

		public void Save() {
			if (!canSave) {
				return;
			}
			doc.Save(Path.Combine(mainFolder, Language + ".xml"));
		}

		public bool HasString(string name) {
			try {
				string text = string.Format(xPathQuery, name);
				XmlNode node = doc.SelectSingleNode(text);
				if (node != null) {
					return true;
				}
			} catch {
			}
			return false;
		}

		public ITransItem GetItem(string ItemName) {
			if (doc == null) {
				return null;
			}
			// Apostrophes are removed because the name sits inside a quoted XPath literal.
			ItemName = ItemName.Replace("'", "");
			string text = string.Format(xPathQuery, ItemName);
			XmlNode node = null;
			try {
				node = doc.SelectSingleNode(text);
			} catch {
				return null;
			}
			if (node != null) {
				return new TransItemXML(this, node);
			}
			return null;
		}

		public ITransItem AddItem(string table, string itemName) {
			XmlElement element = CreateTable(table);
			XmlNode newChild = doc.CreateElement(itemName);
			element.AppendChild(newChild);
			Save();
			return new TransItemXML(this, newChild);
		}

		#region ITranslator Members


		public string this[string param] {
			get {
				// A missing translation returns the key itself.
				return GetLangString(param, param);
			}
		}

		public string this[string key, string value] {
			get {
				return GetLangString(key, value);
			}
		}

		#endregion

		#region ICloneable Members

		public object Clone() {
			// The same instance is returned, so a clone shares its open tables, language and
			// document.
			return this;
		}

		#endregion
	}
}
