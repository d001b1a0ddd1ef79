using System;

namespace Interfaces {
	/// <summary>
	/// A language document: string tables looked up by key, and items that carry control
	/// properties.
	/// </summary>
	public interface ITranslator {
		string Language { get; set; }
		bool OpenTables(params string[] tables);
		void CloseTables();
		string GetLangString(string name, string defaultValue);
		bool HasString(string name);
		ITransItem GetItem(string itemName);
		string this[string param] { get; }
	}

	/// <summary>
	/// One entry of a language document: a text value, typed properties and sub-items.
	/// </summary>
	public interface ITransItem {
		string GetProperty(string property);
		int GetInt32(string property, int defaultValue);
		bool HasProperty(string property);
		ITransItem GetSubItem(string item);
		ITransItem[] GetSubItems(string name);
		object this[string property, object defaultValue] { get; }
		bool HasValue { get; }
		string Value { get; }
	}
}
