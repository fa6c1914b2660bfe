// Stand-in for ICSharpCode.Core.Properties: named values (strings, numbers, nested Properties) of a
// codon, a quick view or a setting. Saved as plain XML: <Properties> holding a <Property key= value=/>
// per value and a <Properties name=> per nested set.
namespace ICSharpCode.Core
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    public class Properties
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The value as text; null when the key is missing.</summary>
        public string this[string key]
        {
            get
            {
                object value;
                lock (values)
                    return values.TryGetValue(key, out value) && value != null ? value.ToString() : null;
            }
            set { lock (values) values[key] = value; }
        }

        public bool Contains(string key)
        {
            lock (values) return values.ContainsKey(key);
        }

        /// <summary>The value stored under key, converted to T; defaultValue when the key is missing.</summary>
        public T Get<T>(string key, T defaultValue)
        {
            object value;
            lock (values)
                if (!values.TryGetValue(key, out value))
                    return defaultValue;
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public void Set<T>(string key, T value)
        {
            lock (values) values[key] = value;
        }
    
        /// <summary>The values saved in the file; null when there is no such file.</summary>
        public static Properties Load(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(fileName);
            return ReadXml(document.DocumentElement);
        }

        public void Save(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartElement("Properties");
                WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>The values of the element's Property and nested Properties children (all values as text).</summary>
        public static Properties ReadXml(XmlElement element)
        {
            Properties properties = new Properties();
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child != null && child.Name == "Property")
                    properties[child.GetAttribute("key")] = child.GetAttribute("value");
                else if (child != null && child.Name == "Properties")
                    properties.Set(child.GetAttribute("name"), ReadXml(child));
            }
            return properties;
        }

        /// <summary>Writes the values as children of the writer's current element.</summary>
        public void WriteXml(XmlWriter writer)
        {
            lock (values)
            {
                foreach (KeyValuePair<string, object> pair in values)
                {
                    Properties nested = pair.Value as Properties;
                    writer.WriteStartElement(nested != null ? "Properties" : "Property");
                    writer.WriteAttributeString(nested != null ? "name" : "key", pair.Key);
                    if (nested != null)
                        nested.WriteXml(writer);
                    else
                        writer.WriteAttributeString("value", Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
            }
        }
    }
}
