// Stand-in for ICSharpCode.Core.Properties: named values (strings, numbers, nested Properties) of a
// codon, a quick view or a setting.
namespace ICSharpCode.Core
{
    using System;
    using System.Collections.Generic;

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
    }
}
