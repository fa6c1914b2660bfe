// Stand-in for ICSharpCode.Core.AddInTree: the tree of paths built from the plug-ins' add-in files.
// An add-in file is plain XML:
//   <AddIn name="..." assembly="Assembly.Name">
//     <ConditionEvaluator name="HostSelected" class="Namespace.Evaluator" />
//     <Path name="/Fenvevo/HostInfoList/Toolbar">
//       <ToolbarItem id="Refresh" label="string_key" icon="image_key" class="Namespace.Command">
//         <Condition name="HostSelected" action="Disable" />
//       </ToolbarItem>
//     </Path>
//   </AddIn>
// A codon's child codons form the sub-path "<path>/<id>" (sub-menus).
namespace ICSharpCode.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    public static class AddInTree
    {
        private static readonly AddInTreeNode root = new AddInTreeNode();
        private static readonly Dictionary<string, IConditionEvaluator> conditionEvaluators = new Dictionary<string, IConditionEvaluator>();

        public static Dictionary<string, IConditionEvaluator> ConditionEvaluators
        {
            get { return conditionEvaluators; }
        }

        /// <summary>Reads every *.addin file in the folder, in name order.</summary>
        public static void Load(string addInDirectory)
        {
            string[] files = Directory.GetFiles(addInDirectory, "*.addin");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
                LoadFile(file);
        }

        public static void LoadFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement addInElement = doc.DocumentElement;
            // The stub loads one assembly, named by the root element's assembly attribute.
            // ICSharpCode.Core add-in files name their assemblies in Runtime/Import elements
            // instead.
            Assembly assembly = Assembly.Load(addInElement.GetAttribute("assembly"));
            foreach (XmlNode child in addInElement.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element == null)
                    continue;
                if (element.Name == "ConditionEvaluator")
                {
                    Type type = assembly.GetType(element.GetAttribute("class"), true);
                    conditionEvaluators[element.GetAttribute("name")] = (IConditionEvaluator)System.Activator.CreateInstance(type, true);
                }
                else if (element.Name == "Path")
                {
                    AddCodons(GetOrCreateNode(element.GetAttribute("name")), element, assembly);
                }
            }
        }

        private static void AddCodons(AddInTreeNode node, XmlElement parent, Assembly assembly)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element == null || element.Name == "Condition")
                    continue;
                Properties properties = new Properties();
                foreach (XmlAttribute attribute in element.Attributes)
                    properties[attribute.Name] = attribute.Value;
                List<Condition> conditions = new List<Condition>();
                foreach (XmlNode conditionNode in element.SelectNodes("Condition"))
                {
                    Properties conditionProperties = new Properties();
                    foreach (XmlAttribute attribute in conditionNode.Attributes)
                        conditionProperties[attribute.Name] = attribute.Value;
                    conditions.Add(new Condition(conditionProperties["name"], conditionProperties));
                }
                Codon codon = new Codon(element.Name, properties, conditions.ToArray(), assembly);
                node.Codons.Add(codon);
                if (element.SelectNodes("*[not(self::Condition)]").Count > 0)
                    AddCodons(node.GetOrCreateChild(codon.Id), element, assembly);
            }
        }

        private static AddInTreeNode GetOrCreateNode(string path)
        {
            AddInTreeNode node = root;
            foreach (string name in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                node = node.GetOrCreateChild(name);
            return node;
        }

        /// <summary>The node at path; a path that no add-in file names throws.</summary>
        public static AddInTreeNode GetTreeNode(string path)
        {
            AddInTreeNode node = root;
            foreach (string name in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.GetChild(name);
                if (node == null)
                    throw new KeyNotFoundException("No add-in names the path " + path);
            }
            return node;
        }

        /// <summary>Creates the classes of the codons at path whose conditions hold; none when no add-in names the path.</summary>
        public static List<T> BuildItems<T>(string path, object caller)
        {
            List<T> items = new List<T>();
            AddInTreeNode node;
            try
            {
                node = GetTreeNode(path);
            }
            catch (KeyNotFoundException)
            {
                // The stub returns an empty list for an unknown path, while BuildItems in
                // ICSharpCode.Core throws TreePathNotFoundException.
                return items;
            }
            foreach (Codon codon in node.Codons)
                if (Condition.GetFailedAction(codon.Conditions, caller) == ConditionFailedAction.Nothing)
                    items.Add((T)codon.BuildItem(caller));
            return items;
        }
    }
}
