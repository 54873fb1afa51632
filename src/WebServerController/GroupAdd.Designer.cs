namespace WebServerController
{
    partial class GroupAdd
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
            this.LabName = new System.Windows.Forms.Label();
            this.InputGroupName = new System.Windows.Forms.TextBox();
            this.LabAddress = new System.Windows.Forms.Label();
            this.InputGroupAddress = new System.Windows.Forms.RichTextBox();
            this.LabDesc = new System.Windows.Forms.Label();
            this.InputGroupDesc = new System.Windows.Forms.RichTextBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabName
            // 
            this.LabName.AutoSize = true;
            this.LabName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabName.Location = new System.Drawing.Point(12, 15);
            this.LabName.Name = "LabName";
            this.LabName.Size = new System.Drawing.Size(49, 13);
            this.LabName.TabIndex = 0;
            this.LabName.Text = "Nazwa:";
            // 
            // InputGroupName
            // 
            this.InputGroupName.Location = new System.Drawing.Point(77, 12);
            this.InputGroupName.MaxLength = 128;
            this.InputGroupName.Name = "InputGroupName";
            this.InputGroupName.Size = new System.Drawing.Size(300, 20);
            this.InputGroupName.TabIndex = 1;
            // 
            // LabAddress
            // 
            this.LabAddress.AutoSize = true;
            this.LabAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabAddress.Location = new System.Drawing.Point(12, 44);
            this.LabAddress.Name = "LabAddress";
            this.LabAddress.Size = new System.Drawing.Size(43, 13);
            this.LabAddress.TabIndex = 2;
            this.LabAddress.Text = "Adres:";
            // 
            // InputGroupAddress
            // 
            this.InputGroupAddress.Location = new System.Drawing.Point(77, 41);
            this.InputGroupAddress.MaxLength = 512;
            this.InputGroupAddress.Name = "InputGroupAddress";
            this.InputGroupAddress.Size = new System.Drawing.Size(300, 60);
            this.InputGroupAddress.TabIndex = 3;
            this.InputGroupAddress.Text = "";
            // 
            // LabDesc
            // 
            this.LabDesc.AutoSize = true;
            this.LabDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabDesc.Location = new System.Drawing.Point(12, 113);
            this.LabDesc.Name = "LabDesc";
            this.LabDesc.Size = new System.Drawing.Size(37, 13);
            this.LabDesc.TabIndex = 4;
            this.LabDesc.Text = "Opis:";
            // 
            // InputGroupDesc
            // 
            this.InputGroupDesc.Location = new System.Drawing.Point(77, 110);
            this.InputGroupDesc.MaxLength = 512;
            this.InputGroupDesc.Name = "InputGroupDesc";
            this.InputGroupDesc.Size = new System.Drawing.Size(300, 96);
            this.InputGroupDesc.TabIndex = 5;
            this.InputGroupDesc.Text = "";
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Location = new System.Drawing.Point(219, 218);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(76, 30);
            this.ButtonAdd.TabIndex = 6;
            this.ButtonAdd.Text = "Zapisz";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(301, 218);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(76, 30);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = "Anuluj";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // GroupAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(390, 260);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.InputGroupDesc);
            this.Controls.Add(this.LabDesc);
            this.Controls.Add(this.InputGroupAddress);
            this.Controls.Add(this.LabAddress);
            this.Controls.Add(this.InputGroupName);
            this.Controls.Add(this.LabName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dodawanie Obiektu";
            this.Load += new System.EventHandler(this.GroupAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabName;
        private System.Windows.Forms.TextBox InputGroupName;
        private System.Windows.Forms.Label LabAddress;
        private System.Windows.Forms.RichTextBox InputGroupAddress;
        private System.Windows.Forms.Label LabDesc;
        private System.Windows.Forms.RichTextBox InputGroupDesc;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonCancel;
    }
}
