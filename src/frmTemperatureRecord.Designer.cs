namespace resize
{
    partial class frmTemperatureRecord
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemperatureRecord));
            this.spcDataAndGraph = new System.Windows.Forms.SplitContainer();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.btnConfiguration = new System.Windows.Forms.Button();
            this.grpParameter = new System.Windows.Forms.GroupBox();
            this.lblIntervalUnit = new System.Windows.Forms.Label();
            this.lblLowUnit = new System.Windows.Forms.Label();
            this.lblHighUnit = new System.Windows.Forms.Label();
            this.dtConfiguration = new System.Windows.Forms.DateTimePicker();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblLowTemperature = new System.Windows.Forms.Label();
            this.lblHighTemperature = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.txtLowAlarm = new System.Windows.Forms.TextBox();
            this.txtHighAlarm = new System.Windows.Forms.TextBox();
            this.cmbTemperature = new System.Windows.Forms.ComboBox();
            this.lblTemperatureUnit = new System.Windows.Forms.Label();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.grpOperation = new System.Windows.Forms.GroupBox();
            this.btnSearchTable = new System.Windows.Forms.Button();
            this.btnListTable = new System.Windows.Forms.Button();
            this.dtpSearch = new System.Windows.Forms.DateTimePicker();
            this.grpResult = new System.Windows.Forms.GroupBox();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.dgvRecordGroup = new System.Windows.Forms.DataGridView();
            this.tvwFileList = new System.Windows.Forms.TreeView();
            this.imgTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.tsrPanel1 = new System.Windows.Forms.ToolStrip();
            this.tsrbtnPanel1Close = new System.Windows.Forms.ToolStripButton();
            this.tsrlblPanel1Caption = new System.Windows.Forms.ToolStripLabel();
            this.picBackground = new System.Windows.Forms.PictureBox();
            this.zgcRecordCurve = new ZedGraph.ZedGraphControl();
            this.tsrShortCut = new System.Windows.Forms.ToolStrip();
            this.tsrbtnConnection = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnStop = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDownload = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnExport = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnFileList = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDataList = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnThreshold = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnConfiguration = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSwitch = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonLang = new System.Windows.Forms.ToolStripButton();
            this.ssrInformation = new System.Windows.Forms.StatusStrip();
            this.tsrlblCurrentStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblStatistic = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrprgTransmission = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblTotalSheet = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblCurrentSheet = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.usbHidDevice = new UsbLibrary.UsbHidPort(this.components);
            this.cmsShortCut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spcDataAndGraph.Panel1.SuspendLayout();
            this.spcDataAndGraph.Panel2.SuspendLayout();
            this.spcDataAndGraph.SuspendLayout();
            this.pnlConfiguration.SuspendLayout();
            this.grpParameter.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            this.grpOperation.SuspendLayout();
            this.grpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordGroup)).BeginInit();
            this.tsrPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).BeginInit();
            this.tsrShortCut.SuspendLayout();
            this.ssrInformation.SuspendLayout();
            this.cmsShortCut.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcDataAndGraph
            // 
            resources.ApplyResources(this.spcDataAndGraph, "spcDataAndGraph");
            this.spcDataAndGraph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.spcDataAndGraph.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcDataAndGraph.Name = "spcDataAndGraph";
            // 
            // spcDataAndGraph.Panel1
            // 
            resources.ApplyResources(this.spcDataAndGraph.Panel1, "spcDataAndGraph.Panel1");
            this.spcDataAndGraph.Panel1.Controls.Add(this.pnlConfiguration);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tlpSearch);
            this.spcDataAndGraph.Panel1.Controls.Add(this.dgvRecordGroup);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tvwFileList);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tsrPanel1);
            // 
            // spcDataAndGraph.Panel2
            // 
            resources.ApplyResources(this.spcDataAndGraph.Panel2, "spcDataAndGraph.Panel2");
            this.spcDataAndGraph.Panel2.Controls.Add(this.picBackground);
            this.spcDataAndGraph.Panel2.Controls.Add(this.zgcRecordCurve);
            // 
            // pnlConfiguration
            // 
            resources.ApplyResources(this.pnlConfiguration, "pnlConfiguration");
            this.pnlConfiguration.Controls.Add(this.btnConfiguration);
            this.pnlConfiguration.Controls.Add(this.grpParameter);
            this.pnlConfiguration.Name = "pnlConfiguration";
            // 
            // btnConfiguration
            // 
            resources.ApplyResources(this.btnConfiguration, "btnConfiguration");
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.UseVisualStyleBackColor = true;
            this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
            // 
            // grpParameter
            // 
            resources.ApplyResources(this.grpParameter, "grpParameter");
            this.grpParameter.Controls.Add(this.lblIntervalUnit);
            this.grpParameter.Controls.Add(this.lblLowUnit);
            this.grpParameter.Controls.Add(this.lblHighUnit);
            this.grpParameter.Controls.Add(this.dtConfiguration);
            this.grpParameter.Controls.Add(this.lblInterval);
            this.grpParameter.Controls.Add(this.lblLowTemperature);
            this.grpParameter.Controls.Add(this.lblHighTemperature);
            this.grpParameter.Controls.Add(this.txtInterval);
            this.grpParameter.Controls.Add(this.txtLowAlarm);
            this.grpParameter.Controls.Add(this.txtHighAlarm);
            this.grpParameter.Controls.Add(this.cmbTemperature);
            this.grpParameter.Controls.Add(this.lblTemperatureUnit);
            this.grpParameter.Name = "grpParameter";
            this.grpParameter.TabStop = false;
            // 
            // lblIntervalUnit
            // 
            resources.ApplyResources(this.lblIntervalUnit, "lblIntervalUnit");
            this.lblIntervalUnit.Name = "lblIntervalUnit";
            // 
            // lblLowUnit
            // 
            resources.ApplyResources(this.lblLowUnit, "lblLowUnit");
            this.lblLowUnit.Name = "lblLowUnit";
            // 
            // lblHighUnit
            // 
            resources.ApplyResources(this.lblHighUnit, "lblHighUnit");
            this.lblHighUnit.Name = "lblHighUnit";
            // 
            // dtConfiguration
            // 
            resources.ApplyResources(this.dtConfiguration, "dtConfiguration");
            this.dtConfiguration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtConfiguration.Name = "dtConfiguration";
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // lblLowTemperature
            // 
            resources.ApplyResources(this.lblLowTemperature, "lblLowTemperature");
            this.lblLowTemperature.Name = "lblLowTemperature";
            // 
            // lblHighTemperature
            // 
            resources.ApplyResources(this.lblHighTemperature, "lblHighTemperature");
            this.lblHighTemperature.Name = "lblHighTemperature";
            // 
            // txtInterval
            // 
            resources.ApplyResources(this.txtInterval, "txtInterval");
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            this.txtInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyUp);
            this.txtInterval.Validated += new System.EventHandler(this.txtInterval_Validated);
            // 
            // txtLowAlarm
            // 
            resources.ApplyResources(this.txtLowAlarm, "txtLowAlarm");
            this.txtLowAlarm.Name = "txtLowAlarm";
            this.txtLowAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLowAlarm_KeyPress);
            this.txtLowAlarm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLowAlarm_KeyUp);
            // 
            // txtHighAlarm
            // 
            resources.ApplyResources(this.txtHighAlarm, "txtHighAlarm");
            this.txtHighAlarm.Name = "txtHighAlarm";
            this.txtHighAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHighAlarm_KeyPress);
            this.txtHighAlarm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHighAlarm_KeyUp);
            // 
            // cmbTemperature
            // 
            resources.ApplyResources(this.cmbTemperature, "cmbTemperature");
            this.cmbTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemperature.FormattingEnabled = true;
            this.cmbTemperature.Items.AddRange(new object[] {
            resources.GetString("cmbTemperature.Items"),
            resources.GetString("cmbTemperature.Items1")});
            this.cmbTemperature.Name = "cmbTemperature";
            this.cmbTemperature.SelectedIndexChanged += new System.EventHandler(this.cmbTemperature_SelectedIndexChanged);
            // 
            // lblTemperatureUnit
            // 
            resources.ApplyResources(this.lblTemperatureUnit, "lblTemperatureUnit");
            this.lblTemperatureUnit.Name = "lblTemperatureUnit";
            // 
            // tlpSearch
            // 
            resources.ApplyResources(this.tlpSearch, "tlpSearch");
            this.tlpSearch.Controls.Add(this.grpOperation, 0, 0);
            this.tlpSearch.Controls.Add(this.grpResult, 0, 1);
            this.tlpSearch.Name = "tlpSearch";
            // 
            // grpOperation
            // 
            resources.ApplyResources(this.grpOperation, "grpOperation");
            this.grpOperation.Controls.Add(this.btnSearchTable);
            this.grpOperation.Controls.Add(this.btnListTable);
            this.grpOperation.Controls.Add(this.dtpSearch);
            this.grpOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpOperation.Name = "grpOperation";
            this.grpOperation.TabStop = false;
            // 
            // btnSearchTable
            // 
            resources.ApplyResources(this.btnSearchTable, "btnSearchTable");
            this.btnSearchTable.Name = "btnSearchTable";
            this.btnSearchTable.UseVisualStyleBackColor = true;
            this.btnSearchTable.Click += new System.EventHandler(this.btnSearchTable_Click);
            // 
            // btnListTable
            // 
            resources.ApplyResources(this.btnListTable, "btnListTable");
            this.btnListTable.Name = "btnListTable";
            this.btnListTable.UseVisualStyleBackColor = true;
            this.btnListTable.Click += new System.EventHandler(this.btnListTable_Click);
            // 
            // dtpSearch
            // 
            resources.ApplyResources(this.dtpSearch, "dtpSearch");
            this.dtpSearch.Name = "dtpSearch";
            // 
            // grpResult
            // 
            resources.ApplyResources(this.grpResult, "grpResult");
            this.grpResult.Controls.Add(this.lstResult);
            this.grpResult.Name = "grpResult";
            this.grpResult.TabStop = false;
            // 
            // lstResult
            // 
            resources.ApplyResources(this.lstResult, "lstResult");
            this.lstResult.FormattingEnabled = true;
            this.lstResult.Name = "lstResult";
            this.lstResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstResult_MouseDoubleClick);
            // 
            // dgvRecordGroup
            // 
            resources.ApplyResources(this.dgvRecordGroup, "dgvRecordGroup");
            this.dgvRecordGroup.AllowUserToAddRows = false;
            this.dgvRecordGroup.AllowUserToDeleteRows = false;
            this.dgvRecordGroup.AllowUserToResizeRows = false;
            this.dgvRecordGroup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRecordGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecordGroup.MultiSelect = false;
            this.dgvRecordGroup.Name = "dgvRecordGroup";
            this.dgvRecordGroup.ReadOnly = true;
            this.dgvRecordGroup.RowHeadersVisible = false;
            this.dgvRecordGroup.RowTemplate.Height = 23;
            this.dgvRecordGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecordGroup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecordGroup_CellClick);
            // 
            // tvwFileList
            // 
            resources.ApplyResources(this.tvwFileList, "tvwFileList");
            this.tvwFileList.ImageList = this.imgTreeNode;
            this.tvwFileList.LabelEdit = true;
            this.tvwFileList.Name = "tvwFileList";
            this.tvwFileList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwFileList_NodeMouseClick);
            this.tvwFileList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwFileList_NodeMouseDoubleClick);
            // 
            // imgTreeNode
            // 
            this.imgTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTreeNode.ImageStream")));
            this.imgTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTreeNode.Images.SetKeyName(0, "4337_bullet-blue.png");
            this.imgTreeNode.Images.SetKeyName(1, "4248_folder_closed-go.png");
            this.imgTreeNode.Images.SetKeyName(2, "4277_arrow-left1.png");
            this.imgTreeNode.Images.SetKeyName(3, "4299_arrow-right1.png");
            this.imgTreeNode.Images.SetKeyName(4, "4304_arrow-undo.png");
            this.imgTreeNode.Images.SetKeyName(5, "4305_arrow-up.png");
            this.imgTreeNode.Images.SetKeyName(6, "4332_bullet-black.png");
            this.imgTreeNode.Images.SetKeyName(7, "4336_bullet-grey.png");
            // 
            // tsrPanel1
            // 
            resources.ApplyResources(this.tsrPanel1, "tsrPanel1");
            this.tsrPanel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tsrPanel1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsrPanel1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrbtnPanel1Close,
            this.tsrlblPanel1Caption});
            this.tsrPanel1.Name = "tsrPanel1";
            // 
            // tsrbtnPanel1Close
            // 
            resources.ApplyResources(this.tsrbtnPanel1Close, "tsrbtnPanel1Close");
            this.tsrbtnPanel1Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsrbtnPanel1Close.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.tsrbtnPanel1Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnPanel1Close.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsrbtnPanel1Close.Name = "tsrbtnPanel1Close";
            this.tsrbtnPanel1Close.Click += new System.EventHandler(this.tsrbtnClose_Click);
            // 
            // tsrlblPanel1Caption
            // 
            resources.ApplyResources(this.tsrlblPanel1Caption, "tsrlblPanel1Caption");
            this.tsrlblPanel1Caption.Name = "tsrlblPanel1Caption";
            // 
            // picBackground
            // 
            resources.ApplyResources(this.picBackground, "picBackground");
            this.picBackground.Name = "picBackground";
            this.picBackground.TabStop = false;
            // 
            // zgcRecordCurve
            // 
            resources.ApplyResources(this.zgcRecordCurve, "zgcRecordCurve");
            this.zgcRecordCurve.Name = "zgcRecordCurve";
            this.zgcRecordCurve.ScrollGrace = 0D;
            this.zgcRecordCurve.ScrollMaxX = 0D;
            this.zgcRecordCurve.ScrollMaxY = 0D;
            this.zgcRecordCurve.ScrollMaxY2 = 0D;
            this.zgcRecordCurve.ScrollMinX = 0D;
            this.zgcRecordCurve.ScrollMinY = 0D;
            this.zgcRecordCurve.ScrollMinY2 = 0D;
            // 
            // tsrShortCut
            // 
            resources.ApplyResources(this.tsrShortCut, "tsrShortCut");
            this.tsrShortCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrbtnConnection,
            this.tsrbtnStop,
            this.tsrbtnOpen,
            this.tsrbtnSave,
            this.tsrbtnDownload,
            this.tsrbtnExport,
            this.tsrbtnDelete,
            this.tsrbtnFileList,
            this.tsrbtnDataList,
            this.tsrbtnThreshold,
            this.tsrbtnSearch,
            this.tsrbtnConfiguration,
            this.tsrbtnSwitch,
            this.toolStripLabel2,
            this.toolStripButtonLang});
            this.tsrShortCut.Name = "tsrShortCut";
            this.tsrShortCut.Stretch = true;
            // 
            // tsrbtnConnection
            // 
            resources.ApplyResources(this.tsrbtnConnection, "tsrbtnConnection");
            this.tsrbtnConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnConnection.Name = "tsrbtnConnection";
            this.tsrbtnConnection.Click += new System.EventHandler(this.tsrbtnConnection_Click);
            // 
            // tsrbtnStop
            // 
            resources.ApplyResources(this.tsrbtnStop, "tsrbtnStop");
            this.tsrbtnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnStop.Name = "tsrbtnStop";
            this.tsrbtnStop.Click += new System.EventHandler(this.tsrbtnStop_Click);
            // 
            // tsrbtnOpen
            // 
            resources.ApplyResources(this.tsrbtnOpen, "tsrbtnOpen");
            this.tsrbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnOpen.Name = "tsrbtnOpen";
            this.tsrbtnOpen.Click += new System.EventHandler(this.tsrbtnOpen_Click);
            // 
            // tsrbtnSave
            // 
            resources.ApplyResources(this.tsrbtnSave, "tsrbtnSave");
            this.tsrbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSave.Name = "tsrbtnSave";
            this.tsrbtnSave.Click += new System.EventHandler(this.tsrbtnSave_Click);
            // 
            // tsrbtnDownload
            // 
            resources.ApplyResources(this.tsrbtnDownload, "tsrbtnDownload");
            this.tsrbtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDownload.Name = "tsrbtnDownload";
            this.tsrbtnDownload.Click += new System.EventHandler(this.tsrbtnDownload_Click);
            // 
            // tsrbtnExport
            // 
            resources.ApplyResources(this.tsrbtnExport, "tsrbtnExport");
            this.tsrbtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnExport.Name = "tsrbtnExport";
            this.tsrbtnExport.Click += new System.EventHandler(this.tsrbtnExport_Click);
            // 
            // tsrbtnDelete
            // 
            resources.ApplyResources(this.tsrbtnDelete, "tsrbtnDelete");
            this.tsrbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDelete.Name = "tsrbtnDelete";
            this.tsrbtnDelete.Click += new System.EventHandler(this.tsrbtnDelete_Click);
            // 
            // tsrbtnFileList
            // 
            resources.ApplyResources(this.tsrbtnFileList, "tsrbtnFileList");
            this.tsrbtnFileList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnFileList.Name = "tsrbtnFileList";
            this.tsrbtnFileList.Click += new System.EventHandler(this.tsrbtnFileList_Click);
            // 
            // tsrbtnDataList
            // 
            resources.ApplyResources(this.tsrbtnDataList, "tsrbtnDataList");
            this.tsrbtnDataList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDataList.Name = "tsrbtnDataList";
            this.tsrbtnDataList.Click += new System.EventHandler(this.tsrbtnDataList_Click);
            // 
            // tsrbtnThreshold
            // 
            resources.ApplyResources(this.tsrbtnThreshold, "tsrbtnThreshold");
            this.tsrbtnThreshold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnThreshold.Name = "tsrbtnThreshold";
            this.tsrbtnThreshold.Click += new System.EventHandler(this.tsrbtnThreshold_Click);
            // 
            // tsrbtnSearch
            // 
            resources.ApplyResources(this.tsrbtnSearch, "tsrbtnSearch");
            this.tsrbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSearch.Name = "tsrbtnSearch";
            this.tsrbtnSearch.Click += new System.EventHandler(this.tsrbtnSearch_Click);
            // 
            // tsrbtnConfiguration
            // 
            resources.ApplyResources(this.tsrbtnConfiguration, "tsrbtnConfiguration");
            this.tsrbtnConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnConfiguration.Name = "tsrbtnConfiguration";
            this.tsrbtnConfiguration.Click += new System.EventHandler(this.tsrbtnConfiguration_Click);
            // 
            // tsrbtnSwitch
            // 
            resources.ApplyResources(this.tsrbtnSwitch, "tsrbtnSwitch");
            this.tsrbtnSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSwitch.Name = "tsrbtnSwitch";
            this.tsrbtnSwitch.Click += new System.EventHandler(this.tsrbtnSwitch_Click);
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripButtonLang
            // 
            resources.ApplyResources(this.toolStripButtonLang, "toolStripButtonLang");
            this.toolStripButtonLang.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLang.Name = "toolStripButtonLang";
            this.toolStripButtonLang.Click += new System.EventHandler(this.toolStripButtonLang_Click);
            // 
            // ssrInformation
            // 
            resources.ApplyResources(this.ssrInformation, "ssrInformation");
            this.ssrInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrlblCurrentStatus,
            this.toolStripStatusLabel1,
            this.tsrlblStatistic,
            this.toolStripStatusLabel2,
            this.tsrprgTransmission,
            this.toolStripStatusLabel4,
            this.tsrlblTotalSheet,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel3,
            this.tsrlblCurrentSheet,
            this.toolStripStatusLabel5});
            this.ssrInformation.Name = "ssrInformation";
            // 
            // tsrlblCurrentStatus
            // 
            resources.ApplyResources(this.tsrlblCurrentStatus, "tsrlblCurrentStatus");
            this.tsrlblCurrentStatus.Name = "tsrlblCurrentStatus";
            this.tsrlblCurrentStatus.Click += new System.EventHandler(this.tsrlblCurrentStatus_Click);
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // tsrlblStatistic
            // 
            resources.ApplyResources(this.tsrlblStatistic, "tsrlblStatistic");
            this.tsrlblStatistic.Name = "tsrlblStatistic";
            // 
            // toolStripStatusLabel2
            // 
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tsrprgTransmission
            // 
            resources.ApplyResources(this.tsrprgTransmission, "tsrprgTransmission");
            this.tsrprgTransmission.Name = "tsrprgTransmission";
            this.tsrprgTransmission.VisibleChanged += new System.EventHandler(this.tsrprgTransmission_VisibleChanged);
            // 
            // toolStripStatusLabel4
            // 
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            // 
            // tsrlblTotalSheet
            // 
            resources.ApplyResources(this.tsrlblTotalSheet, "tsrlblTotalSheet");
            this.tsrlblTotalSheet.Name = "tsrlblTotalSheet";
            // 
            // toolStripStatusLabel6
            // 
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            this.toolStripStatusLabel6.ForeColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            // 
            // toolStripStatusLabel3
            // 
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // tsrlblCurrentSheet
            // 
            resources.ApplyResources(this.tsrlblCurrentSheet, "tsrlblCurrentSheet");
            this.tsrlblCurrentSheet.Name = "tsrlblCurrentSheet";
            // 
            // toolStripStatusLabel5
            // 
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            this.toolStripStatusLabel5.ForeColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            // 
            // usbHidDevice
            // 
            this.usbHidDevice.ProductId = 20512;
            this.usbHidDevice.VendorId = 1046;
            this.usbHidDevice.OnSpecifiedDeviceArrived += new System.EventHandler(this.usbHidDevice_OnSpecifiedDeviceArrived);
            this.usbHidDevice.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usbHidDevice_OnSpecifiedDeviceRemoved);
            this.usbHidDevice.OnDeviceArrived += new System.EventHandler(this.usbHidDevice_OnDeviceArrived);
            this.usbHidDevice.OnDeviceRemoved += new System.EventHandler(this.usbHidDevice_OnDeviceRemoved);
            this.usbHidDevice.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usbHidDevice_OnDataRecieved);
            // 
            // cmsShortCut
            // 
            resources.ApplyResources(this.cmsShortCut, "cmsShortCut");
            this.cmsShortCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除文件ToolStripMenuItem});
            this.cmsShortCut.Name = "cmsShortCut";
            // 
            // 删除文件ToolStripMenuItem
            // 
            resources.ApplyResources(this.删除文件ToolStripMenuItem, "删除文件ToolStripMenuItem");
            this.删除文件ToolStripMenuItem.Name = "删除文件ToolStripMenuItem";
            this.删除文件ToolStripMenuItem.Click += new System.EventHandler(this.删除文件ToolStripMenuItem_Click);
            // 
            // frmTemperatureRecord
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spcDataAndGraph);
            this.Controls.Add(this.ssrInformation);
            this.Controls.Add(this.tsrShortCut);
            this.Name = "frmTemperatureRecord";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemperatureRecord_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.spcDataAndGraph.Panel1.ResumeLayout(false);
            this.spcDataAndGraph.Panel1.PerformLayout();
            this.spcDataAndGraph.Panel2.ResumeLayout(false);
            this.spcDataAndGraph.ResumeLayout(false);
            this.pnlConfiguration.ResumeLayout(false);
            this.grpParameter.ResumeLayout(false);
            this.grpParameter.PerformLayout();
            this.tlpSearch.ResumeLayout(false);
            this.grpOperation.ResumeLayout(false);
            this.grpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordGroup)).EndInit();
            this.tsrPanel1.ResumeLayout(false);
            this.tsrPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).EndInit();
            this.tsrShortCut.ResumeLayout(false);
            this.tsrShortCut.PerformLayout();
            this.ssrInformation.ResumeLayout(false);
            this.ssrInformation.PerformLayout();
            this.cmsShortCut.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsrShortCut;
        private System.Windows.Forms.ToolStripButton tsrbtnConnection;
        private System.Windows.Forms.ToolStripButton tsrbtnStop;
        private System.Windows.Forms.ToolStripButton tsrbtnSave;
        private System.Windows.Forms.ToolStripButton tsrbtnDelete;
        private System.Windows.Forms.ToolStripButton tsrbtnFileList;
        private System.Windows.Forms.ToolStripButton tsrbtnDataList;
        private System.Windows.Forms.ToolStripButton tsrbtnThreshold;
        private System.Windows.Forms.ToolStripButton tsrbtnSearch;
        private System.Windows.Forms.ToolStripButton tsrbtnConfiguration;
        private System.Windows.Forms.ToolStripButton tsrbtnSwitch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.StatusStrip ssrInformation;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblCurrentStatus;
        private System.Windows.Forms.SplitContainer spcDataAndGraph;
        private ZedGraph.ZedGraphControl zgcRecordCurve;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar tsrprgTransmission;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblTotalSheet;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblCurrentSheet;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStrip tsrPanel1;
        private System.Windows.Forms.ToolStripButton tsrbtnPanel1Close;
        private System.Windows.Forms.ToolStripLabel tsrlblPanel1Caption;
        private System.Windows.Forms.TreeView tvwFileList;
        private System.Windows.Forms.ImageList imgTreeNode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private UsbLibrary.UsbHidPort usbHidDevice;
        private System.Windows.Forms.DataGridView dgvRecordGroup;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblStatistic;
        private System.Windows.Forms.ToolStripButton tsrbtnOpen;
        private System.Windows.Forms.ContextMenuStrip cmsShortCut;
        private System.Windows.Forms.ToolStripMenuItem 删除文件ToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.GroupBox grpOperation;
        private System.Windows.Forms.GroupBox grpResult;
        private System.Windows.Forms.DateTimePicker dtpSearch;
        private System.Windows.Forms.Button btnListTable;
        private System.Windows.Forms.Button btnSearchTable;
        private System.Windows.Forms.ListBox lstResult;
        private System.Windows.Forms.Panel pnlConfiguration;
        private System.Windows.Forms.Button btnConfiguration;
        private System.Windows.Forms.GroupBox grpParameter;
        private System.Windows.Forms.Label lblIntervalUnit;
        private System.Windows.Forms.Label lblLowUnit;
        private System.Windows.Forms.Label lblHighUnit;
        private System.Windows.Forms.DateTimePicker dtConfiguration;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblLowTemperature;
        private System.Windows.Forms.Label lblHighTemperature;
        public System.Windows.Forms.TextBox txtInterval;
        public System.Windows.Forms.TextBox txtLowAlarm;
        public System.Windows.Forms.TextBox txtHighAlarm;
        public System.Windows.Forms.ComboBox cmbTemperature;
        private System.Windows.Forms.Label lblTemperatureUnit;
        private System.Windows.Forms.PictureBox picBackground;
        private System.Windows.Forms.ToolStripButton tsrbtnDownload;
        private System.Windows.Forms.ToolStripButton tsrbtnExport;
        private System.Windows.Forms.ToolStripButton toolStripButtonLang;
    }
}
