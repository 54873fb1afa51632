namespace WebServerController
{
    partial class WidnowLogin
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
            this.LabUser = new System.Windows.Forms.Label();
            this.InputUserName = new System.Windows.Forms.TextBox();
            this.LabPass = new System.Windows.Forms.Label();
            this.InputPassword = new System.Windows.Forms.TextBox();
            this.ButtonLogin = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabUser
            // 
            this.LabUser.AutoSize = true;
            this.LabUser.Location = new System.Drawing.Point(12, 18);
            this.LabUser.Name = "LabUser";
            this.LabUser.Size = new System.Drawing.Size(65, 13);
            this.LabUser.TabIndex = 0;
            this.LabUser.Text = "Użytkownik:";
            // 
            // InputUserName
            // 
            this.InputUserName.Location = new System.Drawing.Point(90, 15);
            this.InputUserName.Name = "InputUserName";
            this.InputUserName.Size = new System.Drawing.Size(170, 20);
            this.InputUserName.TabIndex = 1;
            // 
            // LabPass
            // 
            this.LabPass.AutoSize = true;
            this.LabPass.Location = new System.Drawing.Point(12, 50);
            this.LabPass.Name = "LabPass";
            this.LabPass.Size = new System.Drawing.Size(39, 13);
            this.LabPass.TabIndex = 2;
            this.LabPass.Text = "Hasło:";
            // 
            // InputPassword
            // 
            this.InputPassword.Location = new System.Drawing.Point(90, 47);
            this.InputPassword.Name = "InputPassword";
            this.InputPassword.PasswordChar = '*';
            this.InputPassword.Size = new System.Drawing.Size(170, 20);
            this.InputPassword.TabIndex = 3;
            // 
            // ButtonLogin
            // 
            this.ButtonLogin.Location = new System.Drawing.Point(90, 82);
            this.ButtonLogin.Name = "ButtonLogin";
            this.ButtonLogin.Size = new System.Drawing.Size(82, 28);
            this.ButtonLogin.TabIndex = 4;
            this.ButtonLogin.Text = "Zaloguj";
            this.ButtonLogin.UseVisualStyleBackColor = true;
            this.ButtonLogin.Click += new System.EventHandler(this.ButtonLogin_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(178, 82);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(82, 28);
            this.ButtonCancel.TabIndex = 5;
            this.ButtonCancel.Text = "Anuluj";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // WidnowLogin
            // 
            this.AcceptButton = this.ButtonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(276, 124);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonLogin);
            this.Controls.Add(this.InputPassword);
            this.Controls.Add(this.LabPass);
            this.Controls.Add(this.InputUserName);
            this.Controls.Add(this.LabUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WidnowLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logowanie";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabUser;
        public System.Windows.Forms.TextBox InputUserName;
        private System.Windows.Forms.Label LabPass;
        private System.Windows.Forms.TextBox InputPassword;
        private System.Windows.Forms.Button ButtonLogin;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
