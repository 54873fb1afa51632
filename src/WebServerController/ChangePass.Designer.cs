namespace WebServerController
{
    partial class ChangePass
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
            this.LabPass = new System.Windows.Forms.Label();
            this.InputPass = new System.Windows.Forms.TextBox();
            this.LabRePass = new System.Windows.Forms.Label();
            this.InputRePass = new System.Windows.Forms.TextBox();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabPass
            // 
            this.LabPass.AutoSize = true;
            this.LabPass.Location = new System.Drawing.Point(12, 18);
            this.LabPass.Name = "LabPass";
            this.LabPass.Size = new System.Drawing.Size(69, 13);
            this.LabPass.TabIndex = 0;
            this.LabPass.Text = "Nowe hasło:";
            // 
            // InputPass
            // 
            this.InputPass.Location = new System.Drawing.Point(110, 15);
            this.InputPass.Name = "InputPass";
            this.InputPass.PasswordChar = '*';
            this.InputPass.Size = new System.Drawing.Size(160, 20);
            this.InputPass.TabIndex = 1;
            // 
            // LabRePass
            // 
            this.LabRePass.AutoSize = true;
            this.LabRePass.Location = new System.Drawing.Point(12, 50);
            this.LabRePass.Name = "LabRePass";
            this.LabRePass.Size = new System.Drawing.Size(84, 13);
            this.LabRePass.TabIndex = 2;
            this.LabRePass.Text = "Powtórz hasło:";
            // 
            // InputRePass
            // 
            this.InputRePass.Location = new System.Drawing.Point(110, 47);
            this.InputRePass.Name = "InputRePass";
            this.InputRePass.PasswordChar = '*';
            this.InputRePass.Size = new System.Drawing.Size(160, 20);
            this.InputRePass.TabIndex = 3;
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(110, 82);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(77, 28);
            this.ButtonSave.TabIndex = 4;
            this.ButtonSave.Text = "Zmień";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(193, 82);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(77, 28);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "Anuluj";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ChangePass
            // 
            this.AcceptButton = this.ButtonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(286, 124);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.InputRePass);
            this.Controls.Add(this.LabRePass);
            this.Controls.Add(this.InputPass);
            this.Controls.Add(this.LabPass);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zmiana Hasła Urządzenia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabPass;
        public System.Windows.Forms.TextBox InputPass;
        private System.Windows.Forms.Label LabRePass;
        private System.Windows.Forms.TextBox InputRePass;
        private System.Windows.Forms.Button ButtonSave;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
