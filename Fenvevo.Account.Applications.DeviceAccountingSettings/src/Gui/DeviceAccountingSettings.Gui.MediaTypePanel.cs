/*
 * A numbered row with two drop-down lists, paper size and media type, which the media type section
 * stacks one per counter. Each selection change is re-raised with the row's 1-based number so a
 * single handler in the owner can tell the rows apart. A paper size of NONE or OTHER, in any
 * letter case, disables the media type list.
 */
using System;
using System.Windows.Forms;

namespace Fenvevo.Account.Applications.DeviceAccountingSettings.Gui
{
    public partial class MediaTypePanel : UserControl
    {
        public delegate void MediaTypeChangedEventHandler(int id, object sender, EventArgs e);
        public delegate void PaperSizeChangedEventHandler(int id, object sender, EventArgs e);

        public event MediaTypeChangedEventHandler MediaTypeChanged;
        public event PaperSizeChangedEventHandler PaperSizeChanged;

        #region actuals

        private const string none = "NONE";
        private const string other = "OTHER";

        private int counterIndex = -1;
        #endregion

        public MediaTypePanel(int count)
        {
            InitializeComponent();
            label1.Text = count.ToString();
            // Stored as given; the owning section numbers rows from 1 and uses this number minus
            // one as the list index.
            counterIndex = count;
        }

        public int ConterIndex
        {
            get
            {
                return counterIndex;
            }
        }

        /// <summary>
        /// Must match the Name set on the combo box in InitializeComponent, because the owner finds
        /// it with Controls.Find by this string.
        /// </summary>
        public static string PaperSizeControlName
        {
            get { return "cbPaperSize"; }
        }

        public static string MediaTypeControlName
        {
            get { return "cbMediaType"; }
        }

       
        #region handlers

        private void cbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PaperSizeChanged != null)
            {
                PaperSizeChanged(counterIndex, sender, e);
            }
            // Runs after the owner is notified, so the media type list is enabled or disabled from
            // the new selection.
            UpdateControls();
        }

        private void cbMediaType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MediaTypeChanged != null)
            {
                MediaTypeChanged(counterIndex, sender, e);
            }
        }

        #endregion

        #region private methods

        private void UpdateControls()
        {
            string paperSize = MediaTypeSection.GetSelectedItemAsString(cbPaperSize);
            if (paperSize != null)
            {
                paperSize = paperSize.ToUpper();
            }
            cbMediaType.Enabled = paperSize != none && paperSize != other;
        }
        #endregion
    }
}
