/*
 * Holds the beam-profiler window's state: the control fields that InitializeComponent creates and
 * lays out, two user32 window imports, and the fields that carry camera frames through capture,
 * averaging and profile analysis to the displayed results. Frame geometry is fixed at 1280 by 1024
 * pixels with a 7.4 pitch, and the per-axis arrays posH/powH and posV/powV are sized from those
 * constants, one slot per column or row. Results such as centroid, D4σ, total P/E, peak, EPSA and
 * angles are double fields that stay zero until a calculation writes them. Construction only
 * builds the controls, while Dispose tears down the component container and the base form, then
 * calls Release and frees the camera SDK library, in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic.FileIO;
using FTChipIDNet;

namespace BeamProfiler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Container that InitializeComponent passes to the MainMenu and the gain Timer, so
        /// disposing it in Dispose also disposes those two components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuSaveImage;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.MenuItem menuSet;
        private System.Windows.Forms.MenuItem menuFilter;
        private System.Windows.Forms.MenuItem menuAnalog;
        private System.Windows.Forms.Panel CamPanel;
        private System.Windows.Forms.PictureBox CamPictureBox3;
        private System.Windows.Forms.PictureBox CamPictureBox2;
        internal System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.TabPage TabPage4;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label1;
        /// <summary>
        /// Maximum 7578 is VPIXNUM × VPIXSIZE, 1024 × 7.4 = 7577.6 rounded up, so the centre Y
        /// spans the sensor height in the same units as the [um] label beside these fields.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown NumericUpDown_ApCenterY;
        /// <summary>
        /// The radius shares the 9472 ceiling of the X centre and starts at 3000 in the designer.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown NumericUpDown_ApR;
        /// <summary>
        /// Maximum 9472 is exactly HPIXNUM × HPIXSIZE, 1280 × 7.4, so the centre X can reach the
        /// full sensor width.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown NumericUpDown_ApCenterX;
        internal System.Windows.Forms.CheckBox CheckBox_Aperture;
        internal System.Windows.Forms.CheckBox CheckBox_UserXY;
        internal System.Windows.Forms.Button Button_offset;
        internal System.Windows.Forms.TabPage TabPage5;
        internal System.Windows.Forms.ComboBox ComboBox_AngleUnit;
        internal System.Windows.Forms.Button Button_Angle2;
        internal System.Windows.Forms.Button Button_Angle1;
        internal System.Windows.Forms.Label Label_calAngle3;
        internal System.Windows.Forms.TextBox textBox_dist;
        internal System.Windows.Forms.Label Label_calAngle2;
        internal System.Windows.Forms.RadioButton RadioButton_Angle3;
        internal System.Windows.Forms.RadioButton RadioButton_Angle2;
        internal System.Windows.Forms.RadioButton RadioButton_Angle1;
        internal System.Windows.Forms.ComboBox ComboBox_BeamWidth;
        internal System.Windows.Forms.Label Label_calAngle1;
        internal System.Windows.Forms.Label Label_AngleUnit;
        internal System.Windows.Forms.Label Label_AngleY;
        internal System.Windows.Forms.Label Label_AngleX;
        internal System.Windows.Forms.Label Label3_EPSA;
        internal System.Windows.Forms.Label Label3_Peak;
        internal System.Windows.Forms.Label Label3_totalPE;
        internal System.Windows.Forms.TextBox TextBox_EPSA_Rate;
        internal System.Windows.Forms.TextBox TextBox_Peak_Rate;
        internal System.Windows.Forms.TextBox TextBox_PE_Rate;
        internal System.Windows.Forms.Label Label2_EPSA;
        internal System.Windows.Forms.Label Label2_Peak;
        internal System.Windows.Forms.Label Label2_totalPE;
        internal System.Windows.Forms.Label Label_PeakY;
        internal System.Windows.Forms.Label Label_totalPE_V;
        internal System.Windows.Forms.Label Label_EPSA;
        internal System.Windows.Forms.Label Label_PeakX;
        internal System.Windows.Forms.Label Label_totalPE_X;
        internal System.Windows.Forms.Label Label_D4SigmY;
        internal System.Windows.Forms.Label Label_CentroidY;
        internal System.Windows.Forms.Label Label_D4SigmX;
        internal System.Windows.Forms.Label Label_CentroidX;
        private System.Windows.Forms.Panel panel_CurveX;
        private System.Windows.Forms.PictureBox pictureBox_CurveX;
        private System.Windows.Forms.Panel panel_CurveY;
        private System.Windows.Forms.PictureBox pictureBox_CurveY;
        private System.Windows.Forms.MenuItem menuItem_Average;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MenuItem menuSaveCSV;
        private System.Windows.Forms.CheckBox checkBox_Stabilty;
        private System.Windows.Forms.Button button_Stability;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        internal System.Windows.Forms.GroupBox GroupBox_Cam1;
        internal System.Windows.Forms.TextBox TextBox_CamExpos;
        /// <summary>
        /// Ranges from 2 to 4000 with a page step of 50 and starts at 2. Its handlers hook KeyDown,
        /// KeyUp and MouseUp instead of Scroll, so a new value is acted on when a key or the mouse
        /// is released rather than on every tick of a drag.
        /// </summary>
        internal System.Windows.Forms.TrackBar TrackBar_Expo;
        internal System.Windows.Forms.GroupBox GroupBox_Cam2;
        private System.Windows.Forms.TextBox textBox_CamGain;
        /// <summary>
        /// Gain slider from 1 to 16 with a page step of 1. Like the exposure slider, it reacts on
        /// key and mouse release.
        /// </summary>
        internal System.Windows.Forms.TrackBar TrackBar_CamGain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_Average;
        private System.Windows.Forms.CheckBox checkBox_Average;
        private System.Windows.Forms.Label label_Average;
        /// <summary>
        /// Shown as a toggle button (Appearance.Button), so its checked state is the capture on/off
        /// switch, handled through CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_Capture;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox_totalPE_Y;
        private System.Windows.Forms.TextBox textBox_totalPE_X;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox_D4SigmY;
        private System.Windows.Forms.TextBox textBox_D4SigmX;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox_CentroidY;
        private System.Windows.Forms.TextBox textBox_CentroidX;
        private System.Windows.Forms.TextBox textBox_PeakY;
        private System.Windows.Forms.TextBox textBox_PeakX;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox textBox_AngleY;
        private System.Windows.Forms.TextBox textBox_AngleX;
        private System.Windows.Forms.TextBox textBox_EPSA;
        /// <summary>
        /// An 8-pixel-wide, 512-tall strip at x 266, placed just left of CamPanel (x 281) with the
        /// same top and height, so it lines up with the camera view.
        /// </summary>
        internal System.Windows.Forms.PictureBox BarPictureBox;
        private System.Windows.Forms.MenuItem menuSaveSet;
        private System.Windows.Forms.MenuItem menuOpenSet;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.TextBox textBoxMag;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxAutoGain;
        /// <summary>
        /// Ticks every 500 ms. The designer leaves it disabled, so it runs only once code starts
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer timer_GetGain;
        private System.Windows.Forms.MenuItem menuDisplay;
        private System.Windows.Forms.MenuItem menuExpan;
        private System.Windows.Forms.Panel panel_ExpView;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button ButtonScaling;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox CamPictureBox1;

        /// <summary>
        /// 外部関数
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindow")]
        public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
        /// <summary>
        /// hWndInsertAfter and the return value are declared as int rather than IntPtr, so only
        /// values that fit in 32 bits can be passed or read back.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        private const string USBSERIAL = "FT32ZK07";
        private bool flg_dongle;
        private byte[] m_pCapture;
        private byte[] m_pNoiseData;
        private byte[] m_pData;
        private byte[] m_pImageData;
        private int cntStabi;
        private int[,] temp_pData;
        private int[] sumData;
        private bool flg_DrawImage;
        private bool flg_NewFrame;

        /// <summary>
        /// カメラSDK初期化
        /// </summary>
        private ArtCamSdk.CArtCam m_CArtCam = new ArtCamSdk.CArtCam();
        #region ビットマップ
        /// <summary>
        /// カメラ映像ビットマップ
        /// </summary>
        private Bitmap m_Bitmap = null;
        #endregion
        #region フレームサイズ
        /// <summary>
        /// 水平フレームサイズ
        /// </summary>
        private const int HPIXNUM = 1280;
        /// <summary>
        /// 垂直フレームサイズ
        /// </summary>
        private const int VPIXNUM = 1024;
        /// <summary>
        /// 水平ピクセルピッチ
        /// </summary>
        private const double HPIXSIZE = 7.4;
        /// <summary>
        /// 垂直ピクセルピッチ
        /// </summary>
        private const double VPIXSIZE = 7.4;
        /// <summary>
        /// 左クリック点(水平)
        /// </summary>
        private int clickedCX = 0;
        /// <summary>
        /// 左クリック点(垂直)
        /// </summary>
        private int clickedCY = 0;
        /// <summary>
        /// ピクセル数(水平)
        /// </summary>
        private int cntCamPixX = 0;
        /// <summary>
        /// ピクセル数(垂直)
        /// </summary>
        private int cntCamPixY = 0;
        #endregion
        #region アパーチャ
        /// <summary>
        /// アパーチャ位置
        /// </summary>
        private Point apCenterPos;
        /// <summary>
        /// マウス移動位置
        /// </summary>
        private Point apMovedPos;
        /// <summary>
        /// アパーチャ半径
        /// </summary>
        private int apR = 0;
        /// <summary>
        /// アパーチャ配列
        /// </summary>
        private int[,] aperture;
        /// <summary>
        /// アパーチャペン
        /// </summary>
        private Pen apPen = Pens.GreenYellow;
        #endregion
        #region 画素データ
        /// <summary>
        /// H座標値
        /// </summary>
        private double[] posH = new double[HPIXNUM];
        /// <summary>
        /// H配列
        /// </summary>
        private int[] powH = new int[HPIXNUM];
        /// <summary>
        /// V座標値
        /// </summary>
        private double[] posV = new double[VPIXNUM];
        /// <summary>
        /// V配列
        /// </summary>
        private int[] powV = new int[VPIXNUM];
        /// <summary>
        /// 安定度
        /// </summary>
        private int[] stabiCntX = new int[1999];
        /// <summary>
        /// Sized the same as stabiCntX, so both axes hold the same number of stability counts.
        /// </summary>
        private int[] stabiCntY = new int[1999];
        /// <summary>
        /// アプリケーションで使用される静的テーブル
        /// </summary>
        private int[] m_ColorTable = new int[360];
        /// <summary>
        /// pe比率
        /// </summary>
        private double pe_Rate = 0;
        /// <summary>
        /// peak比率
        /// </summary>
        private double peak_Rate = 0;
        /// <summary>
        /// epsa比率
        /// </summary>
        private double epsa_Rate = 0;
        /// <summary>
        /// 重心X
        /// </summary>
        private double centd_x = 0;
        /// <summary>
        /// 重心Y
        /// </summary>
        private double centd_y = 0;
        /// <summary>
        /// D4X
        /// </summary>
        private double d4S_x = 0;
        /// <summary>
        /// D4Y
        /// </summary>
        private double d4S_y = 0;
        /// <summary>
        /// トータルBracketX
        /// </summary>
        private double totalPE_x = 0;
        /// <summary>
        /// トータルBracketY
        /// </summary>
        private double totalPE_y = 0;
        /// <summary>
        /// PeakX
        /// </summary>
        private double peak_x = 0;
        /// <summary>
        /// PeakY
        /// </summary>
        private double peak_y = 0;
        /// <summary>
        /// EPSA
        /// </summary>
        private double epsa = 0;
        /// <summary>
        /// Exposure and gain bounds, and the current exposure and gain values, all start at zero
        /// until assigned. They are separate from the slider limits set in InitializeComponent,
        /// which are 2–4000 for exposure and 1–16 for gain.
        /// </summary>
        private int expoMin = 0;
        private int expoMax = 0;

        private int expoData = 0;

        private int gainMin = 0;
        private int gainMax = 0;
        private int gainData = 0;
        private int magnif = 0;
        /// <summary>
        /// 平均値の変数
        /// </summary>
        private int aveCount = 1;
        /// <summary>
        /// 角度値
        /// </summary>
        private double angle_x = 0;
             /// <summary>
             /// Together with angle_x, receives the computed angle per axis, and stays zero until a
             /// measurement assigns it.
             /// </summary>
             private double angle_y = 0;
        private double angle_d = 0;
        
        
        /// <summary>
        /// These counters start at 1, not 0, so a division by either one before it is updated
        /// cannot divide by zero.
        /// </summary>
        int exCntX = 1;
        int exCntY = 1;
        
        #endregion
        #region 処理時間
         /// <summary>
        /// 処理時間
        /// </summary>
        private Stopwatch sw = Stopwatch.StartNew();
        #endregion
        #region 表示メッセージ
        /// <summary>
        /// ビーム計算表示メッセージ
        /// </summary>
        private string[] Msg_CalcDiaWidth = { "D4σ", "トータルP/E", "ピーク%", "EPSA%" };
        /// <summary>
        /// 角度算出設定表示メッセージ
        /// </summary>
        private string[] Msg_AngleSet = { "光学系の焦点距離", "点光源からカメラ素子までの距離", "測定2点間の距離" };

        /// <summary>
        /// Each unit string carries a leading space so it can be appended straight after a number.
        /// Index 0 is degrees and index 1 is milliradians, and the designer's Label_AngleUnit
        /// starts as "mrad".
        /// </summary>
        private string[] Msg_AngleUnit = { " deg", " mrad" };
        #endregion
        #region 光学系設定パラメータ
        /// <summary>
        /// Paired values for x, for y and for a combined figure, each with a "1" and a "2" member.
        /// All six are zero until assigned.
        /// </summary>
        private double dia1_x = 0;
        private double dia2_x = 0;
        private double dia1_y = 0;
        private double dia2_y = 0;
        private double dia1 = 0;
        private double dia2 = 0;
        #endregion

        /// <summary>
        /// Field initializers, including the camera SDK object and the fixed-size profile arrays,
        /// have already run before this body, so every control handler wired by InitializeComponent
        /// finds them allocated.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 終了時
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call. On the
            // finalizer path (disposing false), other managed objects may already be finalized, so
            // they are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form and its child controls are torn down before Release and FreeLibrary
            // run. Those two calls sit outside the disposing check, so they run on both the
            // explicit and the finalizer paths.
            base.Dispose(disposing);
            Release();
            // Unloading the SDK comes last, after Release, so anything Release does through
            // m_CArtCam runs while the library is still loaded.
            m_CArtCam.FreeLibrary();
        }
    }
}
