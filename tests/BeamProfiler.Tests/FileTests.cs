/*
 * Checks the menu handlers on MainForm that save and open files, each run through ThroughDialog so
 * that a fixed path answers the file dialog. Measurement settings are saved from one form and
 * opened into a new one. The current capture is saved in every image format and checked against
 * the colour table. A CSV of results and pixels is read back line by line. The failure cases check
 * the message shown and that the wait cursor is back to Default.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BeamProfiler.Tests
{
    /// <summary>ファイルダイアログからの保存と読み込み</summary>
    public class FileTests
    {
        /// <summary>
        /// Each call makes its own directory named from a new GUID in "N" form, so repeated names
        /// such as a.bmp never collide between loop passes or tests.
        /// </summary>
        static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "files." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// The answer is registered only while the handler runs, and leaving the using block
        /// disposes it even when the handler throws, as the invalid-file case does.
        /// </summary>
        static void ThroughDialog(MainForm form, string handler, string path)
        {
            using (Behind.AnswerFile(path))
            {
                Behind.Fire(form, handler);
            }
        }

        [Fact]
        public void SavedMeasurementSettingsOpenIntoAnotherForm()
        {
            string path = TempPath("meas.msf");
            try
            {
                using (MainForm form = Behind.Start())
                {
                    Behind.Get<NumericUpDown>(form, "NumericUpDown_ApR").Value = 1500;
                    Behind.Get<TextBox>(form, "textBoxMag").Text = "3";
                    Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked = true;
                    Behind.Get<ComboBox>(form, "ComboBox_AngleUnit").SelectedIndex = 0;
                    Behind.Get<RadioButton>(form, "RadioButton_Angle3").Checked = true;
                    Behind.Get<TextBox>(form, "textBox_dist").Text = "250";
                    Behind.Get<TextBox>(form, "TextBox_EPSA_Rate").Text = "70";
                    // Setting Text from code raises no Leave event, so the Leave handler is fired
                    // by hand to make the form take up the typed value.
                    Behind.Fire(form, "TextBox_EPSA_Rate_Leave");
                    Behind.Get<TextBox>(form, "TextBox_CamExpos").Text = "4000";
                    Behind.Fire(form, "TextBox_CamExpos_Leave");
                    ThroughDialog(form, "MenuSaveSet_Click", path);
                }
                Assert.Contains("<Aper_R>1500</Aper_R>", File.ReadAllText(path));

                using (MainForm form = Behind.Start())
                {
                    ThroughDialog(form, "menuOpenSet_Click", path);
                    Assert.Equal(1500m, Behind.Get<NumericUpDown>(form, "NumericUpDown_ApR").Value);
                    Assert.Equal("3", Behind.Text(form, "textBoxMag"));
                    Assert.True(Behind.Get<CheckBox>(form, "checkBoxAutoGain").Checked);
                    Assert.Equal(ArtCamSdk.AI_TYPE.AI_GAIN, Behind.Get<ArtCamSdk.AI_TYPE>(Behind.Get<object>(form, "m_CArtCam"), "m_AutoIris"));
                    Assert.Equal(0, Behind.Get<ComboBox>(form, "ComboBox_AngleUnit").SelectedIndex);
                    Assert.True(Behind.Get<RadioButton>(form, "RadioButton_Angle3").Checked);
                    Assert.Equal("250", Behind.Text(form, "textBox_dist"));
                    Assert.Equal("70", Behind.Text(form, "TextBox_EPSA_Rate"));
                    // The rate typed as 70 percent is expected to be held as a fraction, 70 / 100
                    // = 0.7, compared to six decimal places.
                    Assert.Equal(0.7, Behind.Get<double>(form, "epsa_Rate"), 6);
                    // An exposure of 4000 is shown with a thousands separator, "4,000", while
                    // m_Exposure on the camera object holds the plain number.
                    Assert.Equal("4,000", Behind.Text(form, "TextBox_CamExpos"));
                    Assert.Equal(4000, Behind.Get<int>(Behind.Get<object>(form, "m_CArtCam"), "m_Exposure"));

                    // 設定ファイルでないもの: ファイルを閉じ, 待ちカーソルを戻す
                    File.WriteAllText(path, "not a settings file");
                    // Opening text that is not a settings file is expected to throw out of the
                    // handler, and the form must still reset its cursor.
                    Assert.Throws<InvalidOperationException>(() => ThroughDialog(form, "menuOpenSet_Click", path));
                    Assert.Equal(Cursors.Default, form.Cursor);
                    // Opening with FileShare.None throws if any handle to the file is still open,
                    // so this shows that the failed open released it.
                    new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                }
            }
            finally
            {
                Behind.Settings.Reload();
            }
        }

        [Fact]
        public void ImageIsSavedColourMappedInEachFormat()
        {
            using (MainForm form = Behind.Start())
            {
                byte[] capture = Behind.Get<byte[]>(form, "m_pCapture");
                // The saved pixel at (400, 300) is expected to take colour table entry 200, so the
                // spot drawn into the live capture buffer must have level 200 at its centre.
                Behind.Spot(capture, 400, 300, 30, 200);
                int c = Behind.Get<int[]>(form, "m_ColorTable")[200];
                // Table entries pack colour as red + green*256 + blue*65536, so they are unpacked
                // by shifts: for RGB(10, 20, 30) = 1971210, % 256 gives 10, >> 8 then % 256 gives
                // 20, and >> 16 gives 30.
                Color expected = Color.FromArgb(c % 256, (c >> 8) % 256, (c >> 16) % 256);

                // The two arrays run in parallel, and the extra .jpg and .tif names check that
                // those extensions pick the same formats as .jpeg and .tiff.
                ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Jpeg, ImageFormat.Tiff };
                string[] names = { "a.bmp", "a.jpeg", "a.gif", "a.png", "a.tiff", "a.jpg", "a.tif" };
                for (int i = 0; i < formats.Length; i++)
                {
                    string path = TempPath(names[i]);
                    ThroughDialog(form, "MenuSaveImage_Click", path);
                    using (Bitmap saved = new Bitmap(path))
                    {
                        Assert.Equal(formats[i], saved.RawFormat);
                        Assert.Equal(new Size(1280, 1024), saved.Size);
                        // Colour is compared only for Bmp, Png and the first Tiff, because JPEG is
                        // lossy and GIF is limited to a palette.
                        if (i == 0 || i == 3 || i == 4)
                        {
                            Assert.Equal(expected.ToArgb(), saved.GetPixel(400, 300).ToArgb());
                        }
                    }
                }

                // 知らない拡張子: 保存できないことを知らせる
                string message = null;
                // Reacts only to a MessageBoxForm, records its text and closes it, while returning
                // false leaves any other form alone.
                using (Behind.Answer(f => { if (f.GetType().Name != "MessageBoxForm") return false; message = Behind.Get<string>(f, "msgbox_text"); f.Close(); return true; }))
                {
                    ThroughDialog(form, "MenuSaveImage_Click", TempPath("a.txt"));
                }
                Assert.Equal("保存に失敗しました.", message);
            }
        }

        [Fact]
        public void CsvHoldsClipRatesResultsAndPixels()
        {
            string path = TempPath("data.csv");
            using (MainForm form = Behind.Start())
            {
                byte[] frame = new byte[Behind.W * Behind.H];
                Behind.Spot(frame, 500, 400, 30, 200);
                Behind.Capture(form, true);
                Behind.Frame(form, frame);
                Behind.Capture(form, false);
                ThroughDialog(form, "MenuSaveCSV_Click", path);

                // The CSV is written in Shift-JIS, so its Japanese labels only read back correctly
                // with that encoding.
                string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("Shift-JIS"));
                Assert.Equal("トータルP/E 下点クリップ,86.5", lines[0]);
                Assert.Equal("重心," + Behind.Text(form, "textBox_CentroidX") + "," + Behind.Text(form, "textBox_CentroidY"), lines[5]);
                Assert.Equal("Depsa," + Behind.Text(form, "textBox_EPSA"), lines[9]);
                Assert.Equal(11 + 1024, lines.Length);
                string[] row = lines[11 + 400].Split(',');
                Assert.Equal(1280, row.Length);
                Assert.Equal("200", row[500]);
                Assert.Equal("0", row[0]);

                // 他のプログラムが開いているファイル: 失敗を知らせ, 待ちカーソルを戻す
                string message = null;
                // Holding the file open with FileShare.None makes the save fail. One answer
                // replies Yes to a message box, and the other picks out only the message starting
                // with 保存 and records it.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                using (Behind.Answer(f => { if (f.GetType().Name != "MessageBoxForm") return false; f.DialogResult = DialogResult.Yes; return true; }))
                using (Behind.Answer(f => { if (f.GetType().Name != "MessageBoxForm" || !Behind.Get<string>(f, "msgbox_text").StartsWith("保存")) return false; message = Behind.Get<string>(f, "msgbox_text"); f.Close(); return true; }))
                {
                    ThroughDialog(form, "MenuSaveCSV_Click", path);
                }
                Assert.Equal("保存に失敗しました.", message);
                Assert.Equal(Cursors.Default, form.Cursor);
            }
        }
    }
}
