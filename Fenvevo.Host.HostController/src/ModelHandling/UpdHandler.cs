/*
 * Gathers the name attribute of each Upd element under /Support/UpdList in Conf\Support.xml. Init
 * must load the document before GetUpdList is called.
 */
using System.Collections;
using System.Xml;

namespace Fenvevo.Host.HostController.ModelHandling
{
    /// <summary>
    /// 升级文件处理器
    /// </summary>
    internal class UpdHandler : BaseHandler
    {
        public UpdHandler()
            : base()
        {
            HANDLER_FILENAME = @"Conf\Support.xml";
        }

        /// <summary>
        /// Despite its name, this holds the Upd element name that the filter matches.
        /// </summary>
        private const string NODE_MANUFACTURER = @"Upd";

        private const string ATTR_NAME = @"name";

        /// <summary>
        /// 创建升级文件列表
        /// </summary>
        public ArrayList GetUpdList()
        {
            ArrayList list = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // When UpdList is absent, the result is null, not an empty list.
            XmlNode node = document.SelectSingleNode("/" + "Support" + "/" + "UpdList");

            if (node != null)
            {
                list = new ArrayList();
                list = GetUpdList(node, list);
            }
            return list;
        }

        private ArrayList GetUpdList(XmlNode node, ArrayList result)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                foreach (XmlNode Node in list)
                {
                    // Comment nodes and elements with any other name are ignored.
                    if (Node.NodeType == XmlNodeType.Comment
                        || NODE_MANUFACTURER != Node.Name)
                        continue;

                    string name = Node.Name;
                    // A missing name attribute on an Upd element throws here.
                    string captionText = Node.Attributes[ATTR_NAME].Value;
                    result.Add(captionText);
                }

            }
            return result;
        }
    }
}
