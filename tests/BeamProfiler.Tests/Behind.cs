using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeamProfiler.Tests
{
    /// <summary>
    /// テスト用: ドングル確認の後ろから MainForm を動かす (private はリフレクションで)
    /// </summary>
    static class Behind
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public const int W = 1280, H = 1024;

        static Behind()
        {
            // 設定はテスト専用の場所へ (利用者の設定には触れない)
            string dir = Path.Combine(Path.GetTempPath(), "BeamProfiler.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        /// <summary>テスト専用の場所に保存される設定</summary>
        public static MeasSettings Settings
        {
            get { return MeasSettings.Default; }
        }

        /// <summary>ドングル確認の後の初期化まで済んだ MainForm</summary>
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            Call(form, "InitForm");
            return form;
        }

        /// <summary>画面に出す (Load ではドングル確認の後ろの InitForm だけ)</summary>
        public static MainForm Shown()
        {
            MainForm form = new MainForm();
            form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "MainForm_Load");
            form.Load += delegate { Call(form, "InitForm"); };
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static object Call(object obj, string name, params object[] args)
        {
            try
            {
                return obj.GetType().GetMethod(name, Any).Invoke(obj, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>イベントハンドラを呼ぶ</summary>
        public static void Fire(object obj, string name)
        {
            Call(obj, name, obj, EventArgs.Empty);
        }

        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, Any).GetValue(obj);
        }

        public static void Set(object obj, string name, object value)
        {
            obj.GetType().GetField(name, Any).SetValue(obj, value);
        }

        public static string Text(Form form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        public static double Number(MainForm form, string name)
        {
            return double.Parse(Text(form, name));
        }

        /// <summary>キャプチャ開始/停止 (ドングル確認の後ろの処理)</summary>
        public static void Capture(MainForm form, bool on)
        {
            CheckBox box = Get<CheckBox>(form, "checkBox_Capture");
            EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "CheckBox_Capture_CheckedChanged");
            box.CheckedChanged -= handler;
            box.Checked = on;
            box.CheckedChanged += handler;
            Call(form, "ChangeCapture");
        }

        /// <summary>ガウシアンのスポット (1/e^2 半径 w) を加える</summary>
        public static void Spot(byte[] frame, double cx, double cy, double w, double peak)
        {
            for (int y = 0; y < H; y++)
            {
                for (int x = 0; x < W; x++)
                {
                    double v = frame[x + y * W] + peak * Math.Exp(-2 * ((x - cx) * (x - cx) + (y - cy) * (y - cy)) / (w * w));
                    frame[x + y * W] = (byte)Math.Min(255, Math.Round(v));
                }
            }
        }

        /// <summary>カメラが1フレームを届けたときの処理 (WM_GRAPHPAINT から Paint まで)</summary>
        public static void Frame(MainForm form, byte[] frame)
        {
            Array.Copy(frame, Get<byte[]>(form, "m_pCapture"), frame.Length);
            Message m = Message.Create(form.Handle, (int)ArtCamSdk.DLL_MESSAGE.WM_GRAPHPAINT, IntPtr.Zero, IntPtr.Zero);
            Call(form, "WndProc", m);
            using (Bitmap bmp = new Bitmap(640, 512))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Call(form, "CamPictureBox1_Paint", form, new PaintEventArgs(g, new Rectangle(0, 0, 640, 512)));
            }
        }

        /// <summary>開いたダイアログ (ファイル/メッセージ) を Forms タイマーで答える</summary>
        public static Timer Answer(Func<Form, bool> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is MainForm) && f.Visible && answer(f))
                    {
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>ファイルダイアログにパスを入れて 保存/開く を押す</summary>
        public static Timer AnswerFile(string path)
        {
            return Answer(f =>
            {
                ComboBox name = FindFileName(f);
                if (name == null) return false;
                name.Text = path;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            });
        }

        static ComboBox FindFileName(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                ComboBox box = c as ComboBox;
                if (box != null && box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown) return box;
                box = FindFileName(c);
                if (box != null) return box;
            }
            return null;
        }
    }
}
