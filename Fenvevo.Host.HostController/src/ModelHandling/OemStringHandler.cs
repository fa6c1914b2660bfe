/*
 * Reads the name attribute of each OemString element under /Support/OemStrings in Conf\Support.xml
 * into an ArrayList. The document must have been loaded by Init beforehand.
 */
using System.Collections;
using System.Xml;

namespace Fenvevo.Host.HostController.ModelHandling
{
    /// <summary>
    /// OEM字符串处理器
    /// </summary>
    internal class OemStringHandler : BaseHandler
    {
        public OemStringHandler()
            : base()
        {
            HANDLER_FILENAME = @"Conf\Support.xml";
        }

        private const string NODE_String = @"OemString";

        private const string ATTR_NAME = @"name";

        /// <summary>
        /// 创建字符串列表
        /// </summary>
        public ArrayList GetOemStrings()
        {
            ArrayList list = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // A document without this section yields null instead of an empty list.
            XmlNode node = document.SelectSingleNode("/" + "Support" + "/" + "OemStrings");

            if (node != null)
            {
                list = new ArrayList();
                list = GetOemStrings(node, list);
            }
            return list;
        }

        private ArrayList GetOemStrings(XmlNode node, ArrayList result)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                foreach (XmlNode Node in list)
                {
                    // Only elements named exactly OemString are kept, and comment nodes are passed
                    // over.
                    if (Node.NodeType == XmlNodeType.Comment
                        || NODE_String != Node.Name)
                        continue;

                    string name = Node.Name;
                    // Each kept element needs a name attribute, or Value is read from null and
                    // throws.
                    string captionText = Node.Attributes[ATTR_NAME].Value;
                    result.Add(captionText);
                }
            }
            return result;
        }
    }
}
