using System;
using System.Windows.Forms;

namespace SELLELOR.Applications.DistributionSettings.GUI
{
	/// <summary>
	/// Child dialog of the main dialog to enable users to enter the create-backup
	/// file name manually between 1 up to 16 characters long.
	/// </summary>
	class FileNameDlg : SELLELOR.Applications.MainDialog.Application.InputDlg
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileNameDlg));
            this.SuspendLayout();
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            // 
            // FileNameDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FileNameDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filenames">Previous user-defined names</param>
        public FileNameDlg( System.Collections.Generic.List<System.String> filenames )
            : base( filenames )
        {
        }

        /// <summary>
        /// Adding user defined event handlers.
        /// </summary>
        public override void attachedHandlers()
        {
            this.textBoxValue.TextChanged += new System.EventHandler( textBoxValue_TextChanged );
            this.textBoxValue.MaxLength = 16;
        }

        /// <summary>
        /// Not allowing slash, quotes, angle brackets or pipe and providing the cursor where it was located.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event arguments</param>
        private void textBoxValue_TextChanged( object sender, EventArgs e )
        {
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex( @"[/\""<>|]+" );

            for ( int index = 0; index < ( ( TextBox )sender ).TextLength; index++ )
            {
                if ( re.IsMatch( ( ( TextBox )sender ).Text[ index ].ToString() ) )
                {
                    ( ( TextBox )sender ).Text = ( ( TextBox )sender ).Text.Remove( index, 1 );
                    ( ( TextBox )sender ).SelectionStart = index;
                }
            }
        }
		#endregion
	}
}
