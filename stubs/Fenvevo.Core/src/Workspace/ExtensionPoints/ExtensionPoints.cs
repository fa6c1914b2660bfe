// Stand-in for the workbench's workspace extension points (Fenvevo.Core.Workspace.ExtensionPoints): the
// interfaces a plug-in implements so that the workspace manager migrates and clears its data.
using System.ComponentModel;

namespace Fenvevo.Core.Workspace.ExtensionPoints
{
    /// <summary>A plug-in's part of the workspace, named by its feature.</summary>
    public interface IWSFeature
    {
        string FeatureName { get; set; }
    }

    /// <summary>Brings the plug-in's data of a workspace of an older version up to date.</summary>
    public interface IWSMigration : IWSFeature
    {
        /// <param name="oldVersion">version of the workspace before the migration</param>
        /// <param name="bgwImport">reports progress between nStartProgress and nEndProgress</param>
        void MigrateWSData(string oldVersion, BackgroundWorker bgwImport, int nStartProgress, int nEndProgress);
    }

    /// <summary>Deletes the plug-in's data from the workspace.</summary>
    public interface IWSClearOut : IWSFeature
    {
        void ClearOutWSData();
    }
}
