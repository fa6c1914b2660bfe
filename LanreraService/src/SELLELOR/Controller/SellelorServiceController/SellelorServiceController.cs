/*
 * Declares a class with no fields or methods; its only member is an empty constructor.
 */
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;
namespace SELLELOR.Controller.SellelorServiceController
{
    public class SellelorServiceController
    {
        public SellelorServiceController()
        {
        }
    }
}
