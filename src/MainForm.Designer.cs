using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;

using System.Xml.Serialization;

using FTChipIDNet;

namespace BeamProfiler
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region 初期化処理
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);

            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuOpenSet = new System.Windows.Forms.MenuItem();
            this.menuSaveSet = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();

            this.menuSet = new System.Windows.Forms.MenuItem();
            this.menuFilter = new System.Windows.Forms.MenuItem();
            this.menuAnalog = new System.Windows.Forms.MenuItem();
            this.menuItem_Average = new System.Windows.Forms.MenuItem();

            this.menuSaveImage = new System.Windows.Forms.MenuItem();
            this.menuSaveCSV = new System.Windows.Forms.MenuItem();

            this.menuDisplay = new System.Windows.Forms.MenuItem();
            this.menuExpan = new System.Windows.Forms.MenuItem();


            this.CamPanel = new System.Windows.Forms.Panel();
            this.CamPictureBox3 = new System.Windows.Forms.PictureBox();
            this.CamPictureBox2 = new System.Windows.Forms.PictureBox();
            this.CamPictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage4 = new System.Windows.Forms.TabPage();
            this.textBoxMag = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_Average = new System.Windows.Forms.TextBox();
            this.checkBox_Average = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.NumericUpDown_ApCenterY = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown_ApR = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown_ApCenterX = new System.Windows.Forms.NumericUpDown();
            this.CheckBox_Aperture = new System.Windows.Forms.CheckBox();
            this.CheckBox_UserXY = new System.Windows.Forms.CheckBox();
            this.TabPage5 = new System.Windows.Forms.TabPage();
            this.GroupBox_Cam1 = new System.Windows.Forms.GroupBox();
            this.TextBox_CamExpos = new System.Windows.Forms.TextBox();
            this.TrackBar_Expo = new System.Windows.Forms.TrackBar();
            this.GroupBox_Cam2 = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoGain = new System.Windows.Forms.CheckBox();
            this.textBox_CamGain = new System.Windows.Forms.TextBox();
            this.TrackBar_CamGain = new System.Windows.Forms.TrackBar();
            this.Button_offset = new System.Windows.Forms.Button();
            this.button_Stability = new System.Windows.Forms.Button();
            this.checkBox_Stabilty = new System.Windows.Forms.CheckBox();
            this.ComboBox_AngleUnit = new System.Windows.Forms.ComboBox();
            this.Button_Angle2 = new System.Windows.Forms.Button();
            this.Button_Angle1 = new System.Windows.Forms.Button();
            this.Label_calAngle3 = new System.Windows.Forms.Label();
            this.textBox_dist = new System.Windows.Forms.TextBox();
            this.Label_calAngle2 = new System.Windows.Forms.Label();
            this.RadioButton_Angle3 = new System.Windows.Forms.RadioButton();
            this.RadioButton_Angle2 = new System.Windows.Forms.RadioButton();
            this.RadioButton_Angle1 = new System.Windows.Forms.RadioButton();
            this.ComboBox_BeamWidth = new System.Windows.Forms.ComboBox();
            this.Label_calAngle1 = new System.Windows.Forms.Label();
            this.Label_AngleUnit = new System.Windows.Forms.Label();
            this.Label_AngleY = new System.Windows.Forms.Label();
            this.Label_AngleX = new System.Windows.Forms.Label();
            this.Label3_EPSA = new System.Windows.Forms.Label();
            this.Label3_Peak = new System.Windows.Forms.Label();
            this.Label3_totalPE = new System.Windows.Forms.Label();
            this.TextBox_EPSA_Rate = new System.Windows.Forms.TextBox();
            this.TextBox_Peak_Rate = new System.Windows.Forms.TextBox();
            this.TextBox_PE_Rate = new System.Windows.Forms.TextBox();
            this.Label2_EPSA = new System.Windows.Forms.Label();
            this.Label2_Peak = new System.Windows.Forms.Label();
            this.Label2_totalPE = new System.Windows.Forms.Label();
            this.Label_PeakY = new System.Windows.Forms.Label();
            this.Label_totalPE_V = new System.Windows.Forms.Label();
            this.Label_EPSA = new System.Windows.Forms.Label();
            this.Label_PeakX = new System.Windows.Forms.Label();
            this.Label_totalPE_X = new System.Windows.Forms.Label();
            this.Label_D4SigmY = new System.Windows.Forms.Label();
            this.Label_CentroidY = new System.Windows.Forms.Label();
            this.Label_D4SigmX = new System.Windows.Forms.Label();
            this.Label_CentroidX = new System.Windows.Forms.Label();
            this.panel_CurveX = new System.Windows.Forms.Panel();
            this.pictureBox_CurveX = new System.Windows.Forms.PictureBox();
            this.panel_CurveY = new System.Windows.Forms.Panel();
            this.pictureBox_CurveY = new System.Windows.Forms.PictureBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label_Average = new System.Windows.Forms.Label();
            this.checkBox_Capture = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.textBox_AngleY = new System.Windows.Forms.TextBox();
            this.textBox_AngleX = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBox_EPSA = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox_PeakY = new System.Windows.Forms.TextBox();
            this.textBox_PeakX = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox_totalPE_Y = new System.Windows.Forms.TextBox();
            this.textBox_totalPE_X = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox_D4SigmY = new System.Windows.Forms.TextBox();
            this.textBox_D4SigmX = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_CentroidY = new System.Windows.Forms.TextBox();
            this.textBox_CentroidX = new System.Windows.Forms.TextBox();
            this.BarPictureBox = new System.Windows.Forms.PictureBox();
            this.timer_GetGain = new System.Windows.Forms.Timer(this.components);
            this.panel_ExpView = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ButtonScaling = new System.Windows.Forms.Button();
            this.CamPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.TabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApCenterY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApCenterX)).BeginInit();
            this.TabPage5.SuspendLayout();
            this.GroupBox_Cam1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_Expo)).BeginInit();
            this.GroupBox_Cam2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_CamGain)).BeginInit();
            this.panel_CurveX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CurveX)).BeginInit();
            this.panel_CurveY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CurveY)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarPictureBox)).BeginInit();
            this.panel_ExpView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuFile,
            this.menuSet,
            this.menuSaveImage,
            this.menuSaveCSV,
            this.menuDisplay});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOpenSet,
            this.menuSaveSet,
            this.menuItem3,
            this.menuExit});
            this.menuFile.Text = "ファイル";
            // 
            // menuOpenSet
            // 
            this.menuOpenSet.Index = 0;
            this.menuOpenSet.Text = "設定値を開く";
            this.menuOpenSet.Click += new System.EventHandler(this.menuOpenSet_Click);
            // 
            // menuSaveSet
            // 
            this.menuSaveSet.Index = 1;
            this.menuSaveSet.Text = "設定値の保存";
            this.menuSaveSet.Click += new System.EventHandler(this.MenuSaveSet_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // menuExit
            // 
            this.menuExit.Index = 3;
            this.menuExit.Text = "終了";
            this.menuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // menuSet
            // 
            this.menuSet.Index = 1;
            this.menuSet.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFilter,
            this.menuAnalog,
            this.menuItem_Average});
            this.menuSet.Text = "設定(&S)";
            this.menuSet.Visible = false;
            // 
            // menuFilter
            // 
            this.menuFilter.Index = 0;
            this.menuFilter.Text = "フィルター設定(&F)";
            this.menuFilter.Visible = false;
            this.menuFilter.Click += new System.EventHandler(this.MenuFilter_Click);
            // 
            // menuAnalog
            // 
            this.menuAnalog.Index = 1;
            this.menuAnalog.Text = "アナログ設定(&A)";
            this.menuAnalog.Visible = false;
            this.menuAnalog.Click += new System.EventHandler(this.MenuAnalog_Click);
            // 
            // menuItem_Average
            // 
            this.menuItem_Average.Index = 2;
            this.menuItem_Average.Text = "カメラ設定(&C)";
            this.menuItem_Average.Click += new System.EventHandler(this.MenuItem_Average_Click);
            // 
            // menuSaveImage
            // 
            this.menuSaveImage.Index = 2;
            this.menuSaveImage.Text = "イメージ保存";
            this.menuSaveImage.Click += new System.EventHandler(this.MenuSaveImage_Click);
            // 
            // menuSaveCSV
            // 
            this.menuSaveCSV.Index = 3;
            this.menuSaveCSV.Text = "CSVデータ保存";
            this.menuSaveCSV.Click += new System.EventHandler(this.MenuSaveCSV_Click);
            // 
            // menuDisplay
            // 
            this.menuDisplay.Index = 4;
            this.menuDisplay.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuExpan});
            this.menuDisplay.Text = "表示";
            // 
            // menuExpan
            // 
            this.menuExpan.Index = 0;
            this.menuExpan.Text = "拡大";
            this.menuExpan.Click += new System.EventHandler(this.menuExpan_Click);
            // 
            // CamPanel
            // 
            this.CamPanel.BackColor = System.Drawing.Color.Blue;
            this.CamPanel.Controls.Add(this.CamPictureBox3);
            this.CamPanel.Controls.Add(this.CamPictureBox2);
            this.CamPanel.Controls.Add(this.CamPictureBox1);
            this.CamPanel.Location = new System.Drawing.Point(281, 43);
            this.CamPanel.Name = "CamPanel";
            this.CamPanel.Size = new System.Drawing.Size(640, 512);
            this.CamPanel.TabIndex = 5;
            // 
            // CamPictureBox3
            // 
            this.CamPictureBox3.Location = new System.Drawing.Point(0, 0);
            this.CamPictureBox3.Name = "CamPictureBox3";
            this.CamPictureBox3.Size = new System.Drawing.Size(289, 167);
            this.CamPictureBox3.TabIndex = 11;
            this.CamPictureBox3.TabStop = false;
            // 
            // CamPictureBox2
            // 
            this.CamPictureBox2.Location = new System.Drawing.Point(0, 0);
            this.CamPictureBox2.Name = "CamPictureBox2";
            this.CamPictureBox2.Size = new System.Drawing.Size(315, 200);
            this.CamPictureBox2.TabIndex = 10;
            this.CamPictureBox2.TabStop = false;
            this.CamPictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CamPictureBox2_MouseDown);
            this.CamPictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CamPictureBox2_MouseMove);
            // 
            // CamPictureBox1
            // 
            this.CamPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.CamPictureBox1.Name = "CamPictureBox1";
            this.CamPictureBox1.Size = new System.Drawing.Size(340, 225);
            this.CamPictureBox1.TabIndex = 9;
            this.CamPictureBox1.TabStop = false;
            this.CamPictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.CamPictureBox1_Paint);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabPage4);
            this.tabControl1.Controls.Add(this.TabPage5);
            this.tabControl1.Location = new System.Drawing.Point(8, 115);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(250, 315);
            this.tabControl1.TabIndex = 2;
            // 
            // TabPage4
            // 
            this.TabPage4.BackColor = System.Drawing.Color.FloralWhite;
            this.TabPage4.Controls.Add(this.textBoxMag);
            this.TabPage4.Controls.Add(this.label6);
            this.TabPage4.Controls.Add(this.label5);
            this.TabPage4.Controls.Add(this.textBox_Average);
            this.TabPage4.Controls.Add(this.checkBox_Average);
            this.TabPage4.Controls.Add(this.label4);
            this.TabPage4.Controls.Add(this.Label2);
            this.TabPage4.Controls.Add(this.Label3);
            this.TabPage4.Controls.Add(this.Label1);
            this.TabPage4.Controls.Add(this.NumericUpDown_ApCenterY);
            this.TabPage4.Controls.Add(this.NumericUpDown_ApR);
            this.TabPage4.Controls.Add(this.NumericUpDown_ApCenterX);
            this.TabPage4.Controls.Add(this.CheckBox_Aperture);
            this.TabPage4.Controls.Add(this.CheckBox_UserXY);
            this.TabPage4.Location = new System.Drawing.Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage4.Size = new System.Drawing.Size(242, 289);
            this.TabPage4.TabIndex = 0;
            this.TabPage4.Text = "プロファイル";
            // 
            // textBoxMag
            // 
            this.textBoxMag.Location = new System.Drawing.Point(96, 222);
            this.textBoxMag.Name = "textBoxMag";
            this.textBoxMag.Size = new System.Drawing.Size(56, 19);
            this.textBoxMag.TabIndex = 7;
            this.textBoxMag.Text = "1";
            this.textBoxMag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "ビーム倍率";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(158, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 11);
            this.label5.TabIndex = 12;
            this.label5.Text = "フレーム";
            // 
            // textBox_Average
            // 
            this.textBox_Average.Location = new System.Drawing.Point(96, 181);
            this.textBox_Average.Name = "textBox_Average";
            this.textBox_Average.Size = new System.Drawing.Size(56, 19);
            this.textBox_Average.TabIndex = 6;
            this.textBox_Average.Text = "10";
            this.textBox_Average.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Average.Leave += new System.EventHandler(this.TextBox_Average_Leave);
            // 
            // checkBox_Average
            // 
            this.checkBox_Average.AutoSize = true;
            this.checkBox_Average.Location = new System.Drawing.Point(18, 184);
            this.checkBox_Average.Name = "checkBox_Average";
            this.checkBox_Average.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Average.TabIndex = 5;
            this.checkBox_Average.Text = "アベレージ";
            this.checkBox_Average.UseVisualStyleBackColor = true;
            this.checkBox_Average.CheckedChanged += new System.EventHandler(this.CheckBox_Average_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(190, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "[um]";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(128, 107);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(12, 12);
            this.Label2.TabIndex = 9;
            this.Label2.Text = "Y";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(25, 131);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(13, 12);
            this.Label3.TabIndex = 10;
            this.Label3.Text = "R";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(25, 107);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(12, 12);
            this.Label1.TabIndex = 8;
            this.Label1.Text = "X";
            // 
            // NumericUpDown_ApCenterY
            // 
            this.NumericUpDown_ApCenterY.Location = new System.Drawing.Point(146, 105);
            this.NumericUpDown_ApCenterY.Maximum = new decimal(new int[] {
            7578,
            0,
            0,
            0});
            this.NumericUpDown_ApCenterY.Name = "NumericUpDown_ApCenterY";
            this.NumericUpDown_ApCenterY.Size = new System.Drawing.Size(72, 19);
            this.NumericUpDown_ApCenterY.TabIndex = 3;
            this.NumericUpDown_ApCenterY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDown_ApCenterY.ValueChanged += new System.EventHandler(this.NumericUpDown_ApCenterY_ValueChanged);
            // 
            // NumericUpDown_ApR
            // 
            this.NumericUpDown_ApR.Location = new System.Drawing.Point(43, 129);
            this.NumericUpDown_ApR.Maximum = new decimal(new int[] {
            9472,
            0,
            0,
            0});
            this.NumericUpDown_ApR.Name = "NumericUpDown_ApR";
            this.NumericUpDown_ApR.Size = new System.Drawing.Size(72, 19);
            this.NumericUpDown_ApR.TabIndex = 4;
            this.NumericUpDown_ApR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDown_ApR.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.NumericUpDown_ApR.ValueChanged += new System.EventHandler(this.NumericUpDown_ApR_ValueChanged);
            // 
            // NumericUpDown_ApCenterX
            // 
            this.NumericUpDown_ApCenterX.Location = new System.Drawing.Point(43, 105);
            this.NumericUpDown_ApCenterX.Maximum = new decimal(new int[] {
            9472,
            0,
            0,
            0});
            this.NumericUpDown_ApCenterX.Name = "NumericUpDown_ApCenterX";
            this.NumericUpDown_ApCenterX.Size = new System.Drawing.Size(72, 19);
            this.NumericUpDown_ApCenterX.TabIndex = 2;
            this.NumericUpDown_ApCenterX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDown_ApCenterX.ValueChanged += new System.EventHandler(this.NumericUpDown_ApCenterX_ValueChanged);
            // 
            // CheckBox_Aperture
            // 
            this.CheckBox_Aperture.AutoSize = true;
            this.CheckBox_Aperture.Location = new System.Drawing.Point(18, 80);
            this.CheckBox_Aperture.Name = "CheckBox_Aperture";
            this.CheckBox_Aperture.Size = new System.Drawing.Size(80, 16);
            this.CheckBox_Aperture.TabIndex = 1;
            this.CheckBox_Aperture.Text = "アパーチャー";
            this.CheckBox_Aperture.UseVisualStyleBackColor = true;
            this.CheckBox_Aperture.CheckedChanged += new System.EventHandler(this.CheckBox_Aperture_CheckedChanged);
            // 
            // CheckBox_UserXY
            // 
            this.CheckBox_UserXY.AutoSize = true;
            this.CheckBox_UserXY.Location = new System.Drawing.Point(18, 45);
            this.CheckBox_UserXY.Name = "CheckBox_UserXY";
            this.CheckBox_UserXY.Size = new System.Drawing.Size(132, 16);
            this.CheckBox_UserXY.TabIndex = 0;
            this.CheckBox_UserXY.Text = "XYライン ユーザー指定";
            this.CheckBox_UserXY.UseVisualStyleBackColor = true;
            // 
            // TabPage5
            // 
            this.TabPage5.BackColor = System.Drawing.Color.FloralWhite;
            this.TabPage5.Controls.Add(this.GroupBox_Cam1);
            this.TabPage5.Controls.Add(this.GroupBox_Cam2);
            this.TabPage5.Controls.Add(this.Button_offset);
            this.TabPage5.Location = new System.Drawing.Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage5.Size = new System.Drawing.Size(242, 289);
            this.TabPage5.TabIndex = 1;
            this.TabPage5.Text = "センサ設定";
            // 
            // GroupBox_Cam1
            // 
            this.GroupBox_Cam1.Controls.Add(this.TextBox_CamExpos);
            this.GroupBox_Cam1.Controls.Add(this.TrackBar_Expo);
            this.GroupBox_Cam1.Location = new System.Drawing.Point(14, 23);
            this.GroupBox_Cam1.Name = "GroupBox_Cam1";
            this.GroupBox_Cam1.Size = new System.Drawing.Size(211, 75);
            this.GroupBox_Cam1.TabIndex = 0;
            this.GroupBox_Cam1.TabStop = false;
            this.GroupBox_Cam1.Text = "露光時間";
            // 
            // TextBox_CamExpos
            // 
            this.TextBox_CamExpos.Location = new System.Drawing.Point(15, 26);
            this.TextBox_CamExpos.Name = "TextBox_CamExpos";
            this.TextBox_CamExpos.Size = new System.Drawing.Size(50, 19);
            this.TextBox_CamExpos.TabIndex = 0;
            this.TextBox_CamExpos.Text = "1,000";
            this.TextBox_CamExpos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_CamExpos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_CamExpos_KeyPress);
            this.TextBox_CamExpos.Leave += new System.EventHandler(this.TextBox_CamExpos_Leave);
            // 
            // TrackBar_Expo
            // 
            this.TrackBar_Expo.LargeChange = 50;
            this.TrackBar_Expo.Location = new System.Drawing.Point(74, 20);
            this.TrackBar_Expo.Maximum = 4000;
            this.TrackBar_Expo.Minimum = 2;
            this.TrackBar_Expo.Name = "TrackBar_Expo";
            this.TrackBar_Expo.Size = new System.Drawing.Size(135, 45);
            this.TrackBar_Expo.TabIndex = 1;
            this.TrackBar_Expo.Value = 2;
            this.TrackBar_Expo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_Expo_KeyDown);
            this.TrackBar_Expo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrackBar_Expo_KeyUp);
            this.TrackBar_Expo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackBar_Expo_MouseUp);
            // 
            // GroupBox_Cam2
            // 
            this.GroupBox_Cam2.Controls.Add(this.checkBoxAutoGain);
            this.GroupBox_Cam2.Controls.Add(this.textBox_CamGain);
            this.GroupBox_Cam2.Controls.Add(this.TrackBar_CamGain);
            this.GroupBox_Cam2.Location = new System.Drawing.Point(14, 112);
            this.GroupBox_Cam2.Name = "GroupBox_Cam2";
            this.GroupBox_Cam2.Size = new System.Drawing.Size(211, 109);
            this.GroupBox_Cam2.TabIndex = 1;
            this.GroupBox_Cam2.TabStop = false;
            this.GroupBox_Cam2.Text = "グローバルゲイン";
            // 
            // checkBoxAutoGain
            // 
            this.checkBoxAutoGain.AutoSize = true;
            this.checkBoxAutoGain.Location = new System.Drawing.Point(15, 29);
            this.checkBoxAutoGain.Name = "checkBoxAutoGain";
            this.checkBoxAutoGain.Size = new System.Drawing.Size(79, 16);
            this.checkBoxAutoGain.TabIndex = 2;
            this.checkBoxAutoGain.Text = "オートゲイン";
            this.checkBoxAutoGain.UseVisualStyleBackColor = true;
            this.checkBoxAutoGain.CheckedChanged += new System.EventHandler(this.CheckBoxAutoGain_CheckedChanged);
            // 
            // textBox_CamGain
            // 
            this.textBox_CamGain.Location = new System.Drawing.Point(15, 58);
            this.textBox_CamGain.Name = "textBox_CamGain";
            this.textBox_CamGain.Size = new System.Drawing.Size(50, 19);
            this.textBox_CamGain.TabIndex = 0;
            this.textBox_CamGain.Text = "10";
            this.textBox_CamGain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_CamGain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_CamGain_KeyPress);
            this.textBox_CamGain.Leave += new System.EventHandler(this.TextBox_CamGain_Leave);
            // 
            // TrackBar_CamGain
            // 
            this.TrackBar_CamGain.LargeChange = 1;
            this.TrackBar_CamGain.Location = new System.Drawing.Point(74, 52);
            this.TrackBar_CamGain.Maximum = 16;
            this.TrackBar_CamGain.Minimum = 1;
            this.TrackBar_CamGain.Name = "TrackBar_CamGain";
            this.TrackBar_CamGain.Size = new System.Drawing.Size(135, 45);
            this.TrackBar_CamGain.TabIndex = 1;
            this.TrackBar_CamGain.Value = 1;
            this.TrackBar_CamGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrackBar_CamGain_KeyDown);
            this.TrackBar_CamGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrackBar_CamGain_KeyUp);
            this.TrackBar_CamGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackBar_CamGain_MouseUp);
            // 
            // Button_offset
            // 
            this.Button_offset.BackColor = System.Drawing.SystemColors.Control;
            this.Button_offset.Location = new System.Drawing.Point(74, 239);
            this.Button_offset.Name = "Button_offset";
            this.Button_offset.Size = new System.Drawing.Size(103, 35);
            this.Button_offset.TabIndex = 2;
            this.Button_offset.Text = "ゼロオフセット";
            this.Button_offset.UseVisualStyleBackColor = false;
            this.Button_offset.Click += new System.EventHandler(this.Button_offset_Click);
            // 
            // button_Stability
            // 
            this.button_Stability.BackColor = System.Drawing.SystemColors.Control;
            this.button_Stability.Location = new System.Drawing.Point(66, 106);
            this.button_Stability.Name = "button_Stability";
            this.button_Stability.Size = new System.Drawing.Size(103, 35);
            this.button_Stability.TabIndex = 1;
            this.button_Stability.Text = "結果表示";
            this.button_Stability.UseVisualStyleBackColor = false;
            this.button_Stability.Click += new System.EventHandler(this.Button_Stability_Click);
            // 
            // checkBox_Stabilty
            // 
            this.checkBox_Stabilty.AutoSize = true;
            this.checkBox_Stabilty.Location = new System.Drawing.Point(57, 67);
            this.checkBox_Stabilty.Name = "checkBox_Stabilty";
            this.checkBox_Stabilty.Size = new System.Drawing.Size(104, 16);
            this.checkBox_Stabilty.TabIndex = 0;
            this.checkBox_Stabilty.Text = "ビーム スタビリティ";
            this.checkBox_Stabilty.UseVisualStyleBackColor = true;
            this.checkBox_Stabilty.CheckedChanged += new System.EventHandler(this.CheckBox_Stabilty_CheckedChanged);
            // 
            // ComboBox_AngleUnit
            // 
            this.ComboBox_AngleUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_AngleUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ComboBox_AngleUnit.FormattingEnabled = true;
            this.ComboBox_AngleUnit.Location = new System.Drawing.Point(164, 53);
            this.ComboBox_AngleUnit.Name = "ComboBox_AngleUnit";
            this.ComboBox_AngleUnit.Size = new System.Drawing.Size(59, 20);
            this.ComboBox_AngleUnit.TabIndex = 2;
            this.ComboBox_AngleUnit.SelectedIndexChanged += new System.EventHandler(this.ComboBox_AngleUnit_SelectedIndexChanged);
            // 
            // Button_Angle2
            // 
            this.Button_Angle2.BackColor = System.Drawing.SystemColors.Control;
            this.Button_Angle2.Location = new System.Drawing.Point(125, 227);
            this.Button_Angle2.Name = "Button_Angle2";
            this.Button_Angle2.Size = new System.Drawing.Size(75, 23);
            this.Button_Angle2.TabIndex = 10;
            this.Button_Angle2.Text = "測定2";
            this.Button_Angle2.UseVisualStyleBackColor = false;
            this.Button_Angle2.Click += new System.EventHandler(this.Button_Angle2_Click);
            // 
            // Button_Angle1
            // 
            this.Button_Angle1.BackColor = System.Drawing.SystemColors.Control;
            this.Button_Angle1.Location = new System.Drawing.Point(40, 227);
            this.Button_Angle1.Name = "Button_Angle1";
            this.Button_Angle1.Size = new System.Drawing.Size(75, 23);
            this.Button_Angle1.TabIndex = 9;
            this.Button_Angle1.Text = "測定";
            this.Button_Angle1.UseVisualStyleBackColor = false;
            this.Button_Angle1.Click += new System.EventHandler(this.Button_Angle1_Click);
            // 
            // Label_calAngle3
            // 
            this.Label_calAngle3.AutoSize = true;
            this.Label_calAngle3.Location = new System.Drawing.Point(114, 171);
            this.Label_calAngle3.Name = "Label_calAngle3";
            this.Label_calAngle3.Size = new System.Drawing.Size(31, 12);
            this.Label_calAngle3.TabIndex = 8;
            this.Label_calAngle3.Text = "[mm]";
            // 
            // textBox_dist
            // 
            this.textBox_dist.Location = new System.Drawing.Point(24, 168);
            this.textBox_dist.Name = "textBox_dist";
            this.textBox_dist.Size = new System.Drawing.Size(84, 19);
            this.textBox_dist.TabIndex = 7;
            this.textBox_dist.Text = "100";
            this.textBox_dist.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_dist.Leave += new System.EventHandler(this.TextBox_dist_Leave);
            // 
            // Label_calAngle2
            // 
            this.Label_calAngle2.AutoSize = true;
            this.Label_calAngle2.Location = new System.Drawing.Point(23, 149);
            this.Label_calAngle2.Name = "Label_calAngle2";
            this.Label_calAngle2.Size = new System.Drawing.Size(161, 12);
            this.Label_calAngle2.TabIndex = 6;
            this.Label_calAngle2.Text = "点光源からカメラ素子までの距離";
            // 
            // RadioButton_Angle3
            // 
            this.RadioButton_Angle3.AutoSize = true;
            this.RadioButton_Angle3.Location = new System.Drawing.Point(23, 121);
            this.RadioButton_Angle3.Name = "RadioButton_Angle3";
            this.RadioButton_Angle3.Size = new System.Drawing.Size(122, 16);
            this.RadioButton_Angle3.TabIndex = 5;
            this.RadioButton_Angle3.Text = "ファーフィールド2点法";
            this.RadioButton_Angle3.UseVisualStyleBackColor = true;
            this.RadioButton_Angle3.Click += new System.EventHandler(this.RadioButton_Angle3_Click);
            // 
            // RadioButton_Angle2
            // 
            this.RadioButton_Angle2.AutoSize = true;
            this.RadioButton_Angle2.Location = new System.Drawing.Point(23, 100);
            this.RadioButton_Angle2.Name = "RadioButton_Angle2";
            this.RadioButton_Angle2.Size = new System.Drawing.Size(164, 16);
            this.RadioButton_Angle2.TabIndex = 4;
            this.RadioButton_Angle2.Text = "点光源ファーフィールド広角法";
            this.RadioButton_Angle2.UseVisualStyleBackColor = true;
            this.RadioButton_Angle2.Click += new System.EventHandler(this.RadioButton_Angle2_Click);
            // 
            // RadioButton_Angle1
            // 
            this.RadioButton_Angle1.AutoSize = true;
            this.RadioButton_Angle1.Checked = true;
            this.RadioButton_Angle1.Location = new System.Drawing.Point(24, 81);
            this.RadioButton_Angle1.Name = "RadioButton_Angle1";
            this.RadioButton_Angle1.Size = new System.Drawing.Size(83, 16);
            this.RadioButton_Angle1.TabIndex = 3;
            this.RadioButton_Angle1.TabStop = true;
            this.RadioButton_Angle1.Text = "焦点距離法";
            this.RadioButton_Angle1.UseVisualStyleBackColor = true;
            this.RadioButton_Angle1.Click += new System.EventHandler(this.RadioButton_Angle1_Click);
            // 
            // ComboBox_BeamWidth
            // 
            this.ComboBox_BeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_BeamWidth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ComboBox_BeamWidth.FormattingEnabled = true;
            this.ComboBox_BeamWidth.Location = new System.Drawing.Point(24, 53);
            this.ComboBox_BeamWidth.Name = "ComboBox_BeamWidth";
            this.ComboBox_BeamWidth.Size = new System.Drawing.Size(121, 20);
            this.ComboBox_BeamWidth.TabIndex = 1;
            this.ComboBox_BeamWidth.SelectedIndexChanged += new System.EventHandler(this.ComboBox_BeamWidth_SelectedIndexChanged);
            // 
            // Label_calAngle1
            // 
            this.Label_calAngle1.AutoSize = true;
            this.Label_calAngle1.Location = new System.Drawing.Point(22, 34);
            this.Label_calAngle1.Name = "Label_calAngle1";
            this.Label_calAngle1.Size = new System.Drawing.Size(97, 12);
            this.Label_calAngle1.TabIndex = 0;
            this.Label_calAngle1.Text = "計算処理 ビーム幅";
            // 
            // Label_AngleUnit
            // 
            this.Label_AngleUnit.AutoSize = true;
            this.Label_AngleUnit.Location = new System.Drawing.Point(153, 60);
            this.Label_AngleUnit.Name = "Label_AngleUnit";
            this.Label_AngleUnit.Size = new System.Drawing.Size(30, 12);
            this.Label_AngleUnit.TabIndex = 4;
            this.Label_AngleUnit.Text = "mrad";
            // 
            // Label_AngleY
            // 
            this.Label_AngleY.AutoSize = true;
            this.Label_AngleY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_AngleY.Location = new System.Drawing.Point(43, 60);
            this.Label_AngleY.Name = "Label_AngleY";
            this.Label_AngleY.Size = new System.Drawing.Size(13, 12);
            this.Label_AngleY.TabIndex = 3;
            this.Label_AngleY.Text = "Y";
            // 
            // Label_AngleX
            // 
            this.Label_AngleX.AutoSize = true;
            this.Label_AngleX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_AngleX.Location = new System.Drawing.Point(43, 35);
            this.Label_AngleX.Name = "Label_AngleX";
            this.Label_AngleX.Size = new System.Drawing.Size(13, 12);
            this.Label_AngleX.TabIndex = 2;
            this.Label_AngleX.Text = "X";
            // 
            // Label3_EPSA
            // 
            this.Label3_EPSA.AutoSize = true;
            this.Label3_EPSA.Location = new System.Drawing.Point(139, 36);
            this.Label3_EPSA.Name = "Label3_EPSA";
            this.Label3_EPSA.Size = new System.Drawing.Size(11, 12);
            this.Label3_EPSA.TabIndex = 3;
            this.Label3_EPSA.Text = "%";
            // 
            // Label3_Peak
            // 
            this.Label3_Peak.AutoSize = true;
            this.Label3_Peak.Location = new System.Drawing.Point(166, 29);
            this.Label3_Peak.Name = "Label3_Peak";
            this.Label3_Peak.Size = new System.Drawing.Size(11, 12);
            this.Label3_Peak.TabIndex = 4;
            this.Label3_Peak.Text = "%";
            // 
            // Label3_totalPE
            // 
            this.Label3_totalPE.AutoSize = true;
            this.Label3_totalPE.Location = new System.Drawing.Point(166, 29);
            this.Label3_totalPE.Name = "Label3_totalPE";
            this.Label3_totalPE.Size = new System.Drawing.Size(11, 12);
            this.Label3_totalPE.TabIndex = 4;
            this.Label3_totalPE.Text = "%";
            // 
            // TextBox_EPSA_Rate
            // 
            this.TextBox_EPSA_Rate.Location = new System.Drawing.Point(62, 33);
            this.TextBox_EPSA_Rate.Name = "TextBox_EPSA_Rate";
            this.TextBox_EPSA_Rate.Size = new System.Drawing.Size(70, 19);
            this.TextBox_EPSA_Rate.TabIndex = 0;
            this.TextBox_EPSA_Rate.Text = "86.50";
            this.TextBox_EPSA_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_EPSA_Rate.Leave += new System.EventHandler(this.TextBox_EPSA_Rate_Leave);
            // 
            // TextBox_Peak_Rate
            // 
            this.TextBox_Peak_Rate.Location = new System.Drawing.Point(89, 26);
            this.TextBox_Peak_Rate.Name = "TextBox_Peak_Rate";
            this.TextBox_Peak_Rate.Size = new System.Drawing.Size(70, 19);
            this.TextBox_Peak_Rate.TabIndex = 0;
            this.TextBox_Peak_Rate.Text = "13.50";
            this.TextBox_Peak_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_Peak_Rate.Leave += new System.EventHandler(this.TextBox_Peak_Rate_Leave);
            // 
            // TextBox_PE_Rate
            // 
            this.TextBox_PE_Rate.Location = new System.Drawing.Point(89, 26);
            this.TextBox_PE_Rate.Name = "TextBox_PE_Rate";
            this.TextBox_PE_Rate.Size = new System.Drawing.Size(70, 19);
            this.TextBox_PE_Rate.TabIndex = 0;
            this.TextBox_PE_Rate.Text = "86.50";
            this.TextBox_PE_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_PE_Rate.Leave += new System.EventHandler(this.TextBox_PE_Rate_Leave);
            // 
            // Label2_EPSA
            // 
            this.Label2_EPSA.AutoSize = true;
            this.Label2_EPSA.Location = new System.Drawing.Point(25, 36);
            this.Label2_EPSA.Name = "Label2_EPSA";
            this.Label2_EPSA.Size = new System.Drawing.Size(31, 12);
            this.Label2_EPSA.TabIndex = 2;
            this.Label2_EPSA.Text = "%P/E";
            // 
            // Label2_Peak
            // 
            this.Label2_Peak.AutoSize = true;
            this.Label2_Peak.Location = new System.Drawing.Point(23, 29);
            this.Label2_Peak.Name = "Label2_Peak";
            this.Label2_Peak.Size = new System.Drawing.Size(60, 12);
            this.Label2_Peak.TabIndex = 3;
            this.Label2_Peak.Text = "下点クリップ";
            // 
            // Label2_totalPE
            // 
            this.Label2_totalPE.AutoSize = true;
            this.Label2_totalPE.Location = new System.Drawing.Point(23, 29);
            this.Label2_totalPE.Name = "Label2_totalPE";
            this.Label2_totalPE.Size = new System.Drawing.Size(60, 12);
            this.Label2_totalPE.TabIndex = 3;
            this.Label2_totalPE.Text = "下点クリップ";
            // 
            // Label_PeakY
            // 
            this.Label_PeakY.AutoSize = true;
            this.Label_PeakY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_PeakY.Location = new System.Drawing.Point(43, 85);
            this.Label_PeakY.Name = "Label_PeakY";
            this.Label_PeakY.Size = new System.Drawing.Size(13, 12);
            this.Label_PeakY.TabIndex = 6;
            this.Label_PeakY.Text = "Y";
            // 
            // Label_totalPE_V
            // 
            this.Label_totalPE_V.AutoSize = true;
            this.Label_totalPE_V.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_totalPE_V.Location = new System.Drawing.Point(43, 85);
            this.Label_totalPE_V.Name = "Label_totalPE_V";
            this.Label_totalPE_V.Size = new System.Drawing.Size(13, 12);
            this.Label_totalPE_V.TabIndex = 6;
            this.Label_totalPE_V.Text = "Y";
            // 
            // Label_EPSA
            // 
            this.Label_EPSA.AutoSize = true;
            this.Label_EPSA.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_EPSA.Location = new System.Drawing.Point(14, 66);
            this.Label_EPSA.Name = "Label_EPSA";
            this.Label_EPSA.Size = new System.Drawing.Size(42, 12);
            this.Label_EPSA.TabIndex = 4;
            this.Label_EPSA.Text = "Depsa";
            // 
            // Label_PeakX
            // 
            this.Label_PeakX.AutoSize = true;
            this.Label_PeakX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_PeakX.Location = new System.Drawing.Point(43, 60);
            this.Label_PeakX.Name = "Label_PeakX";
            this.Label_PeakX.Size = new System.Drawing.Size(13, 12);
            this.Label_PeakX.TabIndex = 5;
            this.Label_PeakX.Text = "X";
            // 
            // Label_totalPE_X
            // 
            this.Label_totalPE_X.AutoSize = true;
            this.Label_totalPE_X.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_totalPE_X.Location = new System.Drawing.Point(43, 60);
            this.Label_totalPE_X.Name = "Label_totalPE_X";
            this.Label_totalPE_X.Size = new System.Drawing.Size(13, 12);
            this.Label_totalPE_X.TabIndex = 5;
            this.Label_totalPE_X.Text = "X";
            // 
            // Label_D4SigmY
            // 
            this.Label_D4SigmY.AutoSize = true;
            this.Label_D4SigmY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_D4SigmY.Location = new System.Drawing.Point(44, 60);
            this.Label_D4SigmY.Name = "Label_D4SigmY";
            this.Label_D4SigmY.Size = new System.Drawing.Size(13, 12);
            this.Label_D4SigmY.TabIndex = 3;
            this.Label_D4SigmY.Text = "Y";
            // 
            // Label_CentroidY
            // 
            this.Label_CentroidY.AutoSize = true;
            this.Label_CentroidY.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_CentroidY.Location = new System.Drawing.Point(44, 60);
            this.Label_CentroidY.Name = "Label_CentroidY";
            this.Label_CentroidY.Size = new System.Drawing.Size(13, 12);
            this.Label_CentroidY.TabIndex = 3;
            this.Label_CentroidY.Text = "Y";
            // 
            // Label_D4SigmX
            // 
            this.Label_D4SigmX.AutoSize = true;
            this.Label_D4SigmX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_D4SigmX.Location = new System.Drawing.Point(44, 35);
            this.Label_D4SigmX.Name = "Label_D4SigmX";
            this.Label_D4SigmX.Size = new System.Drawing.Size(13, 12);
            this.Label_D4SigmX.TabIndex = 2;
            this.Label_D4SigmX.Text = "X";
            // 
            // Label_CentroidX
            // 
            this.Label_CentroidX.AutoSize = true;
            this.Label_CentroidX.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_CentroidX.Location = new System.Drawing.Point(44, 35);
            this.Label_CentroidX.Name = "Label_CentroidX";
            this.Label_CentroidX.Size = new System.Drawing.Size(13, 12);
            this.Label_CentroidX.TabIndex = 2;
            this.Label_CentroidX.Text = "X";
            // 
            // panel_CurveX
            // 
         	this.panel_CurveX.Controls.Add(this.pictureBox_CurveX);
            this.panel_CurveX.Location = new System.Drawing.Point(281, 561);
            this.panel_CurveX.Name = "panel_CurveX";
            this.panel_CurveX.Size = new System.Drawing.Size(640, 200);
            this.panel_CurveX.TabIndex = 8;
            // 
            // pictureBox_CurveX
            // 
            this.pictureBox_CurveX.BackColor = System.Drawing.Color.White;
            this.pictureBox_CurveX.Location = new System.Drawing.Point(10, 10);
            this.pictureBox_CurveX.Name = "pictureBox_CurveX";
            this.pictureBox_CurveX.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_CurveX.TabIndex = 0;
            this.pictureBox_CurveX.TabStop = false;
            // 
            // panel_CurveY
            // 
            this.panel_CurveY.Controls.Add(this.pictureBox_CurveY);
            this.panel_CurveY.Location = new System.Drawing.Point(927, 43);
            this.panel_CurveY.Name = "panel_CurveY";
            this.panel_CurveY.Size = new System.Drawing.Size(200, 512);
            this.panel_CurveY.TabIndex = 7;
            // 
            // pictureBox_CurveY
            // 
            this.pictureBox_CurveY.BackColor = System.Drawing.Color.White;
            this.pictureBox_CurveY.Location = new System.Drawing.Point(10, 10);
            this.pictureBox_CurveY.Name = "pictureBox_CurveY";
            this.pictureBox_CurveY.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_CurveY.TabIndex = 0;
            this.pictureBox_CurveY.TabStop = false;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Location = new System.Drawing.Point(8, 446);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(250, 315);
            this.tabControl2.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FloralWhite;
            this.tabPage1.Controls.Add(this.button_Stability);
            this.tabPage1.Controls.Add(this.checkBox_Stabilty);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(242, 289);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ビームスタビリティ";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FloralWhite;
            this.tabPage2.Controls.Add(this.ComboBox_AngleUnit);
            this.tabPage2.Controls.Add(this.RadioButton_Angle2);
            this.tabPage2.Controls.Add(this.Button_Angle2);
            this.tabPage2.Controls.Add(this.Label_calAngle1);
            this.tabPage2.Controls.Add(this.Button_Angle1);
            this.tabPage2.Controls.Add(this.ComboBox_BeamWidth);
            this.tabPage2.Controls.Add(this.Label_calAngle3);
            this.tabPage2.Controls.Add(this.RadioButton_Angle1);
            this.tabPage2.Controls.Add(this.textBox_dist);
            this.tabPage2.Controls.Add(this.RadioButton_Angle3);
            this.tabPage2.Controls.Add(this.Label_calAngle2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(242, 289);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "拡がり角測定";
            // 
            // label_Average
            // 
            this.label_Average.AutoSize = true;
            this.label_Average.Location = new System.Drawing.Point(901, 25);
            this.label_Average.Name = "label_Average";
            this.label_Average.Size = new System.Drawing.Size(11, 12);
            this.label_Average.TabIndex = 6;
            this.label_Average.Text = "-";
            this.label_Average.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBox_Capture
            // 
            this.checkBox_Capture.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_Capture.Location = new System.Drawing.Point(52, 43);
            this.checkBox_Capture.Name = "checkBox_Capture";
            this.checkBox_Capture.Size = new System.Drawing.Size(147, 44);
            this.checkBox_Capture.TabIndex = 0;
            this.checkBox_Capture.Text = "キャプチャ  開始";
            this.checkBox_Capture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_Capture.UseVisualStyleBackColor = true;
            this.checkBox_Capture.CheckedChanged += new System.EventHandler(this.CheckBox_Capture_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(1134, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 718);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.textBox_AngleY);
            this.groupBox7.Controls.Add(this.textBox_AngleX);
            this.groupBox7.Controls.Add(this.Label_AngleX);
            this.groupBox7.Controls.Add(this.Label_AngleY);
            this.groupBox7.Controls.Add(this.Label_AngleUnit);
            this.groupBox7.Location = new System.Drawing.Point(15, 603);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(200, 100);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "拡がり角";
            // 
            // textBox_AngleY
            // 
            this.textBox_AngleY.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_AngleY.Location = new System.Drawing.Point(62, 57);
            this.textBox_AngleY.Name = "textBox_AngleY";
            this.textBox_AngleY.ReadOnly = true;
            this.textBox_AngleY.Size = new System.Drawing.Size(85, 19);
            this.textBox_AngleY.TabIndex = 1;
            this.textBox_AngleY.Text = "1234.567";
            this.textBox_AngleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_AngleX
            // 
            this.textBox_AngleX.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_AngleX.Location = new System.Drawing.Point(62, 32);
            this.textBox_AngleX.Name = "textBox_AngleX";
            this.textBox_AngleX.ReadOnly = true;
            this.textBox_AngleX.Size = new System.Drawing.Size(85, 19);
            this.textBox_AngleX.TabIndex = 0;
            this.textBox_AngleX.Text = "1234.567";
            this.textBox_AngleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox_EPSA);
            this.groupBox6.Controls.Add(this.Label_EPSA);
            this.groupBox6.Controls.Add(this.Label2_EPSA);
            this.groupBox6.Controls.Add(this.TextBox_EPSA_Rate);
            this.groupBox6.Controls.Add(this.Label3_EPSA);
            this.groupBox6.Location = new System.Drawing.Point(15, 495);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 100);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "エンサークルド・パワー, EPSA%";
            // 
            // textBox_EPSA
            // 
            this.textBox_EPSA.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_EPSA.Location = new System.Drawing.Point(62, 63);
            this.textBox_EPSA.Name = "textBox_EPSA";
            this.textBox_EPSA.ReadOnly = true;
            this.textBox_EPSA.Size = new System.Drawing.Size(85, 19);
            this.textBox_EPSA.TabIndex = 1;
            this.textBox_EPSA.Text = "1234.567";
            this.textBox_EPSA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox_PeakY);
            this.groupBox5.Controls.Add(this.textBox_PeakX);
            this.groupBox5.Controls.Add(this.TextBox_Peak_Rate);
            this.groupBox5.Controls.Add(this.Label_PeakX);
            this.groupBox5.Controls.Add(this.Label_PeakY);
            this.groupBox5.Controls.Add(this.Label2_Peak);
            this.groupBox5.Controls.Add(this.Label3_Peak);
            this.groupBox5.Location = new System.Drawing.Point(15, 367);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 120);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "ピーク %";
            // 
            // textBox_PeakY
            // 
            this.textBox_PeakY.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_PeakY.Location = new System.Drawing.Point(62, 82);
            this.textBox_PeakY.Name = "textBox_PeakY";
            this.textBox_PeakY.ReadOnly = true;
            this.textBox_PeakY.Size = new System.Drawing.Size(85, 19);
            this.textBox_PeakY.TabIndex = 2;
            this.textBox_PeakY.Text = "1234.567";
            this.textBox_PeakY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_PeakX
            // 
            this.textBox_PeakX.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_PeakX.Location = new System.Drawing.Point(62, 57);
            this.textBox_PeakX.Name = "textBox_PeakX";
            this.textBox_PeakX.ReadOnly = true;
            this.textBox_PeakX.Size = new System.Drawing.Size(85, 19);
            this.textBox_PeakX.TabIndex = 1;
            this.textBox_PeakX.Text = "1234.567";
            this.textBox_PeakX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox_totalPE_Y);
            this.groupBox4.Controls.Add(this.textBox_totalPE_X);
            this.groupBox4.Controls.Add(this.Label2_totalPE);
            this.groupBox4.Controls.Add(this.Label_totalPE_V);
            this.groupBox4.Controls.Add(this.Label_totalPE_X);
            this.groupBox4.Controls.Add(this.TextBox_PE_Rate);
            this.groupBox4.Controls.Add(this.Label3_totalPE);
            this.groupBox4.Location = new System.Drawing.Point(15, 239);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 120);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "トータルP/E";
            // 
            // textBox_totalPE_Y
            // 
            this.textBox_totalPE_Y.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_totalPE_Y.Location = new System.Drawing.Point(62, 82);
            this.textBox_totalPE_Y.Name = "textBox_totalPE_Y";
            this.textBox_totalPE_Y.ReadOnly = true;
            this.textBox_totalPE_Y.Size = new System.Drawing.Size(85, 19);
            this.textBox_totalPE_Y.TabIndex = 2;
            this.textBox_totalPE_Y.Text = "1234.567";
            this.textBox_totalPE_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_totalPE_X
            // 
            this.textBox_totalPE_X.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_totalPE_X.Location = new System.Drawing.Point(62, 57);
            this.textBox_totalPE_X.Name = "textBox_totalPE_X";
            this.textBox_totalPE_X.ReadOnly = true;
            this.textBox_totalPE_X.Size = new System.Drawing.Size(85, 19);
            this.textBox_totalPE_X.TabIndex = 1;
            this.textBox_totalPE_X.Text = "1234.567";
            this.textBox_totalPE_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox_D4SigmY);
            this.groupBox3.Controls.Add(this.textBox_D4SigmX);
            this.groupBox3.Controls.Add(this.Label_D4SigmY);
            this.groupBox3.Controls.Add(this.Label_D4SigmX);
            this.groupBox3.Location = new System.Drawing.Point(15, 131);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 100);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "D4σ";
            // 
            // textBox_D4SigmY
            // 
            this.textBox_D4SigmY.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_D4SigmY.Location = new System.Drawing.Point(62, 57);
            this.textBox_D4SigmY.Name = "textBox_D4SigmY";
            this.textBox_D4SigmY.ReadOnly = true;
            this.textBox_D4SigmY.Size = new System.Drawing.Size(85, 19);
            this.textBox_D4SigmY.TabIndex = 1;
            this.textBox_D4SigmY.Text = "1234.567";
            this.textBox_D4SigmY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_D4SigmX
            // 
            this.textBox_D4SigmX.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_D4SigmX.Location = new System.Drawing.Point(62, 32);
            this.textBox_D4SigmX.Name = "textBox_D4SigmX";
            this.textBox_D4SigmX.ReadOnly = true;
            this.textBox_D4SigmX.Size = new System.Drawing.Size(85, 19);
            this.textBox_D4SigmX.TabIndex = 0;
            this.textBox_D4SigmX.Text = "1234.567";
            this.textBox_D4SigmX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox_CentroidY);
            this.groupBox2.Controls.Add(this.Label_CentroidX);
            this.groupBox2.Controls.Add(this.Label_CentroidY);
            this.groupBox2.Controls.Add(this.textBox_CentroidX);
            this.groupBox2.Location = new System.Drawing.Point(15, 23);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 100);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "重心";
            // 
            // textBox_CentroidY
            // 
            this.textBox_CentroidY.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_CentroidY.Location = new System.Drawing.Point(62, 57);
            this.textBox_CentroidY.Name = "textBox_CentroidY";
            this.textBox_CentroidY.ReadOnly = true;
            this.textBox_CentroidY.Size = new System.Drawing.Size(85, 19);
            this.textBox_CentroidY.TabIndex = 1;
            this.textBox_CentroidY.Text = "1234.567";
            this.textBox_CentroidY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_CentroidX
            // 
            this.textBox_CentroidX.BackColor = System.Drawing.Color.Cornsilk;
            this.textBox_CentroidX.Location = new System.Drawing.Point(62, 32);
            this.textBox_CentroidX.Name = "textBox_CentroidX";
            this.textBox_CentroidX.ReadOnly = true;
            this.textBox_CentroidX.Size = new System.Drawing.Size(85, 19);
            this.textBox_CentroidX.TabIndex = 0;
            this.textBox_CentroidX.Text = "1234.567";
            this.textBox_CentroidX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BarPictureBox
            // 
            this.BarPictureBox.Location = new System.Drawing.Point(266, 43);
            this.BarPictureBox.Name = "BarPictureBox";
            this.BarPictureBox.Size = new System.Drawing.Size(8, 512);
            this.BarPictureBox.TabIndex = 17;
            this.BarPictureBox.TabStop = false;
            // 
            // timer_GetGain
            // 
            this.timer_GetGain.Interval = 500;
            this.timer_GetGain.Tick += new System.EventHandler(this.Timer_GetGain_Tick);
            // 
            // panel_ExpView
            // 
            this.panel_ExpView.BackColor = System.Drawing.Color.Blue;
            this.panel_ExpView.Controls.Add(this.pictureBox3);
            this.panel_ExpView.Controls.Add(this.pictureBox2);
            this.panel_ExpView.Controls.Add(this.pictureBox1);
            this.panel_ExpView.Location = new System.Drawing.Point(927, 601);
            this.panel_ExpView.Name = "panel_ExpView";
            this.panel_ExpView.Size = new System.Drawing.Size(200, 160);
            this.panel_ExpView.TabIndex = 18;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(112, 72);
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(143, 103);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
            this.pictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseMove);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(175, 133);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ButtonScaling
            // 
            this.ButtonScaling.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonScaling.Location = new System.Drawing.Point(1053, 569);
            this.ButtonScaling.Name = "ButtonScaling";
            this.ButtonScaling.Size = new System.Drawing.Size(63, 23);
            this.ButtonScaling.TabIndex = 19;
            this.ButtonScaling.Text = "表示倍率";
            this.ButtonScaling.UseVisualStyleBackColor = true;
            this.ButtonScaling.Click += new System.EventHandler(this.ButtonScaling_Click);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1374, 770);
            this.Controls.Add(this.ButtonScaling);
            this.Controls.Add(this.panel_ExpView);
            this.Controls.Add(this.BarPictureBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox_Capture);
            this.Controls.Add(this.label_Average);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.panel_CurveY);
            this.Controls.Add(this.panel_CurveX);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.CamPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1390, 830);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BeamProfile";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.CamPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CamPictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.TabPage4.ResumeLayout(false);
            this.TabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApCenterY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_ApCenterX)).EndInit();
            this.TabPage5.ResumeLayout(false);
            this.GroupBox_Cam1.ResumeLayout(false);
            this.GroupBox_Cam1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_Expo)).EndInit();
            this.GroupBox_Cam2.ResumeLayout(false);
            this.GroupBox_Cam2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_CamGain)).EndInit();
            this.panel_CurveX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CurveX)).EndInit();
            this.panel_CurveY.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CurveY)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarPictureBox)).EndInit();
            this.panel_ExpView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
