using CYTAVIO.Authware.Controls;
namespace CYTAVIO.Authware
{
    partial class FrmRecordConfirm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecordConfirm));
            this.lblNotice = new System.Windows.Forms.Label();
            this.PBOK = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBCancel = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBPreview = new CYTAVIO.Authware.Controls.ImageButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.PBClose = new CYTAVIO.Authware.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(96, 60);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(233, 12);
            this.lblNotice.TabIndex = 13;
            this.lblNotice.Text = "恭喜您，课程已录制成功！是否需要保存？\r\n";
            // 
            // PBOK
            // 
            this.PBOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBOK.DisableImage = null;
            this.PBOK.DownImage = ((System.Drawing.Image)(resources.GetObject("PBOK.DownImage")));
            this.PBOK.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBOK.ForeColor = System.Drawing.Color.White;
            this.PBOK.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBOK.HoverImage")));
            this.PBOK.Location = new System.Drawing.Point(168, 107);
            this.PBOK.Name = "PBOK";
            this.PBOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBOK.NormalImage")));
            this.PBOK.Size = new System.Drawing.Size(140, 36);
            this.PBOK.TabIndex = 31;
            this.PBOK.TabStop = false;
            this.PBOK.Text = "保   存";
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBCancel.DisableImage = null;
            this.PBCancel.DownImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.DownImage")));
            this.PBCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBCancel.ForeColor = System.Drawing.Color.White;
            this.PBCancel.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.HoverImage")));
            this.PBCancel.Location = new System.Drawing.Point(20, 107);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.NormalImage")));
            this.PBCancel.Size = new System.Drawing.Size(140, 36);
            this.PBCancel.TabIndex = 30;
            this.PBCancel.TabStop = false;
            this.PBCancel.Text = "取   消";
            // 
            // PBPreview
            // 
            this.PBPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBPreview.DisableImage = null;
            this.PBPreview.DownImage = ((System.Drawing.Image)(resources.GetObject("PBPreview.DownImage")));
            this.PBPreview.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBPreview.ForeColor = System.Drawing.Color.White;
            this.PBPreview.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBPreview.HoverImage")));
            this.PBPreview.Location = new System.Drawing.Point(316, 107);
            this.PBPreview.Name = "PBPreview";
            this.PBPreview.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBPreview.NormalImage")));
            this.PBPreview.Size = new System.Drawing.Size(140, 36);
            this.PBPreview.TabIndex = 29;
            this.PBPreview.TabStop = false;
            this.PBPreview.Text = "预览视频";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(12, 12);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(30, 30);
            this.pictureBox4.TabIndex = 33;
            this.pictureBox4.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBClose.DisableImage = null;
            this.PBClose.DownImage = ((System.Drawing.Image)(resources.GetObject("PBClose.DownImage")));
            this.PBClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBClose.HoverImage")));
            this.PBClose.Location = new System.Drawing.Point(438, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBClose.NormalImage")));
            this.PBClose.Size = new System.Drawing.Size(26, 26);
            this.PBClose.TabIndex = 35;
            this.PBClose.TabStop = false;
            // 
            // FrmRecordConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 166);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBPreview);
            this.Controls.Add(this.lblNotice);
            this.Name = "FrmRecordConfirm";
            this.Text = "FrmRecordConfirm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
