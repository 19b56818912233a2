/*
 * Shows a modal confirmation dialog with a message and an optional checkbox. The constructor is
 * private, so the dialog can only be opened through the static Show overloads. Show builds the
 * form, hides or labels the checkbox, subscribes the caller's callback, shows the form modally and
 * disposes it afterwards. The OK button, the Enter and Space keys, the Cancel and close buttons
 * and the Escape key each end the dialog with OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    public partial class FrmConfirm : FormBase
    {
        public delegate void GetCheckValue(Boolean value);
        /// <summary>
        /// Called with the checkbox state when the OK button is clicked; it may be left without
        /// subscribers.
        /// </summary>
        private event GetCheckValue GetCheckBoxValue;

        private FrmConfirm()
        {
            this.InitializeComponent();
            this.Paint += new PaintEventHandler(this.PaintBorder);
            this.PBClose.Click += new EventHandler(this.FormCancel);
            this.PBCancel.Click += new EventHandler(this.FormCancel);
            this.PBOK.Click += new EventHandler(this.FormOK);
            KeyUp += delegate(object o, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;
                    case Keys.Return:
                    case Keys.Space:
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    default:
                        break;
                }
            };
        }
        private void FormOK(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it once this handler returns, so the
            // callback still reads the checkbox before it goes.
            DialogResult = DialogResult.OK;
            if (GetCheckBoxValue != null)
            {
                GetCheckBoxValue(cbInfo.Checked);
            }
        }
        private void FormCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        public static DialogResult Show(String message)
        {
            // An empty check text hides the checkbox, and a null callback adds no subscriber.
            return Show(message, String.Empty,null);
        }
        public static DialogResult Show(String message,String checkMessage, GetCheckValue func)
        {
            FrmConfirm frmConfirm = new FrmConfirm();
            if (checkMessage.Length == 0)
                frmConfirm.cbInfo.Visible = false;                
            else
                frmConfirm.cbInfo.Text = checkMessage;

            frmConfirm.lblNotice.Text = message;
            frmConfirm.GetCheckBoxValue += func;
            frmConfirm.TopMost = true;
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // disposed here after the result is taken.
            DialogResult result = frmConfirm.ShowDialog();
            frmConfirm.Dispose();
            return result;
        }
    }
}
