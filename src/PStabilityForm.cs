/*
 * Shows a small fixed-size window with the mean, population standard deviation and peak-to-peak
 * spread of a series of centroid positions in micrometres, for X and for Y. The caller gets the
 * single window through Instance, fills the public fields (centroid arrays in pixels, their count,
 * and each axis's pixel count and pitch), and then calls Show. Show converts each sample to
 * coordinates centred on the sensor, writes the figures into the labels and brings the window
 * forward. A closed window is rebuilt by Instance with empty fields, so the fields must be set
 * again before each Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeamProfiler
{
    /// <summary>
    /// 簡易安定度測定 (重心位置のばらつき)
    /// </summary>
    public class PStabilityForm : Form
    {
        /// <summary>
        /// Holds null until first use; a window closed after Show is disposed, so Instance then
        /// replaces it.
        /// </summary>
        private static PStabilityForm instance;
        private System.Windows.Forms.Label label_Count;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_X;
        private System.Windows.Forms.Label label_Y;

        /// <summary>
        /// 親フォームから渡すデータ
        /// </summary>
        public int[] _stabiCntX;
        /// <summary>
        /// Both arrays need at least _cntStabi entries, because Show reads indices 0 to
        /// _cntStabi-1.
        /// </summary>
        public int[] _stabiCntY;
        public int _cntStabi;
        public int _hPixNum;
        public int _vPixNum;
        public double _hPixSize;
        public double _vPixSize;

        /// <summary>
        /// 唯一の画面 (閉じた後は作り直す)
        /// </summary>
        public static PStabilityForm Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new PStabilityForm();
                }
                return instance;
            }
        }

        private PStabilityForm()
        {
            this.label_Count = NewLabel(12, 12, 280, 20);
            this.label_Name = NewLabel(12, 40, 80, 80);
            this.label_X = NewLabel(100, 40, 90, 80);
            this.label_Y = NewLabel(200, 40, 90, 80);
            // Its four lines match the rows of the X and Y labels: header, mean, standard
            // deviation, P-V.
            this.label_Name.Text = "[um]\n平均\n標準偏差\nP-V";
            this.ClientSize = new System.Drawing.Size(304, 130);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PStabilityForm";
            this.Text = "簡易安定度測定";
        }

        /// <summary>
        /// 渡されたデータの統計を表示する
        /// </summary>
        public new void Show()
        {
            // The headers are reset first because the figures are appended with +=; without the
            // reset, each call would stack another set of figures. Show hides Form.Show rather
            // than overriding it, so a caller that holds the window as a Form reaches the base
            // Show, with no refresh.
            label_X.Text = "X";
            label_Y.Text = "Y";
            // A zero or negative count leaves only the headers, and the arrays are never read, so
            // they may be null.
            if (_cntStabi <= 0)
            {
                label_Count.Text = "測定データがありません.";
            }
            else
            {
                double[] x = new double[_cntStabi];
                double[] y = new double[_cntStabi];
                // Example with 1280 x 1024 pixels of 5.3 um: X pixel 700 gives 3710 - 3392 = 318
                // um, and Y row 600 gives 2713.6 - 3180 = -466.4 um; because the pixel count is
                // multiplied by a double first, an odd pixel count is not truncated.
                for (int i = 0; i < _cntStabi; i++)
                {
                    //センサー座標 (アパーチャと同じ) [um]
                    x[i] = _stabiCntX[i] * _hPixSize - _hPixNum * _hPixSize / 2;
                    // The terms are reversed so that a row higher in the image gives a larger Y.
                    y[i] = _vPixNum * _vPixSize / 2 - _stabiCntY[i] * _vPixSize;
                }
                label_Count.Text = "データ数 : " + _cntStabi;
                label_X.Text += "\n" + Mean(x).ToString("0.00") + "\n" + StdDev(x).ToString("0.00") + "\n" + PeakToPeak(x).ToString("0.00");
                label_Y.Text += "\n" + Mean(y).ToString("0.00") + "\n" + StdDev(y).ToString("0.00") + "\n" + PeakToPeak(y).ToString("0.00");
            }
            // Activate brings the window to the front even when it was already open.
            base.Show();
            Activate();
        }

        private System.Windows.Forms.Label NewLabel(int _x, int _y, int _w, int _h)
        {
            System.Windows.Forms.Label _label = new System.Windows.Forms.Label();
            _label.Location = new System.Drawing.Point(_x, _y);
            _label.Size = new System.Drawing.Size(_w, _h);
            this.Controls.Add(_label);
            return _label;
        }

        private static double Mean(double[] v)
        {
            double sum = 0;
            foreach (double d in v) sum += d;
            // An empty array would give NaN (0/0), which Show avoids by checking the count first.
            return sum / v.Length;
        }

        private static double StdDev(double[] v)
        {
            double mean = Mean(v);
            double sum = 0;
            foreach (double d in v) sum += (d - mean) * (d - mean);
            // Dividing by n rather than n-1 gives the population deviation: for 1, 2, 3 the
            // squares sum to 2, and sqrt(2/3) is about 0.816.
            return Math.Sqrt(sum / v.Length);
        }

        private static double PeakToPeak(double[] v)
        {
            // Needs a non-empty array.
            double max = v[0], min = v[0];
            foreach (double d in v)
            {
                if (max < d) max = d;
                if (d < min) min = d;
            }
            return max - min;
        }
    }
}
