using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BeamProfiler.Tests
{
    /// <summary>DrawCamImage: カメラの1フレームごとの解析と表示</summary>
    public class AnalysisTests
    {
        const double Pitch = 7.4;

        static byte[] SpotFrame(double cx, double cy, double w)
        {
            byte[] frame = new byte[Behind.W * Behind.H];
            Behind.Spot(frame, cx, cy, w, 200);
            return frame;
        }

        static void Near(double expected, double actual, double tolerance)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        static Color ColorOf(MainForm form, int level)
        {
            int c = Behind.Get<int[]>(form, "m_ColorTable")[level];
            return Color.FromArgb(c % 256, (c >> 8) % 256, (c >> 16) % 256);
        }

        [Fact]
        public void GaussianBeamGivesCentroidAndWidths()
        {
            using (MainForm form = Behind.Start())
            {
                Image cross = Behind.Get<PictureBox>(form, "CamPictureBox2").Image;
                Behind.Capture(form, true);
                Behind.Frame(form, SpotFrame(500, 400, 40));

                Near(500 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);
                Near(512 * Pitch - 400 * Pitch, Behind.Number(form, "textBox_CentroidY"), 0.5);
                // D4σ = 2w, ピーク13.5% ≈ 2w, EPSA 86.5% = 2w, トータルP/E 86.5% = 2 x 1.494σ (σ = w/2)
                Near(80 * Pitch, Behind.Number(form, "textBox_D4SigmX"), 6);
                Near(80 * Pitch, Behind.Number(form, "textBox_D4SigmY"), 6);
                Near(80 * Pitch, Behind.Number(form, "textBox_PeakX"), 12);
                Near(80 * Pitch, Behind.Number(form, "textBox_EPSA"), 6);
                Near(2 * 1.494 * 20 * Pitch, Behind.Number(form, "textBox_totalPE_Y"), 5);
                Near(0.592, Behind.Get<double>(form, "d4S_x"), 0.006);

                // クロスラインは重心へ, プロファイルはその行と列, 画像はカラーテーブルで
                Assert.Equal(500, Behind.Get<int>(form, "cntCamPixX"));
                Assert.Equal(400, Behind.Get<int>(form, "cntCamPixY"));
                Assert.Throws<ArgumentException>(() => cross.Width);
                Assert.Equal(200, Behind.Get<int[]>(form, "powH")[500]);
                Assert.Equal(200, Behind.Get<int[]>(form, "powV")[400]);
                Assert.Equal(ColorOf(form, 200).ToArgb(), ((Bitmap)Behind.Get<PictureBox>(form, "CamPictureBox1").Image).GetPixel(250, 200).ToArgb());
                Assert.NotNull(Behind.Get<PictureBox>(form, "pictureBox_CurveX").Image);

                // ビーム倍率で幅は割られる
                Behind.Get<TextBox>(form, "textBoxMag").Text = "2";
                Behind.Frame(form, SpotFrame(500, 400, 40));
                Near(40 * Pitch, Behind.Number(form, "textBox_D4SigmX"), 3);
                Behind.Get<TextBox>(form, "textBoxMag").Text = "";
                Behind.Frame(form, SpotFrame(500, 400, 40));
                Near(80 * Pitch, Behind.Number(form, "textBox_D4SigmX"), 6);

                // 信号なし
                Behind.Frame(form, new byte[Behind.W * Behind.H]);
                foreach (string box in new[] { "textBox_CentroidX", "textBox_D4SigmY", "textBox_totalPE_X", "textBox_PeakY", "textBox_EPSA" })
                {
                    Assert.Equal("-", Behind.Text(form, box));
                }
            }
        }

        [Fact]
        public void AveragingUsesTheLastFrames()
        {
            using (MainForm form = Behind.Start())
            {
                Behind.Get<TextBox>(form, "textBox_Average").Text = "2";
                Behind.Fire(form, "TextBox_Average_Leave");
                Behind.Get<CheckBox>(form, "checkBox_Average").Checked = true;
                Behind.Fire(form, "CheckBox_Average_CheckedChanged");

                Behind.Capture(form, true);
                Behind.Frame(form, SpotFrame(400, 512, 30));
                Assert.Equal("1/2", Behind.Text(form, "label_Average"));
                Near(400 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);

                Behind.Frame(form, SpotFrame(600, 512, 30));
                Assert.Equal("2/2", Behind.Text(form, "label_Average"));
                Near(500 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 1);
                Assert.Equal(100, Behind.Get<byte[]>(form, "m_pData")[400 + 512 * Behind.W]);

                Behind.Frame(form, SpotFrame(600, 512, 30));
                Near(600 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);

                Behind.Get<CheckBox>(form, "checkBox_Average").Checked = false;
                Behind.Frame(form, SpotFrame(600, 512, 30));
                Assert.Equal("-", Behind.Text(form, "label_Average"));
            }
        }

        [Fact]
        public void ZeroOffsetSubtractsTheDarkFrameTakenFromTheCamera()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dark." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (Bitmap dark = new Bitmap(Behind.W, Behind.H))
            {
                using (Graphics g = Graphics.FromImage(dark)) g.Clear(Color.FromArgb(40, 40, 40));
                dark.Save(Path.Combine(dir, "dark.png"), ImageFormat.Png);
            }
            Environment.SetEnvironmentVariable("ARTCAM_FRAMES", dir);
            try
            {
                using (MainForm form = Behind.Start())
                {
                    Behind.Fire(form, "Button_offset_Click");
                    Assert.Equal(40, Behind.Get<byte[]>(form, "m_pNoiseData")[0]);

                    byte[] frame = SpotFrame(300, 700, 30);
                    for (int i = 0; i < frame.Length; i++) frame[i] = (byte)Math.Min(255, frame[i] + 40);
                    Behind.Capture(form, true);
                    Behind.Frame(form, frame);
                    Assert.Equal(0, Behind.Get<byte[]>(form, "m_pData")[0]);
                    Near(300 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);
                    Near(60 * Pitch, Behind.Number(form, "textBox_D4SigmX"), 5);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARTCAM_FRAMES", null);
            }
        }

        [Fact]
        public void ApertureCountsOnlyThePixelsInsideTheCircle()
        {
            using (MainForm form = Behind.Start())
            {
                Behind.Get<CheckBox>(form, "CheckBox_Aperture").Checked = true;
                Behind.Get<NumericUpDown>(form, "NumericUpDown_ApCenterX").Value = (decimal)(300 * Pitch - 640 * Pitch);
                Behind.Get<NumericUpDown>(form, "NumericUpDown_ApCenterY").Value = (decimal)(512 * Pitch - 400 * Pitch);
                Behind.Get<NumericUpDown>(form, "NumericUpDown_ApR").Value = (decimal)(100 * Pitch);

                Assert.NotNull(Behind.Get<PictureBox>(form, "CamPictureBox3").Image);
                int[,] aperture = Behind.Get<int[,]>(form, "aperture");
                Assert.Equal(1, aperture[300, 400]);
                Assert.Equal(1, aperture[300, 480]);
                Assert.Equal(0, aperture[300, 520]);
                Assert.Equal(0, aperture[900, 400]);

                byte[] frame = SpotFrame(300, 400, 30);
                Behind.Spot(frame, 900, 400, 30, 200);
                Behind.Capture(form, true);
                Behind.Frame(form, frame);
                Near(300 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);
                Near(60 * Pitch, Behind.Number(form, "textBox_D4SigmX"), 5);

                // アパーチャの中に信号がない
                Behind.Frame(form, SpotFrame(900, 400, 30));
                Assert.Equal("-", Behind.Text(form, "textBox_CentroidX"));

                // 右ドラッグで半径を変えると前の円の画像は解放される
                Image circle = Behind.Get<PictureBox>(form, "CamPictureBox3").Image;
                Behind.Call(form, "CamPictureBox2_MouseMove", form, new MouseEventArgs(MouseButtons.Right, 0, 0, 0, 0));
                Assert.Throws<ArgumentException>(() => circle.Width);

                Behind.Get<CheckBox>(form, "CheckBox_Aperture").Checked = false;
                Assert.Null(Behind.Get<PictureBox>(form, "CamPictureBox3").Image);
            }
        }

        [Fact]
        public void UserXYLineFollowsTheClickNotTheCentroid()
        {
            using (MainForm form = Behind.Shown())
            {
                Behind.Get<CheckBox>(form, "CheckBox_UserXY").Checked = true;
                PictureBox view = Behind.Get<PictureBox>(form, "CamPictureBox1");
                Cursor.Position = view.PointToScreen(new Point(100, 50));
                Behind.Call(form, "CamPictureBox2_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                Assert.Equal(199, Behind.Get<int>(form, "cntCamPixX"));
                Assert.Equal(99, Behind.Get<int>(form, "cntCamPixY"));

                byte[] frame = SpotFrame(500, 400, 40);
                Behind.Spot(frame, 199, 99, 10, 50);
                Behind.Capture(form, true);
                Behind.Frame(form, frame);
                Assert.Equal(199, Behind.Get<int>(form, "cntCamPixX"));
                Assert.Equal(50, Behind.Get<int[]>(form, "powH")[199]);
                Assert.Equal(0, Behind.Get<int[]>(form, "powH")[500]);
            }
        }

        [Fact]
        public void ExpandedViewEnlargesTheRectangleOfTheSmallView()
        {
            using (MainForm form = Behind.Shown())
            {
                Behind.Fire(form, "menuExpan_Click");
                Assert.True(Behind.Get<Panel>(form, "panel_ExpView").Visible);
                Assert.False(Behind.Get<CheckBox>(form, "CheckBox_Aperture").Enabled);
                Assert.Equal(1, Behind.Get<int>(form, "magnif"));
                Image rectangle = Behind.Get<PictureBox>(form, "pictureBox2").Image;
                int[] steps = { 2, 3, 4, 0, 1 };
                foreach (int step in steps)
                {
                    Behind.Fire(form, "ButtonScaling_Click");
                    Assert.Equal(step, Behind.Get<int>(form, "magnif"));
                }
                Assert.NotNull(Behind.Get<PictureBox>(form, "pictureBox2").Image);
                Assert.Throws<ArgumentException>(() => rectangle.Width);

                // x2: 中心の半分が CamPictureBox1 いっぱいに
                Behind.Capture(form, true);
                Behind.Frame(form, SpotFrame(640, 512, 40));
                Bitmap view = (Bitmap)Behind.Get<PictureBox>(form, "CamPictureBox1").Image;
                Assert.NotEqual(ColorOf(form, 0).ToArgb(), view.GetPixel(320 + 30, 256).ToArgb());
                Assert.Equal(ColorOf(form, 0).ToArgb(), view.GetPixel(320 + 150, 256).ToArgb());
                Assert.NotNull(Behind.Get<PictureBox>(form, "pictureBox1").Image);

                Behind.Fire(form, "menuExpan_Click");
                Assert.False(Behind.Get<Panel>(form, "panel_ExpView").Visible);
                Assert.True(Behind.Get<CheckBox>(form, "CheckBox_Aperture").Enabled);
            }
        }

        [Fact]
        public void StabilityCollectsCentroidsAndShowsTheirStatistics()
        {
            using (MainForm form = Behind.Start())
            {
                Behind.Fire(form, "Button_Stability_Click");
                Assert.Equal("測定データがありません.", Behind.Text(PStabilityForm.Instance, "label_Count"));
                PStabilityForm.Instance.Close();

                Behind.Get<CheckBox>(form, "checkBox_Stabilty").Checked = true;
                Behind.Capture(form, true);
                Behind.Frame(form, SpotFrame(600, 500, 30));
                Behind.Frame(form, SpotFrame(620, 490, 30));
                Behind.Frame(form, SpotFrame(640, 480, 30));
                Assert.Equal(3, Behind.Get<int>(form, "cntStabi"));
                Assert.Equal(620, Behind.Get<int[]>(form, "stabiCntX")[1]);

                Behind.Capture(form, false);
                Behind.Fire(form, "Button_Stability_Click");
                PStabilityForm window = PStabilityForm.Instance;
                Assert.True(window.Visible);
                Assert.Equal("データ数 : 3", Behind.Text(window, "label_Count"));
                // 平均, 標準偏差, P-V [um]
                Assert.Equal("X\n-148.00\n120.84\n296.00", Behind.Text(window, "label_X"));
                Assert.Equal("Y\n162.80\n60.42\n148.00", Behind.Text(window, "label_Y"));

                window.Close();
                Behind.Fire(form, "Button_Stability_Click");
                Assert.True(PStabilityForm.Instance.Visible);
                PStabilityForm.Instance.Close();
            }
        }

        [Fact]
        public void LiveCaptureAnalysesCameraFramesAndStopFreezes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "frames." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            byte[] spot = SpotFrame(700, 300, 40);
            using (Bitmap image = new Bitmap(Behind.W, Behind.H))
            {
                for (int y = 250; y < 350; y++)
                    for (int x = 650; x < 750; x++)
                        image.SetPixel(x, y, Color.FromArgb(spot[x + y * Behind.W], spot[x + y * Behind.W], spot[x + y * Behind.W]));
                image.Save(Path.Combine(dir, "beam.png"), ImageFormat.Png);
            }
            Environment.SetEnvironmentVariable("ARTCAM_FRAMES", dir);
            try
            {
                using (MainForm form = Behind.Shown())
                {
                    Behind.Capture(form, true);
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (Behind.Text(form, "textBox_CentroidX") == "-" && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Behind.Capture(form, false);
                    Near(700 * Pitch - 640 * Pitch, Behind.Number(form, "textBox_CentroidX"), 0.5);
                    Near(512 * Pitch - 300 * Pitch, Behind.Number(form, "textBox_CentroidY"), 0.5);

                    Image frozen = Behind.Get<PictureBox>(form, "CamPictureBox1").Image;
                    Assert.Equal(ColorOf(form, 200).ToArgb(), ((Bitmap)frozen).GetPixel(350, 150).ToArgb());
                    for (int i = 0; i < 30; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Assert.Same(frozen, Behind.Get<PictureBox>(form, "CamPictureBox1").Image);
                    Assert.Equal("キャプチャ  開始", Behind.Text(form, "checkBox_Capture"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARTCAM_FRAMES", null);
            }
        }
    }
}
