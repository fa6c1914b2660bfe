/*
 * Collects the name attribute of each Manufacturer element under /Support/ManufacturerList in
 * Conf\Support.xml. Init must run first so that the document is loaded.
 */
using System.Collections;
using System.Xml;

namespace Fenvevo.Host.HostController.ModelHandling
{
    /// <summary>
    /// 厂商处理器
    /// </summary>
    internal class ManufacturerHandler : BaseHandler
    {
        public ManufacturerHandler()
            : base()
        {
            HANDLER_FILENAME = @"Conf\Support.xml";
        }

        private const string NODE_MANUFACTURER = @"Manufacturer";

        private const string ATTR_NAME = @"name";

        /// <summary>
        /// 创建厂商列表
        /// </summary>
        public ArrayList GetManufacturers()
        {
            ArrayList list = null;
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            // If the section is missing, the method returns null rather than an empty list.
            XmlNode node = document.SelectSingleNode("/" + "Support" + "/" + "ManufacturerList");

            if (node != null)
            {
                list = new ArrayList();
                list = GetManufacturers(node, list);
            }
            return list;
        }

        private ArrayList GetManufacturers(XmlNode node, ArrayList result)
        {
            XmlNodeList list = node.ChildNodes;
            if (list != null && list.Count > 0)
            {
                foreach (XmlNode Node in list)
                {
                    // Comments and any element whose name does not match exactly, case included,
                    // are skipped.
                    if (Node.NodeType == XmlNodeType.Comment
                        || NODE_MANUFACTURER != Node.Name)
                        continue;

                    string name = Node.Name;
                    // A Manufacturer element without a name attribute makes the indexer return
                    // null, so reading Value throws.
                    string captionText = Node.Attributes[ATTR_NAME].Value;
                    result.Add(captionText);
                }
            }
            return result;
        }
    }
}
