/*
 * A PictureBox used as a button. It swaps between normal, hover, pressed and disabled images as
 * the mouse and enabled state change, draws its Text centered over the image, and can set the
 * owning form's DialogResult on click. Every state change updates the flags first and then calls
 * ShowImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Controls
{
    /// <summary>
    /// 图片按钮：按鼠标状态与是否可用显示不同的图片，并在图片上绘制文字
    /// </summary>
    public class ImageButton : PictureBox
    {
        private Image _normalImage;
        private Image _hoverImage;
        private Image _downImage;
        private Image _disableImage;
        private bool _isHover;
        private bool _isDown;

        public ImageButton()
        {
            SizeMode = PictureBoxSizeMode.StretchImage;
        }

        public Image NormalImage
        {
            get { return _normalImage; }
            set { _normalImage = value; ShowImage(); }
        }

        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; ShowImage(); }
        }

        public Image DownImage
        {
            get { return _downImage; }
            set { _downImage = value; ShowImage(); }
        }

        public Image DisableImage
        {
            get { return _disableImage; }
            set { _disableImage = value; ShowImage(); }
        }

        /// <summary>
        /// 不为None时，单击按钮使所在窗体返回此结果
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// 显示当前状态的图片，没有该状态的图片时显示正常图片
        /// </summary>
        private void ShowImage()
        {
            // Priority is disabled, then pressed, then hover. For example, a pressed button with
            // no pressed image shows the normal image, not the hover one.
            Image image = !Enabled ? _disableImage : _isDown ? _downImage : _isHover ? _hoverImage : null;
            Image = image ?? _normalImage;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ShowImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _isHover = true;
            ShowImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isHover = false;
            // Leaving also clears the pressed state, so dragging out while the button is held
            // restores the normal image.
            _isDown = false;
            ShowImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed image; other buttons clear it.
            _isDown = e.Button == MouseButtons.Left;
            ShowImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _isDown = false;
            ShowImage();
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && DialogResult != DialogResult.None)
            {
                // Setting a modal form's DialogResult closes it; this happens before the Click
                // handlers run in base.OnClick.
                form.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The caption is painted in OnPaint, so a text change forces a repaint.
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The image is drawn first, so the text sits on top of it.
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
