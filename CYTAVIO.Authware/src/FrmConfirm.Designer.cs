namespace CYTAVIO.Authware
{
    partial class FrmConfirm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfirm));
            this.PBOK = new CYTAVIO.Authware.Controls.ImageButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblNotice = new System.Windows.Forms.Label();
            this.cbInfo = new System.Windows.Forms.CheckBox();
            this.PBCancel = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBClose = new CYTAVIO.Authware.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            this.SuspendLayout();
            // 
            // PBOK
            // 
            this.PBOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBOK.DownImage = ((System.Drawing.Image)(resources.GetObject("PBOK.DownImage")));
            this.PBOK.ForeColor = System.Drawing.Color.White;
            this.PBOK.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBOK.HoverImage")));
            this.PBOK.Location = new System.Drawing.Point(59, 147);
            this.PBOK.Name = "PBOK";
            this.PBOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBOK.NormalImage")));
            this.PBOK.Size = new System.Drawing.Size(140, 36);
            this.PBOK.TabIndex = 4;
            this.PBOK.TabStop = false;
            this.PBOK.Text = "确   定";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(14, 14);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(30, 30);
            this.pictureBox4.TabIndex = 6;
            this.pictureBox4.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(65, 57);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(84, 14);
            this.lblNotice.TabIndex = 7;
            this.lblNotice.Text = "[lblNotice]";
            // 
            // cbInfo
            // 
            this.cbInfo.Location = new System.Drawing.Point(96, 103);
            this.cbInfo.Name = "cbInfo";
            this.cbInfo.Size = new System.Drawing.Size(292, 20);
            this.cbInfo.TabIndex = 8;
            this.cbInfo.Text = "[cbInfo]";
            this.cbInfo.UseVisualStyleBackColor = true;
            // 
            // PBCancel
            // 
            this.PBCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBCancel.DownImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.DownImage")));
            this.PBCancel.ForeColor = System.Drawing.Color.White;
            this.PBCancel.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.HoverImage")));
            this.PBCancel.Location = new System.Drawing.Point(248, 147);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.NormalImage")));
            this.PBCancel.Size = new System.Drawing.Size(140, 36);
            this.PBCancel.TabIndex = 9;
            this.PBCancel.TabStop = false;
            this.PBCancel.Text = "取   消";
            // 
            // PBClose
            // 
            this.PBClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBClose.DownImage = ((System.Drawing.Image)(resources.GetObject("PBClose.DownImage")));
            this.PBClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBClose.HoverImage")));
            this.PBClose.Location = new System.Drawing.Point(429, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBClose.NormalImage")));
            this.PBClose.Size = new System.Drawing.Size(26, 26);
            this.PBClose.TabIndex = 35;
            this.PBClose.TabStop = false;
            // 
            // FrmConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 205);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.cbInfo);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBOK);
            this.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Name = "FrmConfirm";
            this.ShowInTaskbar = true;
            this.Text = "FrmConfirm";
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.ImageButton PBOK;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.CheckBox cbInfo;
        private Controls.ImageButton PBCancel;
        private Controls.ImageButton PBClose;
    }
}
