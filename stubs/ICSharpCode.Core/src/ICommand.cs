// Stand-in for ICSharpCode.Core.ICommand: what a menu or toolbar codon's class runs when clicked.
namespace ICSharpCode.Core
{
    public interface ICommand
    {
        void Run();
    }
}
