/*
 * Shows the logo image in a borderless top-most window sized to the image and placed by the
 * caller. The window does not take focus when shown.
 */
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录课时显示在屏幕上的标志，位置由Top/Left指定
    /// </summary>
    public class FormLogo : FormBase
    {
        public FormLogo()
        {
            Image logo = Resources.Logo;
            BackgroundImage = logo;
            ClientSize = logo.Size;
            // Manual keeps the Top and Left values set by the caller.
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Name = "FormLogo";
            Text = "FormLogo";
        }

        /// <summary>
        /// 显示时不夺取录课窗口的焦点
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
