// Stand-in for ICSharpCode.Core.Codon: one element of an add-in file (menu item, toolbar item, class ...).
namespace ICSharpCode.Core
{
    using System;
    using System.Reflection;

    public class Codon
    {
        private readonly string name;
        private readonly Properties properties;
        private readonly Condition[] conditions;
        private readonly Assembly assembly;

        public Codon(string name, Properties properties, Condition[] conditions, Assembly assembly)
        {
            this.name = name;
            this.properties = properties;
            this.conditions = conditions;
            this.assembly = assembly;
        }

        /// <summary>The element name, e.g. MenuItem.</summary>
        public string Name
        {
            get { return name; }
        }

        public string Id
        {
            get { return properties["id"]; }
        }

        public Properties Properties
        {
            get { return properties; }
        }

        public Condition[] Conditions
        {
            get { return conditions; }
        }

        /// <summary>Creates the codon's class from its add-in's assembly (public or not).</summary>
        public object BuildItem(object caller)
        {
            Type type = assembly.GetType(properties["class"], true);
            return Activator.CreateInstance(type, true);
        }
    }
}
