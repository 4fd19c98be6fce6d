namespace IpAddressSettingTool
{
    partial class WriteProgressDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Lbl_Status;
        private System.Windows.Forms.Label Lbl_Progress;
        private System.Windows.Forms.ProgressBar ProgressBar_Write;
        private System.Windows.Forms.Label Lbl_ResultCount;
        private System.Windows.Forms.Button Btn_Cancel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.Lbl_Status = new System.Windows.Forms.Label();
            this.Lbl_Progress = new System.Windows.Forms.Label();
            this.ProgressBar_Write = new System.Windows.Forms.ProgressBar();
            this.Lbl_ResultCount = new System.Windows.Forms.Label();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Status
            // 
            this.Lbl_Status.AutoEllipsis = true;
            this.Lbl_Status.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lbl_Status.Location = new System.Drawing.Point(20, 20);
            this.Lbl_Status.Name = "Lbl_Status";
            this.Lbl_Status.Size = new System.Drawing.Size(355, 24);
            this.Lbl_Status.TabIndex = 0;
            this.Lbl_Status.Text = "書き込みを開始しています...";
            this.Lbl_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Progress
            // 
            this.Lbl_Progress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lbl_Progress.Location = new System.Drawing.Point(375, 20);
            this.Lbl_Progress.Name = "Lbl_Progress";
            this.Lbl_Progress.Size = new System.Drawing.Size(100, 24);
            this.Lbl_Progress.TabIndex = 1;
            this.Lbl_Progress.Text = "（0 / 0）";
            this.Lbl_Progress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProgressBar_Write
            // 
            this.ProgressBar_Write.Location = new System.Drawing.Point(23, 54);
            this.ProgressBar_Write.Name = "ProgressBar_Write";
            this.ProgressBar_Write.Size = new System.Drawing.Size(452, 25);
            this.ProgressBar_Write.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBar_Write.TabIndex = 2;
            // 
            // Lbl_ResultCount
            // 
            this.Lbl_ResultCount.AutoSize = true;
            this.Lbl_ResultCount.Location = new System.Drawing.Point(21, 96);
            this.Lbl_ResultCount.Name = "Lbl_ResultCount";
            this.Lbl_ResultCount.Size = new System.Drawing.Size(94, 12);
            this.Lbl_ResultCount.TabIndex = 3;
            this.Lbl_ResultCount.Text = "成功：0台　失敗：0台";
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(400, 89);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.Btn_Cancel.TabIndex = 4;
            this.Btn_Cancel.Text = "キャンセル";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // WriteProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(498, 130);
            this.ControlBox = false;
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Lbl_ResultCount);
            this.Controls.Add(this.ProgressBar_Write);
            this.Controls.Add(this.Lbl_Progress);
            this.Controls.Add(this.Lbl_Status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "書き込み中";
            this.Shown += new System.EventHandler(this.WriteProgressDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
