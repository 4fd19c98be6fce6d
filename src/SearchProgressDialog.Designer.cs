namespace IpAddressSettingTool
{
    partial class SearchProgressDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Lbl_Status;
        private System.Windows.Forms.Label Lbl_Progress;
        private System.Windows.Forms.ProgressBar ProgressBar_Search;
        private System.Windows.Forms.Label Lbl_DetectedCount;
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
            this.ProgressBar_Search = new System.Windows.Forms.ProgressBar();
            this.Lbl_DetectedCount = new System.Windows.Forms.Label();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Lbl_Status
            // 
            this.Lbl_Status.AutoEllipsis = true;
            this.Lbl_Status.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lbl_Status.Location = new System.Drawing.Point(20, 20);
            this.Lbl_Status.Name = "Lbl_Status";
            this.Lbl_Status.Size = new System.Drawing.Size(275, 24);
            this.Lbl_Status.TabIndex = 0;
            this.Lbl_Status.Text = "検索を開始しています...";
            this.Lbl_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Progress
            // 
            this.Lbl_Progress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Lbl_Progress.Location = new System.Drawing.Point(295, 20);
            this.Lbl_Progress.Name = "Lbl_Progress";
            this.Lbl_Progress.Size = new System.Drawing.Size(100, 24);
            this.Lbl_Progress.TabIndex = 1;
            this.Lbl_Progress.Text = "（0 / 254）";
            this.Lbl_Progress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProgressBar_Search
            // 
            this.ProgressBar_Search.Location = new System.Drawing.Point(23, 54);
            this.ProgressBar_Search.Maximum = 254;
            this.ProgressBar_Search.Name = "ProgressBar_Search";
            this.ProgressBar_Search.Size = new System.Drawing.Size(372, 25);
            this.ProgressBar_Search.Step = 1;
            this.ProgressBar_Search.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBar_Search.TabIndex = 2;
            // 
            // Lbl_DetectedCount
            // 
            this.Lbl_DetectedCount.AutoSize = true;
            this.Lbl_DetectedCount.Location = new System.Drawing.Point(21, 93);
            this.Lbl_DetectedCount.Name = "Lbl_DetectedCount";
            this.Lbl_DetectedCount.Size = new System.Drawing.Size(49, 12);
            this.Lbl_DetectedCount.TabIndex = 3;
            this.Lbl_DetectedCount.Text = "検出：0台";
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(320, 89);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.Btn_Cancel.TabIndex = 4;
            this.Btn_Cancel.Text = "キャンセル";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // SearchProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(418, 130);
            this.ControlBox = false;
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Lbl_DetectedCount);
            this.Controls.Add(this.ProgressBar_Search);
            this.Controls.Add(this.Lbl_Progress);
            this.Controls.Add(this.Lbl_Status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索中";
            this.Shown += new System.EventHandler(this.SearchProgressDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
