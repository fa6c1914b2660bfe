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

    internal sealed class HelpCommand : AbstractKMMenuCommand
    {
        public override void Run()
        {
            WorkbenchForm.Instance.ShowHelp();
        }
    }
}
