// Stand-in for the workbench's view contracts (Fenvevo.Core.Workbench.IManagerView,
// DefaultManagerView, QuickView): a manager view shows its content in the workbench and is filtered
// by the quick view the user selects.
namespace Fenvevo.Core.Workbench
{
    using System.Windows.Forms;
    using ICSharpCode.Core;

    public interface IManagerView
    {
        /// <summary>The id of the view's codon in the add-in file.</summary>
        string ViewId { get; set; }

        string ViewName { get; set; }

        Control ContentView { get; set; }

        /// <summary>Shows the items of the quick view; null shows all.</summary>
        void Select(Properties quickViewProperties);
    }

    public abstract class DefaultManagerView : IManagerView
    {
        public string ViewId { get; set; }

        public string ViewName { get; set; }

        public virtual Control ContentView { get; set; }

        public virtual void Select(Properties quickViewProperties)
        {
        }
    }

    public class QuickView
    {
        public QuickView(string viewName, Properties properties, IManagerView managerView)
        {
            ViewName = viewName;
            Properties = properties;
            ManagerView = managerView;
        }

        public string ViewName { get; set; }

        public Properties Properties { get; private set; }

        public IManagerView ManagerView { get; private set; }
    }
}
