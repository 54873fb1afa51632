namespace WebServerController
{
	partial class DiagWindow
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox InputDevGroup;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker FilterDateFrom;
		private System.Windows.Forms.DateTimePicker FilterDateTo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox DevEventType;
		private System.Windows.Forms.DataGridView DataGridViewStatus;
		private System.Windows.Forms.Button ButtonFilter;
		private System.Windows.Forms.DataGridViewTextBoxColumn DevStatusTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn DevStatusType;
		private System.Windows.Forms.DataGridViewTextBoxColumn DevStatusName;
		private System.Windows.Forms.DataGridViewTextBoxColumn DevStatusMessage;
		private System.Windows.Forms.ComboBox InputDevId;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button ButtonRefreshStatus;

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">wartość true, jeżeli zarządzane zasoby powinny zostać zlikwidowane; w przeciwnym wypadku wartość false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta formularzy Windows

		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagWindow));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.InputDevGroup = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.FilterDateFrom = new System.Windows.Forms.DateTimePicker();
			this.FilterDateTo = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.DataGridViewStatus = new System.Windows.Forms.DataGridView();
			this.DevStatusTime = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
			this.DevStatusType = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
			this.DevStatusName = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
			this.DevStatusMessage = ((System.Windows.Forms.DataGridViewTextBoxColumn)(new System.Windows.Forms.DataGridViewTextBoxColumn()));
			this.label5 = new System.Windows.Forms.Label();
			this.DevEventType = new System.Windows.Forms.ComboBox();
			this.ButtonFilter = new System.Windows.Forms.Button();
			this.InputDevId = new System.Windows.Forms.ComboBox();
			this.ButtonRefreshStatus = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Urządzenie:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(32, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Obiekt:";
			// 
			// InputDevGroup
			// 
			this.InputDevGroup.FormattingEnabled = true;
			this.InputDevGroup.Location = new System.Drawing.Point(81, 42);
			this.InputDevGroup.Name = "InputDevGroup";
			this.InputDevGroup.Size = new System.Drawing.Size(231, 21);
			this.InputDevGroup.TabIndex = 3;
			this.InputDevGroup.SelectionChangeCommitted += new System.EventHandler(this.InputDevGroup_SelectionChangeCommitted);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(696, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Od:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(696, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "Do:";
			// 
			// FilterDateFrom
			// 
			this.FilterDateFrom.Checked = false;
			this.FilterDateFrom.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.FilterDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.FilterDateFrom.Location = new System.Drawing.Point(726, 15);
			this.FilterDateFrom.Name = "FilterDateFrom";
			this.FilterDateFrom.ShowCheckBox = true;
			this.FilterDateFrom.Size = new System.Drawing.Size(170, 20);
			this.FilterDateFrom.TabIndex = 6;
			// 
			// FilterDateTo
			// 
			this.FilterDateTo.Checked = false;
			this.FilterDateTo.CustomFormat = "dd.MM.yyyy HH:mm:ss";
			this.FilterDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.FilterDateTo.Location = new System.Drawing.Point(726, 41);
			this.FilterDateTo.Name = "FilterDateTo";
			this.FilterDateTo.ShowCheckBox = true;
			this.FilterDateTo.Size = new System.Drawing.Size(170, 20);
			this.FilterDateTo.TabIndex = 7;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.DataGridViewStatus);
			this.groupBox1.Location = new System.Drawing.Point(13, 84);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(983, 545);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Zdarzenia diagnostyczne z urządzeń";
			// 
			// DataGridViewStatus
			// 
			this.DataGridViewStatus.AllowUserToAddRows = false;
			this.DataGridViewStatus.AllowUserToDeleteRows = false;
			this.DataGridViewStatus.AllowUserToResizeRows = false;
			this.DataGridViewStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DataGridViewStatus.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.DataGridViewStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridViewStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevStatusTime,
            this.DevStatusType,
            this.DevStatusName,
            this.DevStatusMessage});
			this.DataGridViewStatus.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.DataGridViewStatus.Location = new System.Drawing.Point(7, 20);
			this.DataGridViewStatus.MultiSelect = false;
			this.DataGridViewStatus.Name = "DataGridViewStatus";
			this.DataGridViewStatus.ReadOnly = true;
			this.DataGridViewStatus.RowHeadersVisible = false;
			this.DataGridViewStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DataGridViewStatus.ShowEditingIcon = false;
			this.DataGridViewStatus.Size = new System.Drawing.Size(970, 519);
			this.DataGridViewStatus.TabIndex = 0;
			// 
			// DevStatusTime
			// 
			this.DevStatusTime.HeaderText = "Czas Zdarzenia";
			this.DevStatusTime.Name = "DevStatusTime";
			this.DevStatusTime.ReadOnly = true;
			// 
			// DevStatusType
			// 
			this.DevStatusType.HeaderText = "Typ Zdarzenia";
			this.DevStatusType.Name = "DevStatusType";
			this.DevStatusType.ReadOnly = true;
			// 
			// DevStatusName
			// 
			this.DevStatusName.HeaderText = "Nazwa Urządzenia";
			this.DevStatusName.Name = "DevStatusName";
			this.DevStatusName.ReadOnly = true;
			// 
			// DevStatusMessage
			// 
			this.DevStatusMessage.HeaderText = "Opis Zdarzenia Systemowego";
			this.DevStatusMessage.Name = "DevStatusMessage";
			this.DevStatusMessage.ReadOnly = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(341, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(76, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Typ zdarzenia:";
			// 
			// DevEventType
			// 
			this.DevEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DevEventType.FormattingEnabled = true;
			this.DevEventType.Location = new System.Drawing.Point(425, 15);
			this.DevEventType.Name = "DevEventType";
			this.DevEventType.Size = new System.Drawing.Size(186, 21);
			this.DevEventType.TabIndex = 10;
			// 
			// ButtonFilter
			// 
			this.ButtonFilter.Location = new System.Drawing.Point(902, 15);
			this.ButtonFilter.Name = "ButtonFilter";
			this.ButtonFilter.Size = new System.Drawing.Size(94, 30);
			this.ButtonFilter.TabIndex = 11;
			this.ButtonFilter.Text = "Filtruj Wyniki";
			this.ButtonFilter.UseVisualStyleBackColor = true;
			this.ButtonFilter.Click += new System.EventHandler(this.ButtonFilter_Click);
			// 
			// InputDevId
			// 
			this.InputDevId.FormattingEnabled = true;
			this.InputDevId.Location = new System.Drawing.Point(81, 15);
			this.InputDevId.Name = "InputDevId";
			this.InputDevId.Size = new System.Drawing.Size(231, 21);
			this.InputDevId.TabIndex = 12;
			this.InputDevId.SelectionChangeCommitted += new System.EventHandler(this.InputDevId_SelectionChangeCommitted);
			// 
			// ButtonRefreshStatus
			// 
			this.ButtonRefreshStatus.Location = new System.Drawing.Point(903, 51);
			this.ButtonRefreshStatus.Name = "ButtonRefreshStatus";
			this.ButtonRefreshStatus.Size = new System.Drawing.Size(93, 30);
			this.ButtonRefreshStatus.TabIndex = 13;
			this.ButtonRefreshStatus.Text = "Odśwież";
			this.ButtonRefreshStatus.UseVisualStyleBackColor = true;
			this.ButtonRefreshStatus.Click += new System.EventHandler(this.ButtonRefreshStatus_Click);
			// 
			// DiagWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 641);
			this.Controls.Add(this.ButtonRefreshStatus);
			this.Controls.Add(this.InputDevId);
			this.Controls.Add(this.ButtonFilter);
			this.Controls.Add(this.DevEventType);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.FilterDateTo);
			this.Controls.Add(this.FilterDateFrom);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.InputDevGroup);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DiagWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Okno Diagnostyki";
			this.Load += new System.EventHandler(this.DiagWindow_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataGridViewStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
