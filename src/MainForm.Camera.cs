/*
 * Runs the camera side of the beam profiler form: startup, capture, export and shutdown. On load,
 * MainForm_Load compares a USB device serial with USBSERIAL, and only a match leads to InitForm.
 * InitForm loads the camera SDK, clamps the saved exposure and gain into range, restores the other
 * saved settings into controls, stacks the overlay picture boxes and sizes the frame buffers with
 * GetSize. Checking the capture box runs ChangeCapture, which starts a preview that fills
 * m_pCapture. Each WM_GRAPHPAINT the driver posts reaches WndProc, which marks a new frame and
 * asks for a repaint. On closing, settings are written back and the camera is released, but only
 * while flg_dongle is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using ArtCamSdk;

namespace BeamProfiler
{
	/// <summary>
	/// ビームプロファイラユーザーインターフェイスのクラス
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this STA thread until the form closes.
			Application.Run(new MainForm());
		}

		/// <summary>
		/// フォームロード
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//USBドングルの確認
			String usbserial ="01234567890123456789012345678901234567890123456789";
			// The serial is written into usbserial, passed by ref with a length limit of 50, and
			// then compared with USBSERIAL.
			FTChipID.ChipID.GetDeviceSerialNumber(0,ref usbserial,50);
			// Only a match sets flg_dongle, and that flag gates both InitForm and the settings
			// save in MainForm_Closing.
			if(USBSERIAL!=usbserial){
				System.Windows.Forms.MessageBox.Show("USBドングルをパソコンに挿入して、ソフトを再起動してください."
					,""
					,MessageBoxButtons.OK
					,MessageBoxIcon.Warning);
				Close();
			}else{
				flg_dongle = true;//ドングルフラグをON
			}
			//ドングルON
			if(flg_dongle==true)
			{
				InitForm();
			}
		}

		/// <summary>
		/// ドングル確認後の初期化
		/// </summary>
		private void InitForm()
		{
			//****************************************************************************
			//カメラSDK
			//****************************************************************************
			//再描画タイミングの指定(指定したタイミングで再描画が行われる)
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);

			//カラーテーブルの作成
			CreateColorTable();

            //***パスを取ってくる
            String DirPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The SDK DLL is looked up next to the running assembly, and Initialize is called only
            // if LoadLibrary succeeds.
            String path = DirPath + "\\ArtCamSdk_130HP_WOM.dll";
            if (m_CArtCam.LoadLibrary(path)) { m_CArtCam.Initialize(this.Handle); }

			//カメラ情報UpDateはここから(露光)
			ArtCamSdk.CAMERAINFO info;
			info = new ArtCamSdk.CAMERAINFO();
			// lSize is filled with the marshalled size of the struct before GetCameraInfo fills in
			// the rest.
			info.lSize = Marshal.SizeOf(info);
			m_CArtCam.GetCameraInfo(ref info);

			//光量調整(露光)
			expoMin = info.lExposureMin;
			expoMax = info.lExposureMax;

			//前回値で初期化
			expoData = MeasSettings.Default.CamExpos;
			// The saved exposure is clamped into the camera's range; for example, with a range of
			// 10 to 1000 a saved 5000 becomes 1000.
			if(expoData < expoMin) expoData = expoMin;
			if(expoMax < expoData) expoData = expoMax;

            TrackBar_Expo.Minimum = info.lExposureMin;
            TrackBar_Expo.Maximum = info.lExposureMax;
            TrackBar_Expo.Value = expoData;
            // Ten tick marks span the exposure range.
            TrackBar_Expo.TickFrequency = (info.lExposureMax - info.lExposureMin) / 10;
            // The "#,#" format prints 0 as an empty string.
            TextBox_CamExpos.Text = expoData.ToString("#,#");

			//設定値反映
			m_CArtCam.SetExposureTime(TrackBar_Expo.Value);
	
			//光量調整(ゲイン)
			gainMin = 1;
			gainMax = 16;

			//前回値で初期化
			gainData = MeasSettings.Default.CamGain;
			// The saved gain is clamped to the 1 to 16 scale used by the gain trackbar.
			if(gainData<gainMin) gainData=gainMin;
			if(gainMax<gainData) gainData=gainMax;

			TrackBar_CamGain.Minimum      = gainMin;
			TrackBar_CamGain.Maximum      = gainMax;
			TrackBar_CamGain.Value        = gainData;
			TrackBar_CamGain.TickFrequency = 1;
			textBox_CamGain.Text = gainData.ToString();

			//初期ゲインセット
			m_CArtCam.SetGlobalGain( (16-TrackBar_CamGain.Value)*16 );

			// With auto gain on, the manual gain controls are disabled. With it off, the trackbar
			// value is read back from the camera.
			checkBoxAutoGain.Checked = MeasSettings.Default.Flg_AutoGain;
			if(checkBoxAutoGain.Checked){
				m_CArtCam.SetAutoIris(AI_TYPE.AI_GAIN);
				textBox_CamGain.Enabled=false;
				TrackBar_CamGain.Enabled=false;
			}else{
				m_CArtCam.SetAutoIris(AI_TYPE.AI_NONE);
				textBox_CamGain.Enabled=true;
				TrackBar_CamGain.Enabled=true;
				gainData=m_CArtCam.GetGlobalGain();//マニュアルゲインを取得
				// This inverts the mapping value = (16 - v) * 16 that was sent to SetGlobalGain.
				// For v = 4 the camera holds 192, and (192 + 1) / 16.0 = 12.0625; 16 - 12.0625 =
				// 3.9375, which truncates to 3, plus 1 gives 4. Likewise v = 16 gives 0 and maps
				// back to 16, and v = 1 gives 240 and maps back to 1.
				int gain = (int)(16-(gainData+1)/16.0)+1;
				gainData = gain;
				TrackBar_CamGain.Value = gain;
				textBox_CamGain.Text = gain.ToString();
			}

            // CamPictureBox3 becomes a child of CamPictureBox1, and CamPictureBox2 a child of
            // CamPictureBox3. With transparent backgrounds, the two upper layers show the image
            // beneath them.
            CamPictureBox3.Parent = CamPictureBox1;
            CamPictureBox2.Parent = CamPictureBox3;
            CamPictureBox3.BackColor = Color.Transparent;
            CamPictureBox3.Top = 0;
            CamPictureBox3.Left = 0;
            CamPictureBox2.BackColor = Color.Transparent;
            CamPictureBox2.Top = 0;
            CamPictureBox2.Left = 0;

            // The camera view is fixed at 640 x 512, and all three layers are set to cover it
            // exactly.
            CamPanel.Size = new System.Drawing.Size(640, 512);

            CamPictureBox1.SetBounds(0, 0, CamPanel.Width, CamPanel.Height);
            CamPictureBox2.SetBounds(0, 0, CamPanel.Width, CamPanel.Height);
            CamPictureBox3.SetBounds(0, 0, CamPanel.Width, CamPanel.Height);

			panel_CurveX.Size = new System.Drawing.Size(640, 200);
			pictureBox_CurveX.SetBounds(0, 0, panel_CurveX.Width, panel_CurveX.Height);

			panel_CurveY.Size = new System.Drawing.Size(200, 512);
			pictureBox_CurveY.SetBounds(0, 0, panel_CurveY.Width, panel_CurveY.Height);

            // The pictureBox1..3 group inside panel_ExpView is layered the same way, and that
            // panel starts hidden.
            pictureBox3.Parent = pictureBox1;
            pictureBox2.Parent = pictureBox3;
            pictureBox3.BackColor = Color.Transparent;
            pictureBox3.Top = 0;
            pictureBox3.Left = 0;
            pictureBox2.BackColor = Color.Transparent;
            pictureBox2.Top = 0;
            pictureBox2.Left = 0;
            pictureBox1.SetBounds(0, 0, panel_ExpView.Width, panel_ExpView.Height);
            pictureBox2.SetBounds(0, 0, panel_ExpView.Width, panel_ExpView.Height);
            pictureBox3.SetBounds(0, 0, panel_ExpView.Width, panel_ExpView.Height);

            panel_ExpView.Visible = false;
            ButtonScaling.Visible = false;

            //バッファ取得
            m_pCapture = new byte[GetSize()];
            //描画用データ取得
            m_pData = new byte[GetSize()];
            m_pImageData = new byte[GetSize()];
            //ノイズデータストア
            m_pNoiseData = new byte[GetSize()];
            //スポット解析領域を描くために
            aperture = new int[HPIXNUM, VPIXNUM];

            // The save menus stay disabled until the capture checkbox is first toggled.
            menuSaveImage.Enabled = false;
			menuSaveCSV.Enabled = false;

			m_CArtCam.SetMirrorV(true);

			//クロスカーソル
			int centerX,centerY;
            // The cross cursor starts at the centre of the 640 x 512 view, which is (320, 256).
            centerX = (int)(CamPanel.Width / 2.0);
            centerY = (int)(CamPanel.Height / 2.0);
			DrawCrossLine(centerX,centerY,false);

            cntCamPixX = 639;
            cntCamPixY = 511;
			
			//****************************************************************************
			//撮影等ボタン
			//****************************************************************************
            checkBox_Capture.Text = "キャプチャ  開始";
            checkBox_Capture.BackColor = Color.LimeGreen;

			//****************************************************************************
			// カメラ画像のROI
			//****************************************************************************
			CheckBox_UserXY.Checked = MeasSettings.Default.Flg_xyUser;
            // These limits are set before the saved values are assigned below, because assigning a
            // value outside Minimum..Maximum would throw.
            NumericUpDown_ApCenterX.Maximum = 4736;
            NumericUpDown_ApCenterX.Minimum = -4736;
            NumericUpDown_ApCenterY.Maximum = 3788;
            NumericUpDown_ApCenterY.Minimum = -3788;
            NumericUpDown_ApR.Maximum = 9472;

			//****************************************************************************
			//スポット解析領域設定
			//****************************************************************************
            CheckBox_Aperture.Checked = MeasSettings.Default.Flg_Aperture;
			NumericUpDown_ApCenterX.Value = MeasSettings.Default.Aper_X;
			NumericUpDown_ApCenterY.Value = MeasSettings.Default.Aper_Y;
			NumericUpDown_ApR.Value = MeasSettings.Default.Aper_R;

			//****************************************************************************
			// 画像積算平均
			//****************************************************************************
			checkBox_Average.Checked = MeasSettings.Default.Flg_fAverage;
			textBox_Average.Text = MeasSettings.Default.FAverageNum.ToString();

			//****************************************************************************
			//光学系倍率の設定
			//****************************************************************************
			textBoxMag.Text = MeasSettings.Default.Magni.ToString();

			//****************************************************************************
			//解析条件設定
			//****************************************************************************
			//---解析条件初期値読み込み---
			pe_Rate = MeasSettings.Default.PE_Rate*0.01;
			peak_Rate = MeasSettings.Default.Peak_Rate*0.01;
			epsa_Rate = MeasSettings.Default.EPSA_Rate*0.01;
			TextBox_PE_Rate.Text = MeasSettings.Default.PE_Rate.ToString("0.##");
			TextBox_Peak_Rate.Text = MeasSettings.Default.Peak_Rate.ToString("0.##");
			TextBox_EPSA_Rate.Text = MeasSettings.Default.EPSA_Rate.ToString("0.##");

			//--- コンボボックスの設定 ---
            cntStabi = 0;
            // cntStabi is reset, and the beam-width choices are filled before the saved index is
            // selected, since selecting needs the items to exist.
            foreach(String str in Msg_CalcDiaWidth)
				ComboBox_BeamWidth.Items.Add(str);
			ComboBox_BeamWidth.SelectedIndex=MeasSettings.Default.AngleBeamWidth;
			// Width choice 3 hides the X angle field and blanks the Y label, leaving one angle
			// value shown.
			if(ComboBox_BeamWidth.SelectedIndex==3){
				Label_AngleX.Visible = false;
				textBox_AngleX.Visible = false;
				Label_AngleY.Text = "";
			}
			else {
				Label_AngleX.Visible = true;
				textBox_AngleX.Visible = true;
				Label_AngleY.Text = "Y";
			}

			foreach(String str in Msg_AngleUnit)
				ComboBox_AngleUnit.Items.Add(str);
			ComboBox_AngleUnit.SelectedIndex=MeasSettings.Default.AngleUnit;
			textBox_dist.Text=MeasSettings.Default.AngleDist.ToString();
			// Types 0 and 1 differ only in which radio button is checked. Any other saved value
			// selects the third mode, which shows both measure buttons.
			switch (MeasSettings.Default.AngleMeasType)
			{
				case 0:
					RadioButton_Angle1.Checked=true;
					Label_calAngle2.Text=Msg_AngleSet[1];
					Button_Angle1.Visible = true;
					Button_Angle2.Visible = false;
                    Button_Angle1.Text = "測定";
					break;
				case 1:
					RadioButton_Angle2.Checked=true;
					Label_calAngle2.Text=Msg_AngleSet[1];
					Button_Angle1.Visible = true;
					Button_Angle2.Visible = false;
                    Button_Angle1.Text = "測定"; 
					break;
				default:
					RadioButton_Angle3.Checked=true;
					Label_calAngle2.Text=Msg_AngleSet[2];
                    Button_Angle1.Visible = true;
                    Button_Angle2.Visible = true;
                    Button_Angle1.Text = "測定1";
					break;
			}

			//****************************************************************************
			//解析結果
			//****************************************************************************
			textBox_CentroidX.Text = "-";
			textBox_CentroidY.Text = "-";
			textBox_D4SigmX.Text = "-";
			textBox_D4SigmY.Text = "-";
			textBox_totalPE_X.Text = "-";
			textBox_totalPE_Y.Text = "-";
			textBox_PeakX.Text = "-";
			textBox_PeakY.Text = "-";
			textBox_EPSA.Text = "-";
			textBox_AngleX.Text = "-";
			textBox_AngleY.Text = "-";

			// The colour mode is set to 8 before the colour bar is drawn.
			m_CArtCam.SetColorMode(8);
			DrawColorBar();
		}
		
		/// <summary>
		/// 削除されようとするときに発生するイベントを処理します。フォームの最後のウィンドウを閉じ、アプリケーションが終了するときに発生します。
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			//ドングルON
			if(flg_dongle==true){
				// The settings save and camera release happen only after a dongle match, so a
				// start that never reached InitForm saves nothing.
				SaveAndRelease();
			}
		}

		/// <summary>
		/// 設定値を保存してカメラを解放する (ドングル確認後)
		/// </summary>
		private void SaveAndRelease()
		{
			//現在の設定値
			MeasSettings.Default.Flg_xyUser = CheckBox_UserXY.Checked;
			MeasSettings.Default.Flg_Aperture = CheckBox_Aperture.Checked;
			MeasSettings.Default.Aper_X = NumericUpDown_ApCenterX.Value;
			MeasSettings.Default.Aper_Y = NumericUpDown_ApCenterY.Value;
			MeasSettings.Default.Aper_R = NumericUpDown_ApR.Value;
			MeasSettings.Default.Flg_fAverage = checkBox_Average.Checked;
			// When the text does not parse, TryParse returns false and the previous setting is
			// kept.
			MeasSettings.Default.FAverageNum = int.TryParse(textBox_Average.Text, out int _ave) ? _ave : MeasSettings.Default.FAverageNum;
			MeasSettings.Default.Magni = double.TryParse(textBoxMag.Text, out double _mag) ? _mag : MeasSettings.Default.Magni;
			MeasSettings.Default.CamExpos = expoData;
			MeasSettings.Default.CamGain = gainData;
			MeasSettings.Default.Flg_AutoGain = checkBoxAutoGain.Checked;
			MeasSettings.Default.AngleBeamWidth=ComboBox_BeamWidth.SelectedIndex;
			MeasSettings.Default.AngleUnit=ComboBox_AngleUnit.SelectedIndex;
			MeasSettings.Default.AngleDist=double.TryParse(textBox_dist.Text, out double _dist) ? _dist : MeasSettings.Default.AngleDist;
			// The radio buttons map to stored types 0, 1 and 2, which InitForm's switch reads
			// back.
			if(RadioButton_Angle1.Checked){ MeasSettings.Default.AngleMeasType = 0; }
			if(RadioButton_Angle2.Checked){ MeasSettings.Default.AngleMeasType = 1; }
			if(RadioButton_Angle3.Checked){ MeasSettings.Default.AngleMeasType = 2; }
			MeasSettings.Default.PE_Rate  = pe_Rate*100;
			MeasSettings.Default.Peak_Rate  = peak_Rate*100;
			MeasSettings.Default.EPSA_Rate  = epsa_Rate*100;
			MeasSettings.Default.CamExpos = expoData;
			MeasSettings.Default.CamGain = gainData;
			MeasSettings.Default.Flg_AutoGain = checkBoxAutoGain.Checked;
			//現在の設定を保存
			MeasSettings.Default.Save();
			// The gain-polling timer is stopped before the camera is released.
			timer_GetGain.Enabled = false;
			Release();
		}

		private void Release()
		{
			// The device is released first, then any bitmap is disposed and its reference cleared.
			m_CArtCam.Release();			// いままでのデバイスを解放する

			if (m_Bitmap != null)			// bitmapがあったら
			{
				m_Bitmap.Dispose();			// bitmap領域の解放
				m_Bitmap = null;			// bitmapポインタもクリアして
			}
		}

		/// <summary>
		/// カメラからのフレーム通知で画像を再描画する
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Frame notices are handled here and not passed to the base class. flg_NewFrame is set
			// and CamPictureBox1 is invalidated, which triggers a repaint. Every other message
			// goes through base.WndProc.
			if(m.Msg == (int)DLL_MESSAGE.WM_GRAPHPAINT){
				flg_NewFrame = true;
				CamPictureBox1.Invalidate();
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// ファイル(F)-画像を保存(S)
		/// </summary>
		private void MenuSaveImage_Click(object sender, System.EventArgs e)
		{
			// キャプチャー開始しているかもしれないので、
			checkBox_Capture.Checked = false;
			// transform to bitmap
			for (int ycnt = 0; ycnt < VPIXNUM; ++ycnt)
			{
				for (int xcnt = 0; xcnt < HPIXNUM; ++xcnt)
				{
					// The stored noise frame is subtracted pixel by pixel, with the result floored
					// at zero; for example, a capture of 50 minus noise of 60 gives 0, not a
					// wrapped byte.
					if (m_pCapture[xcnt + ycnt * HPIXNUM] >= m_pNoiseData[xcnt + ycnt * HPIXNUM])
					{
						m_pData[xcnt + ycnt * HPIXNUM] = (byte)(m_pCapture[xcnt + ycnt * HPIXNUM] - m_pNoiseData[xcnt + ycnt * HPIXNUM]);
					}
					else
					{
						m_pData[xcnt + ycnt * HPIXNUM] = 0;
					}
				}
			}
	
			byte[] imagedata = new byte[HPIXNUM * VPIXNUM * 3];
			byte t;
			int  R,G,B;
			for (int j = 0; j < VPIXNUM; j++)
			{
				for (int i = 0; i < HPIXNUM; i++)
				{
					t = m_pData[i+j*HPIXNUM]; if (t < 0) t = 0;
					// Each colour-table entry is unpacked into channels: the low byte is blue, the
					// next byte green and the third byte red.
					B = (m_ColorTable[t]      ) % 256;
					G = (m_ColorTable[t] >>  8) % 256;
					R = (m_ColorTable[t] >> 16) % 256;
					imagedata[j * HPIXNUM*3 + i*3 + 0] = (byte)R;
					imagedata[j * HPIXNUM*3 + i*3 + 1] = (byte)G;
					imagedata[j * HPIXNUM*3 + i*3 + 2] = (byte)B;
				}
			}

			Bitmap image = new Bitmap(HPIXNUM, VPIXNUM, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			System.Drawing.Imaging.BitmapData imageData = image.LockBits(new System.Drawing.Rectangle(0, 0, HPIXNUM, VPIXNUM),
				System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			// The whole packed 3-byte-per-pixel array is copied into the locked bitmap memory in
			// one block before unlocking.
			Marshal.Copy(imagedata, 0, imageData.Scan0, HPIXNUM * VPIXNUM *3);
			
			image.UnlockBits(imageData);

			//***保存先のファイル名
			SaveFileDialog save_dialog = new SaveFileDialog();//SaveFileDialogオブジェクトを作成
			save_dialog.Filter = "Bmp形式 |*.bmp|JPEG形式|*.jpeg|GIF形式|*.gif|PNG形式|*.png|TIFF形式|*.tiff";//指定したい拡張子を指定
			save_dialog.FilterIndex = 0;//上のFilterプロパティで5個の拡張子を登録しているので、Bmp形式をデフォルトで指定
			save_dialog.Title = "保存先のファイルを選択してください";
			save_dialog.RestoreDirectory = true;
			save_dialog.OverwritePrompt = true;//指定したファイル名が既に存在している場合に警告するようにダイアログを表示
			save_dialog.CheckPathExists = true;
			//この条件分岐内に書いている文経でファイルの保存が行われる
			if(save_dialog.ShowDialog()==DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				string extstr = Path.GetExtension(save_dialog.FileName);//選択された内容の拡張子を取得
				// The format is chosen by the typed extension, case-insensitively, and .JPG and
				// .TIF are also accepted. Any other extension writes nothing and shows the failure
				// message.
				switch (extstr.ToUpper()) //文字列の大文字・小文字を考慮しない比較
				{
					case ".BMP"://Bitmap型として保存
						image.Save(save_dialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
						break;
					case ".JPEG"://JPEG型として保存
					case ".JPG":
						image.Save(save_dialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
						break;
					case ".GIF"://GIF型として保存
						image.Save(save_dialog.FileName, System.Drawing.Imaging.ImageFormat.Gif);
						break;
					case ".PNG"://PNG型として保存
						image.Save(save_dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
						break;
					case ".TIFF"://TIFF型として保存
					case ".TIF":
						image.Save(save_dialog.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
						break;
					default:
						MessageBox.Show("保存に失敗しました.", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
				}
				this.Cursor = Cursors.Default;
			}
			// The bitmap is disposed whether or not a file was saved.
			image.Dispose();
		}

		/// <summary>
		/// 画像データ保存
		/// </summary>
		private void MenuSaveCSV_Click(object sender, System.EventArgs e)
		{
			// キャプチャー開始しているかもしれないので、
			checkBox_Capture.Checked = false;

			// Any exception during the dialog or the write lands in the catch below, which resets
			// the cursor and reports failure.
			try
			{
				System.Windows.Forms.SaveFileDialog SFDlg1 = new System.Windows.Forms.SaveFileDialog();
				SFDlg1.Filter = "CSVファイル|*.csv";
				SFDlg1.FilterIndex = 0;
				SFDlg1.Title = "保存先のファイルを選択してください";
				SFDlg1.RestoreDirectory = true;
				SFDlg1.OverwritePrompt = true;
				SFDlg1.CheckPathExists = true;  //チェック　存在するパス

				if(SFDlg1.ShowDialog() == DialogResult.OK){
					this.Cursor = Cursors.WaitCursor;
					// CSVファイルの書き込み
					using (System.IO.StreamWriter Filestream = new System.IO.StreamWriter(SFDlg1.FileName, false, System.Text.Encoding.GetEncoding("Shift-JIS")))
					{
						Filestream.Write("トータルP/E 下点クリップ,"+TextBox_PE_Rate.Text+"\r\n");
						Filestream.Write("ピーク % 下点クリップ,"+TextBox_Peak_Rate.Text+"\r\n");
						Filestream.Write("EPSA 下点クリップ,"+TextBox_EPSA_Rate.Text+"\r\n");
						Filestream.Write("\r\n");
						Filestream.Write(",X,Y\r\n");
						Filestream.Write("重心,"+textBox_CentroidX.Text+","+textBox_CentroidY.Text+"\r\n");
						Filestream.Write("D4σ,"+textBox_D4SigmX.Text+","+textBox_D4SigmY.Text+"\r\n");
						Filestream.Write("トータルP/E,"+textBox_totalPE_X.Text+","+textBox_totalPE_Y.Text+"\r\n");
						Filestream.Write("ピーク %,"+textBox_PeakX.Text+","+textBox_PeakY.Text+"\r\n");
						Filestream.Write("Depsa,"+textBox_EPSA.Text+"\r\n");
						Filestream.Write("\r\n");
						//データの出力
						for(int i=0; i<m_pData.Length; i++){
							Filestream.Write(m_pData[i]);
							if((i + 1) % HPIXNUM == 0){
								Filestream.Write("\r\n");
							}else{ Filestream.Write(","); }
						}
						Filestream.Close();
					}
					this.Cursor = Cursors.Default;
				}
			}
			catch
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show("保存に失敗しました.",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// メニュー-終了
		/// </summary>
		private void MenuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// メニュー-取込
		/// </summary>
		private void CheckBox_Capture_CheckedChanged(object sender, System.EventArgs e)
		{
			// ************** USBドングルの検出 START ***************
			String usbserial ="01234567890123456789012345678901234567890123456789";
			// The serial is checked again on every toggle. On a mismatch flg_dongle is cleared, so
			// MainForm_Closing skips the settings save.
			FTChipID.ChipID.GetDeviceSerialNumber(0,ref usbserial,50);
			if(USBSERIAL!=usbserial){
				System.Windows.Forms.MessageBox.Show("USBドングルをパソコンに挿入して、ソフトを再起動してください."
					,""
					,MessageBoxButtons.OK
					,MessageBoxIcon.Warning);
				flg_dongle = false;//ドングルフラグをOFF
				Close();
			}
			// ************** USBドングルの検出 END ***************
			ChangeCapture();
		}

		/// <summary>
		/// 取込の開始/停止 (ドングル確認後)
		/// </summary>
		private void ChangeCapture()
		{
            // Both save menus are enabled on any toggle, whether capture starts or stops.
            menuSaveImage.Enabled = true ;
			menuSaveCSV.Enabled = true ;
            // Stopping capture clears the draw flag, restores the controls and closes the camera.
            if (checkBox_Capture.Checked == false)
			{
				flg_DrawImage = false;
                checkBox_Capture.Text = "キャプチャ  開始";
                checkBox_Capture.BackColor = Color.LimeGreen;
				ButtonEnable();
                textBox_Average.Enabled = true;
				m_CArtCam.Close();
			}
			else
			{
				if(checkBox_Average.Checked){
					// When averaging is on, one row per averaged frame is allocated, plus a
					// running sum, and the count restarts at 1. int.Parse throws if the average
					// text is not an integer.
					temp_pData = new int[int.Parse(textBox_Average.Text),GetSize()];
					sumData = new int[GetSize()];
					aveCount = 1;
				}
				flg_DrawImage = true;
                checkBox_Capture.Text = "キャプチャ  停止";
                checkBox_Capture.BackColor = Color.Orange;
				ButtonDisable();
				if(checkBox_Average.Checked){
					textBox_Average.Enabled=false;
				}
				// The camera is closed before the preview is reopened. CallBackPreview then has
				// the driver fill m_pCapture, GetSize() bytes per frame, and post WM_GRAPHPAINT to
				// this window.
				m_CArtCam.Close();
				m_CArtCam.SetPreviewWindow(this.Handle, 0, 0, 0, 0);
				m_CArtCam.CallBackPreview(this.Handle, m_pCapture, GetSize(), 1);
                CamPictureBox1.Invalidate();
			}	
		}

		/// <summary>
		/// 「ゲイン(フィルタ)」メニュー
		/// </summary>
		private void MenuFilter_Click(object sender, System.EventArgs e)
		{
			// Each of these SDK dialog menus first checks IsInit and shows a message instead when
			// no camera is initialised.
			if (!m_CArtCam.IsInit())
			{
				System.Windows.Forms.MessageBox.Show("有効なデバイスを選択してください", "");
				return;
			}
			m_CArtCam.SetImageDlg(this.Handle);
		}

		/// <summary>
		/// 「光量調整(アナログ)」メニュー
		/// </summary>
		private void MenuAnalog_Click(object sender, System.EventArgs e)
		{
		    
			if (!m_CArtCam.IsInit())
			{
				System.Windows.Forms.MessageBox.Show("有効なデバイスを選択してください", "");
				return;
			}
			m_CArtCam.SetAnalogDlg(this.Handle);
		}

		/// <summary>
		/// 「画像積算平均(カメラ)」メニュー
		/// </summary>
		private void MenuItem_Average_Click(object sender, System.EventArgs e)
		{
			if (!m_CArtCam.IsInit())
			{
				System.Windows.Forms.MessageBox.Show("有効なデバイスを選択してください", "");
				return;
			}
			m_CArtCam.SetCameraDlg(this.Handle);
		}
		
		//カメラドライバから出力されるデータバッファのサイズを求める
		private int GetSize()
		{
			// Each row is padded up to a multiple of 4 bytes. For example, width 640 at 8 bits
			// gives 640, already aligned, times 512 rows = 327680 bytes, while width 641 would pad
			// to 644 bytes per row.
			return ( ( GetWidth() * (GetColorMode()/8) + 3) & ~3) * GetHeight();
		}

		//カメラドライバから出力される画像の幅を求める
		private int GetWidth()
		{
			int [] div = {1,2,4,8};				// サブサンプリング係数
			// The sensor width is divided by the subsampling factor 1, 2, 4 or 8, chosen by
			// GetSubSample.
			return m_CArtCam.Width() / div[GetSubSample()];
		}

		//カメラドライバから出力される画像の高さを求める
		int GetHeight()
		{
			int [] div = {1,2,4,8};				// サブサンプリング係数
			return m_CArtCam.Height() / div[GetSubSample()];
		}

		//カメラドライバから出力されるカラーモードを求める
		private int GetColorMode()
		{
			// The bit depth is rounded up to a whole number of bytes; for example, 12 becomes (12
			// + 7) & ~7 = 16.
			return (m_CArtCam.GetColorMode()+7)&~7;
		}

		//カメラドライバから出力されるサブサンプル値を求める
		private int GetSubSample()
		{
			// Masking with 3 keeps the index within the four-entry div tables.
			return (int)m_CArtCam.GetSubSample() & 3;
		}
	}
}
