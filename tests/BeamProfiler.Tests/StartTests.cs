/*
 * Checks MainForm start-up and exit against the stored settings reached through Behind.Settings.
 * These settings are shared by every test, so each test that changes them reloads or resets them
 * at the end. Without the dongle the form warns, closes and stores nothing. With the dongle,
 * stored values fill the controls, and values left in the controls are saved by SaveAndRelease and
 * read by the next form. The Exit menu is expected to dispose the form.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace BeamProfiler.Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutDongleWarnsClosesAndSavesNothing()
        {
            // The value is set only in memory, and after the failed start, reloading gives the
            // stored 1000, which shows that the no-dongle path saved nothing.
            Behind.Settings.CamExpos = 1234;
            string warning = null;
            bool closed = false;
            // The form is built directly and its Load handler is fired by hand, so the answer
            // below can catch the dongle warning.
            MainForm form = new MainForm();
            form.Closing += delegate { closed = true; };
            IntPtr handle = form.Handle;    // 利用者の起動と同じく, 窓ができてから Load
            using (Behind.Answer(f => { if (f.GetType().Name != "MessageBoxForm") return false; warning = Behind.Get<string>(f, "msgbox_text"); f.Close(); return true; }))
            {
                Behind.Fire(form, "MainForm_Load");
            }
            Assert.Equal("USBドングルをパソコンに挿入して、ソフトを再起動してください.", warning);
            Assert.True(closed);
            Assert.False(Behind.Get<bool>(form, "flg_dongle"));
            Behind.Settings.Reload();
            Assert.Equal(1000, Behind.Settings.CamExpos);
        }

        [Fact]
        public void RestoresSavedSettingsIntoControls()
        {
            Behind.Settings.CamExpos = 2500;
            Behind.Settings.CamGain = 4;
            Behind.Settings.Aper_R = 1200;
            Behind.Settings.FAverageNum = 7;
            Behind.Settings.PE_Rate = 80;
            Behind.Settings.AngleMeasType = 2;
            try
            {
                using (MainForm form = Behind.Start())
                {
                    // An exposure of 2500 shows as "2,500" in the box, while the track bar holds
                    // the plain value.
                    Assert.Equal("2,500", Behind.Text(form, "TextBox_CamExpos"));
                    Assert.Equal(2500, Behind.Get<TrackBar>(form, "TrackBar_Expo").Value);
                    Assert.Equal("4", Behind.Text(form, "textBox_CamGain"));
                    Assert.Equal(1200m, Behind.Get<NumericUpDown>(form, "NumericUpDown_ApR").Value);
                    Assert.Equal("7", Behind.Text(form, "textBox_Average"));
                    Assert.Equal("80", Behind.Text(form, "TextBox_PE_Rate"));
                    // A stored AngleMeasType of 2 is expected to check RadioButton_Angle3.
                    Assert.True(Behind.Get<RadioButton>(form, "RadioButton_Angle3").Checked);
                    Assert.Equal("測定1", Behind.Text(form, "Button_Angle1"));
                    // Before any measurement the result boxes read "-", while the bar and camera
                    // picture boxes already hold images.
                    Assert.Equal("-", Behind.Text(form, "textBox_D4SigmX"));
                    Assert.NotNull(Behind.Get<PictureBox>(form, "BarPictureBox").Image);
                    Assert.NotNull(Behind.Get<PictureBox>(form, "CamPictureBox2").Image);
                    Assert.Equal(639, Behind.Get<int>(form, "cntCamPixX"));
                }
            }
            finally
            {
                // The settings were written directly above, so they are reset here to keep other
                // tests from seeing them.
                Behind.Settings.Reset();
            }
        }

        [Fact]
        public void SettingsLeftAtExitComeBackAtNextStart()
        {
            try
            {
                using (MainForm form = Behind.Start())
                {
                    Behind.Get<TextBox>(form, "textBox_Average").Text = "5";
                    Behind.Get<TextBox>(form, "textBoxMag").Text = "2.5";
                    Behind.Get<CheckBox>(form, "CheckBox_UserXY").Checked = true;
                    Behind.Get<ComboBox>(form, "ComboBox_BeamWidth").SelectedIndex = 3;
                    Behind.Get<RadioButton>(form, "RadioButton_Angle2").Checked = true;
                    Behind.Get<TextBox>(form, "TextBox_Peak_Rate").Text = "20";
                    Behind.Fire(form, "TextBox_Peak_Rate_Leave");
                    Behind.Get<TextBox>(form, "TextBox_CamExpos").Text = "3000";
                    Behind.Fire(form, "TextBox_CamExpos_Leave");
                    // SaveAndRelease writes the controls into the settings, and Reload then drops
                    // anything held only in memory, so the next form sees only what was stored.
                    Behind.Call(form, "SaveAndRelease");
                }
                Behind.Settings.Reload();
                using (MainForm form = Behind.Start())
                {
                    Assert.Equal("5", Behind.Text(form, "textBox_Average"));
                    Assert.Equal("2.5", Behind.Text(form, "textBoxMag"));
                    Assert.True(Behind.Get<CheckBox>(form, "CheckBox_UserXY").Checked);
                    Assert.Equal(3, Behind.Get<ComboBox>(form, "ComboBox_BeamWidth").SelectedIndex);
                    // The restored choices are expected to hide textBox_AngleX.
                    Assert.False(Behind.Get<TextBox>(form, "textBox_AngleX").Visible);
                    Assert.True(Behind.Get<RadioButton>(form, "RadioButton_Angle2").Checked);
                    Assert.Equal("20", Behind.Text(form, "TextBox_Peak_Rate"));
                    Assert.Equal("3,000", Behind.Text(form, "TextBox_CamExpos"));
                    Assert.Equal("10", Behind.Text(form, "textBox_CamGain"));

                    // 数値でない入力は保存された設定値で
                    Behind.Get<TextBox>(form, "textBoxMag").Text = "";
                    Behind.Get<TextBox>(form, "textBox_Average").Text = "";
                    Behind.Get<TextBox>(form, "textBox_dist").Text = "abc";
                    // Empty and non-numeric text is saved as the value already in the settings.
                    // Magnification and average keep 2.5 and 5 from the previous round, and
                    // distance, which this test never sets, comes back as 100.
                    Behind.Call(form, "SaveAndRelease");
                }
                Behind.Settings.Reload();
                using (MainForm form = Behind.Start())
                {
                    Assert.Equal("2.5", Behind.Text(form, "textBoxMag"));
                    Assert.Equal("5", Behind.Text(form, "textBox_Average"));
                    Assert.Equal("100", Behind.Text(form, "textBox_dist"));
                }
            }
            finally
            {
                Behind.Settings.Reset();
            }
        }

        [Fact]
        public void ExitMenuClosesTheForm()
        {
            MainForm form = Behind.Shown();
            Behind.Fire(form, "MenuExit_Click");
            // Pumping pending messages lets any close work queued on the message loop finish
            // before IsDisposed is checked.
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }
    }
}
