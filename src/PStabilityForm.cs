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
        private static PStabilityForm instance;
        private System.Windows.Forms.Label label_Result;

        /// <summary>
        /// 親フォームから渡すデータ
        /// </summary>
        public int[] _stabiCntX;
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
            this.label_Result = new System.Windows.Forms.Label();
            this.label_Result.Location = new System.Drawing.Point(12, 12);
            this.label_Result.Size = new System.Drawing.Size(300, 110);
            this.label_Result.Name = "label_Result";
            this.ClientSize = new System.Drawing.Size(324, 134);
            this.Controls.Add(this.label_Result);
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
            if (_cntStabi <= 0)
            {
                label_Result.Text = "測定データがありません.";
            }
            else
            {
                double[] x = new double[_cntStabi];
                double[] y = new double[_cntStabi];
                for (int i = 0; i < _cntStabi; i++)
                {
                    //センサー座標 (アパーチャと同じ) [um]
                    x[i] = _stabiCntX[i] * _hPixSize - _hPixNum * _hPixSize / 2;
                    y[i] = _vPixNum * _vPixSize / 2 - _stabiCntY[i] * _vPixSize;
                }
                label_Result.Text = "データ数 : " + _cntStabi + "\n\n"
                    + "[um]\t\tX\t\tY\n"
                    + "平均\t\t" + Mean(x).ToString("0.00") + "\t\t" + Mean(y).ToString("0.00") + "\n"
                    + "標準偏差\t" + StdDev(x).ToString("0.00") + "\t\t" + StdDev(y).ToString("0.00") + "\n"
                    + "P-V\t\t" + PeakToPeak(x).ToString("0.00") + "\t\t" + PeakToPeak(y).ToString("0.00");
            }
            base.Show();
            Activate();
        }

        private static double Mean(double[] v)
        {
            double sum = 0;
            foreach (double d in v) sum += d;
            return sum / v.Length;
        }

        private static double StdDev(double[] v)
        {
            double mean = Mean(v);
            double sum = 0;
            foreach (double d in v) sum += (d - mean) * (d - mean);
            return Math.Sqrt(sum / v.Length);
        }

        private static double PeakToPeak(double[] v)
        {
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
