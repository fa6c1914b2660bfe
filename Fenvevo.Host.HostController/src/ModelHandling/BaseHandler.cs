/*
 * Loads, on first use, an XML file found beside the running assembly, using the relative name each
 * subclass sets in its constructor. Later calls to Init keep the loaded document and reload
 * nothing.
 */
using System.IO;
using System.Reflection;
using System.Xml;

namespace Fenvevo.Host.HostController.ModelHandling
{
    /// <summary>
    /// 模型识别信息处理器的基类
    /// </summary>
    internal class BaseHandler
    {
        /// <summary>
        /// Subclasses must set this before Init, because Init builds the path from it.
        /// </summary>
        protected string HANDLER_FILENAME = string.Empty;

        protected XmlDocument document;

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Init()
        {
            //初始化处理器，主要作用是处理信息文件
            if (document == null)
            {
                #region 加载文件
                
                string executablePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                FileInfo executableFile = new FileInfo( executablePath );
                
                FileInfo handlerFile = new FileInfo( executableFile.Directory.FullName + "\\" + HANDLER_FILENAME );
                if ( ! handlerFile.Exists )
                {
                    // A missing file raises an exception, so Init returns true whenever it
                    // returns.
                    throw new FileNotFoundException( "exc_user_file_not_found", handlerFile.FullName );
                }
                document = new XmlDocument();
                // Without a resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                document.XmlResolver = null;
                document.Load( handlerFile.FullName );

                #endregion

                return true;
            }
            else
            {
                return true;
            }
        }

        protected void ThrowNotInitedException(BaseHandler handler)
        {
        }
    } 
}
