/*
 * An enum with two values that tells adding a folder apart from editing one.
 */
using System.Windows.Forms;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    public enum FolderDialogMode { AddFolder, EditFolder }
}
