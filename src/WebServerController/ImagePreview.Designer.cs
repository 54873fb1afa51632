namespace WebServerController
{
    partial class ImagePreview
    {
        private System.ComponentModel.IContainer components = null;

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
            this.PictureSnapshot = new System.Windows.Forms.PictureBox();
            this.LabStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureSnapshot)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureSnapshot
            // 
            this.PictureSnapshot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureSnapshot.BackColor = System.Drawing.Color.Black;
            this.PictureSnapshot.Location = new System.Drawing.Point(12, 12);
            this.PictureSnapshot.Name = "PictureSnapshot";
            this.PictureSnapshot.Size = new System.Drawing.Size(800, 450);
            this.PictureSnapshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureSnapshot.TabIndex = 0;
            this.PictureSnapshot.TabStop = false;
            // 
            // LabStatus
            // 
            this.LabStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LabStatus.Location = new System.Drawing.Point(12, 470);
            this.LabStatus.Name = "LabStatus";
            this.LabStatus.Size = new System.Drawing.Size(800, 18);
            this.LabStatus.TabIndex = 1;
            // 
            // ImagePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 496);
            this.Controls.Add(this.LabStatus);
            this.Controls.Add(this.PictureSnapshot);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "ImagePreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Podgląd";
            this.Load += new System.EventHandler(this.ImagePreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureSnapshot)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox PictureSnapshot;
        private System.Windows.Forms.Label LabStatus;
    }
}
