/*
 * Wraps one XML element of a translator's in-memory document as an item whose attributes are read
 * as typed values, falling back to the caller's default when the node, the attribute or the parse
 * is missing or fails. Sub-items are found by XPath relative to the wrapped node and wrapped with
 * the same translator. Every write changes the shared document and then calls the translator's
 * Save, so edits reach disk at once unless the translator has saving turned off.
 */
using System;
using System.Xml;
using System.Globalization;
using Interfaces;

namespace Common {
	public class TransItemXML : ITransItem, ICloneable {
		TranslatorXML translator;
		XmlNode node;
		public TransItemXML(TranslatorXML translator, XmlNode node) {
			this.translator = translator;
			this.node = node;
		}

		#region ITransItem Members

		public string GetProperty(string Property) {
			if (node == null) {
				return string.Empty;
			}
			// A missing attribute also yields an empty string, so only HasProperty tells a missing
			// attribute from an empty one.
			XmlAttribute attr = node.Attributes[Property];
			if (attr == null) {
				return string.Empty;
			}
			return attr.Value;
		}

		public int GetInt32(string Property, int Default) {
			if (!HasProperty(Property)) {
				return Default;
			}
			XmlAttribute attr = node.Attributes[Property];
			int val = Default;
			try {
				// Parsing uses the current culture; for example, "12" gives 12, while "abc" throws
				// and leaves val at Default.
				val = Convert.ToInt32(attr.Value);
			} catch {
			}
			return val;
		}

		public double GetDouble(string Property, double Default) {
			if (!HasProperty(Property)) {
				return Default;
			}
			XmlAttribute attr = node.Attributes[Property];
			double val = Default;
			try {
				// The invariant culture makes "1.5" read as 1.5 whatever the machine's locale.
				val = Convert.ToDouble(attr.Value, CultureInfo.InvariantCulture);
			} catch {
			}
			return val;
		}

		public bool GetBool(string Property, bool Default) {
			if (!HasProperty(Property)) {
				return Default;
			}
			XmlAttribute attr = node.Attributes[Property];
			bool val = Default;
			try {
				// bool.Parse accepts "true" or "False" in any case, but "1" or "yes" throws and
				// yields Default.
				val = bool.Parse(attr.Value);
			} catch {
				val = Default;
			}
			return val;
		}

		public Enum GetEnum(string Property, System.Enum Default) {
			if (!HasProperty(Property)) {
				return Default;
			}
			XmlAttribute attr = node.Attributes[Property];
			Enum val = Default;
			try {
				// The enum type comes from Default's runtime type, and matching ignores case, so
				// "red" finds a member named Red.
				val = (Enum)Enum.Parse(Default.GetType(), attr.Value,true);
			} catch {
				val = Default;
			}
			return val;
		}

		public bool HasProperty(string Property) {
			if (node == null) {
				return false;
			}
			return node.Attributes[Property] != null;
		}

		public ITransItem GetSubItem(string Item) {
			if (node == null || !node.HasChildNodes) {
				return null;
			}
			XmlNode subNode = null;
			try {
				// Item is an XPath relative to this node; an invalid expression is caught and
				// gives null.
				subNode = node.SelectSingleNode(Item);
			} catch {
			}
			if (subNode != null) {
				return new TransItemXML(translator, subNode);
			}
			return null;
		}

		public ITransItem AddSubItem(string item) {
			XmlNode newNode = node.OwnerDocument.CreateElement(item);
			node.AppendChild(newNode);
			translator.Save();
			return new TransItemXML(translator, newNode);
		}

		public ITransItem[] GetSubItems(string Name) {
			if (node == null || !node.HasChildNodes) {
				return null;
			}
			XmlNodeList subNodes = null;
			try {
				subNodes = node.SelectNodes(Name);
			} catch {
			}
			// No match gives null rather than an empty array, so callers must check for null.
			if (subNodes != null && subNodes.Count > 0) {
				ITransItem[] items = new ITransItem[subNodes.Count];
				for (int i = 0; i < subNodes.Count; i++) {
					items[i] = new TransItemXML(translator, subNodes[i]);
				}
				return items;
			}
			return null;
		}

		public string this[string property] {
			get {
				return GetProperty(property);
			}
			set {
				(node as XmlElement).SetAttribute(property, value);
				translator.Save();
			}
		}

		/// <summary>
		/// The getter picks a parser from the runtime type of Default and returns a value of that
		/// same type; any type not listed returns Default without reading the attribute.
		/// </summary>
		public object this[string Property, object Default] {
			get {
				if (Default is int) {
					return GetInt32(Property, (int)Default);
				} else if (Default is Byte || Default is Int16) {
					// Byte and Int16 are read as Int32 and converted back; for example, "300" with
					// a byte default makes ChangeType throw an OverflowException.
					return Convert.ChangeType(GetInt32(Property, Convert.ToInt32(Default)), Default.GetType());
				} else if (Default is double) {
					return GetDouble(Property, (double)Default);
				} else if (Default is float) {
					return (float)GetDouble(Property, (float)Default);
				} else if (Default is bool) {
					return GetBool(Property, (bool)Default);
				} else if (Default is Enum) {
					return GetEnum(Property, (Enum)Default);
				} else if (Default is string) {
					// Default comes back only when the attribute is absent; a present but empty
					// attribute returns "".
					if (!HasProperty(Property)) {
						return Default;
					}
					return GetProperty(Property);
				} else {
					return Default;
				}
			}
		}

		public bool HasValue {
			get {
				// This is true only when the first child is a text node; text that follows a child
				// element gives false.
				return node.FirstChild is XmlText;
			}
		}

		public string Value {
			get {
				return node.InnerText;
			}
			set {
				// Setting InnerText replaces all children, sub-elements included, with a single
				// text node.
				node.InnerText = value;
				translator.Save();
			}
		}

		#endregion

		#region ICloneable Members

		public object Clone() {
			// The clone shares the node and translator, so an edit through either one is seen by
			// both.
			return new TransItemXML(translator, node);
		}

		#endregion
	}
}
