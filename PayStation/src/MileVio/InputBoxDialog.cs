using System;
using System.Windows.Forms;

namespace MileVio
{
    /// <summary>
    /// A prompt with one text box, used by frmPayStation.InputBox. InputResponse is the text typed
    /// when OK is pressed, and "" when the box is cancelled or closed.
    /// </summary>
    public partial class InputBoxDialog : Form
    {
        private string strInputResponse = "";

        public InputBoxDialog()
        {
            InitializeComponent();
        }

        public string FormPrompt
        {
            get { return lblPrompt.Text; }
            set { lblPrompt.Text = value; }
        }

        public string FormCaption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string DefaultValue
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }

        public string InputResponse
        {
            get { return strInputResponse; }
        }

        private void InputBoxDialog_Shown(object sender, EventArgs e)
        {
            txtInput.Focus();
            txtInput.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strInputResponse = txtInput.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            strInputResponse = "";
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
