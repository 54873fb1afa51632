namespace WebServerController
{
    partial class WndDisplay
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndDisplay));
            this.StatusFooter = new System.Windows.Forms.StatusStrip();
            this.StatusDevices = new System.Windows.Forms.ToolStripStatusLabel();
            this.DeviceTreeView = new System.Windows.Forms.TreeView();
            this.TabsCtrlLogs = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.DataGridViewLogs = new System.Windows.Forms.DataGridView();
            this.LogId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.DataGridViewEvents = new System.Windows.Forms.DataGridView();
            this.EventId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventCh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventRuleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventActions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventFR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventLPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventVideoTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.BtnSelReboot = new System.Windows.Forms.Button();
            this.BtnChangePassword = new System.Windows.Forms.Button();
            this.BtnSelUpgrade = new System.Windows.Forms.Button();
            this.BtnSelDisarm = new System.Windows.Forms.Button();
            this.BtnSelArm = new System.Windows.Forms.Button();
            this.ChkAllDevices = new System.Windows.Forms.CheckBox();
            this.DataGridViewDevices = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DevArmed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevFW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VideoPanel = new System.Windows.Forms.Panel();
            this.PictureVideoLive = new System.Windows.Forms.PictureBox();
            this.BtnDevArming = new System.Windows.Forms.Button();
            this.BtnDevWWW = new System.Windows.Forms.Button();
            this.TabCtrlDevInfo = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.StatusDeviceResponse = new System.Windows.Forms.Label();
            this.TextDeviceGroup = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TextDeviceName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TextDevModel = new System.Windows.Forms.TextBox();
            this.TextDevFW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TextDevUptime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TextDevCH = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TextDevMAC = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.TextGroupAddress = new System.Windows.Forms.RichTextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.TextGroupDesc = new System.Windows.Forms.RichTextBox();
            this.TextDeviceDesc = new System.Windows.Forms.RichTextBox();
            this.ButtonDevRestart = new System.Windows.Forms.Button();
            this.ButtonDevUpdate = new System.Windows.Forms.Button();
            this.ButtonDevChangePass = new System.Windows.Forms.Button();
            this.ChkShowHuman = new System.Windows.Forms.CheckBox();
            this.ChkShowVehicle = new System.Windows.Forms.CheckBox();
            this.BtnPreview = new System.Windows.Forms.Button();
            this.StatusFooter.SuspendLayout();
            this.TabsCtrlLogs.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewLogs)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewEvents)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewDevices)).BeginInit();
            this.VideoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureVideoLive)).BeginInit();
            this.TabCtrlDevInfo.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusFooter
            // 
            this.StatusFooter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusDevices});
            this.StatusFooter.Location = new System.Drawing.Point(0, 619);
            this.StatusFooter.Name = "StatusFooter";
            this.StatusFooter.Size = new System.Drawing.Size(1008, 22);
            this.StatusFooter.TabIndex = 1;
            this.StatusFooter.Text = "statusStrip1";
            // 
            // StatusDevices
            // 
            this.StatusDevices.Name = "StatusDevices";
            this.StatusDevices.Size = new System.Drawing.Size(67, 17);
            this.StatusDevices.Text = "Urządzeń: 0";
            // 
            // DeviceTreeView
            // 
            this.DeviceTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.DeviceTreeView.FullRowSelect = true;
            this.DeviceTreeView.HideSelection = false;
            this.DeviceTreeView.Location = new System.Drawing.Point(12, 12);
            this.DeviceTreeView.Name = "DeviceTreeView";
            this.DeviceTreeView.Size = new System.Drawing.Size(412, 327);
            this.DeviceTreeView.TabIndex = 2;
            // 
            // TabsCtrlLogs
            // 
            this.TabsCtrlLogs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabsCtrlLogs.Controls.Add(this.tabPage1);
            this.TabsCtrlLogs.Controls.Add(this.tabPage2);
            this.TabsCtrlLogs.Controls.Add(this.tabPage6);
            this.TabsCtrlLogs.Location = new System.Drawing.Point(12, 345);
            this.TabsCtrlLogs.Name = "TabsCtrlLogs";
            this.TabsCtrlLogs.SelectedIndex = 0;
            this.TabsCtrlLogs.Size = new System.Drawing.Size(604, 271);
            this.TabsCtrlLogs.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.DataGridViewLogs);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(596, 245);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Logi systemowe urządzenia";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // DataGridViewLogs
            // 
            this.DataGridViewLogs.AllowUserToAddRows = false;
            this.DataGridViewLogs.AllowUserToDeleteRows = false;
            this.DataGridViewLogs.AllowUserToResizeRows = false;
            this.DataGridViewLogs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridViewLogs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGridViewLogs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogId,
            this.LogTime,
            this.LogType,
            this.LogUser,
            this.LogIp,
            this.LogParam});
            this.DataGridViewLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewLogs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridViewLogs.Location = new System.Drawing.Point(3, 3);
            this.DataGridViewLogs.Margin = new System.Windows.Forms.Padding(0);
            this.DataGridViewLogs.MultiSelect = false;
            this.DataGridViewLogs.Name = "DataGridViewLogs";
            this.DataGridViewLogs.ReadOnly = true;
            this.DataGridViewLogs.RowHeadersVisible = false;
            this.DataGridViewLogs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DataGridViewLogs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewLogs.ShowEditingIcon = false;
            this.DataGridViewLogs.Size = new System.Drawing.Size(590, 239);
            this.DataGridViewLogs.TabIndex = 1;
            // 
            // LogId
            // 
            this.LogId.FillWeight = 40F;
            this.LogId.HeaderText = "ID";
            this.LogId.MinimumWidth = 40;
            this.LogId.Name = "LogId";
            this.LogId.ReadOnly = true;
            // 
            // LogTime
            // 
            this.LogTime.FillWeight = 61.13464F;
            this.LogTime.HeaderText = "Czas";
            this.LogTime.Name = "LogTime";
            this.LogTime.ReadOnly = true;
            // 
            // LogType
            // 
            this.LogType.FillWeight = 61.13464F;
            this.LogType.HeaderText = "Opis Zdarzenia";
            this.LogType.Name = "LogType";
            this.LogType.ReadOnly = true;
            // 
            // LogUser
            // 
            this.LogUser.FillWeight = 61.13464F;
            this.LogUser.HeaderText = "Użytkownik";
            this.LogUser.Name = "LogUser";
            this.LogUser.ReadOnly = true;
            // 
            // LogIp
            // 
            this.LogIp.FillWeight = 61.13464F;
            this.LogIp.HeaderText = "Adres IP";
            this.LogIp.Name = "LogIp";
            this.LogIp.ReadOnly = true;
            // 
            // LogParam
            // 
            this.LogParam.FillWeight = 61.13464F;
            this.LogParam.HeaderText = "Dodatkowe";
            this.LogParam.Name = "LogParam";
            this.LogParam.ReadOnly = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.DataGridViewEvents);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(596, 245);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Logi zdarzeń urządzenia";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // DataGridViewEvents
            // 
            this.DataGridViewEvents.AllowUserToAddRows = false;
            this.DataGridViewEvents.AllowUserToDeleteRows = false;
            this.DataGridViewEvents.AllowUserToResizeRows = false;
            this.DataGridViewEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EventId,
            this.EventTime,
            this.EventCh,
            this.EventTitle,
            this.EventClass,
            this.EventName,
            this.EventRuleName,
            this.EventActions,
            this.EventFR,
            this.EventLPR,
            this.EventVideoTime});
            this.DataGridViewEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewEvents.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DataGridViewEvents.Location = new System.Drawing.Point(3, 3);
            this.DataGridViewEvents.MultiSelect = false;
            this.DataGridViewEvents.Name = "DataGridViewEvents";
            this.DataGridViewEvents.RowHeadersVisible = false;
            this.DataGridViewEvents.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DataGridViewEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewEvents.ShowEditingIcon = false;
            this.DataGridViewEvents.Size = new System.Drawing.Size(590, 239);
            this.DataGridViewEvents.TabIndex = 1;
            this.DataGridViewEvents.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewEvents_CellClick);
            // 
            // EventId
            // 
            this.EventId.HeaderText = "Id";
            this.EventId.Name = "EventId";
            this.EventId.ReadOnly = true;
            // 
            // EventTime
            // 
            this.EventTime.HeaderText = "Czas";
            this.EventTime.Name = "EventTime";
            this.EventTime.ReadOnly = true;
            // 
            // EventCh
            // 
            this.EventCh.HeaderText = "Kanał";
            this.EventCh.Name = "EventCh";
            this.EventCh.ReadOnly = true;
            // 
            // EventTitle
            // 
            this.EventTitle.HeaderText = "Zdarzenie";
            this.EventTitle.Name = "EventTitle";
            this.EventTitle.ReadOnly = true;
            // 
            // EventClass
            // 
            this.EventClass.HeaderText = "Klasyfikator";
            this.EventClass.Name = "EventClass";
            this.EventClass.ReadOnly = true;
            // 
            // EventName
            // 
            this.EventName.HeaderText = "Nazwa Zdarzenia";
            this.EventName.Name = "EventName";
            this.EventName.ReadOnly = true;
            // 
            // EventRuleName
            // 
            this.EventRuleName.HeaderText = "Nazwa Reguły";
            this.EventRuleName.Name = "EventRuleName";
            this.EventRuleName.ReadOnly = true;
            // 
            // EventActions
            // 
            this.EventActions.HeaderText = "Akcje";
            this.EventActions.Name = "EventActions";
            this.EventActions.ReadOnly = true;
            // 
            // EventFR
            // 
            this.EventFR.HeaderText = "Parametry FR";
            this.EventFR.Name = "EventFR";
            this.EventFR.ReadOnly = true;
            // 
            // EventLPR
            // 
            this.EventLPR.HeaderText = "Parametry LPR";
            this.EventLPR.Name = "EventLPR";
            this.EventLPR.ReadOnly = true;
            // 
            // EventVideoTime
            // 
            this.EventVideoTime.HeaderText = "Czas Wideo";
            this.EventVideoTime.Name = "EventVideoTime";
            this.EventVideoTime.ReadOnly = true;
            this.EventVideoTime.Visible = false;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.BtnSelReboot);
            this.tabPage6.Controls.Add(this.BtnChangePassword);
            this.tabPage6.Controls.Add(this.BtnSelUpgrade);
            this.tabPage6.Controls.Add(this.BtnSelDisarm);
            this.tabPage6.Controls.Add(this.BtnSelArm);
            this.tabPage6.Controls.Add(this.ChkAllDevices);
            this.tabPage6.Controls.Add(this.DataGridViewDevices);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(596, 245);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Status Urządzeń";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // BtnSelReboot
            // 
            this.BtnSelReboot.Location = new System.Drawing.Point(300, 6);
            this.BtnSelReboot.Name = "BtnSelReboot";
            this.BtnSelReboot.Size = new System.Drawing.Size(57, 23);
            this.BtnSelReboot.TabIndex = 9;
            this.BtnSelReboot.Text = "Restartuj";
            this.BtnSelReboot.UseVisualStyleBackColor = true;
            this.BtnSelReboot.Click += new System.EventHandler(this.BtnSelReboot_Click);
            // 
            // BtnChangePassword
            // 
            this.BtnChangePassword.Location = new System.Drawing.Point(217, 6);
            this.BtnChangePassword.Name = "BtnChangePassword";
            this.BtnChangePassword.Size = new System.Drawing.Size(77, 23);
            this.BtnChangePassword.TabIndex = 8;
            this.BtnChangePassword.Text = "Zmień Hasło";
            this.BtnChangePassword.UseVisualStyleBackColor = true;
            this.BtnChangePassword.Click += new System.EventHandler(this.BtnChangePassword_Click);
            // 
            // BtnSelUpgrade
            // 
            this.BtnSelUpgrade.Location = new System.Drawing.Point(151, 6);
            this.BtnSelUpgrade.Name = "BtnSelUpgrade";
            this.BtnSelUpgrade.Size = new System.Drawing.Size(60, 23);
            this.BtnSelUpgrade.TabIndex = 7;
            this.BtnSelUpgrade.Text = "Aktualizuj";
            this.BtnSelUpgrade.UseVisualStyleBackColor = true;
            this.BtnSelUpgrade.Click += new System.EventHandler(this.BtnSelUpgrade_Click);
            // 
            // BtnSelDisarm
            // 
            this.BtnSelDisarm.Location = new System.Drawing.Point(93, 6);
            this.BtnSelDisarm.Name = "BtnSelDisarm";
            this.BtnSelDisarm.Size = new System.Drawing.Size(52, 23);
            this.BtnSelDisarm.TabIndex = 6;
            this.BtnSelDisarm.Text = "Rozbrój";
            this.BtnSelDisarm.UseVisualStyleBackColor = true;
            this.BtnSelDisarm.Click += new System.EventHandler(this.BtnSelDisarm_Click);
            // 
            // BtnSelArm
            // 
            this.BtnSelArm.Location = new System.Drawing.Point(42, 6);
            this.BtnSelArm.Name = "BtnSelArm";
            this.BtnSelArm.Size = new System.Drawing.Size(45, 23);
            this.BtnSelArm.TabIndex = 5;
            this.BtnSelArm.Text = "Uzbrój";
            this.BtnSelArm.UseVisualStyleBackColor = true;
            this.BtnSelArm.Click += new System.EventHandler(this.BtnSelArm_Click);
            // 
            // ChkAllDevices
            // 
            this.ChkAllDevices.AutoSize = true;
            this.ChkAllDevices.Location = new System.Drawing.Point(17, 11);
            this.ChkAllDevices.Name = "ChkAllDevices";
            this.ChkAllDevices.Size = new System.Drawing.Size(15, 14);
            this.ChkAllDevices.TabIndex = 4;
            this.ChkAllDevices.UseVisualStyleBackColor = true;
            this.ChkAllDevices.CheckedChanged += new System.EventHandler(this.ChkAllDevices_CheckedChanged);
            // 
            // DataGridViewDevices
            // 
            this.DataGridViewDevices.AllowUserToAddRows = false;
            this.DataGridViewDevices.AllowUserToDeleteRows = false;
            this.DataGridViewDevices.AllowUserToOrderColumns = true;
            this.DataGridViewDevices.AllowUserToResizeRows = false;
            this.DataGridViewDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridViewDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.DevArmed,
            this.DevId,
            this.DevName,
            this.DevGroup,
            this.DevModel,
            this.DevFW,
            this.DeviceStatus});
            this.DataGridViewDevices.Location = new System.Drawing.Point(3, 35);
            this.DataGridViewDevices.MultiSelect = false;
            this.DataGridViewDevices.Name = "DataGridViewDevices";
            this.DataGridViewDevices.RowHeadersVisible = false;
            this.DataGridViewDevices.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.DataGridViewDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewDevices.ShowEditingIcon = false;
            this.DataGridViewDevices.Size = new System.Drawing.Size(590, 207);
            this.DataGridViewDevices.TabIndex = 3;
            // 
            // Selected
            // 
            this.Selected.FillWeight = 40F;
            this.Selected.Frozen = true;
            this.Selected.HeaderText = "";
            this.Selected.MinimumWidth = 40;
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Selected.Width = 40;
            // 
            // DevArmed
            // 
            this.DevArmed.FillWeight = 90F;
            this.DevArmed.Frozen = true;
            this.DevArmed.HeaderText = "Uzbrojenie";
            this.DevArmed.MinimumWidth = 90;
            this.DevArmed.Name = "DevArmed";
            this.DevArmed.ReadOnly = true;
            this.DevArmed.Width = 90;
            // 
            // DevId
            // 
            this.DevId.HeaderText = "ID";
            this.DevId.Name = "DevId";
            this.DevId.ReadOnly = true;
            this.DevId.Visible = false;
            // 
            // DevName
            // 
            this.DevName.FillWeight = 130F;
            this.DevName.HeaderText = "Nazwa";
            this.DevName.MinimumWidth = 130;
            this.DevName.Name = "DevName";
            this.DevName.ReadOnly = true;
            this.DevName.Width = 130;
            // 
            // DevGroup
            // 
            this.DevGroup.FillWeight = 130F;
            this.DevGroup.HeaderText = "Obiekt";
            this.DevGroup.MinimumWidth = 130;
            this.DevGroup.Name = "DevGroup";
            this.DevGroup.ReadOnly = true;
            this.DevGroup.Width = 130;
            // 
            // DevModel
            // 
            this.DevModel.FillWeight = 95F;
            this.DevModel.HeaderText = "Model";
            this.DevModel.MinimumWidth = 95;
            this.DevModel.Name = "DevModel";
            this.DevModel.ReadOnly = true;
            this.DevModel.Width = 95;
            // 
            // DevFW
            // 
            this.DevFW.FillWeight = 115F;
            this.DevFW.HeaderText = "Firmware";
            this.DevFW.MinimumWidth = 115;
            this.DevFW.Name = "DevFW";
            this.DevFW.ReadOnly = true;
            this.DevFW.Width = 115;
            // 
            // DeviceStatus
            // 
            this.DeviceStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DeviceStatus.FillWeight = 600F;
            this.DeviceStatus.HeaderText = "Status";
            this.DeviceStatus.MinimumWidth = 400;
            this.DeviceStatus.Name = "DeviceStatus";
            this.DeviceStatus.ReadOnly = true;
            // 
            // VideoPanel
            // 
            this.VideoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VideoPanel.Controls.Add(this.PictureVideoLive);
            this.VideoPanel.Location = new System.Drawing.Point(585, 13);
            this.VideoPanel.Name = "VideoPanel";
            this.VideoPanel.Size = new System.Drawing.Size(407, 326);
            this.VideoPanel.TabIndex = 4;
            // 
            // PictureVideoLive
            // 
            this.PictureVideoLive.BackColor = System.Drawing.Color.Black;
            this.PictureVideoLive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PictureVideoLive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureVideoLive.InitialImage = global::WebServerController.Properties.Resources.boot;
            this.PictureVideoLive.Location = new System.Drawing.Point(0, 0);
            this.PictureVideoLive.Name = "PictureVideoLive";
            this.PictureVideoLive.Size = new System.Drawing.Size(407, 326);
            this.PictureVideoLive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureVideoLive.TabIndex = 0;
            this.PictureVideoLive.TabStop = false;
            this.PictureVideoLive.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureVideoLive_MouseDown);
            this.PictureVideoLive.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureVideoLive_MouseMove);
            this.PictureVideoLive.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureVideoLive_MouseUp);
            // 
            // BtnDevArming
            // 
            this.BtnDevArming.BackColor = System.Drawing.Color.White;
            this.BtnDevArming.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDevArming.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BtnDevArming.Location = new System.Drawing.Point(430, 12);
            this.BtnDevArming.Name = "BtnDevArming";
            this.BtnDevArming.Size = new System.Drawing.Size(149, 34);
            this.BtnDevArming.TabIndex = 7;
            this.BtnDevArming.Text = "STATUS ?";
            this.BtnDevArming.UseVisualStyleBackColor = false;
            this.BtnDevArming.Click += new System.EventHandler(this.BtnDevArming_Click);
            // 
            // BtnDevWWW
            // 
            this.BtnDevWWW.BackColor = System.Drawing.Color.White;
            this.BtnDevWWW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDevWWW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BtnDevWWW.Location = new System.Drawing.Point(430, 52);
            this.BtnDevWWW.Name = "BtnDevWWW";
            this.BtnDevWWW.Size = new System.Drawing.Size(149, 34);
            this.BtnDevWWW.TabIndex = 8;
            this.BtnDevWWW.Text = "Otwórz WWW";
            this.BtnDevWWW.UseVisualStyleBackColor = false;
            this.BtnDevWWW.Click += new System.EventHandler(this.BtnDevWWW_Click);
            // 
            // TabCtrlDevInfo
            // 
            this.TabCtrlDevInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrlDevInfo.Controls.Add(this.tabPage4);
            this.TabCtrlDevInfo.Controls.Add(this.tabPage5);
            this.TabCtrlDevInfo.Location = new System.Drawing.Point(618, 345);
            this.TabCtrlDevInfo.Name = "TabCtrlDevInfo";
            this.TabCtrlDevInfo.SelectedIndex = 0;
            this.TabCtrlDevInfo.Size = new System.Drawing.Size(378, 271);
            this.TabCtrlDevInfo.TabIndex = 9;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.StatusDeviceResponse);
            this.tabPage4.Controls.Add(this.TextDeviceGroup);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.TextDeviceName);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Controls.Add(this.TextDevModel);
            this.tabPage4.Controls.Add(this.TextDevFW);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.TextDevUptime);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.TextDevCH);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.TextDevMAC);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(370, 245);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "Urządzenie";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // StatusDeviceResponse
            // 
            this.StatusDeviceResponse.AutoSize = true;
            this.StatusDeviceResponse.Location = new System.Drawing.Point(3, 171);
            this.StatusDeviceResponse.Name = "StatusDeviceResponse";
            this.StatusDeviceResponse.Size = new System.Drawing.Size(73, 13);
            this.StatusDeviceResponse.TabIndex = 46;
            this.StatusDeviceResponse.Text = "Niepołączony";
            // 
            // TextDeviceGroup
            // 
            this.TextDeviceGroup.BackColor = System.Drawing.Color.White;
            this.TextDeviceGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDeviceGroup.Location = new System.Drawing.Point(247, 17);
            this.TextDeviceGroup.Name = "TextDeviceGroup";
            this.TextDeviceGroup.ReadOnly = true;
            this.TextDeviceGroup.Size = new System.Drawing.Size(118, 13);
            this.TextDeviceGroup.TabIndex = 45;
            this.TextDeviceGroup.Text = "-";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.Location = new System.Drawing.Point(199, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 44;
            this.label13.Text = "Obiekt:";
            // 
            // TextDeviceName
            // 
            this.TextDeviceName.BackColor = System.Drawing.Color.White;
            this.TextDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDeviceName.Location = new System.Drawing.Point(49, 17);
            this.TextDeviceName.Name = "TextDeviceName";
            this.TextDeviceName.ReadOnly = true;
            this.TextDeviceName.Size = new System.Drawing.Size(135, 13);
            this.TextDeviceName.TabIndex = 43;
            this.TextDeviceName.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(3, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Nazwa:";
            // 
            // TextDevModel
            // 
            this.TextDevModel.BackColor = System.Drawing.Color.White;
            this.TextDevModel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDevModel.Location = new System.Drawing.Point(49, 46);
            this.TextDevModel.Name = "TextDevModel";
            this.TextDevModel.ReadOnly = true;
            this.TextDevModel.Size = new System.Drawing.Size(135, 13);
            this.TextDevModel.TabIndex = 35;
            this.TextDevModel.Text = "-";
            // 
            // TextDevFW
            // 
            this.TextDevFW.BackColor = System.Drawing.Color.White;
            this.TextDevFW.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDevFW.Location = new System.Drawing.Point(247, 77);
            this.TextDevFW.Name = "TextDevFW";
            this.TextDevFW.ReadOnly = true;
            this.TextDevFW.Size = new System.Drawing.Size(118, 13);
            this.TextDevFW.TabIndex = 41;
            this.TextDevFW.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(3, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "MAC:";
            // 
            // TextDevUptime
            // 
            this.TextDevUptime.BackColor = System.Drawing.Color.White;
            this.TextDevUptime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDevUptime.Location = new System.Drawing.Point(72, 107);
            this.TextDevUptime.Name = "TextDevUptime";
            this.TextDevUptime.ReadOnly = true;
            this.TextDevUptime.Size = new System.Drawing.Size(273, 13);
            this.TextDevUptime.TabIndex = 40;
            this.TextDevUptime.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(3, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "Czas Pracy:";
            // 
            // TextDevCH
            // 
            this.TextDevCH.BackColor = System.Drawing.Color.White;
            this.TextDevCH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDevCH.Location = new System.Drawing.Point(247, 46);
            this.TextDevCH.Name = "TextDevCH";
            this.TextDevCH.ReadOnly = true;
            this.TextDevCH.Size = new System.Drawing.Size(36, 13);
            this.TextDevCH.TabIndex = 36;
            this.TextDevCH.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(199, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "FW:";
            // 
            // TextDevMAC
            // 
            this.TextDevMAC.BackColor = System.Drawing.Color.White;
            this.TextDevMAC.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextDevMAC.Location = new System.Drawing.Point(49, 77);
            this.TextDevMAC.Name = "TextDevMAC";
            this.TextDevMAC.ReadOnly = true;
            this.TextDevMAC.Size = new System.Drawing.Size(106, 13);
            this.TextDevMAC.TabIndex = 37;
            this.TextDevMAC.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(199, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Kanały:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Model:";
            // 
            // tabPage5
            // 
            this.tabPage5.AutoScroll = true;
            this.tabPage5.Controls.Add(this.groupBox8);
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(370, 245);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Opis";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.TextGroupAddress);
            this.groupBox8.Location = new System.Drawing.Point(6, 190);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(340, 102);
            this.groupBox8.TabIndex = 31;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Adres obiektu";
            // 
            // TextGroupAddress
            // 
            this.TextGroupAddress.Location = new System.Drawing.Point(7, 20);
            this.TextGroupAddress.Name = "TextGroupAddress";
            this.TextGroupAddress.ReadOnly = true;
            this.TextGroupAddress.Size = new System.Drawing.Size(327, 70);
            this.TextGroupAddress.TabIndex = 0;
            this.TextGroupAddress.Text = "";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.TextGroupDesc);
            this.groupBox7.Controls.Add(this.TextDeviceDesc);
            this.groupBox7.Location = new System.Drawing.Point(6, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(340, 178);
            this.groupBox7.TabIndex = 30;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Opis urządzenia / obiektu";
            // 
            // TextGroupDesc
            // 
            this.TextGroupDesc.Location = new System.Drawing.Point(7, 97);
            this.TextGroupDesc.Name = "TextGroupDesc";
            this.TextGroupDesc.ReadOnly = true;
            this.TextGroupDesc.Size = new System.Drawing.Size(327, 70);
            this.TextGroupDesc.TabIndex = 1;
            this.TextGroupDesc.Text = "";
            // 
            // TextDeviceDesc
            // 
            this.TextDeviceDesc.Location = new System.Drawing.Point(7, 20);
            this.TextDeviceDesc.Name = "TextDeviceDesc";
            this.TextDeviceDesc.ReadOnly = true;
            this.TextDeviceDesc.Size = new System.Drawing.Size(327, 70);
            this.TextDeviceDesc.TabIndex = 0;
            this.TextDeviceDesc.Text = "";
            // 
            // ButtonDevRestart
            // 
            this.ButtonDevRestart.BackColor = System.Drawing.Color.White;
            this.ButtonDevRestart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDevRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonDevRestart.Location = new System.Drawing.Point(430, 92);
            this.ButtonDevRestart.Name = "ButtonDevRestart";
            this.ButtonDevRestart.Size = new System.Drawing.Size(149, 34);
            this.ButtonDevRestart.TabIndex = 10;
            this.ButtonDevRestart.Text = "Restart";
            this.ButtonDevRestart.UseVisualStyleBackColor = false;
            this.ButtonDevRestart.Click += new System.EventHandler(this.ButtonDevRestart_Click);
            // 
            // ButtonDevUpdate
            // 
            this.ButtonDevUpdate.BackColor = System.Drawing.Color.White;
            this.ButtonDevUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDevUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonDevUpdate.Location = new System.Drawing.Point(430, 132);
            this.ButtonDevUpdate.Name = "ButtonDevUpdate";
            this.ButtonDevUpdate.Size = new System.Drawing.Size(149, 34);
            this.ButtonDevUpdate.TabIndex = 11;
            this.ButtonDevUpdate.Text = "Aktualizuj (AIBOX)";
            this.ButtonDevUpdate.UseVisualStyleBackColor = false;
            this.ButtonDevUpdate.Click += new System.EventHandler(this.ButtonDevUpdate_Click);
            // 
            // ButtonDevChangePass
            // 
            this.ButtonDevChangePass.BackColor = System.Drawing.Color.White;
            this.ButtonDevChangePass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDevChangePass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ButtonDevChangePass.Location = new System.Drawing.Point(430, 172);
            this.ButtonDevChangePass.Name = "ButtonDevChangePass";
            this.ButtonDevChangePass.Size = new System.Drawing.Size(149, 34);
            this.ButtonDevChangePass.TabIndex = 12;
            this.ButtonDevChangePass.Text = "Zmień hasło";
            this.ButtonDevChangePass.UseVisualStyleBackColor = false;
            this.ButtonDevChangePass.Click += new System.EventHandler(this.ButtonDevChangePass_Click);
            // 
            // ChkShowHuman
            // 
            this.ChkShowHuman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkShowHuman.AutoSize = true;
            this.ChkShowHuman.Location = new System.Drawing.Point(430, 299);
            this.ChkShowHuman.Name = "ChkShowHuman";
            this.ChkShowHuman.Size = new System.Drawing.Size(143, 17);
            this.ChkShowHuman.TabIndex = 1;
            this.ChkShowHuman.Text = "Wyświetl min. Człowieka";
            this.ChkShowHuman.UseVisualStyleBackColor = true;
            this.ChkShowHuman.CheckedChanged += new System.EventHandler(this.ChkShowHuman_CheckedChanged);
            // 
            // ChkShowVehicle
            // 
            this.ChkShowVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkShowVehicle.AutoSize = true;
            this.ChkShowVehicle.Location = new System.Drawing.Point(430, 322);
            this.ChkShowVehicle.Name = "ChkShowVehicle";
            this.ChkShowVehicle.Size = new System.Drawing.Size(125, 17);
            this.ChkShowVehicle.TabIndex = 13;
            this.ChkShowVehicle.Text = "Wyświetl min. Pojazd";
            this.ChkShowVehicle.UseVisualStyleBackColor = true;
            this.ChkShowVehicle.CheckedChanged += new System.EventHandler(this.ChkShowVehicle_CheckedChanged);
            // 
            // BtnPreview
            // 
            this.BtnPreview.BackColor = System.Drawing.Color.White;
            this.BtnPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BtnPreview.Location = new System.Drawing.Point(430, 212);
            this.BtnPreview.Name = "BtnPreview";
            this.BtnPreview.Size = new System.Drawing.Size(149, 34);
            this.BtnPreview.TabIndex = 14;
            this.BtnPreview.Text = "Otwórz MJPEG";
            this.BtnPreview.UseVisualStyleBackColor = false;
            this.BtnPreview.Click += new System.EventHandler(this.BtnPreview_Click);
            // 
            // WndDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 641);
            this.Controls.Add(this.BtnPreview);
            this.Controls.Add(this.ChkShowVehicle);
            this.Controls.Add(this.ChkShowHuman);
            this.Controls.Add(this.ButtonDevChangePass);
            this.Controls.Add(this.ButtonDevUpdate);
            this.Controls.Add(this.ButtonDevRestart);
            this.Controls.Add(this.TabCtrlDevInfo);
            this.Controls.Add(this.BtnDevWWW);
            this.Controls.Add(this.BtnDevArming);
            this.Controls.Add(this.VideoPanel);
            this.Controls.Add(this.TabsCtrlLogs);
            this.Controls.Add(this.DeviceTreeView);
            this.Controls.Add(this.StatusFooter);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 680);
            this.Name = "WndDisplay";
            this.Text = "Podgląd Wideo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WndDisplay_FormClosing);
            this.StatusFooter.ResumeLayout(false);
            this.StatusFooter.PerformLayout();
            this.TabsCtrlLogs.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewLogs)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewEvents)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewDevices)).EndInit();
            this.VideoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureVideoLive)).EndInit();
            this.TabCtrlDevInfo.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip StatusFooter;
        private System.Windows.Forms.TreeView DeviceTreeView;
        private System.Windows.Forms.TabControl TabsCtrlLogs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel VideoPanel;
        private System.Windows.Forms.PictureBox PictureVideoLive;
        private System.Windows.Forms.ToolStripStatusLabel StatusDevices;
        private System.Windows.Forms.Button BtnDevArming;
        private System.Windows.Forms.Button BtnDevWWW;
        private System.Windows.Forms.TabControl TabCtrlDevInfo;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TextBox TextDeviceGroup;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox TextDeviceName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TextDevModel;
        private System.Windows.Forms.TextBox TextDevFW;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TextDevUptime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TextDevCH;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TextDevMAC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RichTextBox TextGroupDesc;
        private System.Windows.Forms.RichTextBox TextDeviceDesc;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RichTextBox TextGroupAddress;
        private System.Windows.Forms.DataGridView DataGridViewLogs;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogId;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogType;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogIp;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogParam;
        private System.Windows.Forms.DataGridView DataGridViewEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventId;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventCh;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventClass;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventName;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventRuleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventActions;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventFR;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventLPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventVideoTime;
        private System.Windows.Forms.Button ButtonDevRestart;
        private System.Windows.Forms.Button ButtonDevUpdate;
        private System.Windows.Forms.Button ButtonDevChangePass;
        private System.Windows.Forms.Label StatusDeviceResponse;
        private System.Windows.Forms.CheckBox ChkShowHuman;
        private System.Windows.Forms.CheckBox ChkShowVehicle;
        private System.Windows.Forms.TabPage tabPage6;
        public System.Windows.Forms.DataGridView DataGridViewDevices;
        private System.Windows.Forms.CheckBox ChkAllDevices;
        private System.Windows.Forms.Button BtnSelArm;
        private System.Windows.Forms.Button BtnSelDisarm;
        private System.Windows.Forms.Button BtnSelUpgrade;
        private System.Windows.Forms.Button BtnChangePassword;
        private System.Windows.Forms.Button BtnSelReboot;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevArmed;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevFW;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceStatus;
        private System.Windows.Forms.Button BtnPreview;
    }
}
