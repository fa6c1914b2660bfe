/*
 * Defines a WPF user control for showing access point settings, whose constructor only loads the
 * control's markup-defined content, so layout and bindings live outside this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Jalrovik.CSharp.Common.Views {
    //=========================================================================================
    /// <summary>
    /// Window displays access point settings.
    /// </summary>
    //-----------------------------------------------------------------------------------------
    public partial class AccessPointSettingsView : UserControl {

        //-------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        //-------------------------------------------------------------------------------------
        public AccessPointSettingsView() {
            // Builds the declared visual tree, so any setup added later must come after this call.
            InitializeComponent();
        }
    }
}
