// 代替: ARTRAY社 カメラSDK (ArtCamSdk_130HP_WOM.dll と その C# クラス CArtCam) のスタンドイン.
// 1280x1024, 8bit のカメラ. 画像は環境変数 ARTCAM_FRAMES のフォルダにある画像ファイル
// (名前順, 繰り返し, 8bit グレーに変換) から取り, フォルダが無ければ黒画像.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ArtCamSdk
{
    public struct CAMERAINFO
    {
        public int lSize;
        public int lExposureMin;
        public int lExposureMax;
    }

    public class CArtCam
    {
        private const int WIDTH = 1280;
        private const int HEIGHT = 1024;

        private bool m_Init = false;
        private int m_ColorMode = 8;
        private int m_Exposure = 1000;
        private int m_Gain = 0;
        private AI_TYPE m_AutoIris = AI_TYPE.AI_NONE;
        private bool m_MirrorV = false;

        private List<byte[]> m_Frames = null;
        private int m_FrameNo = 0;
        private Timer m_Timer = null;

        /// <summary>
        /// Always returns true here, unlike the SDK, which returns false when it cannot load the
        /// camera library from the given path.
        /// </summary>
        public bool LoadLibrary(string path) { return true; }
        public void FreeLibrary() { }
        public void Initialize(IntPtr hWnd) { m_Init = true; }
        public bool IsInit() { return m_Init; }

        public void GetCameraInfo(ref CAMERAINFO info)
        {
            // A fixed range is reported here rather than one read from a connected camera, and
            // lSize is left as passed in.
            info.lExposureMin = 1;
            info.lExposureMax = 65535;
        }

        public int Width() { return WIDTH; }
        public int Height() { return HEIGHT; }
        public SUBSAMPLE GetSubSample() { return SUBSAMPLE.SUBSAMPLE_1; }
        public int GetColorMode() { return m_ColorMode; }
        public void SetColorMode(int mode) { m_ColorMode = mode; }

        /// <summary>
        /// These setters only store their values, so frames from SnapShot never change with
        /// exposure, gain, auto iris or mirroring.
        /// </summary>
        public void SetExposureTime(int time) { m_Exposure = time; }
        public void SetGlobalGain(int gain) { m_Gain = gain; }
        public int GetGlobalGain() { return m_Gain; }
        public void SetAutoIris(AI_TYPE type) { m_AutoIris = type; }
        public void SetMirrorV(bool flg) { m_MirrorV = flg; }

        // 設定ダイアログ (隠れた「設定」メニューの後ろ): 何もしない
        public void SetImageDlg(IntPtr hWnd) { }
        public void SetAnalogDlg(IntPtr hWnd) { }
        public void SetCameraDlg(IntPtr hWnd) { }

        public void SetPreviewWindow(IntPtr hWnd, int left, int top, int right, int bottom) { }

        /// <summary>
        /// 1フレームをバッファへ取り込む
        /// </summary>
        public void SnapShot(byte[] buffer, int size, int topDown)
        {
            // Frames come from image files in name order, repeating, and not from a camera; when
            // there are none, the buffer is only cleared.
            if (m_Frames == null)
            {
                m_Frames = LoadFrames();
            }
            if (m_Frames.Count == 0)
            {
                Array.Clear(buffer, 0, Math.Min(size, buffer.Length));
                return;
            }
            byte[] frame = m_Frames[m_FrameNo % m_Frames.Count];
            m_FrameNo++;
            Array.Copy(frame, buffer, Math.Min(size, Math.Min(frame.Length, buffer.Length)));
        }

        /// <summary>
        /// 約100msごとにバッファへ取り込み, 窓へ WM_GRAPHPAINT を送る
        /// </summary>
        public void CallBackPreview(IntPtr hWnd, byte[] buffer, int size, int topDown)
        {
            Close();
            Control window = Control.FromHandle(hWnd);
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            m_Timer = new Timer();
            m_Timer.Interval = 100;
            m_Timer.Tick += delegate
            {
                SnapShot(buffer, size, topDown);
                if (window != null && !window.IsDisposed)
                {
                    object[] args = { Message.Create(hWnd, (int)DLL_MESSAGE.WM_GRAPHPAINT, IntPtr.Zero, IntPtr.Zero) };
                    wndProc.Invoke(window, args);
                }
            };
            m_Timer.Start();
        }

        public void Close()
        {
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Dispose();
                m_Timer = null;
            }
        }

        public void Release()
        {
            Close();
            m_Init = false;
        }

        private static List<byte[]> LoadFrames()
        {
            List<byte[]> frames = new List<byte[]>();
            string dir = Environment.GetEnvironmentVariable("ARTCAM_FRAMES");
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return frames;
            }
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                Image image;
                try
                {
                    image = Image.FromFile(file);
                }
                catch (Exception)
                {
                    continue;       // 画像ではない
                }
                using (image)
                using (Bitmap bmp = new Bitmap(WIDTH, HEIGHT, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(image, 0, 0, WIDTH, HEIGHT);
                    }
                    BitmapData data = bmp.LockBits(new Rectangle(0, 0, WIDTH, HEIGHT), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    byte[] bgr = new byte[data.Stride * HEIGHT];
                    Marshal.Copy(data.Scan0, bgr, 0, bgr.Length);
                    bmp.UnlockBits(data);
                    byte[] frame = new byte[WIDTH * HEIGHT];
                    for (int y = 0; y < HEIGHT; y++)
                    {
                        for (int x = 0; x < WIDTH; x++)
                        {
                            int i = y * data.Stride + x * 3;
                            frame[x + y * WIDTH] = (byte)((bgr[i + 2] * 299 + bgr[i + 1] * 587 + bgr[i] * 114) / 1000);
                        }
                    }
                    frames.Add(frame);
                }
            }
            return frames;
        }
    }
}
