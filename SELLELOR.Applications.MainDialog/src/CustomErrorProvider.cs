using System.ComponentModel;
using System.Windows.Forms;

namespace SELLELOR.Applications.MainDialog
{
    /// <summary>
    /// The error provider of the settings dialogs. The dialogs replace their designer-created
    /// provider with this one and set ContainerControl, RightToLeft and BlinkStyle on it themselves.
    /// </summary>
    public class CustomErrorProvider : ErrorProvider
    {
        public CustomErrorProvider(IContainer container)
            : base(container)
        {
        }
    }
}
