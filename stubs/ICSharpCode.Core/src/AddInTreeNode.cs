// Stand-in for ICSharpCode.Core.AddInTreeNode: the codons of one add-in tree path and its sub-paths.
namespace ICSharpCode.Core
{
    using System.Collections.Generic;

    public class AddInTreeNode
    {
        private readonly List<Codon> codons = new List<Codon>();
        private readonly Dictionary<string, AddInTreeNode> children = new Dictionary<string, AddInTreeNode>();

        public List<Codon> Codons
        {
            get { return codons; }
        }

        /// <summary>The sub-path name, or null.</summary>
        public AddInTreeNode GetChild(string name)
        {
            AddInTreeNode child;
            return children.TryGetValue(name, out child) ? child : null;
        }

        internal AddInTreeNode GetOrCreateChild(string name)
        {
            AddInTreeNode child = GetChild(name);
            if (child == null)
                children[name] = child = new AddInTreeNode();
            return child;
        }
    }
}
