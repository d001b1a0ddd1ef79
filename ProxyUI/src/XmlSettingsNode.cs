/*
 * Exposes one XmlNode of a settings document as an IConfigNode. It reads attributes as typed
 * values and returns child elements as further wrappers that share the same XmlDataStore. Readers
 * fall back to a caller-supplied default, an empty string or null when the node is null, the
 * attribute is missing or the value does not parse. Writers (SetString, GetSection, Remove) edit
 * the XML in place and save the whole store on every call.
 */
using System;
using System.Xml;
using System.Globalization;

public sealed class XmlSettingsNode : IConfigNode, ICloneable
{
    public XmlSettingsNode(XmlDataStore q, XmlNode r)
    {
        this.store = q;
        this.node = r;
    }

    public string GetString(string q)
    {
        if (this.node == null)
        {
            return string.Empty;
        }
        XmlAttribute xmlAttribute = this.node.Attributes[q];
        if (xmlAttribute == null)
        {
            return string.Empty;
        }
        return xmlAttribute.Value;
    }

    /// <summary>
    /// A value that fails to parse or overflows int falls back to r: "12" gives 12, while "1.5" or
    /// "abc" give r. Convert.ToInt32 reads with the current culture.
    /// </summary>
    public int GetInt(string q, int r)
    {
        if (!this.HasKey(q))
        {
            return r;
        }
        XmlAttribute xmlAttribute = this.node.Attributes[q];
        int value = r;
        try
        {
            value = Convert.ToInt32(xmlAttribute.Value);
        }
        catch
        {
        }
        return value;
    }

    public double GetDouble(string q, double r)
    {
        if (!this.HasKey(q))
        {
            return r;
        }
        XmlAttribute xmlAttribute = this.node.Attributes[q];
        double value = r;
        try
        {
            // The invariant culture makes "1.5" read as 1.5 whatever the machine's culture is.
            value = Convert.ToDouble(xmlAttribute.Value, CultureInfo.InvariantCulture);
        }
        catch
        {
        }
        return value;
    }

    public bool GetBool(string q, bool r)
    {
        if (!this.HasKey(q))
        {
            return r;
        }
        XmlAttribute xmlAttribute = this.node.Attributes[q];
        bool result = r;
        try
        {
            // bool.Parse accepts "true" or "false" in any letter case, so "1" or "yes" fall back
            // to r.
            result = bool.Parse(xmlAttribute.Value);
        }
        catch
        {
            result = r;
        }
        return result;
    }

    public Enum GetEnum(string q, Enum r)
    {
        if (!this.HasKey(q))
        {
            return r;
        }
        XmlAttribute xmlAttribute = this.node.Attributes[q];
        Enum result = r;
        try
        {
            // Parsing ignores case and takes the enum type from r, so r must be a value of the
            // wanted enum.
            result = (Enum)Enum.Parse(r.GetType(), xmlAttribute.Value, true);
        }
        catch
        {
            result = r;
        }
        return result;
    }

    public bool HasKey(string q)
    {
        return this.node != null && this.node.Attributes[q] != null;
    }

    public IConfigNode GetNode(string q)
    {
        // An XPath error, no child nodes or no match all give null here, and GetNodes does the
        // same rather than returning an empty array.
        if (this.node == null || !this.node.HasChildNodes)
        {
            return null;
        }
        XmlNode xmlNode = null;
        try
        {
            xmlNode = this.node.SelectSingleNode(q);
        }
        catch
        {
        }
        if (xmlNode != null)
        {
            return new XmlSettingsNode(this.store, xmlNode);
        }
        return null;
    }

    public IConfigNode GetSection(string q)
    {
        // A new child element is appended every time, even when one with that name exists, so two
        // calls with the same name yield two sections.
        XmlNode xmlNode = this.node.OwnerDocument.CreateElement(q);
        this.node.AppendChild(xmlNode);
        this.store.Save();
        return new XmlSettingsNode(this.store, xmlNode);
    }

    public IConfigNode[] GetNodes(string q)
    {
        if (this.node == null || !this.node.HasChildNodes)
        {
            return null;
        }
        XmlNodeList xmlNodeList = null;
        try
        {
            xmlNodeList = this.node.SelectNodes(q);
        }
        catch
        {
        }
        if (xmlNodeList != null && xmlNodeList.Count != 0)
        {
            IConfigNode[] array = new IConfigNode[xmlNodeList.Count];
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                array[i] = new XmlSettingsNode(this.store, xmlNodeList[i]);
            }
            return array;
        }
        return null;
    }

    public string ResolveValue(string q)
    {
        return this.GetString(q);
    }

    public void SetString(string q, string r)
    {
        (this.node as XmlElement).SetAttribute(q, r);
        this.store.Save();
    }

    public object GetObject(string q, object r)
    {
        if (r is int)
        {
            return this.GetInt(q, (int)r);
        }
        if (r is byte || r is short)
        {
            // The value is read as int and converted back, so "300" with a byte default throws
            // OverflowException, because this conversion sits outside GetInt's catch.
            return Convert.ChangeType(this.GetInt(q, Convert.ToInt32(r)), r.GetType());
        }
        if (r is double)
        {
            return this.GetDouble(q, (double)r);
        }
        if (r is float)
        {
            return (float)this.GetDouble(q, (double)((float)r));
        }
        if (r is bool)
        {
            return this.GetBool(q, (bool)r);
        }
        if (r is Enum)
        {
            return this.GetEnum(q, (Enum)r);
        }
        if (r is string)
        {
            if (!this.HasKey(q))
            {
                return r;
            }
            return this.GetString(q);
        }
        // Defaults of any other type, and a null default, are returned unchanged without reading
        // the attribute.
        return r;
    }

    public bool HasText()
    {
        return this.node.FirstChild is XmlText;
    }

    public string Serialize()
    {
        return this.node.InnerText;
    }

    public void Remove(string q)
    {
        // Replaces the node's child content with one text node holding q, then saves; attributes
        // stay in place.
        this.node.InnerText = q;
        this.store.Save();
    }

    public object Clone()
    {
        // The copy wraps the same XmlNode and store, so edits made through either one are visible
        // in both.
        return new XmlSettingsNode(this.store, this.node);
    }

    private XmlDataStore store;

    private XmlNode node;
}
