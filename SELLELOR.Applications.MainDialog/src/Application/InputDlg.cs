using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SELLELOR.Applications.MainDialog.Application
{
    /// <summary>
    /// A one-line input dialog for adding or editing one value of a list. The caller sets the
    /// title, the label, the values already in the list and the value to edit; OK is enabled only
    /// for a value that is not empty and not already in the list.
    /// </summary>
    public partial class InputDlg : Form
    {
        public enum mode { ADD, EDIT }

        private mode dialogMode = mode.ADD;
        private List<string> inputValuesList;
        private string originalValue = string.Empty;
        private bool valueChanged = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputValues">The values already in the list</param>
        public InputDlg(List<string> inputValues)
        {
            InitializeComponent();
            inputValuesList = inputValues;
            this.textBoxValue.TextChanged += new EventHandler(textBoxValue_TextChanged);
            attachedHandlers();
        }

        /// <summary>
        /// Lets a derived dialog add or replace handlers of textBoxValue; called by the constructor.
        /// </summary>
        public virtual void attachedHandlers()
        {
        }

        public mode Mode
        {
            get { return dialogMode; }
            set { dialogMode = value; }
        }

        public string DialogTitle
        {
            set { this.Text = value; }
        }

        public string DialogLabel
        {
            set { this.labelValue.Text = value; }
        }

        public List<string> InputValuesList
        {
            set { inputValuesList = value; }
        }

        /// <summary>
        /// Setting the value also remembers it as the value being edited.
        /// </summary>
        public string InputValue
        {
            get { return this.textBoxValue.Text; }
            set
            {
                originalValue = value;
                this.textBoxValue.Text = value;
                this.buttonOk.Enabled = !value.Equals(String.Empty);
            }
        }

        /// <summary>
        /// True when the dialog was closed with OK and the value differs from the one it opened with.
        /// </summary>
        public bool ValueChanged
        {
            get { return valueChanged; }
        }

        /// <summary>
        /// An empty value, or one that is already in the list, cannot be confirmed. In EDIT mode the
        /// value being edited is not a duplicate of itself.
        /// </summary>
        protected void textBoxValue_TextChanged(object sender, EventArgs e)
        {
            string value = this.textBoxValue.Text;
            this.buttonOk.Enabled = !value.Equals(String.Empty)
                && (!inputValuesList.Contains(value) || (dialogMode == mode.EDIT && value == originalValue));
        }

        private void InputDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            valueChanged = (this.DialogResult == DialogResult.OK) && (this.textBoxValue.Text != originalValue);
        }
    }
}
