/*
 * Reads the capability settings for one device model from an XML file beside the executing
 * assembly and exposes them as read-only properties. The constructor finds the root model-list
 * element and scans its element children for one whose name attribute equals the given model name.
 * It applies each recognised child element of that entry to a private field. Any failure,
 * including a missing file, is caught and logged inside the constructor, so it never throws. After
 * a failure, every field not yet assigned keeps its default: -1 for counts, false for flags and
 * Other for the support type.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

using log4net;

namespace SELLELOR.Data.SupportModels
{
    public class SupportModels
    {
        /// <summary>
        /// Shared by all instances and internal to the assembly. It logs under the named logger
        /// "SELLELOR.log".
        /// </summary>
        internal static ILog logger = LogManager.GetLogger("SELLELOR.log");

        private const string ModelListElement       = "model-list";
        private const string ModelElement           = "model";

        private const string FieldNameAttibute      = "name";
       
        private const string SupportTypeAttribute   = "support_type";
        
        private const string WorkFlowMaxAttribute   = "workflow_max";
        private const string HighCompPDFAttribute   = "high_comp_PDF";

        private const string Workflow_item_maxAttribute = "workflow_item_max";
        private const string Workflow_itemlist_maxAttribute = "workflow_itemlist_max";

        private const string Workflow_itemlist_maxStringAttribute = "workflow_itemlist_maxString";
        private const string Workflow_pass_stringAttribute = "workflow_pass_string";
        private const string DeepSleepAttribute = "deep_sleep";


        private const string PasswordPolicyAttribute = "password_policy";
        private const string HomeMenuAttribute = "home_menu";

        /// <summary>
        /// Only the exact texts HP, SE, FMAX and SELLELOR map to their members; anything else
        /// becomes Other.
        /// </summary>
        public enum SupportType { HP, SE, Other, FMAX, SELLELOR }; 

        /// <summary>
        /// A value of -1 means the limit was not given for the model or loading failed before this
        /// element was read.
        /// </summary>
        private int workflow_max                                        = -1;
        private int workflow_item_max                                   = -1;
        private int workflow_itemlist_max                               = -1;


        private bool hiPDF;

        private int workflow_itemlist_maxString                         = -1;
        private int workflow_pass_string                                = -1;
        private bool deepSleep;

        private bool passwordPolicy;
        private bool homeMenu;
        /// <summary>
        /// This is a public field, so callers can also change it directly; the Support_Type
        /// property only reads it.
        /// </summary>
        public SupportType supportType                                  = SupportType.Other;
        private string sFileName = AppDomain.CurrentDomain.BaseDirectory + "Data\\DeviceInfoData.xml";
        private string HANDLER_FILENAME = @"conf\\Devices.xml";
        /// <summary>
        /// The path is resolved from the assembly holding this class, not from the process base
        /// directory. Hosting the assembly elsewhere therefore changes which configuration file is
        /// read.
        /// </summary>
        private string dllLocation = Assembly.GetExecutingAssembly().Location;
        private FileInfo dllInfo;
        private FileInfo docFileInfo;

        public SupportModels(string sModelName)
        {
            try
            {
                dllInfo = new FileInfo(dllLocation);
                // For example, an assembly at D:\app\bin\X.dll gives D:\app\bin\ plus the relative
                // conf path to Devices.xml.
                docFileInfo = new FileInfo(dllInfo.Directory.FullName + @"\" + HANDLER_FILENAME);
                if (!docFileInfo.Exists)
                {
                    logger.Error("MainList: LoadSupportedModels : Device support file not found.");
                    // This exception is thrown inside the try block and caught by the catch at its
                    // end. The caller gets an object holding defaults rather than an exception.
                    throw new FileNotFoundException("Device support file not found." + docFileInfo.FullName);
                }

                XmlDocument xDoc = new XmlDocument();
                // Malformed XML makes Load throw, which also ends in the catch block with all
                // defaults kept.
                xDoc.Load(docFileInfo.FullName);

                if (xDoc != null)
                {
                    // The path is relative to the document, so it matches only when the root
                    // element is named model-list; any other root leaves everything at defaults.
                    XmlNode xNode = xDoc.SelectSingleNode(ModelListElement);

                    if (xNode != null)
                    {
                        //Loop throught the nodes.
                        foreach (XmlNode node in xNode.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {                               
                                // The indexer returns null when the element has no name attribute,
                                // and such entries are skipped.
                                XmlAttribute attr = node.Attributes[FieldNameAttibute];

                                // The comparison is ordinal and case-sensitive. If several entries
                                // share the name, each is applied in document order, and later
                                // values overwrite earlier ones.
                                if (attr != null && attr.Value == sModelName)
                                {
                                    XmlNodeList modelChildNodes = node.ChildNodes;

                                    if (modelChildNodes != null)
                                    {
                                        foreach (XmlNode childNode in modelChildNodes)
                                        {
                                          if (childNode.NodeType == XmlNodeType.Element)
                                            {
                                                // LocalName ignores any namespace prefix, so a
                                                // prefixed element with the same local name still
                                                // matches a case below. Unknown names are ignored.
                                                string sProp = childNode.LocalName;

                                                switch (sProp)
                                                {
                                                    //Support type - HP, SE, FMAX, SELLELOR or Other.
                                                    case SupportTypeAttribute:
                                                        // FirstChild is the element's text node. An empty
                                                        // element has no FirstChild, so reading Value
                                                        // throws. The catch then stops parsing, and the
                                                        // remaining elements of this model are not read.
                                                        switch (childNode.FirstChild.Value)
                                                        {
                                                            case "HP": supportType = SupportType.HP; break;
                                                            case "SE": supportType = SupportType.SE; break;
                                                            case "FMAX": supportType = SupportType.FMAX; break;
                                                            case "SELLELOR": supportType = SupportType.SELLELOR; break;
                                                            // Any value other than these exact, case-sensitive
                                                            // names falls back to Other.
                                                            default: supportType = SupportType.Other; break;
                                                        }
                                                        break;

                                                    case WorkFlowMaxAttribute:
                                                        // For example, text "12" gives 12. Text that is not
                                                        // an integer throws FormatException, which abandons
                                                        // the rest of the parse while keeping values already
                                                        // set.
                                                        workflow_max = Convert.ToInt32(childNode.FirstChild.Value);
                                                        break;

                                                    case Workflow_item_maxAttribute:
                                                        workflow_item_max = Convert.ToInt32(childNode.FirstChild.Value);
                                                        break;

                                                    case Workflow_itemlist_maxAttribute:
                                                        workflow_itemlist_max = Convert.ToInt32(childNode.FirstChild.Value);
                                                        break;

                                                    case HighCompPDFAttribute:
                                                        // Lower-casing accepts True or TRUE. Any text other
                                                        // than true or false leaves the flag unchanged
                                                        // rather than failing.
                                                        switch (childNode.FirstChild.Value.ToLower())
                                                        {
                                                            case "true": hiPDF = true; break;
                                                            case "false": hiPDF = false; break;
                                                        }
                                                        break;

                                                    case Workflow_itemlist_maxStringAttribute:
                                                        // The same integer parsing rules apply as for
                                                        // workflow_max, and the default is -1 when the
                                                        // element is absent.
                                                        workflow_itemlist_maxString = Convert.ToInt32(childNode.FirstChild.Value);
                                                        break;

                                                    case Workflow_pass_stringAttribute:
                                                        workflow_pass_string = Convert.ToInt32(childNode.FirstChild.Value);
                                                        break;


                                                    case DeepSleepAttribute:
                                                        // This uses the same tolerant true/false handling as
                                                        // high_comp_PDF, so unrecognised text leaves
                                                        // deepSleep at its current value.
                                                        switch (childNode.FirstChild.Value.ToLower())
                                                        {
                                                            case "true": deepSleep = true; break;
                                                            case "false": deepSleep = false; break;
                                                        }
                                                        break;


                                                    case PasswordPolicyAttribute:
                                                        switch (childNode.FirstChild.Value.ToLower())
                                                        {
                                                            // As with the other flags, only the case-insensitive
                                                            // texts true and false change the field.
                                                            case "true": passwordPolicy = true; break;
                                                            case "false": passwordPolicy = false; break;
                                                        }
                                                        break;

                                                    case HomeMenuAttribute:
                                                        switch (childNode.FirstChild.Value.ToLower())
                                                        {
                                                            // An empty home_menu element throws here like any
                                                            // other empty element, and the exception is caught
                                                            // below.
                                                            case "true": homeMenu = true; break;
                                                            case "false": homeMenu = false; break;
                                                        }
                                                        break;


                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Only a fixed message is logged, without the exception or the file path. The
                // object keeps whatever fields were set before the failure.
                logger.Error("SupportModels: SupportModels");
            }
        }
       
            #region Specfic Parsed Properties

            //*************************************************************
            // Specific Get Property setting for workflows - edit by text.
            public int Workflow_Max => workflow_max;

           /// <summary>
           /// This returns -1 unless the model entry contained a parsable workflow_item_max
           /// element.
           /// </summary>
           public int Workflow_item_max => workflow_item_max;

           /// <summary>
           /// This reflects the public supportType field, including any later change a caller makes
           /// to it.
           /// </summary>
           public SupportType Support_Type => supportType;

            //*************************************************************
            // Specific Get Property setting for workflows - list of items.
            public int Workflow_itemlist_max => workflow_itemlist_max;

            // high compression PDF
            public bool HiPDF => hiPDF;

            //*************************************************************
            // Specific Get Property setting for workflows - list of items.
            public int Workflow_itemlist_maxString => workflow_itemlist_maxString;

            //*************************************************************
            // Specific Get Property setting for workflows - list of items.
            public int Workflow_pass_string => workflow_pass_string;
           
            //*************************************************************
            // Specific Get Property setting for Support DeepSleep
            public bool Support_DeepSleep => deepSleep;

       

            //*************************************************************
            // Specific Get Property setting for Password Policy
            public bool Password_Policy => passwordPolicy;

            //*************************************************************
            // Specific Get Property setting for Home Menu
            public bool Home_Menu => homeMenu;
            #endregion
       

        
    }
}
