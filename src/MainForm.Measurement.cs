/*
 * Loads measurement settings from an XML .msf file into the camera and the form's controls,
 * computes beam divergence angles from the latest beam-width results and a distance typed by the
 * user, validates several text boxes when they lose focus, draws the aperture circle overlay and
 * keeps the gain slider in step with the camera. The settings are held in MeasParameters and pass
 * through XmlSerializer before being applied control by control. The two-distance method shares
 * state between its buttons: Button_Angle1_Click stores the first widths in dia1 or dia1_x/dia1_y,
 * and Button_Angle2_Click subtracts them from the second. The gain slider runs opposite to the
 * camera's global gain, so the same forward and reverse conversion appears in the load handler,
 * the timer tick and the auto-gain handler.
 */
using System;

using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

//使用するライブラリを指定

namespace BeamProfiler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Settings record read by XmlSerializer, so each public field maps to an XML element of
        /// the same name; the slider-style values are clamped when applied, not here.
        /// </summary>
        public class MeasParameters
        {
            public bool Flg_xyUser;		//x,y center 自動・手動 (true= 手動)
            public bool Flg_Aperture;	//アパーチャ表示フラグ 
            public decimal Aper_X;		//アパーチャ中心(ｘ)
            public decimal Aper_Y;		//アパーチャ中心(ｙ)
            public decimal Aper_R;		//アパーチャ半径

            public bool Flg_fAverage;	//フレーム平均実施フラグ
            public int FAverageNum;		//フレーム平均枚数

            public double Magni;		//測定倍率

            public int CamExpos;		//カメラ露光時間
            public bool Flg_AutoGain;	//カメラゲインの自動制御フラグ
            public int CamGain;			//カメラゲイン

            public int AngleBeamWidth;	//0..4s 1..PE 2..Peak 3..EPSA
            public int AngleUnit;		//0..deg 1..mrad
            public int AngleMeasType;	//0..1点法 1..2点法 2..2距離法
            public double AngleDist;	//測定距離[mm]
            /// <summary>
            /// The three rates are stored as percentages; loading and the Leave handlers multiply
            /// them by 0.01 for internal use.
            /// </summary>
            public double PE_Rate;		//エラー関数スケールファクタ(PE)
            public double Peak_Rate;	//エラー関数スケールファクタ(Peak)
            public double EPSA_Rate;	//エラー関数スケールファクタ(EPSA)

        }

        //測定設定 

        //設定を開く
        private void menuOpenSet_Click(object sender, EventArgs e)
        {
            //OpenFileDialogクラスのインスタンスを作成
            OpenFileDialog ofd = new OpenFileDialog();

            //[ファイルの種類]に表示される選択肢を指定する
            //指定しないとすべてのファイルが表示される
            ofd.Filter =
                "測定設定ファイル(*msf)|*.msf";
            //[ファイルの種類]ではじめに選択されるものを指定する
            ofd.FilterIndex = 0;
            //タイトルを設定する
            ofd.Title = "開くファイルを選択してください";
            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            ofd.RestoreDirectory = true;
            //存在しないファイルの名前が指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckFileExists = true;
            //存在しないパスが指定されたとき警告を表示する
            //デフォルトでTrueなので指定する必要はない
            ofd.CheckPathExists = true;

            // The wait cursor is set before the dialog opens; it is reset in the finally block
            // after reading and again at the end for the cancel path.
            Cursor = Cursors.WaitCursor;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(MeasParameters));
                //読み込むファイルを開く
                StreamReader sr = new StreamReader(ofd.FileName, new UTF8Encoding(false));
                //外部エンティティを解決しない
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                //XMLファイルから読み込み、逆シリアル化する
                MeasParameters param;
                // If deserialization throws, the exception leaves the handler after the finally
                // block closes the file and restores the cursor, so none of the settings below get
                // applied.
                try
                {
                    using (XmlReader xr = XmlReader.Create(sr, readerSettings))
                    {
                        param = (MeasParameters)xs.Deserialize(xr);
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    //ファイルを閉じる
                    sr.Close();
                }

                //カメラ
                expoData = param.CamExpos;						//露光時間[1-65535;1μs]
                // Clamp the value from the file into expoMin..expoMax before it reaches the slider
                // and the camera.
                if (expoData < expoMin) expoData = expoMin;
                if (expoMax < expoData) expoData = expoMax;
                TrackBar_Expo.Value = expoData;
                TextBox_CamExpos.Text = expoData.ToString("#,#");
                m_CArtCam.SetExposureTime(TrackBar_Expo.Value);

                gainData = param.CamGain;						//ゲイン[0-16;unit]
                if (gainData < gainMin) gainData = gainMin;
                if (gainMax < gainData) gainData = gainMax;
                TrackBar_CamGain.Value = gainData;
                textBox_CamGain.Text = gainData.ToString();
                // The camera gain runs opposite to the slider: slider value v becomes (16 - v) *
                // 16, so v = 4 sends 192 and v = 16 sends 0.
                m_CArtCam.SetGlobalGain((16 - TrackBar_CamGain.Value) * 16);

                // Applies the auto-gain state directly with the same steps as
                // CheckBoxAutoGain_CheckedChanged.
                checkBoxAutoGain.Checked = param.Flg_AutoGain;
                if (checkBoxAutoGain.Checked)
                {
                    m_CArtCam.SetAutoIris(ArtCamSdk.AI_TYPE.AI_GAIN);
                    textBox_CamGain.Enabled = false;
                    TrackBar_CamGain.Enabled = false;
                }
                else
                {
                    m_CArtCam.SetAutoIris(ArtCamSdk.AI_TYPE.AI_NONE);
                    textBox_CamGain.Enabled = true;
                    TrackBar_CamGain.Enabled = true;
                    gainData = m_CArtCam.GetGlobalGain();
                    // Reverse of the forward mapping: camera gain 192 gives (192 + 1) / 16.0 =
                    // 12.0625, then 16 - 12.0625 = 3.9375, truncated to 3, plus 1 gives slider
                    // value 4.
                    int setValue = (int)(16.0 - (gainData + 1) / 16.0) + 1;
                    gainData = setValue;
                    TrackBar_CamGain.Value = setValue;
                    textBox_CamGain.Text = setValue.ToString();
                }

                //中心
                CheckBox_UserXY.Checked = param.Flg_xyUser;
                CheckBox_Aperture.Checked = param.Flg_Aperture;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's
                // Minimum..Maximum, so the aperture values in the file must fit those ranges.
                NumericUpDown_ApCenterX.Value = param.Aper_X;
                NumericUpDown_ApCenterY.Value = param.Aper_Y;
                NumericUpDown_ApR.Value = param.Aper_R;

                //平均化
                checkBox_Average.Checked = param.Flg_fAverage;
                textBox_Average.Text = param.FAverageNum.ToString();

                //測定倍率
                textBoxMag.Text = param.Magni.ToString();

                //手動値挿入
                pe_Rate = param.PE_Rate * 0.01;
                // Percent to fraction: a file value of 86.5 gives peak_Rate 0.865 and displays
                // "86.5".
                peak_Rate = param.Peak_Rate * 0.01;
                epsa_Rate = param.EPSA_Rate * 0.01;
                TextBox_PE_Rate.Text = param.PE_Rate.ToString("0.##");
                TextBox_Peak_Rate.Text = param.Peak_Rate.ToString("0.##");
                TextBox_EPSA_Rate.Text = param.EPSA_Rate.ToString("0.##");

                cntStabi = 0;	//安定性計算のリセット

                //	角度測定
                ComboBox_BeamWidth.SelectedIndex = param.AngleBeamWidth;
                // Index 3 (EPSA) produces one width with no X and Y pair, so the X label and box
                // are hidden and the result goes in the Y box alone.
                if (ComboBox_BeamWidth.SelectedIndex == 3)
                {
                    Label_AngleX.Visible = false;
                    textBox_AngleX.Visible = false;
                    Label_AngleY.Text = "";
                }
                else
                {
                    Label_AngleX.Visible = true;
                    textBox_AngleX.Visible = true;
                    Label_AngleY.Text = "Y";
                }

                ComboBox_AngleUnit.SelectedIndex = param.AngleUnit;
                textBox_dist.Text = param.AngleDist.ToString();
                // Cases 0 and 1 set up the same single button and differ only in which radio
                // button is checked; the default covers 2 and any other stored value, showing both
                // buttons for the two-distance method.
                switch (param.AngleMeasType)
                {
                    case 0:		//1点法
                        {
                            RadioButton_Angle1.Checked = true;
                            Label_calAngle2.Text = Msg_AngleSet[1];
                            Button_Angle1.Visible = true;
                            Button_Angle2.Visible = false;
                            Button_Angle1.Text = "測定";
                        }
                        break;
                    case 1:		//2点法
                        {
                            RadioButton_Angle2.Checked = true;
                            Label_calAngle2.Text = Msg_AngleSet[1];
                            Button_Angle1.Visible = true;
                            Button_Angle2.Visible = false;
                            Button_Angle1.Text = "測定";
                        }
                        break;
                    default:	//2距離法
                        {
                            RadioButton_Angle3.Checked = true;
                            Label_calAngle2.Text = Msg_AngleSet[2];
                            Button_Angle1.Visible = true;
                            Button_Angle2.Visible = true;
                            Button_Angle1.Text = "測定1";
                        }
                        break;
                }
            }

            Cursor = Cursors.Default;

        }

        //ビームウエスト角度測定計算 (distance)
        private void Button_Angle1_Click(object sender, EventArgs e)
        {
            // Double.Parse is not guarded, so non-numeric distance text throws here; width and
            // distance must be in the same length unit, because only their ratio is used.
            double distance = Double.Parse(textBox_dist.Text);

            if (RadioButton_Angle1.Checked)    //１点法測定
            {
                // One-point method: full angle = atan(width / distance); width 1.0 at distance
                // 1000 gives about 0.001 rad, shown as "1.0" mrad or "0.057" deg.
                if (ComboBox_BeamWidth.SelectedIndex == 3)
                {
                    angle_d = Math.Atan(epsa / distance);
                    double ans;
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ans = angle_d * 180 / Math.PI;	//[deg]
                    }
                    else
                    {
                        ans = angle_d * 1000;	//[mrad]
                    }
                    textBox_AngleY.Text = ans.ToString("0.0##");
                }
                else
                {
                    switch (ComboBox_BeamWidth.SelectedIndex)
                    {
                        // The combo index chooses which computed widths are used: 0 the d4S pair,
                        // 1 the totalPE pair, any other value (except EPSA) the peak pair.
                        case (0): angle_x = Math.Atan(d4S_x / distance);							//wyDistance(0),
                            angle_y = Math.Atan(d4S_y / distance);
                            break;
                        case (1): angle_x = Math.Atan(totalPE_x / distance);		//BeamWidth(1),
                            angle_y = Math.Atan(totalPE_y / distance);
                            break;
                        default: angle_x = Math.Atan(peak_x / distance);		//P-V(2)
                            angle_y = Math.Atan(peak_y / distance);
                            break;
                    }

                    double ansX;
                    double ansY;
                    // Unit index 0 converts radians to degrees; any other index shows milliradians
                    // by multiplying by 1000.
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ansX = angle_x * 180 / Math.PI;	//[deg]
                        ansY = angle_y * 180 / Math.PI;
                    }
                    else
                    {
                        ansX = angle_x * 1000;	//[mrad]
                        ansY = angle_y * 1000;
                    }

                    textBox_AngleX.Text = ansX.ToString("0.0##");
                    textBox_AngleY.Text = ansY.ToString("0.0##");
                }
            }

            if (RadioButton_Angle2.Checked)    //2点法測定
            {
                // Two-point method uses the half-angle on each side doubled, 2 * atan(width / (2 *
                // distance)); width 1.0 at distance 1000 gives 2 * atan(0.0005), about 0.001 rad.
                if (ComboBox_BeamWidth.SelectedIndex == 3)
                {
                    angle_d = 2.0 * Math.Atan(epsa / (2.0 * distance));
                    double ans;
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ans = angle_d * 180 / Math.PI;	//[deg]
                    }
                    else
                    {
                        ans = angle_d * 1000;
                    }
                    textBox_AngleY.Text = ans.ToString("0.0##");
                }
                else
                {
                    switch (ComboBox_BeamWidth.SelectedIndex)
                    {
                        case (0): angle_x = 2.0 * Math.Atan(d4S_x / (2.0 * distance));		//wyDistance(0),
                            angle_y = 2.0 * Math.Atan(d4S_y / (2.0 * distance));
                            break;
                        case (1): angle_x = 2.0 * Math.Atan(totalPE_x / (2.0 * distance));	//BeamWidth(1),
                            angle_y = 2.0 * Math.Atan(totalPE_y / (2.0 * distance));
                            break;
                        default: angle_x = 2.0 * Math.Atan(peak_x / (2.0 * distance));		//P-V(2)
                            angle_y = 2.0 * Math.Atan(peak_y / (2.0 * distance));
                            break;
                    }

                    double ansX;
                    double ansY;
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ansX = angle_x * 180 / Math.PI;	//[deg]
                        ansY = angle_y * 180 / Math.PI;
                    }
                    else
                    {
                        ansX = angle_x * 1000;	//[mrad]
                        ansY = angle_y * 1000;
                    }

                    textBox_AngleX.Text = ansX.ToString("0.0##");
                    textBox_AngleY.Text = ansY.ToString("0.0##");
                }
            }


            // First step of the two-distance method: only the current widths are saved, and the
            // result boxes show "-" until Button_Angle2 supplies the second widths.
            if (RadioButton_Angle3.Checked)    //2距離法 
            {
                if (ComboBox_BeamWidth.SelectedIndex == 3)
                {
                    // EPSA saves to dia1 and the other modes to dia1_x/dia1_y, so both steps must
                    // use the same beam-width selection for the difference to be meaningful.
                    dia1 = epsa;
                    angle_d = 2.0 * Math.Atan(epsa / (2.0 * distance));
                }
                else
                {
                    switch (ComboBox_BeamWidth.SelectedIndex)
                    {
                        case (0):
                            dia1_x = d4S_x;
                            dia1_y = d4S_y;
                            break;
                        case (1):
                            dia1_x = totalPE_x;
                            dia1_y = totalPE_y;
                            break;
                        default:	//P-V(2)
                            dia1_x = peak_x;
                            dia1_y = peak_y;
                            break;
                    }
                }
                textBox_AngleX.Text = "-";
                textBox_AngleY.Text = "-";

            }
        }

        /// <summary>
        /// Second step of the two-distance method; it still parses the distance first but computes
        /// nothing unless RadioButton_Angle3 is checked.
        /// </summary>
        private void Button_Angle2_Click(object sender, EventArgs e)
        {
            double distance = Double.Parse(textBox_dist.Text);

            if (RadioButton_Angle3.Checked)    //2距離法
            {
                if (ComboBox_BeamWidth.SelectedIndex == 3)
                {
                    dia2 = epsa;
                    // Angle from the growth in width across the distance: dia1 = 1.0, dia2 = 3.0,
                    // distance 100 gives 2 * atan(0.01), about 0.0199993 rad, shown as "19.999"
                    // mrad. A beam that shrinks gives a negative angle, and without a prior first
                    // step dia1 holds whatever value it had before.
                    angle_d = 2.0 * Math.Atan((dia2 - dia1) / (2.0 * distance));
                    double ans;
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ans = angle_d * 180 / Math.PI;	//[deg]
                    }
                    else
                    {
                        ans = angle_d * 1000;
                    }
                    textBox_AngleY.Text = ans.ToString("0.0##");
                }
                else
                {
                    switch (ComboBox_BeamWidth.SelectedIndex)
                    {
                        case (0):
                            dia2_x = d4S_x;
                            dia2_y = d4S_y;
                            angle_x = 2.0 * Math.Atan((dia2_x - dia1_x) / (2.0 * distance));
                            angle_y = 2.0 * Math.Atan((dia2_y - dia1_y) / (2.0 * distance));
                            break;
                        case (1):
                            dia2_x = totalPE_x;
                            dia2_y = totalPE_y;
                            angle_x = 2.0 * Math.Atan((dia2_x - dia1_x) / (2.0 * distance));
                            angle_y = 2.0 * Math.Atan((dia2_y - dia1_y) / (2.0 * distance));
                            break;
                        default:	//P-V(2)
                            dia2_x = peak_x;
                            dia2_y = peak_y;
                            angle_x = 2.0 * Math.Atan((dia2_x - dia1_x) / (2.0 * distance));
                            angle_y = 2.0 * Math.Atan((dia2_y - dia1_y) / (2.0 * distance));
                            break;

                    }

                    double ansX;
                    double ansY;
                    if (ComboBox_AngleUnit.SelectedIndex == 0)
                    {
                        ansX = angle_x * 180 / Math.PI;	//[deg]
                        ansY = angle_y * 180 / Math.PI;
                    }
                    else
                    {
                        ansX = angle_x * 1000;
                        ansY = angle_y * 1000;
                    }

                    textBox_AngleX.Text = ansX.ToString("0.0##");
                    textBox_AngleY.Text = ansY.ToString("0.0##");

                }
            }
        }

        //スケールファクタ関係
        private void TextBox_PE_Rate_Leave(object sender, EventArgs e)
        {
            // Pattern shared by the three rate boxes: parse a percentage, send negatives to 0.01
            // and cap at 99.99 (exactly 0 passes unchanged), and on parse failure restore the last
            // accepted value; "-5" becomes 0.01 and pe_Rate 0.0001.
            double inputValue;
            try
            {
                inputValue = double.Parse(TextBox_PE_Rate.Text);
                if (inputValue < 0.0) inputValue = 0.01;
                if (99.99 < inputValue) inputValue = 99.99;
            }
            catch
            {
                inputValue = pe_Rate * 100;
            }
            // The box is rewritten with the accepted value, replacing invalid text with a number.
            TextBox_PE_Rate.Text = inputValue.ToString();
            pe_Rate = inputValue * 0.01;
        }

        /// <summary>
        /// Same validation as the PE box, applied to peak_Rate.
        /// </summary>
        private void TextBox_Peak_Rate_Leave(object sender, EventArgs e)
        {
            double inputValue;
            try
            {
                inputValue = double.Parse(TextBox_Peak_Rate.Text);

                if (inputValue < 0.0) inputValue = 0.01;
                if (99.99 < inputValue) inputValue = 99.99;
            }
            catch
            {
                inputValue = peak_Rate * 100;
            }
            TextBox_Peak_Rate.Text = inputValue.ToString();
            peak_Rate = inputValue * 0.01;
        }

        /// <summary>
        /// Same validation as the PE box, applied to epsa_Rate.
        /// </summary>
        private void TextBox_EPSA_Rate_Leave(object sender, EventArgs e)
        {
            double inputValue;
            try
            {
                inputValue = double.Parse(TextBox_EPSA_Rate.Text);

                if (inputValue < 0.0) inputValue = 0.01;
                if (99.99 < inputValue) inputValue = 99.99;
            }
            catch
            {
                inputValue = epsa_Rate * 100;
            }
            TextBox_EPSA_Rate.Text = inputValue.ToString();
            epsa_Rate = inputValue * 0.01;
           }

        //安定性用データリセット
        private void CheckBox_Stabilty_CheckedChanged(object sender, EventArgs e)
        {
            //変数のリセット 2012/4/18
            cntStabi = 0;
            // The counters are cleared on every toggle, whether the box is being checked or
            // unchecked, so accumulation restarts from empty.
            System.Array.Clear(stabiCntX, 0, stabiCntX.Length);
            System.Array.Clear(stabiCntY, 0, stabiCntY.Length);
        }

        //簡易安定度測定を開く
        private void Button_Stability_Click(object sender, EventArgs e)
        {
            //取込停止
            checkBox_Capture.Checked = false;

            //親フォームから渡すデータをセットしておく
            PStabilityForm.Instance._stabiCntX = stabiCntX;
            // The window receives the counter arrays, the current count and the sensor pixel
            // counts and sizes so it can work from the data gathered so far.
            PStabilityForm.Instance._stabiCntY = stabiCntY;
            PStabilityForm.Instance._hPixNum = HPIXNUM;
            PStabilityForm.Instance._vPixNum = VPIXNUM;
            PStabilityForm.Instance._cntStabi = cntStabi;
            PStabilityForm.Instance._hPixSize = HPIXSIZE;
            PStabilityForm.Instance._vPixSize = VPIXSIZE;


            // Capture was stopped first by unchecking checkBox_Capture, so the counters handed
            // over are not being updated while the window opens.
            PStabilityForm.Instance.Show();
        }

        //フレーム平均：回数の量定
        private void TextBox_Average_Leave(object sender, EventArgs e)
        {
            // Frame count is limited to 1..50; unparseable text falls back to
            // MeasSettings.Default.FAverageNum rather than to the previous entry.
            int inputValue;
            try
            {
                inputValue = int.Parse(textBox_Average.Text);
                if (inputValue < 1) inputValue = 1;
                if (inputValue > 50) inputValue = 50;
            }
            catch
            {
                inputValue = MeasSettings.Default.FAverageNum;
            }
            textBox_Average.Text = inputValue.ToString();

            // The averaging buffers are reallocated to the new count and aveCount is reset, so any
            // averaging in progress restarts even when the number is unchanged.
            temp_pData = new int[inputValue, GetSize()];
            sumData = new int[GetSize()];
            aveCount = 1;
        }

        //アパーチャ
        private void CheckBox_Aperture_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_Aperture.Checked)		//表示:on
            {
                // A fresh transparent overlay is drawn into CamPictureBox3 on each check, with the
                // circle as its only content.
                Bitmap bmp = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                Graphics g = Graphics.FromImage(bmp);

                //描画倍率
                double magni = (double)CamPictureBox1.Width / HPIXNUM;  //横倍率 2012/4/16
                // Display pixels per sensor pixel on each axis; a 320-wide box over 640 sensor
                // pixels gives magni 0.5.
                double magni2 = (double)CamPictureBox1.Height / VPIXNUM;  //縦倍率 2012/4/16

                //座標中心をアパーチャ中心に移動 2012/4/16
                int apR = (int)((int)this.NumericUpDown_ApR.Value * magni / HPIXSIZE);
                // Aperture values are in the same physical units as HPIXSIZE, with the origin at
                // the image centre; adding half the sensor width moves the origin to the left
                // edge, dividing by HPIXSIZE gives sensor pixels and multiplying by magni gives
                // display pixels. With HPIXNUM 640, HPIXSIZE 5, magni 0.5 and X = 100: (100 +
                // 1600) * 0.5 / 5 = 170. The (int) casts drop any fractional part of the control
                // values.
                int centerX = (int)(((int)NumericUpDown_ApCenterX.Value + (int)(HPIXNUM / 2 * HPIXSIZE)) * magni / HPIXSIZE);
                // Y is negated because screen Y grows downward while the aperture Y grows upward.
                int centerY = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + (int)(VPIXNUM / 2 * VPIXSIZE)) * magni2 / VPIXSIZE);

                //アパーチャの描画
                g.DrawEllipse(apPen, centerX - apR, centerY - apR, 2 * apR, 2 * apR);
                
                //半径を測定禁止条件と一致させる
                this.apR = apR; // add at 2012/4/18

                // The radius is scaled horizontally only, and the value kept in this.apR is in
                // display pixels, not physical units.
                g.Dispose();
                CamPictureBox3.Image = bmp;
                //判定条件の表示判定 エラー時には、条件は無視する 2012/4/16
                

                JudegeInAp();
            }
            else		//表示:off
            {
                //２回目以降はPictureBox1.Imageをいったん開放 2012/4/16
                if (CamPictureBox3.Image != null)
                {
                    // Unchecking disposes the overlay bitmap before clearing it, releasing its GDI
                    // resources.
                    CamPictureBox3.Image.Dispose();
                    CamPictureBox3.Image = null;
                }
            }
        }

        //カメラのゲイン取得
        private void Timer_GetGain_Tick(object sender, EventArgs e)
        {
            // Polls the camera gain, which can change while auto gain is on, and shows it through
            // the same reverse mapping as the load handler (camera 0 gives slider 16).
            gainData = m_CArtCam.GetGlobalGain();
            gainData = (int)(16.0 - (gainData + 1) / 16.0) + 1;
            TrackBar_CamGain.Value = gainData;
            textBox_CamGain.Text = gainData.ToString();
        }

        // ゲインの自動制御
        private void CheckBoxAutoGain_CheckedChanged(object sender, EventArgs e)
        {
            // Turning auto gain on hands gain control to the camera and locks the manual controls.
            if (checkBoxAutoGain.Checked)
            {
                m_CArtCam.SetAutoIris(ArtCamSdk.AI_TYPE.AI_GAIN);
                textBox_CamGain.Enabled = false;
                TrackBar_CamGain.Enabled = false;
            }
            else
            {
                m_CArtCam.SetAutoIris(ArtCamSdk.AI_TYPE.AI_NONE);
                textBox_CamGain.Enabled = true;
                TrackBar_CamGain.Enabled = true;

                // Turning it off reads the gain the camera last set, so the slider starts from
                // that value instead of the previous manual one.
                gainData = m_CArtCam.GetGlobalGain();
                int setValue = (int)(16.0 - (gainData + 1) / 16.0) + 1;
                gainData = setValue;
                TrackBar_CamGain.Value = setValue;
                textBox_CamGain.Text = setValue.ToString();
            }
        }
    }
}
