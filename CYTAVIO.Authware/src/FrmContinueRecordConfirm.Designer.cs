namespace CYTAVIO.Authware
{
    partial class FrmContinueRecordConfirm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContinueRecordConfirm));
            this.PBCancel = new CYTAVIO.Authware.Controls.ImageButton();
            this.lblNotice = new System.Windows.Forms.Label();
            this.PBPreview = new CYTAVIO.Authware.Controls.ImageButton();
            this.PBContinueRecord = new CYTAVIO.Authware.Controls.ImageButton();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.PBClose = new CYTAVIO.Authware.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBContinueRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            this.SuspendLayout();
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
            this.PBCancel.Location = new System.Drawing.Point(25, 109);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBCancel.NormalImage")));
            this.PBCancel.Size = new System.Drawing.Size(140, 36);
            this.PBCancel.TabIndex = 15;
            this.PBCancel.TabStop = false;
            this.PBCancel.Text = "结束录制";
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotice.Location = new System.Drawing.Point(54, 61);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(245, 14);
            this.lblNotice.TabIndex = 13;
            this.lblNotice.Text = "课程视频处理完成，您是否继续录课？\r\n";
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
            this.PBPreview.Location = new System.Drawing.Point(321, 109);
            this.PBPreview.Name = "PBPreview";
            this.PBPreview.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBPreview.NormalImage")));
            this.PBPreview.Size = new System.Drawing.Size(140, 36);
            this.PBPreview.TabIndex = 11;
            this.PBPreview.TabStop = false;
            this.PBPreview.Text = "预览视频";
            // 
            // PBContinueRecord
            // 
            this.PBContinueRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBContinueRecord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBContinueRecord.DisableImage = null;
            this.PBContinueRecord.DownImage = ((System.Drawing.Image)(resources.GetObject("PBContinueRecord.DownImage")));
            this.PBContinueRecord.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBContinueRecord.ForeColor = System.Drawing.Color.White;
            this.PBContinueRecord.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBContinueRecord.HoverImage")));
            this.PBContinueRecord.Location = new System.Drawing.Point(173, 109);
            this.PBContinueRecord.Name = "PBContinueRecord";
            this.PBContinueRecord.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBContinueRecord.NormalImage")));
            this.PBContinueRecord.Size = new System.Drawing.Size(140, 36);
            this.PBContinueRecord.TabIndex = 28;
            this.PBContinueRecord.TabStop = false;
            this.PBContinueRecord.Text = "继续录课";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(12, 12);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(30, 30);
            this.pictureBox4.TabIndex = 29;
            this.pictureBox4.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PBClose.DisableImage = null;
            this.PBClose.DownImage = ((System.Drawing.Image)(resources.GetObject("PBClose.DownImage")));
            this.PBClose.HoverImage = ((System.Drawing.Image)(resources.GetObject("PBClose.HoverImage")));
            this.PBClose.Location = new System.Drawing.Point(448, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("PBClose.NormalImage")));
            this.PBClose.Size = new System.Drawing.Size(26, 26);
            this.PBClose.TabIndex = 35;
            this.PBClose.TabStop = false;
            // 
            // FrmContinueRecordConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 191);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBContinueRecord);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.PBPreview);
            this.Name = "FrmContinueRecordConfirm";
            this.Text = "FrmContinueRecordConfirm";
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBContinueRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CYTAVIO.Authware.Controls.ImageButton PBCancel;
        private System.Windows.Forms.Label lblNotice;
        private CYTAVIO.Authware.Controls.ImageButton PBContinueRecord;
        private CYTAVIO.Authware.Controls.ImageButton PBPreview;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Controls.ImageButton PBClose;
    }
}
