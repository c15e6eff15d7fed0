/*
 * Turns each captured camera frame into beam measurements and screen images, and handles the
 * mouse, numeric and text inputs that steer the display and the camera. On a Paint event with a
 * new frame flagged, DrawCamImage subtracts the offset frame and can average recent frames. It
 * then projects the aperture-masked pixels onto X and Y and derives centroid, second-moment width,
 * clip width, peak width and an encircled-power radius before rendering the frame through a
 * palette built from m_ColorTable. The aperture mask in aperture[,] is rebuilt by JudegeInAp
 * whenever the aperture controls change, and InAperture reads it for every measurement. The
 * cross-line pixel cntCamPixX/cntCamPixY is shared by centroid tracking and mouse clicks, and the
 * exposure and gain handlers clamp user input before forwarding it to m_CArtCam.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BeamProfiler
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns one colour channel for hue h by piecewise-linear steps between n1 and n2: it
        /// rises from n1 to n2 over 0–60, holds n2 over 60–180, falls back to n1 over 180–240 and
        /// stays at n1 above that. Example: n1 0, n2 255, h 30 gives 0 + (int)(255 * 30 / 60.0) =
        /// 127.
        /// </summary>
        private int Hls2Rgb(int n1, int n2, int h)
        {
            // C# % keeps the sign of the dividend, so h -30 stays -30, matches none of the ranges
            // and falls through to the final branch, returning n1.
            h %= 360;

            if (0 <= h && h < 60)
            {
                return (n1 + (int)((n2 - n1) * h / 60.0));
            }
            else if (60 <= h && h < 180)
            {
                return (n2);
            }
            else if (180 <= h && h < 240)
            {
                return (n1 + (int)((n2 - n1) * (240 - h) / 60.0));
            }
            else
            {
                return (n1);
            }
        }

        /// <summary>
        /// Returns the largest element between two inclusive indexes, or the sentinel -10001 when
        /// either index is past the end. If the start is greater than the stop, the loop does not
        /// run and the element at the start comes back.
        /// </summary>
        private int FindMaxIntVal(int[] _data, int _startIndex, int _stopIndex)
        {

            // An empty array takes this branch, because Length - 1 is -1, which is below any start
            // index of 0.
            if (_data.Length - 1 < _startIndex)
            {
                return (-10001);
            }
            else if (_data.Length - 1 < _stopIndex)
            {
                return (-10001);
            }
            else
            {
                // Seeding with the first element in the range, rather than with zero, keeps the
                // result correct when every value is negative.
                int maxVal = _data[_startIndex];

                for (int i = _startIndex; i <= _stopIndex; i++)
                {
                    if (maxVal < _data[i])
                    {
                        maxVal = _data[i];
                    }
                }
                return (maxVal);
            }
        }

        /// <summary>
        /// Rounds half away from zero to iDigits decimals, unlike Math.Round's default banker's
        /// rounding. Example: 12.35 at 1 digit gives Floor(123.5 + 0.5) / 10 = 12.4, and -12.35
        /// gives Ceiling(-123.5 - 0.5) / 10 = -12.4.
        /// </summary>
        private double ToHalfAdjust(double dValue, int iDigits)
        {
            // dCoef shifts the wanted digit to the units place, so iDigits 2 scales by 100 and a
            // negative iDigits rounds to tens or hundreds.
            double dCoef = System.Math.Pow(10, iDigits);

            if (dValue > 0)
            {
                return System.Math.Floor((dValue * dCoef) + 0.5) / dCoef;
            }
            else
            {
                // Zero also lands here; Ceiling(-0.5) is zero, so 0 still returns 0.
                return System.Math.Ceiling((dValue * dCoef) - 0.5) / dCoef;
            }
        }

        /// <summary>
        /// Paints a vertical legend of the 256-entry colour table into BarPictureBox, one
        /// horizontal line per pixel row, with low table indices near the bottom and high ones at
        /// the top.
        /// </summary>
        private void DrawColorBar()
        {
            BarPictureBox.Image = new Bitmap(BarPictureBox.Width, BarPictureBox.Height);
            int bitmapHeight, bitmapWidth;
            Pen penDataColor;
            int r, g, b;

            System.Drawing.Graphics p_GraphicsDataColorBar = System.Drawing.Graphics.FromImage(BarPictureBox.Image);
            bitmapHeight = BarPictureBox.Height;
            bitmapWidth = BarPictureBox.Width;

            for (int i = 0; i < bitmapHeight; i++)
            {
                // Maps row i onto the table in proportion to the height. For a 512-pixel-high box,
                // row 100 uses index 50, and since i never reaches the height the index stays
                // within 0–255.
                int index256 = (int)(i * 256 / (double)bitmapHeight) ;

                // Table entries pack red in the low byte, green in the next and blue in the third,
                // as Information.RGB builds them, so shifting and taking % 256 unpacks each
                // channel; the palette code in DrawCamImage unpacks them the same way.
                r = m_ColorTable[index256] % 256;
                g = (m_ColorTable[index256] >> 8) % 256;
                b = (m_ColorTable[index256] >> 16) % 256;


                penDataColor = new Pen(Color.FromArgb(r, g, b));
                // Drawing at bitmapHeight - i flips the order, so index 0 goes to the bottom edge.
                p_GraphicsDataColorBar.DrawLine(penDataColor, 0, bitmapHeight - i, bitmapWidth, bitmapHeight - i);
                penDataColor.Dispose();

            }
            p_GraphicsDataColorBar.Dispose();
            // Invalidate makes the picture box repaint with the bitmap just drawn.
            BarPictureBox.Invalidate();
        }

        /// <summary>
        /// Fills all 256 entries of m_ColorTable with a ramp in four bands of DEVIATY (64) entries
        /// each, where one channel changes while the other two stay fixed. DrawColorBar and the
        /// palette in DrawCamImage read this table, so it has to be filled before either runs.
        /// </summary>
        private void CreateColorTable()
        {

            const int RANGE_WHITE = 255;
            const int DEVIATY = 64;

            for (int i = 0; i <= RANGE_WHITE; i++)
            {
                int _r, _g, _b;

                // Band 0–63: blue full and green rising; i 63 gives 255 / 63 * 63 = 255.
                if (i <= DEVIATY - 1)
                {
                    _r = 0;
                    _g = (int)((double)RANGE_WHITE / (DEVIATY - 1) * i);
                    _b = RANGE_WHITE;
                }
                else if (i <= 2 * DEVIATY - 1)
                {
                    _r = 0;
                    _g = RANGE_WHITE;
                    // Band 64–127: green full and blue falling; i 64 gives -(255 / 64) * (64 -
                    // 127) = 251 and i 127 gives 0.
                    _b = (int)(-1.0 * ((double)RANGE_WHITE / DEVIATY) * (i - (2 * DEVIATY - 1)));
                }
                else if (i <= 3 * DEVIATY - 1)
                {
                    // Band 128–191: blue off and red rising; i 191 gives 255 * (2.984375 + 1.0 -
                    // 2.984375) = 255, and i 128 gives 3 after truncation.
                    _r = (int)(RANGE_WHITE * ((i) / (double)DEVIATY + 1.0 - 2.984375));
                    _g = RANGE_WHITE;
                    _b = 0;
                }
                else
                {
                    _r = RANGE_WHITE;
                    // Band 192–255: red full and green falling; i 192 gives 255 / 64 * 63 = 251
                    // and i 255 gives 0.
                    _g = (int)((double)RANGE_WHITE / DEVIATY * (-i + RANGE_WHITE));
                    _b = 0;
                }
                // Information.RGB packs the channels as r + g * 256 + b * 65536.
                m_ColorTable[i] = (Microsoft.VisualBasic.Information.RGB(_r, _g, _b));
            }
    }

        /// <summary>
        /// Analysis and drawing run only while flg_DrawImage is set; when it is clear the control
        /// paints its own Image, so the last frame stays visible.
        /// </summary>
        private void CamPictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (flg_DrawImage == true)
            {
                DrawCamImage(e.Graphics);

            }
        }

        /// <summary>
        /// 1フレームの解析と描画 (停止後も最後の画像が残る)
        /// </summary>
        private void DrawCamImage(Graphics _g)
        {
            //再描画だけのときは画像(CamPictureBox1.Image)がそのまま描かれる
            if (flg_NewFrame == false)
            {
                return;
            }
            // Clearing the flag before the work means each frame is analysed once, and any further
            // Paint for the same frame leaves through the early return above.
            flg_NewFrame = false;
            // All three frame buffers are laid out row by row, with pixel (x, y) at x + y *
            // HPIXNUM, as InAperture reads them.
            int _size = HPIXNUM * VPIXNUM;

            //ゼロオフセットを引く
            for (int i = 0; i < _size; i++)
            {
                // Pixels darker than the stored offset clamp to 0 instead of going negative; for
                // example, capture 10 with offset 14 gives 0.
                int _v = m_pCapture[i] - m_pNoiseData[i];
                m_pData[i] = (byte)(_v < 0 ? 0 : _v);
            }

            //フレーム平均 (直近N枚のリングバッファ)
            if (checkBox_Average.Checked == true)
            {
                // The ring buffer holds the last _num frames, with _num fixed when averaging is
                // switched on. aveCount starts at 1, so _slot cycles 0, 1, …, _num - 1, and _cnt
                // counts the frames held until the buffer is full.
                int _num = temp_pData.GetLength(0);
                // With _num 4, aveCount 6 writes slot (6 - 1) % 4 = 1 and overwrites the frame
                // stored four frames earlier.
                int _slot = (aveCount - 1) % _num;
                int _cnt = System.Math.Min(aveCount, _num);
                for (int i = 0; i < _size; i++)
                {
                    // sumData is a running per-pixel sum of the frames in the buffer. The old slot
                    // value must be subtracted before it is overwritten on the next line; while
                    // the buffer is filling, the slot still holds the zeros from allocation.
                    sumData[i] += m_pData[i] - temp_pData[_slot, i];
                    temp_pData[_slot, i] = m_pData[i];
                    // Adding _cnt / 2 before the integer division rounds to the nearest value.
                    // Example: after three frames with 10, 20 and 30, the sum is 60 and the result
                    // is (60 + 1) / 3 = 20.
                    m_pData[i] = (byte)((sumData[i] + _cnt / 2) / _cnt);
                }
                label_Average.Text = _cnt + "/" + _num;
                // aveCount keeps rising after the buffer is full; only _slot uses it modulo _num,
                // and _cnt stays capped at _num.
                aveCount++;
            }
            else
            {
                label_Average.Text = "-";
            }

            //X,Yへの積算 (アパーチャ内のみ)
            double[] _projX = new double[HPIXNUM];
            // Both projections and _total use only masked pixels from InAperture, so pixels
            // outside the aperture add nothing to any measurement below.
            double[] _projY = new double[VPIXNUM];
            double _total = 0;
            for (int y = 0; y < VPIXNUM; y++)
            {
                for (int x = 0; x < HPIXNUM; x++)
                {
                    int _v = InAperture(x, y);
                    _projX[x] += _v;
                    _projY[y] += _v;
                }
            }
            // _total equals the sum of _projY as well, since both projections add up the same
            // pixels.
            for (int x = 0; x < HPIXNUM; x++) _total += _projX[x];

            // When the frame has no signal, the centroid and moments stay 0 and the cross line is
            // not moved.
            double _cx = 0, _cy = 0, _sx = 0, _sy = 0;
            if (_total > 0)
            {
                //重心と2次モーメント
                for (int x = 0; x < HPIXNUM; x++) _cx += x * _projX[x] / _total;
                for (int y = 0; y < VPIXNUM; y++) _cy += y * _projY[y] / _total;
                for (int x = 0; x < HPIXNUM; x++) _sx += (x - _cx) * (x - _cx) * _projX[x] / _total;
                for (int y = 0; y < VPIXNUM; y++) _sy += (y - _cy) * (y - _cy) * _projY[y] / _total;

                //ビーム スタビリティ (重心の画素)
                int _px = (int)(_cx + 0.5);
                int _py = (int)(_cy + 0.5);
                // Centroid pixels are recorded while the box is ticked, until the stabiCntX array
                // is full; frames after that are not stored.
                if (checkBox_Stabilty.Checked == true && cntStabi < stabiCntX.Length)
                {
                    stabiCntX[cntStabi] = _px;
                    stabiCntY[cntStabi] = _py;
                    cntStabi++;
                }

                //クロスラインは重心へ
                if (CheckBox_UserXY.Checked == false && (cntCamPixX != _px || cntCamPixY != _py))
                {
                    cntCamPixX = _px;
                    cntCamPixY = _py;
                    // The +1 undoes the -1 the mouse handler subtracts when it maps a click to a
                    // pixel. With CamPanel.Width half of HPIXNUM, pixel 9 is drawn at (9 + 1) *
                    // Width / HPIXNUM = 5.
                    DrawCrossLine((cntCamPixX + 1) * CamPanel.Width / HPIXNUM, (cntCamPixY + 1) * CamPanel.Height / VPIXNUM, false);
                }
            }

            //クロスライン上のプロファイル
            for (int x = 0; x < HPIXNUM; x++)
            {
                // Positions are centred on the middle of the sensor, with X growing to the right.
                posH[x] = x * HPIXSIZE - HPIXNUM * HPIXSIZE / 2;
                // The horizontal profile is the masked row through the cross line, and the
                // vertical profile below is the masked column.
                powH[x] = InAperture(x, cntCamPixY);
            }
            for (int y = 0; y < VPIXNUM; y++)
            {
                // Y is flipped so that row 0 at the top has the largest position value and
                // positions grow upward.
                posV[y] = VPIXNUM * VPIXSIZE / 2 - y * VPIXSIZE;
                powV[y] = InAperture(cntCamPixX, y);
            }

            if (_total > 0)
            {
                //EPSA: 重心まわりの円内の積算
                double[] _ring = new double[(int)System.Math.Sqrt(HPIXNUM * HPIXNUM + VPIXNUM * VPIXNUM) + 1];
                for (int y = 0; y < VPIXNUM; y++)
                {
                    for (int x = 0; x < HPIXNUM; x++)
                    {
                        int _v = InAperture(x, y);
                        if (_v > 0)
                        {
                            _ring[(int)System.Math.Sqrt((x - _cx) * (x - _cx) + (y - _cy) * (y - _cy))] += _v;
                        }
                    }
                }
                double _epsaR = 0, _sum = 0;
                // Finds the radius that encloses epsa_Rate of the total, interpolating inside the
                // ring where the running sum crosses it. Example: rate 0.5, total 100, rings {20,
                // 40, 40}: ring 0 leaves 20, ring 1 reaches 60 ≥ 50, so the radius is 1 + (50 -
                // 20) / 40 = 1.75.
                for (int r = 0; r < _ring.Length; r++)
                {
                    if (_sum + _ring[r] >= epsa_Rate * _total)
                    {
                        _epsaR = r + (epsa_Rate * _total - _sum) / _ring[r];
                        break;
                    }
                    _sum += _ring[r];
                }

                //幅 [mm]
                double _mag = double.TryParse(textBoxMag.Text, out double _inMag) ? _inMag : MeasSettings.Default.Magni;
                // The centroid stays in the same sensor-centred units as posH/posV; unlike the
                // widths below, it is not divided by the magnification or by 1000.
                centd_x = _cx * HPIXSIZE - HPIXNUM * HPIXSIZE / 2;
                centd_y = VPIXNUM * VPIXSIZE / 2 - _cy * VPIXSIZE;
                // D4σ is four standard deviations; for example, _sx 0.25 gives 4 * 0.5 = 2 pixels
                // before pixel size and magnification are applied.
                d4S_x = 4 * System.Math.Sqrt(_sx) * HPIXSIZE / _mag / 1000;
                d4S_y = 4 * System.Math.Sqrt(_sy) * VPIXSIZE / _mag / 1000;
                // ClipWidth and PeakWidth return pixel counts that are converted here the same way
                // as D4σ; note that the clip width uses the full projections, while the peak width
                // uses only the cross-line profiles.
                totalPE_x = ClipWidth(_projX, _total) * HPIXSIZE / _mag / 1000;
                totalPE_y = ClipWidth(_projY, _total) * VPIXSIZE / _mag / 1000;
                peak_x = PeakWidth(powH) * HPIXSIZE / _mag / 1000;
                peak_y = PeakWidth(powV) * VPIXSIZE / _mag / 1000;
                // The encircled-power value is a diameter (2 × radius), scaled by HPIXSIZE alone
                // because the rings are radial.
                epsa = 2 * _epsaR * HPIXSIZE / _mag / 1000;

                //表示 [um]
                textBox_CentroidX.Text = ToHalfAdjust(centd_x, 1).ToString();
                textBox_CentroidY.Text = ToHalfAdjust(centd_y, 1).ToString();
                textBox_D4SigmX.Text = ToHalfAdjust(d4S_x * 1000, 1).ToString();
                textBox_D4SigmY.Text = ToHalfAdjust(d4S_y * 1000, 1).ToString();
                textBox_totalPE_X.Text = ToHalfAdjust(totalPE_x * 1000, 1).ToString();
                textBox_totalPE_Y.Text = ToHalfAdjust(totalPE_y * 1000, 1).ToString();
                textBox_PeakX.Text = ToHalfAdjust(peak_x * 1000, 1).ToString();
                textBox_PeakY.Text = ToHalfAdjust(peak_y * 1000, 1).ToString();
                textBox_EPSA.Text = ToHalfAdjust(epsa * 1000, 1).ToString();
            }
            else
            {
                //信号なし
                foreach (TextBox _box in new TextBox[] { textBox_CentroidX, textBox_CentroidY, textBox_D4SigmX, textBox_D4SigmY,
                    textBox_totalPE_X, textBox_totalPE_Y, textBox_PeakX, textBox_PeakY, textBox_EPSA })
                {
                    // With no signal every readout shows "-", while centd_x, d4S_x and the other
                    // result fields keep their values from the last frame that had signal.
                    _box.Text = "-";
                }
            }

            //表示範囲 (拡大表示では pictureBox2 の四角の中)
            Rectangle _src = new Rectangle(0, 0, HPIXNUM, VPIXNUM);
            // _src is the part of the sensor to show. Normally it is the whole frame; in expanded
            // view it is the rectangle that DrawRectangle outlines on pictureBox2, scaled to
            // sensor pixels.
            if (menuExpan.Checked == true)
            {
                // Shifting by magnif halves the size per step: 0 gives the full box, and 4 gives
                // 1/16, as DrawRectangle's switch does.
                int _w = pictureBox2.Width >> magnif;
                int _h = pictureBox2.Height >> magnif;
                // The centre is clamped with the same bounds DrawRectangle uses, including the -1
                // on the upper side, so the region shown matches the outline. Example: box
                // 320×256, magnif 1, exCntX 10 gives _w 160 and a clamped centre of 80.
                int _cntX = System.Math.Min(System.Math.Max(exCntX, _w / 2), pictureBox2.Width - _w / 2 - 1);
                int _cntY = System.Math.Min(System.Math.Max(exCntY, _h / 2), pictureBox2.Height - _h / 2 - 1);
                // Box coordinates scale to sensor pixels by HPIXNUM / pictureBox2.Width and
                // VPIXNUM / pictureBox2.Height.
                _src = new Rectangle((_cntX - _w / 2) * HPIXNUM / pictureBox2.Width, (_cntY - _h / 2) * VPIXNUM / pictureBox2.Height,
                    _w * HPIXNUM / pictureBox2.Width, _h * VPIXNUM / pictureBox2.Height);
            }

            //カラーテーブルで画像化
            if (m_Bitmap == null)
            {
                // The 8-bit indexed bitmap and its palette are built only once, so a later change
                // to m_ColorTable does not reach the image unless m_Bitmap is reset to null.
                m_Bitmap = new Bitmap(HPIXNUM, VPIXNUM, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                System.Drawing.Imaging.ColorPalette _pal = m_Bitmap.Palette;
                for (int i = 0; i < 256; i++)
                {
                    // Unpacks each packed table entry into its red, green and blue channels so
                    // that byte value i is displayed as colour i of the ramp.
                    _pal.Entries[i] = Color.FromArgb(m_ColorTable[i] % 256, (m_ColorTable[i] >> 8) % 256, (m_ColorTable[i] >> 16) % 256);
                }
                m_Bitmap.Palette = _pal;
            }
            // A flat copy of _size bytes lines up row for row only when the bitmap stride equals
            // HPIXNUM; GDI+ pads 8-bit rows to a multiple of 4 bytes.
            System.Drawing.Imaging.BitmapData _bd = m_Bitmap.LockBits(new Rectangle(0, 0, HPIXNUM, VPIXNUM),
                System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            // The averaged, offset-corrected bytes become palette indexes directly, so a pixel
            // value of 255 shows the last table colour.
            System.Runtime.InteropServices.Marshal.Copy(m_pData, 0, _bd.Scan0, _size);
            m_Bitmap.UnlockBits(_bd);

            // The main view gets the selected region stretched to its size, and the result is also
            // painted straight onto the Paint event's Graphics.
            DrawToNewImage(CamPictureBox1, m_Bitmap, _src, null);
            _g.DrawImage(CamPictureBox1.Image, 0, 0);
            // In expanded view, pictureBox1 also receives the full frame as an overview next to
            // the zoomed main image.
            if (menuExpan.Checked == true)
            {
                DrawToNewImage(pictureBox1, m_Bitmap, new Rectangle(0, 0, HPIXNUM, VPIXNUM), null);
            }

            //プロファイル曲線
            PointF[] _ptsX = new PointF[_src.Width];
            // Only the shown columns are plotted, so the profile zooms with the image. A value of
            // 255 maps to the top (y 0) and 0 maps to the bottom row (Height - 1).
            for (int i = 0; i < _src.Width; i++)
            {
                _ptsX[i] = new PointF((float)i * pictureBox_CurveX.Width / _src.Width,
                    pictureBox_CurveX.Height - 1 - (float)powH[_src.X + i] * (pictureBox_CurveX.Height - 1) / 255);
            }
            // Passing a null image selects the curve branch in DrawToNewImage; the _src argument
            // is then ignored.
            DrawToNewImage(pictureBox_CurveX, null, _src, _ptsX);
            PointF[] _ptsY = new PointF[_src.Height];
            for (int i = 0; i < _src.Height; i++)
            {
                // The vertical profile is plotted sideways: intensity runs along X and the row
                // along Y.
                _ptsY[i] = new PointF((float)powV[_src.Y + i] * (pictureBox_CurveY.Width - 1) / 255,
                    (float)i * pictureBox_CurveY.Height / _src.Height);
            }
            DrawToNewImage(pictureBox_CurveY, null, _src, _ptsY);
        }

        /// <summary>
        /// アパーチャ内の画素値 (アパーチャ外は0)
        /// </summary>
        private int InAperture(int _x, int _y)
        {
            // Reads the offset-corrected, possibly averaged pixel from m_pData. Zero pixels return
            // 0 without consulting the mask, which gives the same result.
            int _v = m_pData[_x + _y * HPIXNUM];
            // The aperture masks out only while its checkbox is ticked; aperture[x, y] == 1 marks
            // pixels inside the circle, as JudegeInAp sets it.
            if (_v > 0 && CheckBox_Aperture.Checked == true && aperture[_x, _y] != 1)
            {
                return (0);
            }
            return (_v);
        }

        /// <summary>
        /// 両側から (1-pe_Rate)/2 ずつ除いた幅 [pixel]
        /// </summary>
        private double ClipWidth(double[] _proj, double _total)
        {
            // Trims (1 - pe_Rate) / 2 of the total from each end and returns the fractional
            // distance between the cut points. Example: rate 0.8, total 100, cut 10, proj {5, 10,
            // 70, 10, 5} gives left 1.5 and right 3.5, so the width is 2.0.
            double _cut = _total * (1.0 - pe_Rate) / 2.0;
            double _left = 0, _right = 0, _sum = 0;
            for (int i = 0; i < _proj.Length; i++)
            {
                if (_sum + _proj[i] >= _cut)
                {
                    // Interpolates inside pixel i: (cut - sum) / proj[i] is the fraction of that
                    // pixel still needed to reach the cut from its left edge.
                    _left = i + (_cut - _sum) / _proj[i];
                    break;
                }
                _sum += _proj[i];
            }
            _sum = 0;
            // The right edge is found the same way, walking from the far end toward the middle.
            for (int i = _proj.Length - 1; i >= 0; i--)
            {
                if (_sum + _proj[i] >= _cut)
                {
                    // i + 1 is the right edge of pixel i; the needed fraction is measured back
                    // from that edge.
                    _right = i + 1 - (_cut - _sum) / _proj[i];
                    break;
                }
                _sum += _proj[i];
            }
            return (_right - _left);
        }

        /// <summary>
        /// ピークの peak_Rate 以上の外側の画素間の距離 [pixel]
        /// </summary>
        private int PeakWidth(int[] _pow)
        {
            // The threshold is peak_Rate times the profile's maximum. Example: maximum 200 and
            // rate 0.5 give a threshold of 100; if values at indexes 3 to 7 reach it, the width is
            // 4.
            double _th = peak_Rate * FindMaxIntVal(_pow, 0, _pow.Length - 1);
            int _first = -1, _last = -1;
            for (int i = 0; i < _pow.Length; i++)
            {
                // Requiring a positive value keeps zero pixels out when the threshold itself is 0
                // or below.
                if (_pow[i] > 0 && _pow[i] >= _th)
                {
                    if (_first < 0) _first = i;
                    _last = i;
                }
            }
            // If no pixel qualifies, both indexes stay -1 and the width is 0; a single qualifying
            // pixel also gives 0.
            return (_last - _first);
        }

        /// <summary>
        /// PictureBoxの大きさの新しい画像に画像または曲線を描いて表示する (古い画像は解放)
        /// </summary>
        private void DrawToNewImage(PictureBox _box, Image _image, Rectangle _src, PointF[] _pts)
        {
            // Each call builds a fresh bitmap the size of the box and hands it to the box,
            // disposing the image it replaces. A non-null _image draws its _src region stretched
            // to the box; a null _image draws _pts as a yellow line on black.
            Bitmap _bit = new Bitmap(_box.Width, _box.Height);
            Graphics _graph = Graphics.FromImage(_bit);
            if (_image != null)
            {
                // Nearest-neighbour scaling keeps each sensor pixel a sharp block when zoomed in.
                _graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                _graph.DrawImage(_image, new Rectangle(0, 0, _box.Width, _box.Height), _src, GraphicsUnit.Pixel);
            }
            else
            {
                _graph.Clear(Color.Black);
                _graph.DrawLines(Pens.Yellow, _pts);
            }
            _graph.Dispose();
            // The new image is assigned before the old one is disposed, so the box never holds a
            // disposed image.
            Image _old = _box.Image;
            _box.Image = _bit;
            if (_old != null)
            {
                _old.Dispose();
            }
        }

        /// <summary>
        /// A left click with user XY ticked moves the cross line to the clicked spot. A right click
        /// with the aperture ticked sets the aperture centre.
        /// </summary>
        private void CamPictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            if (CheckBox_UserXY.Checked == true)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int posX, posY;
                    Point imgPos;

                    // The click is read in CamPictureBox1's client coordinates from
                    // Cursor.Position, rather than from the event arguments.
                    imgPos = CamPictureBox1.PointToClient(Cursor.Position);
                    posX = imgPos.X;
                    posY = imgPos.Y;

                    // In expanded view the main image shows only the zoom rectangle, so the click
                    // is mapped back to full-panel coordinates. Example: pictureBox2 and
                    // panel_ExpView 320 wide, CamPanel 640, magnif 1, centre 160: exPanelW 160
                    // becomes centre 320 and width 320, left edge 160, and a click at 100 becomes
                    // 160 + 100 / 2 = 210.
                    if (menuExpan.Checked == true)
                    {
                        double exPnlCntX, exPnlCntY;
                        double exPanelW;
                        double exPanelH;

                        exPnlCntX = exCntX;
                        exPnlCntY = exCntY;

                        int mgFactor;

                        // Cases 1 to 3 divide integers while the default divides by 16.0, so only
                        // the 1/16 case keeps a fractional size.
                        switch (magnif)
                        {

                            case 0:
                                exPanelW = pictureBox2.Width;
                                exPanelH = pictureBox2.Height;
                                mgFactor = 1;
                                break;
                            case 1:
                                exPanelW = pictureBox2.Width / 2;
                                exPanelH = pictureBox2.Height / 2;
                                mgFactor = 2;
                                break;
                            case 2:
                                exPanelW = pictureBox2.Width / 4;
                                exPanelH = pictureBox2.Height / 4;
                                mgFactor = 4;
                                break;
                            case 3:
                                exPanelW = pictureBox2.Width / 8;
                                exPanelH = pictureBox2.Height / 8;
                                mgFactor = 8;
                                break;
                            default:
                                exPanelW = pictureBox2.Width / 16.0;
                                exPanelH = pictureBox2.Height / 16.0;
                                mgFactor = 16;
                                break;
                        }

                        // These clamps repeat DrawRectangle's, so the rectangle used here matches
                        // the one outlined.
                        if (exPnlCntX - exPanelW / 2 < 0)
                        {
                            exPnlCntX = exPanelW / 2;
                        }
                        if (exPnlCntX + (exPanelW / 2) > pictureBox2.Width)
                        {
                            exPnlCntX = pictureBox2.Width - exPanelW / 2 - 1;
                        }
                        if (exPnlCntY - exPanelH / 2 < 0)
                        {
                            exPnlCntY = exPanelH / 2;
                        }
                        if (exPnlCntY + (exPanelH / 2) > pictureBox2.Height)
                        {
                            exPnlCntY = pictureBox2.Height - exPanelH / 2 - 1;
                        }
                        // Converts from the expanded-view panel's scale to CamPanel's scale before
                        // working out the left edge.
                        exPnlCntX = exPnlCntX * CamPanel.Size.Width / panel_ExpView.Size.Width;
                        exPnlCntY = exPnlCntY * CamPanel.Size.Height / panel_ExpView.Size.Height;
                        exPanelW = exPanelW * CamPanel.Size.Width / panel_ExpView.Size.Width;
                        exPanelH = exPanelH * CamPanel.Size.Height / panel_ExpView.Size.Height;

                        int expPosX = (int)(exPnlCntX - (exPanelW / 2));
                        int expPosY = (int)(exPnlCntY - (exPanelH / 2));

                        if (expPosX < 0)
                        {
                            expPosX = 0;
                        }
                        if (expPosY < 0)
                        {
                            expPosY = 0;
                        }
                        // The click offset inside the zoomed view is divided by the zoom factor
                        // using integer division, then added to the rectangle's left or top edge.
                        posX = expPosX + (posX / mgFactor);
                        posY = expPosY + (posY / mgFactor);

                        clickedCX = posX;
                        clickedCY = posY;

                        // Panel coordinates become a sensor pixel, minus one. With CamPanel.Width
                        // half of HPIXNUM, x 100 gives 200 - 1 = 199, and DrawCamImage's +1 maps
                        // 199 back to 100.
                        cntCamPixX = ((int)((double)posX / CamPanel.Width * HPIXNUM)) - 1;
                        cntCamPixY = ((int)((double)posY / CamPanel.Height * VPIXNUM)) - 1;

                        // The pixel is clamped to 0–1279 horizontally and 0–1023 vertically.
                        if (cntCamPixX < 0)
                        {
                            cntCamPixX = 0;
                        }
                        else if (cntCamPixX > 1279)
                        {
                            cntCamPixX = 1279;
                        }
                        if (cntCamPixY < 0)
                        {
                            cntCamPixY = 0;
                        }
                        else if (cntCamPixY > 1023)
                        {
                            cntCamPixY = 1023;
                        }
                    }
                    else
                    {
                        // Without expansion the click position is already in panel coordinates and
                        // is used directly.
                        clickedCX = posX;
                        clickedCY = posY;

                        cntCamPixX = ((int)((double)posX / CamPanel.Width * HPIXNUM)) - 1;
                        cntCamPixY = ((int)((double)posY / CamPanel.Height * VPIXNUM)) - 1;

                        if (cntCamPixX < 0)
                        {
                            cntCamPixX = 0;
                        }
                        else if (cntCamPixX > 1279)
                        {
                            cntCamPixX = 1279;
                        }
                        if (cntCamPixY < 0)
                        {
                            cntCamPixY = 0;
                        }
                        else if (cntCamPixY > 1023)
                        {
                            cntCamPixY = 1023;
                        }

                    }
                    // The cross line is drawn at the panel coordinates, which are the mapped ones
                    // in expanded view.
                    DrawCrossLine(posX, posY, false);
                }
            }


            if (CheckBox_Aperture.Checked == true)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The aperture centre is stored in CamPictureBox2 client coordinates;
                    // MouseMove measures the radius from this point.
                    apCenterPos = CamPictureBox2.PointToClient(Cursor.Position);
                    double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                    double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                    // Screen pixels become sensor pixels by dividing by the on-screen pixel width,
                    // then physical units by multiplying by HPIXSIZE, and the 4736 offset is
                    // applied. Setting Value raises ValueChanged, which redraws the circle and
                    // rebuilds the mask.
                    NumericUpDown_ApCenterX.Value = (int)(apCenterPos.X / _cwidth * HPIXSIZE) - 4736;
                    // Y is converted the same way with the 3788 offset, then negated so that
                    // upward on screen gives a larger value.
                    NumericUpDown_ApCenterY.Value = -1 * ((int)(apCenterPos.Y / _cheight * VPIXSIZE) - 3788);
                }

            }
        }

        /// <summary>
        /// While the right button is dragged with the aperture on, the distance from apCenterPos to
        /// the cursor becomes the radius. The circle is drawn on the CamPictureBox3 overlay and the
        /// radius is pushed into NumericUpDown_ApR.
        /// </summary>
        private void CamPictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            if (CheckBox_Aperture.Checked == true)
            {
                if (e.Button == MouseButtons.Right)
                {
                    Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                    Graphics _graph = Graphics.FromImage(_bit);
                    apMovedPos = CamPictureBox2.PointToClient(Cursor.Position);

                    // Both points are in CamPictureBox2 client coordinates, so the offset is
                    // measured in screen pixels.
                    int _movedPosX = apMovedPos.X - apCenterPos.X;
                    int _movedPosY = apMovedPos.Y - apCenterPos.Y;
                    // The Euclidean distance is truncated to whole pixels; an offset of (3, 4)
                    // gives 5.
                    int _movedPos = (int)System.Math.Sqrt(_movedPosX * _movedPosX + _movedPosY * _movedPosY);

                    _graph.DrawEllipse(apPen, apCenterPos.X - _movedPos, apCenterPos.Y - _movedPos
                        , 2 * _movedPos, 2 * _movedPos);

                    apR = _movedPos;

                    double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                    // Converts the screen radius to physical units, the same way the centre is
                    // converted on mouse down.
                    int _setApR = (int)(_movedPos / _cwidth * HPIXSIZE);

                    // Only the upper limit is checked before assignment.
                    if (_setApR > NumericUpDown_ApR.Maximum)
                    {
                        _setApR = (int)NumericUpDown_ApR.Maximum;
                    }

                    NumericUpDown_ApR.Value = _setApR;

                    _graph.Dispose();
                    if (CamPictureBox3.Image != null)
                    {
                        CamPictureBox3.Image.Dispose();
                    }
                    CamPictureBox3.Image = _bit;
                }
            }
        }

        /// <summary>
        /// Replaces the CamPictureBox2 overlay with a new transparent bitmap the size of CamPanel
        /// and draws a full-width and full-height line through the given point, clamped into the
        /// panel. In expanded view the pictureBox3 overlay is rebuilt the same way at the scaled
        /// position.
        /// </summary>
        private void DrawCrossLine(int _posX, int _posY, bool _flg_clearColor)
        {
            if (CamPictureBox2.Image != null)
            {
                CamPictureBox2.Image.Dispose();
            }
            // The old overlay is disposed first, so repeated calls do not accumulate bitmaps.
            CamPictureBox2.Image = new Bitmap(CamPanel.Width, CamPanel.Height);
            Graphics _graph = Graphics.FromImage(CamPictureBox2.Image);

            Pen _redPen = new Pen(Color.Red, 1);
            // This pen has zero alpha; on a freshly created transparent bitmap, lines drawn with
            // it leave nothing visible.
            Pen _clearPen = new Pen(Color.FromArgb(0, Color.Red), 1);

            // The clamp allows the panel's full width and height, one past the last pixel column
            // or row.
            if (_posX < 0)
            {
                _posX = 0;
            }
            else if (CamPanel.Width < _posX)
            {
                _posX = CamPanel.Width;
            }

            if (_posY < 0)
            {
                _posY = 0;
            }
            else if (CamPanel.Height < _posY)
            {
                _posY = CamPanel.Height;
            }



            // Passing true draws the lines with the zero-alpha pen instead of the red one.
            if (_flg_clearColor == false)
            {
                _graph.DrawLine(_redPen, _posX, 0, _posX, GetHeight());
                _graph.DrawLine(_redPen, 0, _posY, GetWidth(), _posY);
            }
            else
            {
                _graph.DrawLine(_clearPen, _posX, 0, _posX, GetHeight());
                _graph.DrawLine(_clearPen, 0, _posY, GetWidth(), _posY);
            }

            _graph.Dispose();


            // In expanded view pictureBox3 shows the same cross at full-frame scale, matching the
            // overview image in pictureBox1.
            if (menuExpan.Checked == true)
            {
                if (pictureBox3.Image != null)
                {
                    pictureBox3.Image.Dispose();
                }
                pictureBox3.Image = new Bitmap(pictureBox3.Width, pictureBox3.Height);
                Graphics _graph3 = Graphics.FromImage(pictureBox3.Image);
                int _exPosX;
                int _exPosY;
                // Scales from CamPictureBox2's size to pictureBox3's size with integer arithmetic,
                // then clamps the result to pictureBox3's bounds.
                _exPosX = _posX * pictureBox3.Width / CamPictureBox2.Width;
                _exPosY = _posY * pictureBox3.Height / CamPictureBox2.Height;

                if (_exPosX < 0)
                {
                    _exPosX = 0;
                }
                else if (pictureBox3.Width < _exPosX)
                {
                    _exPosX = pictureBox3.Width;
                }

                if (_exPosY < 0)
                {
                    _exPosY = 0;
                }
                else if (pictureBox3.Height < _exPosY)
                {
                    _exPosY = pictureBox3.Height;
                }

                if (_flg_clearColor == false)
                {
                    _graph3.DrawLine(_redPen, _exPosX, 0, _exPosX, pictureBox3.Height);
                    _graph3.DrawLine(_redPen, 0, _exPosY, pictureBox3.Width, _exPosY);
                }
                else
                {
                    _graph3.DrawLine(_clearPen, _exPosX, 0, _exPosX, pictureBox3.Height);
                    _graph3.DrawLine(_clearPen, 0, _exPosY, pictureBox3.Width, _exPosY);
                }

                _graph3.Dispose();
            }
            _redPen.Dispose();
            _clearPen.Dispose();
        }

        /// <summary>
        /// Converts the physical centre and radius back to screen pixels (the inverse of the mouse
        /// mapping), draws the aperture circle on a new CamPictureBox3 overlay and rebuilds the
        /// mask. Nothing happens while the aperture is off. Example: with on-screen pixel width
        /// divided by HPIXSIZE equal to 0.1, a radius value of 100 draws a 10-pixel circle.
        /// </summary>
        private void NumericUpDown_ApCenterX_ValueChanged(object sender, EventArgs e)
        {
            if (CheckBox_Aperture.Checked == true)
            {
                Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                Graphics _graph = Graphics.FromImage(_bit);

                double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                // apR takes the screen-pixel radius from here; JudegeInAp recomputes its own
                // values from the controls and does not read apR.
                int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);
                int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
                int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);

                _graph.DrawEllipse(apPen, _x - _r, _y - _r, 2 * _r, 2 * _r);

                apR = _r;

                _graph.Dispose();
                if (CamPictureBox3.Image != null)
                {
                    CamPictureBox3.Image.Dispose();
                }
                CamPictureBox3.Image = _bit;

                // The mask must be rebuilt after every change, since InAperture reads aperture[,]
                // for each frame.
                JudegeInAp();
            }
        }

        /// <summary>
        /// Does the same as the X-centre handler: redraws the overlay from all three controls and
        /// rebuilds the mask.
        /// </summary>
        private void NumericUpDown_ApCenterY_ValueChanged(object sender, EventArgs e)
        {
            if (CheckBox_Aperture.Checked == true)
            {

                Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                Graphics _graph = Graphics.FromImage(_bit);

                double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);
                int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
                int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);

                _graph.DrawEllipse(apPen, _x - _r, _y - _r, 2 * _r, 2 * _r);

                apR = _r;

                _graph.Dispose();
                if (CamPictureBox3.Image != null)
                {
                    CamPictureBox3.Image.Dispose();
                }
                CamPictureBox3.Image = _bit;

                JudegeInAp();
            }
        }

        /// <summary>
        /// Does the same as the centre handlers for a radius change, including the values set by
        /// MouseMove's drag.
        /// </summary>
        private void NumericUpDown_ApR_ValueChanged(object sender, EventArgs e)
        {
            if (CheckBox_Aperture.Checked == true)
            {
                Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                Graphics _graph = Graphics.FromImage(_bit);

                double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);
                int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
                int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);

                _graph.DrawEllipse(apPen, _x - _r, _y - _r, 2 * _r, 2 * _r);

                apR = _r;

                _graph.Dispose();
                if (CamPictureBox3.Image != null)
                {
                    CamPictureBox3.Image.Dispose();
                }
                CamPictureBox3.Image = _bit;

                JudegeInAp();
            }
        }

        /// <summary>
        /// Toggles expanded view. Turning it off re-enables the aperture controls and, if the
        /// aperture is on, redraws the circle and rebuilds the mask. Turning it on locks the
        /// aperture controls, starts at magnification step 1 centred on pictureBox2 and removes the
        /// aperture overlay.
        /// </summary>
        private void menuExpan_Click(object sender, EventArgs e)
        {
            if (menuExpan.Checked == true)
            {
                menuExpan.Checked = false;
                panel_ExpView.Visible = false;
                ButtonScaling.Visible = false;

                CheckBox_Aperture.Enabled = true;
                NumericUpDown_ApCenterX.Enabled = true;
                NumericUpDown_ApCenterY.Enabled = true;
                NumericUpDown_ApR.Enabled = true;

                // The circle is drawn with the same conversions as in the NumericUpDown handlers.
                if (CheckBox_Aperture.Checked == true)
                {
                    Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                    Graphics _graph = Graphics.FromImage(_bit);

                    double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                    double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                    int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);
                    int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
                    int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);

                    _graph.DrawEllipse(apPen, _x - _r, _y - _r, 2 * _r, 2 * _r);

                    apR = _r;

                    _graph.Dispose();
                    CamPictureBox3.Image = _bit;

                    JudegeInAp();
                }
            }
            else
            {
                menuExpan.Checked = true;
                panel_ExpView.Visible = true;
                ButtonScaling.Visible = true;

                CheckBox_Aperture.Enabled = false;
                NumericUpDown_ApCenterX.Enabled = false;
                NumericUpDown_ApCenterY.Enabled = false;
                NumericUpDown_ApR.Enabled = false;

                // Each time expansion is switched on, the zoom restarts at half size, centred.
                magnif = 1;
                exCntX = pictureBox2.Width / 2;
                exCntY = pictureBox2.Height / 2;

                DrawRectangle(exCntX, exCntY, magnif);

                // The overlay is disposed and cleared so that no circle is drawn over the zoomed
                // image.
                if (CamPictureBox3.Image != null)
                {
                    CamPictureBox3.Image.Dispose();
                    CamPictureBox3.Image = null;
                }
            }
        }

        /// <summary>
        /// Cycles the zoom step 1 → 2 → 3 → 4 → 0 → 1, where 0 shows the whole frame, then redraws
        /// the rectangle on pictureBox2.
        /// </summary>
        private void ButtonScaling_Click(object sender, EventArgs e)
        {
            // Wrapping to step 0 brings back the full-frame view, so the aperture circle is
            // redrawn if the aperture is on.
            if (magnif == 4)
            {
                magnif = 0;

                if (CheckBox_Aperture.Checked == true)
                {
                    Bitmap _bit = new Bitmap(CamPictureBox3.Width, CamPictureBox3.Height);
                    Graphics _graph = Graphics.FromImage(_bit);

                    double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
                    double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

                    int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);
                    int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
                    int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);

                    _graph.DrawEllipse(apPen, _x - _r, _y - _r, 2 * _r, 2 * _r);

                    apR = _r;

                    _graph.Dispose();
                    CamPictureBox3.Image = _bit;

                    JudegeInAp();
                }
            }
            else
            {
                // Leaving step 0 removes the circle again, since it would not line up with a
                // zoomed image.
                if (magnif == 0)
                {
                    if (CamPictureBox3.Image != null)
                    {
                        CamPictureBox3.Image.Dispose();
                        CamPictureBox3.Image = null;
                    }
                }
                magnif = magnif + 1;
            }
            DrawRectangle(exCntX, exCntY, magnif);
        }

        /// <summary>
        /// A left press moves the zoom centre to the clicked point in pictureBox2. exCntX/exCntY
        /// keep the raw point, and DrawRectangle and DrawCamImage each clamp it on their own.
        /// </summary>
        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point _warpPoint = pictureBox2.PointToClient(Cursor.Position);

                exCntX = _warpPoint.X;
                exCntY = _warpPoint.Y;

                DrawRectangle(exCntX, exCntY, magnif);

            }
        }

        /// <summary>
        /// Dragging with the left button held moves the zoom centre continuously, the same way as a
        /// click.
        /// </summary>
        private void pictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point _warpPoint = pictureBox2.PointToClient(Cursor.Position);

                exCntX = _warpPoint.X;
                exCntY = _warpPoint.Y;

                DrawRectangle(exCntX, exCntY, magnif);
            }
        }

        /// <summary>
        /// Outlines the zoom region on pictureBox2: the size is the box divided by 1, 2, 4, 8 or 16
        /// for steps 0 to 4 and above. The centre is clamped so the outline stays inside, and the
        /// new bitmap replaces and disposes the old one.
        /// </summary>
        private void DrawRectangle(int _cntX, int _cntY, int _magni)
        {
            Bitmap _bit = new Bitmap(pictureBox2.Width, pictureBox2.Height);
            Graphics _graph = Graphics.FromImage(_bit);

            int _w, _h;

            // Any step above 3, including values beyond 4, uses 1/16 size.
            switch (_magni)
            {
                case 0:
                    _w = pictureBox2.Width;
                    _h = pictureBox2.Height;
                    break;
                case 1:
                    _w = pictureBox2.Width / 2;
                    _h = pictureBox2.Height / 2;
                    break;
                case 2:
                    _w = pictureBox2.Width / 4;
                    _h = pictureBox2.Height / 4;
                    break;
                case 3:
                    _w = pictureBox2.Width / 8;
                    _h = pictureBox2.Height / 8;
                    break;
                default:
                    _w = pictureBox2.Width / 16;
                    _h = pictureBox2.Height / 16;
                    break;
            }

            // Clamping only the local copies leaves exCntX/exCntY unchanged; for example, a centre
            // at x 10 with _w 160 draws at 80.
            if (_cntX - _w / 2 < 0)
            {
                _cntX = _w / 2;
            }
            if (_cntX + _w / 2 > pictureBox2.Width)
            {
                _cntX = pictureBox2.Width - _w / 2 - 1;
            }
            if (_cntY - _h / 2 < 0)
            {
                _cntY = _h / 2;
            }
            if (_cntY + _h / 2 > pictureBox2.Height)
            {
                _cntY = pictureBox2.Height - _h / 2 - 1;
            }

            // The outline is drawn from the clamped top-left corner with the full width and
            // height.
            _graph.DrawRectangle(Pens.White, _cntX - _w / 2, _cntY - _h / 2, _w, _h);

            _graph.Dispose();
            if (pictureBox2.Image != null)
            {
                pictureBox2.Image.Dispose();
            }
            pictureBox2.Image = _bit;

        }

        /// <summary>
        /// Applies the typed exposure when the box loses focus. The text is parsed, clamped to
        /// expoMin..expoMax, or replaced by the last good value if it does not parse; it is then
        /// written back, sent to the camera and mirrored on the trackbar.
        /// </summary>
        private void TextBox_CamExpos_Leave(object sender, EventArgs e)
        {
            int _expo;
            try
            {
                // AllowThousands accepts group separators, so "1,500" parses to 1500, while a
                // decimal such as "1.5" fails and falls to the catch.
                _expo = int.Parse(TextBox_CamExpos.Text, NumberStyles.Integer | NumberStyles.AllowThousands);

                if (_expo < expoMin)
                {
                    _expo = expoMin;
                }
                if (_expo > expoMax)
                {
                    _expo = expoMax;
                }

            }
            catch
            {
                // On a parse failure the previous exposure is kept, so the camera always gets a
                // whole number within the clamped range or the last value.
                _expo = expoData;
            }
            // "#,#" writes the value back with the current culture's group separators.
            TextBox_CamExpos.Text = _expo.ToString("#,#");


            m_CArtCam.SetExposureTime(_expo);

            expoData = _expo;
            TrackBar_Expo.Value = expoData;
        }

        /// <summary>
        /// Pressing Enter (character 13) applies the exposure the same way as leaving the box.
        /// </summary>
        private void TextBox_CamExpos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Other keys pass through untouched, so typing is not affected.
            if (e.KeyChar == 13)
            {
                int _expo;
                try
                {
                    _expo = int.Parse(TextBox_CamExpos.Text, NumberStyles.Integer | NumberStyles.AllowThousands);

                    if (_expo < expoMin)
                    {
                        _expo = expoMin;
                    }
                    if (_expo > expoMax)
                    {
                        _expo = expoMax;
                    }
                }
                catch
                {
                    _expo = expoData;
                }
                TextBox_CamExpos.Text = _expo.ToString("#,#");

                m_CArtCam.SetExposureTime(_expo);

                expoData = _expo;
                TrackBar_Expo.Value = expoData;
            }
        }

        /// <summary>
        /// The trackbar's own range already limits the value, so it is sent without clamping and
        /// copied into the text box.
        /// </summary>
        private void TrackBar_Expo_MouseUp(object sender, MouseEventArgs e)
        {
            m_CArtCam.SetExposureTime(TrackBar_Expo.Value);
            expoData = TrackBar_Expo.Value;
            TextBox_CamExpos.Text = TrackBar_Expo.Value.ToString("#,#");
        }

        private void TrackBar_Expo_KeyDown(object sender, KeyEventArgs e)
        {
            m_CArtCam.SetExposureTime(TrackBar_Expo.Value);
            expoData = TrackBar_Expo.Value;
            TextBox_CamExpos.Text = TrackBar_Expo.Value.ToString("#,#");
        }

        private void TrackBar_Expo_KeyUp(object sender, KeyEventArgs e)
        {
            m_CArtCam.SetExposureTime(TrackBar_Expo.Value);
            expoData = TrackBar_Expo.Value;
            TextBox_CamExpos.Text = TrackBar_Expo.Value.ToString("#,#");
        }

        /// <summary>
        /// The camera's gain register counts the other way: (16 - index) * 16, so index 4 sends 192
        /// and index 16 sends 0.
        /// </summary>
        private void TrackBar_CamGain_MouseUp(object sender, MouseEventArgs e)
        {
            // The trackbar index, not the register value, is kept in gainData and shown in the
            // text box.
            int _data = (16 - TrackBar_CamGain.Value) * 16;
            m_CArtCam.SetGlobalGain(_data);
            gainData = TrackBar_CamGain.Value;
            textBox_CamGain.Text = TrackBar_CamGain.Value.ToString();
        }

        private void TrackBar_CamGain_KeyDown(object sender, KeyEventArgs e)
        {
            int _data = (16 - TrackBar_CamGain.Value) * 16;
            m_CArtCam.SetGlobalGain(_data);
            gainData = TrackBar_CamGain.Value;
            textBox_CamGain.Text = TrackBar_CamGain.Value.ToString();
        }

        private void TrackBar_CamGain_KeyUp(object sender, KeyEventArgs e)
        {
            int _data = (16 - TrackBar_CamGain.Value) * 16;
            m_CArtCam.SetGlobalGain(_data);
            gainData = TrackBar_CamGain.Value;
            textBox_CamGain.Text = TrackBar_CamGain.Value.ToString();
        }

        /// <summary>
        /// Enter applies the typed gain index: it is clamped to gainMin..gainMax or replaced by the
        /// last good index if it does not parse, then the trackbar is updated and the register
        /// value is sent.
        /// </summary>
        private void TextBox_CamGain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                int _index;
                try
                {
                    // A plain int.Parse is used, so unlike exposure, group separators are not
                    // accepted.
                    _index = int.Parse(textBox_CamGain.Text);

                    if (_index < gainMin)
                    {
                        _index = gainMin;
                    }
                    if (_index > gainMax)
                    {
                        _index = gainMax;
                    }
                }
                catch
                {
                    _index = gainData;
                }


                textBox_CamGain.Text = _index.ToString();
                gainData = _index;
                TrackBar_CamGain.Value = gainData;
                m_CArtCam.SetGlobalGain(((16 - _index) * 16));
            }
        }

        /// <summary>
        /// Leaving the gain box applies the value the same way Enter does.
        /// </summary>
        private void TextBox_CamGain_Leave(object sender, EventArgs e)
        {
            int _index;
            try
            {
                _index = int.Parse(textBox_CamGain.Text);

                if (_index < gainMin)
                {
                    _index = gainMin;
                }
                if (_index > gainMax)
                {
                    _index = gainMax;
                }
            }
            catch
            {
                _index = gainData;
            }


            textBox_CamGain.Text = _index.ToString();
            gainData = _index;
            TrackBar_CamGain.Value = gainData;
            m_CArtCam.SetGlobalGain(((16 - _index) * 16));
        }

        /// <summary>
        /// Selection 3 hides the X angle readout and blanks the Y label; any other selection shows
        /// both, labelled Y.
        /// </summary>
        private void ComboBox_BeamWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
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
        }

        /// <summary>
        /// Only the unit label changes here: index 0 shows degrees and any other index shows mrad.
        /// </summary>
        private void ComboBox_AngleUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_AngleUnit.SelectedIndex == 0)
            {
                Label_AngleUnit.Text = "deg";
            }
            else
            {
                Label_AngleUnit.Text = "mrad";
            }
        }

        /// <summary>
        /// Each angle mode sets the matching Msg_AngleSet prompt. Modes 1 and 2 show one button
        /// labelled 測定, while mode 3 shows both buttons and relabels the first 測定1.
        /// </summary>
        private void RadioButton_Angle1_Click(object sender, EventArgs e)
        {
            if (RadioButton_Angle1.Checked == true)
            {
                Label_calAngle2.Text = Msg_AngleSet[0];
                Button_Angle1.Visible = true;
                Button_Angle2.Visible = false;

                Button_Angle1.Text = "測定";
            }
        }

        private void RadioButton_Angle2_Click(object sender, EventArgs e)
        {
            if (RadioButton_Angle2.Checked == true)
            {
                Label_calAngle2.Text = Msg_AngleSet[1];
                Button_Angle1.Visible = true;
                Button_Angle2.Visible = false;

                Button_Angle1.Text = "測定";
            }
        }

        private void RadioButton_Angle3_Click(object sender, EventArgs e)
        {
            if (RadioButton_Angle3.Checked == true)
            {
                Label_calAngle2.Text = Msg_AngleSet[2];
                Button_Angle1.Visible = true;
                Button_Angle2.Visible = true;

                Button_Angle1.Text = "測定1";
            }
        }


        /// <summary>
        /// Locks the three rate text boxes together, the ones that set pe_Rate, peak_Rate and
        /// epsa_Rate.
        /// </summary>
        private void ButtonDisable()
        {
            TextBox_PE_Rate.Enabled = false;
            TextBox_Peak_Rate.Enabled = false;
            TextBox_EPSA_Rate.Enabled = false;
        }

        /// <summary>
        /// Unlocks the same three rate text boxes.
        /// </summary>
        private void ButtonEnable()
        {
            TextBox_PE_Rate.Enabled = true;
            TextBox_Peak_Rate.Enabled = true;
            TextBox_EPSA_Rate.Enabled = true;
        }


        /// <summary>
        /// Builds the aperture mask from apCenterPos and apR, both in screen pixels, scaled to
        /// sensor pixels by de. Pixels at or within the radius get 1 and all others get 0.
        /// </summary>
        private void JudegInAp()
        {
            // The same horizontal ratio de scales both axes and the radius.
            double de = HPIXNUM / CamPanel.Width;
            for (int yi = 0; yi < VPIXNUM; yi++)
            {
                for (int xj = 0; xj < HPIXNUM; xj++)
                {
                    // Uses a square-root distance for each of the HPIXNUM × VPIXNUM pixels.
                    if (System.Math.Sqrt(System.Math.Pow(xj - de * apCenterPos.X, 2) + System.Math.Pow(yi - de * apCenterPos.Y, 2)) <= de * apR)
                    {
                        aperture[xj, yi] = 1;
                    }
                    else
                    {
                        aperture[xj, yi] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Stops capture through the checkbox, closes the camera and hands m_pNoiseData to
        /// SnapShot. Whatever that buffer then holds is subtracted from every later frame in
        /// DrawCamImage.
        /// </summary>
        private void Button_offset_Click(object sender, EventArgs e)
        {
            checkBox_Capture.Checked = false;
            m_CArtCam.Close();
            m_CArtCam.SnapShot(m_pNoiseData, GetSize(), 1);
        }

        /// <summary>
        /// Rebuilds aperture[,] from the three NumericUpDown values. The centre and radius are
        /// converted to screen pixels as in the ValueChanged handlers, then scaled to sensor pixels
        /// by de, and each pixel is marked 1 inside the circle and 0 outside.
        /// </summary>
        private void JudegeInAp()
        {
            double de = (double)HPIXNUM / CamPanel.Width;
            double _cwidth = (double)CamPictureBox1.Width / HPIXNUM;
            double _cheight = (double)CamPictureBox1.Height / VPIXNUM;

            // The same conversion as the drawing handlers keeps the mask aligned with the circle
            // on screen.
            int _x = (int)(((int)NumericUpDown_ApCenterX.Value + 4736) * _cwidth / HPIXSIZE);
            int _y = (int)((-1 * (int)NumericUpDown_ApCenterY.Value + 3788) * _cheight / VPIXSIZE);
            int _r = (int)((int)NumericUpDown_ApR.Value * _cwidth / HPIXSIZE);

            for (int yi = 0; yi < VPIXNUM; yi++)
            {
                for (int xj = 0; xj < HPIXNUM; xj++)
                {
                    // Comparing squared distances avoids a square root per pixel, and a pixel
                    // exactly on the circle counts as inside. Example: de 2, _x 100, _r 10 gives
                    // centre 200 and radius 20; a pixel 15 away on the centre row is inside, since
                    // 225 ≤ 400.
                    if ((xj - de * _x) * (xj - de * _x) + (yi - de * _y) * (yi - de * _y) <= de * _r * (de * _r))
                    {
                        aperture[xj, yi] = 1;
                    }
                    else
                    {
                        aperture[xj, yi] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Normalises the distance text: it must parse as a double, and a negative or unparseable
        /// value is replaced by the saved default; zero is accepted.
        /// </summary>
        private void TextBox_dist_Leave(object sender, EventArgs e)
        {

            double _dist;
            try
            {
                _dist = double.Parse(textBox_dist.Text);

                // Only negative values are rejected here; any non-negative number, including 0, is
                // kept.
                if (_dist < 0)
                {
                    _dist = MeasSettings.Default.AngleDist;
                }
            }
            catch
            {
                _dist = MeasSettings.Default.AngleDist;
            }


            textBox_dist.Text = _dist.ToString();

        }

        /// <summary>
        /// Switching averaging on allocates a fresh ring buffer and a zeroed running sum and resets
        /// aveCount, so averaging restarts from the next frame. The frame count box is locked only
        /// while frames are being drawn, and switching averaging off unlocks it.
        /// </summary>
        private void CheckBox_Average_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Average.Checked == true)
            {
                // The ring buffer holds one row per frame and one column per pixel; its first
                // dimension is the _num that DrawCamImage reads.
                temp_pData = new int[int.Parse(textBox_Average.Text), GetSize()];
                sumData = new int[GetSize()];
                aveCount = 1;
                if (flg_DrawImage == true)
                {
                    textBox_Average.Enabled = false;
                }
            }
            else
            {
                textBox_Average.Enabled = true;
            }

        }

        /// <summary>
        /// Saves the current measurement settings: after the dialog is confirmed, the UI state is
        /// collected into MeasParameters and written as XML to the chosen file. Exposure, gain and
        /// auto-gain are also copied into MeasSettings.Default.
        /// </summary>
        private void MenuSaveSet_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog _saveFileDialog = new System.Windows.Forms.SaveFileDialog();

            _saveFileDialog.Filter = "測定設定ファイル(*msf)|*.msf";
            //ファイルの種類を設定
            _saveFileDialog.FilterIndex = 0;
            //初期選択するファイルの種類
            _saveFileDialog.Title = "保存先のファイルを選択してください";
            //タイトルを設定
            _saveFileDialog.RestoreDirectory = true;
            //ダイアログボックスを閉じる前に現在のディレクトリを復元
            _saveFileDialog.OverwritePrompt = true;
            //既に存在するファイル名を指定したとき警告する。既定値はTrue
            _saveFileDialog.CheckPathExists = true;
            //存在しないパスが指定されたとき警告を表示する


            this.Cursor = Cursors.WaitCursor;

            if (_saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Text fields that do not parse fall back to the saved defaults, so a stray entry
                // never stops the file from being written.
                MeasParameters _measParams = new MeasParameters();

                _measParams.Flg_xyUser = CheckBox_UserXY.Checked;
                _measParams.Flg_Aperture = CheckBox_Aperture.Checked;
                _measParams.Aper_X = NumericUpDown_ApCenterX.Value;
                _measParams.Aper_Y = NumericUpDown_ApCenterY.Value;
                _measParams.Aper_R = NumericUpDown_ApR.Value;
                _measParams.Flg_fAverage = checkBox_Average.Checked;
                _measParams.FAverageNum = int.TryParse(textBox_Average.Text, out int _ave) ? _ave : MeasSettings.Default.FAverageNum;
                _measParams.Magni = double.TryParse(textBoxMag.Text, out double _mag) ? _mag : MeasSettings.Default.Magni;

                _measParams.CamExpos = expoData;
                _measParams.CamGain = gainData;
                _measParams.Flg_AutoGain = checkBoxAutoGain.Checked;

                _measParams.AngleBeamWidth = ComboBox_BeamWidth.SelectedIndex;
                _measParams.AngleUnit = ComboBox_AngleUnit.SelectedIndex;
                _measParams.AngleDist = double.TryParse(textBox_dist.Text, out double _dist) ? _dist : MeasSettings.Default.AngleDist;

                // If none of the three radio buttons is checked, AngleMeasType keeps the value it
                // gets from MeasParameters itself.
                if (RadioButton_Angle1.Checked == true)
                {
                    _measParams.AngleMeasType = 0;
                }
                if (RadioButton_Angle2.Checked == true)
                {
                    _measParams.AngleMeasType = 1;
                }
                if (RadioButton_Angle3.Checked == true)
                {
                    _measParams.AngleMeasType = 2;
                }


                // The rates are held as fractions and saved as percentages, so 0.5 is written as
                // 50.
                _measParams.PE_Rate = pe_Rate * 100;
                _measParams.Peak_Rate = peak_Rate * 100;
                _measParams.EPSA_Rate = epsa_Rate * 100;

                // These settings are only assigned here; nothing in this method saves them.
                MeasSettings.Default.CamExpos = expoData;
                MeasSettings.Default.CamGain = gainData;
                MeasSettings.Default.Flg_AutoGain = checkBoxAutoGain.Checked;

                // 測定条件を保存
                System.Xml.Serialization.XmlSerializer _serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(MeasParameters));

                // The second argument, false, overwrites any existing file, and
                // UTF8Encoding(false) writes UTF-8 without a byte order mark.
                StreamWriter _sw = new StreamWriter(_saveFileDialog.FileName, false, new System.Text.UTF8Encoding(false));

                try
                {
                    _serializer.Serialize(_sw, _measParams);
                }
                finally
                {
                    // The finally block restores the cursor and closes the writer even if
                    // serialization throws, after which the exception still propagates.
                    this.Cursor = Cursors.Default;
                    _sw.Close();
                }
            }

            this.Cursor = Cursors.Default;
        }
    }
}
