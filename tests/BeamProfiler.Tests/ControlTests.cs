using System.Windows.Forms;
using Xunit;

namespace BeamProfiler.Tests
{
    /// <summary>露光時間, ゲイン, クリップ率, 拡がり角</summary>
    public class ControlTests
    {
        static void Type(MainForm form, string box, string text, string handler)
        {
            Behind.Get<TextBox>(form, box).Text = text;
            if (handler.EndsWith("KeyPress"))
            {
                Behind.Call(form, handler, form, new KeyPressEventArgs((char)13));
            }
            else
            {
                Behind.Fire(form, handler);
            }
        }

        static object Camera(MainForm form)
        {
            return Behind.Get<object>(form, "m_CArtCam");
        }

        [Fact]
        public void ExposureIsClampedAndSentToTheCamera()
        {
            using (MainForm form = Behind.Start())
            {
                Type(form, "TextBox_CamExpos", "70000", "TextBox_CamExpos_KeyPress");
                Assert.Equal("65,535", Behind.Text(form, "TextBox_CamExpos"));
                Assert.Equal(65535, Behind.Get<int>(Camera(form), "m_Exposure"));

                Type(form, "TextBox_CamExpos", "0", "TextBox_CamExpos_Leave");
                Assert.Equal("1", Behind.Text(form, "TextBox_CamExpos"));
                Assert.Equal(1, Behind.Get<TrackBar>(form, "TrackBar_Expo").Value);

                Type(form, "TextBox_CamExpos", "abc", "TextBox_CamExpos_Leave");
                Assert.Equal("1", Behind.Text(form, "TextBox_CamExpos"));

                // 桁区切りのまま書き換えた値
                Type(form, "TextBox_CamExpos", "2,000", "TextBox_CamExpos_Leave");
                Assert.Equal(2000, Behind.Get<TrackBar>(form, "TrackBar_Expo").Value);

                Behind.Get<TrackBar>(form, "TrackBar_Expo").Value = 500;
                Behind.Call(form, "TrackBar_Expo_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal("500", Behind.Text(form, "TextBox_CamExpos"));
                Assert.Equal(500, Behind.Get<int>(Camera(form), "m_Exposure"));
            }
        }

        [Fact]
        public void GainIsClampedSentToTheCameraAndLockedByAutoGain()
        {
            using (MainForm form = Behind.Start())
            {
                Type(form, "textBox_CamGain", "20", "TextBox_CamGain_KeyPress");
                Assert.Equal("16", Behind.Text(form, "textBox_CamGain"));
                Assert.Equal(0, Behind.Get<int>(Camera(form), "m_Gain"));

                Type(form, "textBox_CamGain", "0", "TextBox_CamGain_Leave");
                Assert.Equal("1", Behind.Text(form, "textBox_CamGain"));
                Assert.Equal(240, Behind.Get<int>(Camera(form), "m_Gain"));

                Type(form, "textBox_CamGain", "x", "TextBox_CamGain_Leave");
                Assert.Equal("1", Behind.Text(form, "textBox_CamGain"));

                Behind.Get<TrackBar>(form, "TrackBar_CamGain").Value = 8;
                Behind.Call(form, "TrackBar_CamGain_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal("8", Behind.Text(form, "textBox_CamGain"));
                Assert.Equal(128, Behind.Get<int>(Camera(form), "m_Gain"));

                Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked = true;
                Assert.False(Behind.Get<TextBox>(form, "textBox_CamGain").Enabled);
                Assert.False(Behind.Get<TrackBar>(form, "TrackBar_CamGain").Enabled);
                Assert.Equal(ArtCamSdk.AI_TYPE.AI_GAIN, Behind.Get<ArtCamSdk.AI_TYPE>(Camera(form), "m_AutoIris"));

                Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked = false;
                Assert.True(Behind.Get<TextBox>(form, "textBox_CamGain").Enabled);
                Assert.Equal(ArtCamSdk.AI_TYPE.AI_NONE, Behind.Get<ArtCamSdk.AI_TYPE>(Camera(form), "m_AutoIris"));

                // オートゲインを入れて切っても, 入れた段のまま
                Type(form, "textBox_CamGain", "16", "TextBox_CamGain_KeyPress");
                Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked = true;
                Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked = false;
                Assert.Equal(16, Behind.Get<TrackBar>(form, "TrackBar_CamGain").Value);
                Assert.Equal("16", Behind.Text(form, "textBox_CamGain"));

                // カメラのゲイン (16-g)*16 をゲインの段 g に戻して表示
                Behind.Set(Camera(form), "m_Gain", 96);
                Behind.Fire(form, "Timer_GetGain_Tick");
                Assert.Equal(10, Behind.Get<TrackBar>(form, "TrackBar_CamGain").Value);
                Assert.Equal("10", Behind.Text(form, "textBox_CamGain"));
            }
        }

        [Fact]
        public void ClipRatesAreClampedAndUsedByTheNextResults()
        {
            using (MainForm form = Behind.Start())
            {
                Type(form, "TextBox_PE_Rate", "150", "TextBox_PE_Rate_Leave");
                Assert.Equal("99.99", Behind.Text(form, "TextBox_PE_Rate"));
                Type(form, "TextBox_Peak_Rate", "-5", "TextBox_Peak_Rate_Leave");
                Assert.Equal("0.01", Behind.Text(form, "TextBox_Peak_Rate"));
                Type(form, "TextBox_EPSA_Rate", "abc", "TextBox_EPSA_Rate_Leave");
                Assert.Equal("86.5", Behind.Text(form, "TextBox_EPSA_Rate"));

                // P/E 50%: ガウシアン (σ = w/2) の中央 ±0.674σ
                Type(form, "TextBox_PE_Rate", "50", "TextBox_PE_Rate_Leave");
                byte[] frame = new byte[Behind.W * Behind.H];
                Behind.Spot(frame, 640, 512, 40, 200);
                Behind.Capture(form, true);
                Behind.Frame(form, frame);
                Assert.InRange(Behind.Number(form, "textBox_totalPE_X"), 2 * 0.674 * 20 * 7.4 - 4, 2 * 0.674 * 20 * 7.4 + 4);
            }
        }

        [Fact]
        public void DivergenceAngleForEachMethodAndWidth()
        {
            using (MainForm form = Behind.Start())
            {
                // 解析が残す幅 [mm]
                Behind.Set(form, "d4S_x", 2.0);
                Behind.Set(form, "d4S_y", 3.0);
                Behind.Set(form, "epsa", 4.0);
                Behind.Get<TextBox>(form, "textBox_dist").Text = "100";

                // 焦点距離法, D4σ, mrad と deg
                Behind.Get<ComboBox>(form, "ComboBox_BeamWidth").SelectedIndex = 0;
                Behind.Get<ComboBox>(form, "ComboBox_AngleUnit").SelectedIndex = 1;
                Behind.Fire(form, "Button_Angle1_Click");
                Assert.Equal("19.997", Behind.Text(form, "textBox_AngleX"));
                Assert.Equal("29.991", Behind.Text(form, "textBox_AngleY"));
                Behind.Get<ComboBox>(form, "ComboBox_AngleUnit").SelectedIndex = 0;
                Behind.Fire(form, "Button_Angle1_Click");
                Assert.Equal("1.146", Behind.Text(form, "textBox_AngleX"));

                // 点光源ファーフィールド広角法, EPSA は1つの値
                Behind.Get<RadioButton>(form, "RadioButton_Angle2").Checked = true;
                Behind.Fire(form, "RadioButton_Angle2_Click");
                Behind.Get<ComboBox>(form, "ComboBox_AngleUnit").SelectedIndex = 1;
                Behind.Get<ComboBox>(form, "ComboBox_BeamWidth").SelectedIndex = 3;
                Behind.Fire(form, "Button_Angle1_Click");
                Assert.Equal("39.995", Behind.Text(form, "textBox_AngleY"));

                // ファーフィールド2点法: 幅の増え方から, 4種類の幅それぞれ
                Behind.Get<RadioButton>(form, "RadioButton_Angle3").Checked = true;
                Behind.Fire(form, "RadioButton_Angle3_Click");
                Assert.Equal("測定1", Behind.Text(form, "Button_Angle1"));
                string[][] kinds = { new[] { "d4S_x", "d4S_y" }, new[] { "totalPE_x", "totalPE_y" }, new[] { "peak_x", "peak_y" }, new[] { "epsa", "epsa" } };
                for (int kind = 0; kind < 4; kind++)
                {
                    Behind.Get<ComboBox>(form, "ComboBox_BeamWidth").SelectedIndex = kind;
                    Behind.Set(form, kinds[kind][0], 2.0);
                    Behind.Set(form, kinds[kind][1], 2.0);
                    Behind.Fire(form, "Button_Angle1_Click");
                    Assert.Equal("-", Behind.Text(form, "textBox_AngleY"));
                    Behind.Set(form, kinds[kind][0], 4.0);
                    Behind.Set(form, kinds[kind][1], 5.0);
                    Behind.Fire(form, "Button_Angle2_Click");
                    // 2 atan((4 - 2) / 200), Y は 2 atan((5 - 2) / 200); EPSA は Y 欄に1つ
                    Assert.Equal("29.998", Behind.Text(form, "textBox_AngleY"));
                    if (kind < 3) Assert.Equal("19.999", Behind.Text(form, "textBox_AngleX"));
                }
            }
        }
    }
}
