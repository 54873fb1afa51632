namespace WebServerController
{
    partial class DeviceAdd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdd));
            this.RadioDevAuto = new System.Windows.Forms.RadioButton();
            this.RadioDevManual = new System.Windows.Forms.RadioButton();
            this.InputDevHTTPType = new System.Windows.Forms.ComboBox();
            this.LabType = new System.Windows.Forms.Label();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.CheckFWUpdate = new System.Windows.Forms.CheckBox();
            this.InputDevDesc = new System.Windows.Forms.RichTextBox();
            this.InputDevPass = new System.Windows.Forms.TextBox();
            this.InputDevUser = new System.Windows.Forms.TextBox();
            this.InputDevRTSP = new System.Windows.Forms.NumericUpDown();
            this.InputDevHTTPS = new System.Windows.Forms.NumericUpDown();
            this.InputDevIP = new System.Windows.Forms.TextBox();
            this.InputDevGroup = new System.Windows.Forms.ComboBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.LabObject = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.CheckStatus = new System.Windows.Forms.CheckBox();
            this.LabDesc = new System.Windows.Forms.Label();
            this.LabPass = new System.Windows.Forms.Label();
            this.LabUser = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LabIpAddress = new System.Windows.Forms.Label();
            this.InputDevType = new System.Windows.Forms.ComboBox();
            this.LabModel = new System.Windows.Forms.Label();
            this.InputDevName = new System.Windows.Forms.TextBox();
            this.LabNazwa = new System.Windows.Forms.Label();
            this.LabMac = new System.Windows.Forms.Label();
            this.InputDevMac = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.InputDevRTSP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputDevHTTPS)).BeginInit();
            this.SuspendLayout();
            // 
            // RadioDevAuto
            // 
            this.RadioDevAuto.AutoSize = true;
            this.RadioDevAuto.Location = new System.Drawing.Point(77, 12);
            this.RadioDevAuto.Name = "RadioDevAuto";
            this.RadioDevAuto.Size = new System.Drawing.Size(94, 17);
            this.RadioDevAuto.TabIndex = 0;
            this.RadioDevAuto.TabStop = true;
            this.RadioDevAuto.Text = "Automatycznie";
            this.RadioDevAuto.UseVisualStyleBackColor = true;
            this.RadioDevAuto.CheckedChanged += new System.EventHandler(this.RadioDevAuto_CheckedChanged);
            // 
            // RadioDevManual
            // 
            this.RadioDevManual.AutoSize = true;
            this.RadioDevManual.Location = new System.Drawing.Point(210, 12);
            this.RadioDevManual.Name = "RadioDevManual";
            this.RadioDevManual.Size = new System.Drawing.Size(64, 17);
            this.RadioDevManual.TabIndex = 1;
            this.RadioDevManual.TabStop = true;
            this.RadioDevManual.Text = "Ręcznie";
            this.RadioDevManual.UseVisualStyleBackColor = true;
            this.RadioDevManual.CheckedChanged += new System.EventHandler(this.RadioDevManual_CheckedChanged);
            // 
            // InputDevHTTPType
            // 
            this.InputDevHTTPType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputDevHTTPType.FormattingEnabled = true;
            this.InputDevHTTPType.Items.AddRange(new object[] {
            "HTTPS",
            "HTTP"});
            this.InputDevHTTPType.Location = new System.Drawing.Point(309, 120);
            this.InputDevHTTPType.Name = "InputDevHTTPType";
            this.InputDevHTTPType.Size = new System.Drawing.Size(68, 21);
            this.InputDevHTTPType.TabIndex = 23;
            // 
            // LabType
            // 
            this.LabType.AutoSize = true;
            this.LabType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabType.Location = new System.Drawing.Point(271, 124);
            this.LabType.Name = "LabType";
            this.LabType.Size = new System.Drawing.Size(32, 13);
            this.LabType.TabIndex = 38;
            this.LabType.Text = "Typ:";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(309, 355);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(76, 30);
            this.ButtonCancel.TabIndex = 37;
            this.ButtonCancel.Text = "Anuluj";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // CheckFWUpdate
            // 
            this.CheckFWUpdate.AutoSize = true;
            this.CheckFWUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.CheckFWUpdate.Location = new System.Drawing.Point(77, 324);
            this.CheckFWUpdate.Name = "CheckFWUpdate";
            this.CheckFWUpdate.Size = new System.Drawing.Size(184, 17);
            this.CheckFWUpdate.TabIndex = 35;
            this.CheckFWUpdate.Text = "Automatycznie aktualizuj firmware";
            this.CheckFWUpdate.UseVisualStyleBackColor = true;
            // 
            // InputDevDesc
            // 
            this.InputDevDesc.Location = new System.Drawing.Point(77, 199);
            this.InputDevDesc.MaxLength = 512;
            this.InputDevDesc.Name = "InputDevDesc";
            this.InputDevDesc.Size = new System.Drawing.Size(301, 96);
            this.InputDevDesc.TabIndex = 32;
            this.InputDevDesc.Text = "";
            // 
            // InputDevPass
            // 
            this.InputDevPass.Location = new System.Drawing.Point(254, 173);
            this.InputDevPass.Name = "InputDevPass";
            this.InputDevPass.PasswordChar = '*';
            this.InputDevPass.Size = new System.Drawing.Size(124, 20);
            this.InputDevPass.TabIndex = 30;
            // 
            // InputDevUser
            // 
            this.InputDevUser.Location = new System.Drawing.Point(77, 173);
            this.InputDevUser.Name = "InputDevUser";
            this.InputDevUser.Size = new System.Drawing.Size(111, 20);
            this.InputDevUser.TabIndex = 28;
            this.InputDevUser.Text = "ADMIN";
            // 
            // InputDevRTSP
            // 
            this.InputDevRTSP.Location = new System.Drawing.Point(253, 147);
            this.InputDevRTSP.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.InputDevRTSP.Name = "InputDevRTSP";
            this.InputDevRTSP.Size = new System.Drawing.Size(124, 20);
            this.InputDevRTSP.TabIndex = 26;
            this.InputDevRTSP.Value = new decimal(new int[] {
            5554,
            0,
            0,
            0});
            // 
            // InputDevHTTPS
            // 
            this.InputDevHTTPS.Location = new System.Drawing.Point(77, 147);
            this.InputDevHTTPS.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.InputDevHTTPS.Name = "InputDevHTTPS";
            this.InputDevHTTPS.Size = new System.Drawing.Size(111, 20);
            this.InputDevHTTPS.TabIndex = 25;
            this.InputDevHTTPS.Value = new decimal(new int[] {
            8443,
            0,
            0,
            0});
            // 
            // InputDevIP
            // 
            this.InputDevIP.Location = new System.Drawing.Point(77, 121);
            this.InputDevIP.Name = "InputDevIP";
            this.InputDevIP.Size = new System.Drawing.Size(168, 20);
            this.InputDevIP.TabIndex = 21;
            // 
            // InputDevGroup
            // 
            this.InputDevGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.InputDevGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.InputDevGroup.FormattingEnabled = true;
            this.InputDevGroup.Location = new System.Drawing.Point(77, 67);
            this.InputDevGroup.Name = "InputDevGroup";
            this.InputDevGroup.Size = new System.Drawing.Size(300, 21);
            this.InputDevGroup.TabIndex = 19;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Location = new System.Drawing.Point(210, 355);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(93, 30);
            this.ButtonAdd.TabIndex = 36;
            this.ButtonAdd.Text = "Zapisz";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // LabObject
            // 
            this.LabObject.AutoSize = true;
            this.LabObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabObject.Location = new System.Drawing.Point(13, 70);
            this.LabObject.Name = "LabObject";
            this.LabObject.Size = new System.Drawing.Size(48, 13);
            this.LabObject.TabIndex = 33;
            this.LabObject.Text = "Obiekt:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(204, 149);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "RTSP:";
            // 
            // CheckStatus
            // 
            this.CheckStatus.AutoSize = true;
            this.CheckStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.CheckStatus.Location = new System.Drawing.Point(77, 301);
            this.CheckStatus.Name = "CheckStatus";
            this.CheckStatus.Size = new System.Drawing.Size(168, 17);
            this.CheckStatus.TabIndex = 34;
            this.CheckStatus.Text = "Automatycznie sprawdzaj stan";
            this.CheckStatus.UseVisualStyleBackColor = true;
            // 
            // LabDesc
            // 
            this.LabDesc.AutoSize = true;
            this.LabDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabDesc.Location = new System.Drawing.Point(12, 202);
            this.LabDesc.Name = "LabDesc";
            this.LabDesc.Size = new System.Drawing.Size(36, 13);
            this.LabDesc.TabIndex = 29;
            this.LabDesc.Text = "Opis:";
            // 
            // LabPass
            // 
            this.LabPass.AutoSize = true;
            this.LabPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabPass.Location = new System.Drawing.Point(203, 176);
            this.LabPass.Name = "LabPass";
            this.LabPass.Size = new System.Drawing.Size(45, 13);
            this.LabPass.TabIndex = 27;
            this.LabPass.Text = "Hasło:";
            // 
            // LabUser
            // 
            this.LabUser.AutoSize = true;
            this.LabUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabUser.Location = new System.Drawing.Point(12, 176);
            this.LabUser.Name = "LabUser";
            this.LabUser.Size = new System.Drawing.Size(47, 13);
            this.LabUser.TabIndex = 24;
            this.LabUser.Text = "Użytk.:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "HTTP/S:";
            // 
            // LabIpAddress
            // 
            this.LabIpAddress.AutoSize = true;
            this.LabIpAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabIpAddress.Location = new System.Drawing.Point(12, 124);
            this.LabIpAddress.Name = "LabIpAddress";
            this.LabIpAddress.Size = new System.Drawing.Size(59, 13);
            this.LabIpAddress.TabIndex = 20;
            this.LabIpAddress.Text = "Adres IP:";
            // 
            // InputDevType
            // 
            this.InputDevType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputDevType.FormattingEnabled = true;
            this.InputDevType.Items.AddRange(new object[] {
            "ZN-AIBOX16",
            "ZN-AIBOX8",
            "ZN-AIBOX4",
            "ZNP-[PIXELPRO]"});
            this.InputDevType.Location = new System.Drawing.Point(77, 94);
            this.InputDevType.Name = "InputDevType";
            this.InputDevType.Size = new System.Drawing.Size(107, 21);
            this.InputDevType.TabIndex = 18;
            // 
            // LabModel
            // 
            this.LabModel.AutoSize = true;
            this.LabModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabModel.Location = new System.Drawing.Point(12, 97);
            this.LabModel.Name = "LabModel";
            this.LabModel.Size = new System.Drawing.Size(45, 13);
            this.LabModel.TabIndex = 17;
            this.LabModel.Text = "Model:";
            // 
            // InputDevName
            // 
            this.InputDevName.Location = new System.Drawing.Point(77, 41);
            this.InputDevName.Name = "InputDevName";
            this.InputDevName.Size = new System.Drawing.Size(300, 20);
            this.InputDevName.TabIndex = 16;
            // 
            // LabNazwa
            // 
            this.LabNazwa.AutoSize = true;
            this.LabNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabNazwa.Location = new System.Drawing.Point(12, 44);
            this.LabNazwa.Name = "LabNazwa";
            this.LabNazwa.Size = new System.Drawing.Size(49, 13);
            this.LabNazwa.TabIndex = 15;
            this.LabNazwa.Text = "Nazwa:";
            // 
            // LabMac
            // 
            this.LabMac.AutoSize = true;
            this.LabMac.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabMac.Location = new System.Drawing.Point(190, 97);
            this.LabMac.Name = "LabMac";
            this.LabMac.Size = new System.Drawing.Size(37, 13);
            this.LabMac.TabIndex = 39;
            this.LabMac.Text = "MAC:";
            // 
            // InputDevMac
            // 
            this.InputDevMac.Location = new System.Drawing.Point(233, 94);
            this.InputDevMac.Name = "InputDevMac";
            this.InputDevMac.Size = new System.Drawing.Size(144, 20);
            this.InputDevMac.TabIndex = 40;
            // 
            // DeviceAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 397);
            this.Controls.Add(this.InputDevMac);
            this.Controls.Add(this.LabMac);
            this.Controls.Add(this.InputDevHTTPType);
            this.Controls.Add(this.LabType);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.CheckFWUpdate);
            this.Controls.Add(this.InputDevDesc);
            this.Controls.Add(this.InputDevPass);
            this.Controls.Add(this.InputDevUser);
            this.Controls.Add(this.InputDevRTSP);
            this.Controls.Add(this.InputDevHTTPS);
            this.Controls.Add(this.InputDevIP);
            this.Controls.Add(this.InputDevGroup);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.LabObject);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.CheckStatus);
            this.Controls.Add(this.LabDesc);
            this.Controls.Add(this.LabPass);
            this.Controls.Add(this.LabUser);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.LabIpAddress);
            this.Controls.Add(this.InputDevType);
            this.Controls.Add(this.LabModel);
            this.Controls.Add(this.InputDevName);
            this.Controls.Add(this.LabNazwa);
            this.Controls.Add(this.RadioDevManual);
            this.Controls.Add(this.RadioDevAuto);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(413, 436);
            this.MinimumSize = new System.Drawing.Size(413, 436);
            this.Name = "DeviceAdd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dodawanie Urządzenia";
            this.Load += new System.EventHandler(this.DeviceAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.InputDevRTSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputDevHTTPS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton RadioDevAuto;
        private System.Windows.Forms.RadioButton RadioDevManual;
        private System.Windows.Forms.ComboBox InputDevHTTPType;
        private System.Windows.Forms.Label LabType;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.CheckBox CheckFWUpdate;
        private System.Windows.Forms.RichTextBox InputDevDesc;
        private System.Windows.Forms.TextBox InputDevPass;
        private System.Windows.Forms.TextBox InputDevUser;
        private System.Windows.Forms.NumericUpDown InputDevRTSP;
        private System.Windows.Forms.NumericUpDown InputDevHTTPS;
        private System.Windows.Forms.TextBox InputDevIP;
        private System.Windows.Forms.ComboBox InputDevGroup;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Label LabObject;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox CheckStatus;
        private System.Windows.Forms.Label LabDesc;
        private System.Windows.Forms.Label LabPass;
        private System.Windows.Forms.Label LabUser;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LabIpAddress;
        private System.Windows.Forms.ComboBox InputDevType;
        private System.Windows.Forms.Label LabModel;
        private System.Windows.Forms.TextBox InputDevName;
        private System.Windows.Forms.Label LabNazwa;
        private System.Windows.Forms.Label LabMac;
        private System.Windows.Forms.TextBox InputDevMac;
    }
}
