// Stand-in for the workbench's workspace plug-in interfaces (Fenvevo.Core.Workspace): a plug-in's data is
// written to and read from an exported workspace folder, and the plug-in hears when a workspace is
// loaded or unloaded.
namespace Fenvevo.Core.Workspace
{
    public interface IWSImportExport
    {
        /// <summary>Writes the plug-in's data into exportDir; the properties name the files and their version.</summary>
        ICSharpCode.Core.Properties GetExportData(string exportDir);

        /// <summary>Reads the plug-in's data that GetExportData wrote, from importDir.</summary>
        void ProcessImportData(ICSharpCode.Core.Properties wsData, string importDir);
    }

    public interface IWSLoadUnload
    {
        void OnLoaded();

        void OnUnload();
    }
}
