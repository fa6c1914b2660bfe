using System;
using System.Windows.Forms;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
    /// <summary>
    /// Child dialog of the main dialog to enable users to enter the program
    /// start up path manually up to 260 characters long.
    /// </summary>
    class UserDefinedDlg : SELLELOR.Applications.MainDialog.Application.InputDlg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UserDefinedDlg ) );
            this.SuspendLayout();
            // 
            // textBoxValue
            // 
            resources.ApplyResources( this.textBoxValue, "textBoxValue" );
            // 
            // UserDefinedDlg
            // 
            resources.ApplyResources( this, "$this" );
            this.Name = "UserDefinedDlg";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userDefinedValues">Previous user defined program startup path entries</param>
        public UserDefinedDlg( System.Collections.Generic.List<System.String> userDefinedValues )
            : base( userDefinedValues )
        {
        }

        /// <summary>
        /// Adding user defined event handlers.
        /// </summary>
        public override void attachedHandlers()
        {
            this.textBoxValue.TextChanged -= new System.EventHandler( base.textBoxValue_TextChanged ); // Removing default textBoxValue_TextChanged event handler
            this.textBoxValue.TextChanged += new System.EventHandler( textBoxValue_TextChanged ); // Adding new event handler

            this.textBoxValue.MaxLength = 260;
        }

        /// <summary>
        /// Disabling OK button if the textbox is empty, otherwise making it active.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event arguments</param>
        private void textBoxValue_TextChanged( object sender, EventArgs e )
        {
            this.buttonOk.Enabled = !this.textBoxValue.Text.Equals( System.String.Empty ) ? true : false;
        }

        #endregion
    }
}
