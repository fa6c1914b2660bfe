// Stand-in for the workbench's command bases (Fenvevo.Core.Workbench.AbstractKMMenuCommand,
// AbstractKMToolCommand) and its own menu commands: a plug-in's command class runs when its menu
// item or toolbar button (named in the add-in file) is clicked.
namespace Fenvevo.Core.Workbench
{
    using ICSharpCode.Core;

    public abstract class AbstractKMMenuCommand : ICommand
    {
        public abstract void Run();
    }

    public abstract class AbstractKMToolCommand : ICommand
    {
        public abstract void Run();
    }

    internal sealed class ExitCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.Close();
        }
    }

    /// <summary>A manual quick view (type 2) of the active view's selection.</summary>
    internal sealed class AddManualQuickViewCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.AddQuickView(2);
        }
    }

    /// <summary>A dynamic quick view (type 1) of what the active view shows.</summary>
    internal sealed class AddDynamicQuickViewCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.AddQuickView(1);
        }
    }

    internal sealed class DeleteQuickViewCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.DeleteQuickView();
        }
    }

    internal sealed class HelpCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.ShowHelp();
        }
    }
}
