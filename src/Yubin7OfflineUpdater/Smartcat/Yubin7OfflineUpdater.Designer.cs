using Norroto.Yubin7OfflineUpdater;
using Norroto.ElriZa.Core;
using System.Diagnostics;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace Norroto.Yubin7OfflineUpdater.Smartcat
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class Yubin7OfflineUpdater
		: Forms.FormEx
	{
		public Yubin7OfflineUpdater()
		{
			Load += Yubin7OfflineUpdater_Load;
			APP_NAME = APP_NAME_SMART_CAT;
			InitializeComponent();
		}

		//Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

        #region Windows Form デザイナーで必要です。
        private System.ComponentModel.IContainer components;
        #endregion


		//メモ: 以下のプロシージャは Windows Form デザイナーで必要です。
		//Windows Form デザイナーを使用して変更できます。  
		//コード エディターを使用して変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Yubin7OfflineUpdater));
			ElriZa.Core.Forms.InputAreaPanelsSetting inputAreaPanelsSetting1 = new ElriZa.Core.Forms.InputAreaPanelsSetting();
			this.btnExec1 = new Smartcat.Forms.ButtonEx();
			this.pnlExec1 = new Smartcat.Forms.PanelEx();
			this.txtInstallPath = new Smartcat.Forms.TextBoxEx();
			this.fbdInstall = new Smartcat.Forms.FolderBrowserDialogEx();
			this.lblInstallPath = new Smartcat.Forms.LabelEx();
			this.btnInstallPath = new Smartcat.Forms.ButtonEx();
			this.btnZipPath = new Smartcat.Forms.ButtonEx();
			this.lblZipPath = new Smartcat.Forms.LabelEx();
			this.txtZipPath = new Smartcat.Forms.TextBoxEx();
			this.ofdZipFile = new Smartcat.Forms.OpenFileDialogEx();
			this.pnlExec1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.MyErrProvider).BeginInit();
			this.SuspendLayout();
			// 
			// btnExec1
			// 
			this.btnExec1.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnExec1.Location = new System.Drawing.Point(18, 78);
			this.btnExec1.Name = "btnExec1";
			this.btnExec1.OnClickKey = ElriZa.Core.Forms.ButtonExBase.OnClickKeys.Enter;
			this.btnExec1.ShowWaitWindow = ElriZa.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
			this.btnExec1.Size = new System.Drawing.Size(451, 74);
			this.btnExec1.TabIndex = 8;
			this.btnExec1.Text = "実行";
			this.btnExec1.UseVisualStyleBackColor = true;
			// 
			// pnlExec1
			// 
			this.pnlExec1.AutoSize = true;
			this.pnlExec1.Controls.Add(this.btnZipPath);
			this.pnlExec1.Controls.Add(this.lblZipPath);
			this.pnlExec1.Controls.Add(this.txtZipPath);
			this.pnlExec1.Controls.Add(this.btnInstallPath);
			this.pnlExec1.Controls.Add(this.lblInstallPath);
			this.pnlExec1.Controls.Add(this.txtInstallPath);
			this.pnlExec1.Controls.Add(this.btnExec1);
			this.pnlExec1.Location = new System.Drawing.Point(11, 12);
			this.pnlExec1.Name = "pnlExec1";
			this.pnlExec1.Size = new System.Drawing.Size(475, 155);
			this.pnlExec1.TabIndex = 0;
			// 
			// txtInstallPath
			// 
			this.txtInstallPath.ControlFromToTarget = null;
			this.txtInstallPath.ControlSetting.ViewItemName = "インストール先";
			this.txtInstallPath.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.txtInstallPath.IsMustInput = true;
			this.txtInstallPath.Location = new System.Drawing.Point(148, 44);
			this.txtInstallPath.Name = "txtInstallPath";
			this.txtInstallPath.Size = new System.Drawing.Size(267, 23);
			this.txtInstallPath.TabIndex = 6;
			this.txtInstallPath.Text = DEFAULT_INSTALL_PATH_SC_3;
			// 
			// fbdInstall
			// 
			this.fbdInstall.FolderPathAccessKey = "Yubin7OfflineUpdater";
			this.fbdInstall.FolderPathLinkControl = this.txtInstallPath;
			this.fbdInstall.FolderPathSaveDir = "\\GaldenexSystem\\SmartCat2\\UserSetting";
			this.fbdInstall.FolderPathSaveDirMode = ElriZa.Core.Forms.FolderBrowserDialogExBase.FolderPathSaveDirModeList.MyProgram;
			this.fbdInstall.FolderPathSaveFilePf = "InsPath";
			// 
			// lblInstallPath
			// 
			this.lblInstallPath.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.lblInstallPath.IsDefaultTitleLabel = false;
			this.lblInstallPath.IsMustTitleLabel = true;
			this.lblInstallPath.LabelFillMode = ElriZa.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
			this.lblInstallPath.LabelStyle = ElriZa.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
			this.lblInstallPath.Location = new System.Drawing.Point(15, 44);
			this.lblInstallPath.Name = "lblInstallPath";
			this.lblInstallPath.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblInstallPath.PatternBackColorA = System.Drawing.Color.LightCyan;
			this.lblInstallPath.PatternBackColorB = System.Drawing.Color.LightCyan;
			this.lblInstallPath.PatternBackColorC = System.Drawing.Color.LightCyan;
			this.lblInstallPath.PatternBackColorD = System.Drawing.Color.LightCyan;
			this.lblInstallPath.PatternBorderColorA = System.Drawing.Color.DarkCyan;
			this.lblInstallPath.PatternBorderColorB = System.Drawing.Color.DarkCyan;
			this.lblInstallPath.PatternBorderColorC = System.Drawing.Color.DarkCyan;
			this.lblInstallPath.PatternBorderColorD = System.Drawing.Color.DarkCyan;
			this.lblInstallPath.PatternBorderSizeA = 2F;
			this.lblInstallPath.PatternBorderSizeB = 2F;
			this.lblInstallPath.Size = new System.Drawing.Size(127, 23);
			this.lblInstallPath.TabIndex = 5;
			this.lblInstallPath.Text = "インストール先";
			this.lblInstallPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnInstallPath
			// 
			this.btnInstallPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnInstallPath.Location = new System.Drawing.Point(421, 43);
			this.btnInstallPath.Name = "btnInstallPath";
			this.btnInstallPath.ShowWaitWindow = ElriZa.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
			this.btnInstallPath.Size = new System.Drawing.Size(48, 24);
			this.btnInstallPath.TabIndex = 7;
			this.btnInstallPath.TabStop = false;
			this.btnInstallPath.Text = "参照";
			this.btnInstallPath.UseVisualStyleBackColor = true;
			// 
			// btnZipPath
			// 
			this.btnZipPath.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnZipPath.Location = new System.Drawing.Point(421, 11);
			this.btnZipPath.Name = "btnZipPath";
			this.btnZipPath.ShowWaitWindow = ElriZa.Core.Forms.ButtonExBase.ShowWaitWindowList.DispForNewJobIsMain;
			this.btnZipPath.Size = new System.Drawing.Size(48, 24);
			this.btnZipPath.TabIndex = 4;
			this.btnZipPath.TabStop = false;
			this.btnZipPath.Text = "参照";
			this.btnZipPath.UseVisualStyleBackColor = true;
			// 
			// lblZipPath
			// 
			this.lblZipPath.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
			this.lblZipPath.IsDefaultTitleLabel = false;
			this.lblZipPath.IsMustTitleLabel = true;
			this.lblZipPath.LabelFillMode = ElriZa.Core.Forms.LabelExBase.LabelFillModeList.WebGradation;
			this.lblZipPath.LabelStyle = ElriZa.Core.Forms.LabelExBase.LabelStyleList.RoundRect;
			this.lblZipPath.Location = new System.Drawing.Point(15, 12);
			this.lblZipPath.Name = "lblZipPath";
			this.lblZipPath.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.lblZipPath.PatternBackColorA = System.Drawing.Color.LightCyan;
			this.lblZipPath.PatternBackColorB = System.Drawing.Color.LightCyan;
			this.lblZipPath.PatternBackColorC = System.Drawing.Color.LightCyan;
			this.lblZipPath.PatternBackColorD = System.Drawing.Color.LightCyan;
			this.lblZipPath.PatternBorderColorA = System.Drawing.Color.DarkCyan;
			this.lblZipPath.PatternBorderColorB = System.Drawing.Color.DarkCyan;
			this.lblZipPath.PatternBorderColorC = System.Drawing.Color.DarkCyan;
			this.lblZipPath.PatternBorderColorD = System.Drawing.Color.DarkCyan;
			this.lblZipPath.PatternBorderSizeA = 2F;
			this.lblZipPath.PatternBorderSizeB = 2F;
			this.lblZipPath.Size = new System.Drawing.Size(127, 23);
			this.lblZipPath.TabIndex = 2;
			this.lblZipPath.Text = "Yubin7辞書zip";
			this.lblZipPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtZipPath
			// 
			this.txtZipPath.ControlFromToTarget = null;
			this.txtZipPath.ControlSetting.ViewItemName = "Yubin7辞書zip";
			this.txtZipPath.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.txtZipPath.IsMustInput = true;
			this.txtZipPath.Location = new System.Drawing.Point(148, 12);
			this.txtZipPath.Name = "txtZipPath";
			this.txtZipPath.Size = new System.Drawing.Size(267, 23);
			this.txtZipPath.TabIndex = 3;
			this.txtZipPath.Text = "C:\\YSmartCat\\YUBIN7-YYYYMM.zip";
			// 
			// ofdZipFile
			// 
			this.ofdZipFile.FilePathAccessKey = "Yubin7OfflineUpdater";
			this.ofdZipFile.FilePathLinkControl = this.txtZipPath;
			this.ofdZipFile.MyOpenFileDialog.FileName = "YUBIN7.ZIP";
			this.ofdZipFile.MyOpenFileDialog.Filter = "ZIPファイル(*.zip)|*.zip";
			// 
			// Yubin7OfflineUpdater
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(498, 177);
			this.Controls.Add(this.pnlExec1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			inputAreaPanelsSetting1.InputPanel = this.pnlExec1;
			this.InputAreaPanels.Add(inputAreaPanelsSetting1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Yubin7OfflineUpdater";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "(コード内で設定)";
			this.pnlExec1.ResumeLayout(false);
			this.pnlExec1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.MyErrProvider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private Forms.ButtonEx _btnExec1;
		internal virtual Forms.ButtonEx btnExec1
		{
			get { return _btnExec1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnExec1_Click;
				if (_btnExec1 != null)
				{
					_btnExec1.Click -= eventHandler;
				}

				_btnExec1 = value;
				if (_btnExec1 != null)
				{
					_btnExec1.Click += eventHandler;
				}
			}
		}
		private Forms.PanelEx _pnlExec1;

		internal virtual Forms.PanelEx pnlExec1
		{
			get { return _pnlExec1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_pnlExec1 = value;
			}
		}
		private Forms.TextBoxEx _txtInstallPath;

		internal virtual Forms.TextBoxEx txtInstallPath
		{
			get { return _txtInstallPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtInstallPath = value;
			}
		}
		private Forms.FolderBrowserDialogEx _fbdInstall;

		internal virtual Forms.FolderBrowserDialogEx fbdInstall
		{
			get { return _fbdInstall; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_fbdInstall = value;
			}
		}
		private Forms.LabelEx _lblInstallPath;

		internal virtual Forms.LabelEx lblInstallPath
		{
			get { return _lblInstallPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblInstallPath = value;
			}
		}
		private Forms.ButtonEx _btnInstallPath;

		internal virtual Forms.ButtonEx btnInstallPath
		{
			get { return _btnInstallPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnInstallPath_Click;
				if (_btnInstallPath != null)
				{
					_btnInstallPath.Click -= eventHandler;
				}

				_btnInstallPath = value;
				if (_btnInstallPath != null)
				{
					_btnInstallPath.Click += eventHandler;
				}
			}
		}
		private Forms.ButtonEx _btnZipPath;

		internal virtual Forms.ButtonEx btnZipPath
		{
			get { return _btnZipPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnZipPath_Click;
				if (_btnZipPath != null)
				{
					_btnZipPath.Click -= eventHandler;
				}

				_btnZipPath = value;
				if (_btnZipPath != null)
				{
					_btnZipPath.Click += eventHandler;
				}
			}
		}
		private Forms.LabelEx _lblZipPath;

		internal virtual Forms.LabelEx lblZipPath
		{
			get { return _lblZipPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblZipPath = value;
			}
		}
		private Forms.TextBoxEx _txtZipPath;

		internal virtual Forms.TextBoxEx txtZipPath
		{
			get { return _txtZipPath; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtZipPath = value;
			}
		}
		private Forms.OpenFileDialogEx _ofdZipFile;

		internal virtual Forms.OpenFileDialogEx ofdZipFile
		{
			get { return _ofdZipFile; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ofdZipFile = value;
			}
		}

		private const string SERVICE_NAME_SMART_CAT = "SmartCat";
		private const string SERVICE_NAME_EXPRESS = "ExSPS";
		private const string SERVICE_NAME_L1M = "LomSPS";
		private const string SERVICE_NAME_KAZAI = "Kazai";
		private const string SERVICE_NAME_NOHIN_BIN = "NohinBin";
		private const string EXE_NAME_SMART_CAT = "SmartCat.exe";
		private const string EXE_NAME_EXPRESS = "ExSPS.exe";
		private const string EXE_NAME_L1M = "LomSPS.exe";
		private const string EXE_NAME_KAZAI = "Kazai.exe";
		private const string EXE_NAME_NOHIN_BIN = "NohinBin.exe";
		private const string APP_NAME_SMART_CAT = "スマートCat";
		private const string APP_NAME_EXPRESS = "エキスプレス";
		private const string APP_NAME_L1M = "ラストワンマイル";
		private const string APP_NAME_KAZAI = "個口票発行システム";
		private const string APP_NAME_NOHIN_BIN = "サンプル運輸送り状発行システム（法人向け輸送対応版）";
		private const string SUPPORT_TEL = "0570-000-000";
		private const string DEFAULT_INSTALL_PATH_SC_3 = @"C:\YSmartCat\SmartCat3";
		private const string DEFAULT_INSTALL_PATH_SC_2 = @"C:\YSmartCat\SmartCat2";
		private const string DEFAULT_INSTALL_PATH_SC_2_64 = @"C:\Program Files (x86)\NORROTO\SmartCat2";
		private const string DEFAULT_INSTALL_PATH_SC_2_32 = @"C:\Program Files\NORROTO\SmartCat2";
		private const string DEFAULT_INSTALL_PATH_SC_1_64 = @"C:\Program Files (x86)\NORROTO\SmartCat";
		private const string DEFAULT_INSTALL_PATH_SC_1_32 = @"C:\Program Files\NORROTO\SmartCat";
		private const string DEFAULT_INSTALL_PATH_EX1_2 = @"C:\YSmartCat\ExSPS";
		private const string DEFAULT_INSTALL_PATH_EX1_0_64 = @"C:\Program Files (x86)\NORROTO\ExSPS";
		private const string DEFAULT_INSTALL_PATH_EX1_0_32 = @"C:\Program Files\NORROTO\ExSPS";
		private const string DEFAULT_INSTALL_PATH_L1M = @"C:\YSmartCat\L1mSPS";
		private const string DEFAULT_INSTALL_PATH_LOM = @"C:\YSmartCat\LomSPS";
		private const string DEFAULT_INSTALL_PATH_KAZAI_64 = @"C:\Program Files (x86)\NORROTO\Kazai";
		private const string DEFAULT_INSTALL_PATH_KAZAI_32 = @"C:\Program Files\NORROTO\Kazai";
		private const string DEFAULT_INSTALL_PATH_NOHIN_BIN = @"C:\YSmartCat\NohinBin";
		private const string DEFAULT_INSTALL_MOJI = "デフォルト";
		private const string ZIP_KAITO = @"\ZipTmp";
		private const string Yubin7AdvZipDll = @"Yubin7.AdvZip.dll";
		private const string AdvCmpDic = @"AdvCmp.DIC";
		private const string AdvZipDic = @"AdvZip.dic";
		private const string AdvZipDll = @"Advzip.dll";
		private const string Yubin7_AdvZip_BIN = @"bin\";
		private const bool BlnLogView = false;

		private string APP_NAME;


		private string FatalErrorMessage(string ins = null)
		{
			var sb = new System.Text.StringBuilder();
			if (ins != null)
			{
				sb.AppendLine(ins);
				sb.AppendLine();
			}

			sb.AppendLine("エラーが発生しました。");
			sb.AppendLine("お手数ですが特設サポートデスク(0570-000-000)までお問い合わせください。");
			return sb.ToString();
		}
		private void btnExec1_Click(object sender, EventArgs e)
		{
			string strTmp = "";
			string ErrMsg = "";
			var strReturn = new System.Text.StringBuilder();
			string strResultCode = "";
			var strGroupNameList = new List<string>();

			strTmp = "処理を開始します";
			Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);

			if (!BodyErrorCheck())
			{
				MyErrorShow();
				return;
			}

			btnExec1.Enabled = false;

			DateTime DetailLog = default;
			DetailLog = DateTime.Now;
            string strLogTime = DetailLog.ToString("yyyy/MM/dd/ HH:mm:ss");

			DetailLog = DateTime.Now;
			string strLogTime2 = DetailLog.ToString("yyyyMMddHHmmss");

			string strInstallPath;
			if (txtInstallPath.Text == DEFAULT_INSTALL_MOJI)
			{
				strInstallPath = GetDefaultPath();
			}
			else
			{
				strInstallPath = txtInstallPath.Text;
			}

			fbdInstall.SaveFolderSetting();

			try
			{
				strReturn.AppendLine("----+----+----+----+----+----+----+----+----+----+----+----+----");
				strReturn.AppendLine("■" + strTmp + " [ " + strLogTime + " ]");
				strReturn.AppendLine("【インストール先】");
				strReturn.AppendLine("　" + strInstallPath);
				strReturn.AppendLine("");

				//1.管理者権限で起動しているか確認
				{
					strTmp = "■■管理者権限実行の確認";
					strReturn.AppendLine(strTmp);

					try
					{
						if (!IsAdministrator(ref strGroupNameList))
						{
							strTmp = "　×管理者権限(Administrator)ではありません。";
							strReturn.AppendLine(strTmp);
						}

						foreach (string strGroupName in strGroupNameList)
						{
							strReturn.AppendLine(strGroupName);
						}
					}
					catch (Exception ex)
					{
						strTmp = "　★管理者権限の確認に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						SetTraceLog(ex, ref strReturn);
					}
				}

				strReturn.AppendLine("");

				//2.サービス起動有無の確認
				{
					strTmp = "■■サービス起動有無確認";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-1";

					try
					{
						// スマートCat
						if (Process.GetProcessesByName(SERVICE_NAME_SMART_CAT).Length > 0)
						{
							strTmp = "　×スマートCatが起動しています。" + Constants.vbCrLf + "　　スマートCatを終了し、再度ツールを実行してください。";
							strReturn.AppendLine(strTmp);
							ErrMsg = strTmp;
							return;
						}

						// エキスプレス
						if (Process.GetProcessesByName(SERVICE_NAME_EXPRESS).Length > 0)
						{
							strTmp = "　×エキスプレスが起動しています。" + Constants.vbCrLf + "　　エキスプレスを終了し、再度ツールを実行してください。";
							ErrMsg = strTmp;
							strReturn.AppendLine(strTmp);
							return;
						}

						// ラストワンマイル
						if (Process.GetProcessesByName(SERVICE_NAME_L1M).Length > 0)
						{
							strTmp = "　×ラストワンマイルが起動しています。" + Constants.vbCrLf + "　　ラストワンマイルを終了し、再度ツールを実行してください。";
							ErrMsg = strTmp;
							strReturn.AppendLine(strTmp);
							return;
						}

						// 個口票発行システム
						if (Process.GetProcessesByName(SERVICE_NAME_KAZAI).Length > 0)
						{
							strTmp = "　×個口票発行システムが起動しています。" + Constants.vbCrLf + "　　個口票発行システムを終了し、再度ツールを実行してください。";
							ErrMsg = strTmp;
							strReturn.AppendLine(strTmp);
							return;
						}

						// サンプル運輸送り状発行システム（法人向け輸送対応版）
						if (Process.GetProcessesByName(SERVICE_NAME_NOHIN_BIN).Length > 0)
						{
							strTmp = "　×サンプル運輸送り状発行システム（法人向け輸送対応版）が起動しています。" + Constants.vbCrLf + "　　サンプル運輸送り状発行システム（法人向け輸送対応版）を終了し、再度ツールを実行してください。";
							ErrMsg = strTmp;
							strReturn.AppendLine(strTmp);
							return;
						}
					}
					catch (Exception ex)
					{
						strTmp = "　★サービス起動有無の確認に失敗しました。";
						strReturn.AppendLine(strTmp);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}
				}

				//3.インストール先の確認
				{
					strTmp = "■■Ａｐａｔｈフォルダの有無確認";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-2";

					try
					{
						if (!System.IO.Directory.Exists(strInstallPath))
						{
							strTmp = "　×インストール先のパスが見つかりません。確認してください。";
							strReturn.AppendLine("　　" + strInstallPath);
							strReturn.AppendLine(strTmp);
							ErrMsg = strTmp;
							return;
						}

						strReturn.AppendLine("　〇" + strInstallPath);
					}
					catch (Exception ex)
					{
						strTmp = "　★Apathフォルダの存在確認に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}
				}

				strReturn.AppendLine("");

				//4.Yubin7辞書zipファイルの解凍
				{
					strTmp = "■■Yubin7辞書zipファイルの解凍";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-3";

					try
					{
						if (!System.IO.File.Exists(txtZipPath.Text))
						{
							strTmp = "　×Yubin7辞書zipファイルが見つかりません。確認してください。";
							strReturn.AppendLine("　　" + txtZipPath.Text);
							strReturn.AppendLine(strTmp);
							ErrMsg = strTmp;
							return;
						}

						strReturn.AppendLine("　〇" + txtZipPath.Text);

						if (System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + ZIP_KAITO))
						{
							System.IO.Directory.Delete(My.MyProject.Application.Info.DirectoryPath + ZIP_KAITO, true);
						}

						ExtZip(txtZipPath.Text, My.MyProject.Application.Info.DirectoryPath + ZIP_KAITO);
					}
					catch (Exception ex)
					{
						strTmp = "　★Yubin7辞書zipファイルの解凍に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}
				}

				strReturn.AppendLine("");

				//5.Yubin7辞書ファイルの存在を確認
				{
					strTmp = "■■解凍したファイルの不備確認";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-4";

					try
					{
						string strZipTmp = My.MyProject.Application.Info.DirectoryPath + @"\ZipTmp\";   // 解凍先
						bool rtnFlg = false;

						// Yubin7.AdvZip.dll
						strReturn.AppendLine("　　" + strZipTmp + Yubin7AdvZipDll);
						if (!System.IO.File.Exists(strZipTmp + Yubin7AdvZipDll))
						{
							strReturn.AppendLine("　　" + strZipTmp + Yubin7_AdvZip_BIN + Yubin7AdvZipDll);

							if (!System.IO.File.Exists(strZipTmp + Yubin7_AdvZip_BIN + Yubin7AdvZipDll))
							{
								strReturn.AppendLine("　×解凍フォルダ内にYubin7.AdvZip.dllファイルが見つかりませんでした。");
								rtnFlg = true;
							}
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strZipTmp + AdvCmpDic);
						if (!System.IO.File.Exists(strZipTmp + AdvCmpDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvCmp.DICファイルが見つかりませんでした。");
							rtnFlg = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strZipTmp + AdvZipDic);
						if (!System.IO.File.Exists(strZipTmp + AdvZipDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvZip.dicファイルが見つかりませんでした。");
							rtnFlg = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strZipTmp + AdvZipDll);
						if (!System.IO.File.Exists(strZipTmp + AdvZipDll))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvzip.dllファイルが見つかりませんでした。");
							rtnFlg = true;
						}

						strReturn.AppendLine("");

						if (rtnFlg == true)
						{
							//解凍フォルダ内にYubin7辞書ファイルが存在しない場合、
							ErrMsg = "　×解凍フォルダ内にYubin7辞書ファイルが見つかりませんでした。";

							//解凍フォルダ削除
							System.IO.Directory.Delete(strZipTmp, true);

							return;
						}
					}
					catch (Exception ex)
					{
						strTmp = "　★解凍フォルダ内のYubin7辞書ファイルの存在確認に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}
				}

				strReturn.AppendLine("");

				//6.解凍先からインストール先にコピー
				{
					strTmp = "■■解凍フォルダ内のファイルをApathにコピー";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-5";

					try
					{
						string strZipTmp = My.MyProject.Application.Info.DirectoryPath + @"\ZipTmp\";       // コピー元(固定)
						string strInstall = strInstallPath + @"\";   // コピー先

						bool rtnFlg1 = false;
						bool rtnFlg2 = false;

						// Yubin7.AdvZip.dll
						strReturn.AppendLine("　　" + strInstall + Yubin7AdvZipDll);

						if (!FileCopy(strZipTmp + Yubin7AdvZipDll, strInstall + Yubin7AdvZipDll))
						{
							if (!FileCopy(strZipTmp + Yubin7_AdvZip_BIN + Yubin7AdvZipDll, strInstall + Yubin7AdvZipDll))
							{
								strReturn.AppendLine("　×解凍フォルダ内にYubin7.AdvZip.dllファイルが見つかりませんでした。");
								rtnFlg1 = true;
							}
							else if (System.IO.File.Exists(strInstall + Yubin7AdvZipDll) == false)
							{
								strReturn.AppendLine("　×インストール先にYubin7.AdvZip.dllファイルをコピーできませんでした。");
								rtnFlg2 = true;
							}
						}
						else if (System.IO.File.Exists(strInstall + Yubin7AdvZipDll) == false)
						{
							strReturn.AppendLine("　×インストール先にYubin7.AdvZip.dllファイルをコピーできませんでした。");
							rtnFlg2 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strInstall + AdvCmpDic);

						// AdvCmp.DIC
						if (!FileCopy(strZipTmp + AdvCmpDic, strInstall + AdvCmpDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvCmp.DICファイルが見つかりませんでした。");
							rtnFlg1 = true;
						}
						else if (System.IO.File.Exists(strInstall + AdvCmpDic) == false)
						{
							strReturn.AppendLine("　×インストール先にAdvCmp.DICファイルをコピーできませんでした。");
							rtnFlg2 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strInstall + AdvZipDic);

						// AdvZip.dic
						if (!FileCopy(strZipTmp + AdvZipDic, strInstall + AdvZipDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvZip.dicファイルが見つかりませんでした。");
							rtnFlg1 = true;
						}  // インストール先にコピーできているかどうか
						else if (System.IO.File.Exists(strInstall + AdvZipDic) == false)
						{
							strReturn.AppendLine("　×インストール先にAdvZip.dicファイルをコピーできませんでした。");
							rtnFlg2 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + strInstall + AdvZipDll);

						// Advzip.dll
						if (!FileCopy(strZipTmp + AdvZipDll, strInstall + AdvZipDll))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvzip.dllファイルが見つかりませんでした。");
							rtnFlg1 = true;
						}  // インストール先にコピーできているかどうか
						else if (System.IO.File.Exists(strInstall + AdvZipDll) == false)
						{
							strReturn.AppendLine("　×インストール先にAdvzip.dllファイルをコピーできませんでした。");
							rtnFlg2 = true;
						}

						strReturn.AppendLine("");

						if (rtnFlg1 == true)
						{
							//解凍フォルダ内にYubin7辞書ファイルが存在しなかったら
							ErrMsg = "　×解凍フォルダ内にYubin7辞書ファイルが見つかりませんでした。";

							//解凍先削除
							System.IO.Directory.Delete(strZipTmp, true);

							return;
						}

						if (rtnFlg2 == true)
						{
							//コピー先にYubin7辞書ファイルがなかったら
							ErrMsg = "　×インストール先にYubin7辞書ファイルをコピーできませんでした。";

							//解凍先削除
							System.IO.Directory.Delete(strZipTmp, true);

							return;
						}
					}
					catch (Exception ex)
					{
						strTmp = "　★ファイルのコピー処理に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						strReturn.AppendLine("　　" + ex.Message);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}

					// 7.解凍先とコピー先のファイルの最終更新日時を比較し、更新されていたら正常終了
					strTmp = "■■解凍フォルダ内のファイルとコピーしたApath内のファイル比較";
					strReturn.AppendLine(strTmp);
					strResultCode = "ERR-6";

					try
					{
						string strZipTmp = My.MyProject.Application.Info.DirectoryPath + @"\ZipTmp\";
						string strAPath = strInstallPath + @"\";
						bool rtnFlg1 = false;

						strReturn.AppendLine("　　" + Yubin7AdvZipDll);
						if (!FileLastWriteTimeChk(strZipTmp, strAPath, Yubin7AdvZipDll) && !FileLastWriteTimeChk(strZipTmp + Yubin7_AdvZip_BIN, strAPath, Yubin7AdvZipDll))
						{
							strReturn.AppendLine("　×解凍フォルダ内のYubin7.AdvZip.dllファイルのコピーに失敗しました。");
							rtnFlg1 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + AdvCmpDic);
						if (!FileLastWriteTimeChk(strZipTmp, strAPath, AdvCmpDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内のAdvCmp.DICファイルのコピーに失敗しました。");
							rtnFlg1 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + AdvZipDic);
						if (!FileLastWriteTimeChk(strZipTmp, strAPath, AdvZipDic))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvZip.dicファイルのコピーに失敗しました。");
							rtnFlg1 = true;
						}

						strReturn.AppendLine("");
						strReturn.AppendLine("　　" + AdvZipDll);
						if (!FileLastWriteTimeChk(strZipTmp, strAPath, AdvZipDll))
						{
							strReturn.AppendLine("　×解凍フォルダ内にAdvzip.dllファイルのコピーに失敗しました。");
							rtnFlg1 = true;
						}

						strReturn.AppendLine("");

						if (rtnFlg1 == true)
						{
							//解凍フォルダ内にYubin7辞書ファイルがコピーされていなかったら
							ErrMsg = "　×解凍フォルダ内のYubin7辞書ファイルのコピーに失敗しました。";

							//解凍先削除
							System.IO.Directory.Delete(strZipTmp, true);

							return;
						}
					}
					catch (Exception ex)
					{
						strTmp = "　★ファイルのコピー処理に失敗しました。";
						Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
						strReturn.AppendLine(strTmp);
						strReturn.AppendLine("　　" + ex.Message);
						ErrMsg = strTmp;

						SetTraceLog(ex, ref strReturn);
						return;
					}
				}

				// 起動アプリ設定
				APP_NAME = GetAppName(strInstallPath);

				// 正常
				ErrMsg = "Yubin7辞書ファイルの更新が完了しました。" + Environment.NewLine + APP_NAME + "を起動して確認してください。";
				strReturn.AppendLine("");
				strResultCode = "0";
			}
			catch (Exception ex)
			{
				strTmp = ex.Message;
				Utility.LogMessageUtility.InfoMessage(strTmp, BlnLogView);
				strReturn.AppendLine(strTmp);
				strReturn.AppendLine(FatalErrorMessage());

				ErrMsg = strTmp;
				SetTraceLog(ex, ref strReturn);
			}
			finally
			{
				//■ログファイルの作成
				string strLogFolder = My.MyProject.Application.Info.DirectoryPath + @"\log";
				if (System.IO.Directory.Exists(strLogFolder) == false)
				{
					System.IO.Directory.CreateDirectory(strLogFolder);
				}

				string strLogFile = strLogFolder + @"\" + My.MyProject.Application.Info.Title + "_" + strResultCode + "_" + Environment.MachineName + "_" + strLogTime2 + ".LOG";
				using (var fs = new System.IO.StreamWriter(strLogFile, true))
				{
					fs.WriteLine("----+----+----+----+----+----+----+----+----+----+----+----+----");
					fs.WriteLine("");
					fs.WriteLine("処理結果コード：" + strResultCode);
					fs.WriteLine("");
					fs.WriteLine(strReturn);

					DetailLog = DateTime.Now;
					strLogTime = DetailLog.ToString("yyyy/MM/dd/ HH:mm:ss");
					fs.WriteLine("■処理が終了しました [ " + strLogTime + " ]");
				}

				ErrMsg = "結果コード：" + strResultCode + Environment.NewLine + Environment.NewLine + ErrMsg;

				Utility.LogMessageUtility.InfoMessage("処理が終了しました。" + Environment.NewLine + Environment.NewLine + ErrMsg, true);

				if (System.IO.Directory.Exists(My.MyProject.Application.Info.DirectoryPath + ZIP_KAITO))
				{
					System.IO.Directory.Delete(My.MyProject.Application.Info.DirectoryPath + ZIP_KAITO, true);
				}
				Close();
			}
		}

		private void btnZipPath_Click(object sender, EventArgs e)
		{
			ofdZipFile.ShowDialog(true, this);
			txtZipPath.ErrorCheck();
		}

		private void btnInstallPath_Click(object sender, EventArgs e)
		{
			var targetFbd = fbdInstall;
			if (txtInstallPath.Text == DEFAULT_INSTALL_MOJI)
			{
				targetFbd.MyFolderBrowserDialog.SelectedPath = GetDefaultPath();
			}
			else
			{
				targetFbd.MyFolderBrowserDialog.SelectedPath = txtInstallPath.Text;
			}

			if (targetFbd.MyFolderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				txtInstallPath.Text = targetFbd.MyFolderBrowserDialog.SelectedPath;
				targetFbd.SaveFolderSetting();
			}
			targetFbd = null;
		}

		private void Yubin7OfflineUpdater_Load(object sender, EventArgs e)
		{
			//フォームタイトル設定
			this.Text = My.MyProject.Application.Info.Title + "　Version：" + My.MyProject.Application.Info.Version.Major + "." + My.MyProject.Application.Info.Version.Minor + "." + My.MyProject.Application.Info.Version.Build + " ";

			//ファイル選択ダイアログ初期化＆ファイル出力先保存＆最終ファイルパス読込
			ofdZipFile.FilePathSaveDir = My.MyProject.Application.Info.DirectoryPath;
			ofdZipFile.FilePathSaveDirMode = ElriZa.Core.Forms.OpenFileDialogExBase.FilePathSaveDirModeList.Normal;
			ofdZipFile.ReadFileSetting();

			//フォルダ選択ダイアログ初期化＆ファイル出力先保存＆最終ファイルパス読込
			var targetFbd = fbdInstall;
			targetFbd.FolderPathSaveDir = My.MyProject.Application.Info.DirectoryPath;
			targetFbd.FolderPathSaveDirMode = ElriZa.Core.Forms.FolderBrowserDialogExBase.FolderPathSaveDirModeList.Normal;
			targetFbd.ReadFileSetting();

			if (string.IsNullOrEmpty(txtInstallPath.Text))
			{
				txtInstallPath.Text = DEFAULT_INSTALL_MOJI;
			}
		}
		#region 　＝これより各自の処理を作成します。　＝

		#region 　　エラーチェック

		//****************************************************
		//機　　能： エラーチェック
		//
		//戻　　値： 正常値   True
		//           異常値　 False
		//
		//備　　考：
		//****************************************************
		private bool BodyErrorCheck()
		{
			// エラーチェック初期化
			MyErrorClear();

			if (!MyErrorCheck(this))
			{
				return false;
			}
			return true;
		}

		#endregion


		//****************************************************
		//機 能 名： 64bitか確認
		//機　　能： 64bitなら true
		//****************************************************
		private bool Is64BitOS()
		{
			string architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

			// Win32アプリからは
			// 「PROCESSOR_ARCHITEW6432」の環境変数の参照が必要
			if (architecture == null || architecture == "x86")
			{
				architecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
				if (architecture == null || architecture == "x86")
				{
					//32bit
					return false;
				}
				else
				{
					//64bit
					return true;
				}
			}
			else
			{
				//64bit
				return true;
			}
		}

		//****************************************************
		//機 能 名： IsAdministrator
		//機　　能： 現在のユーザが
		//　　　　　Administratorsグループかどうかを判定し、
		//　　　　　所属するグループ名を返します
		//戻　　値： Administratorsグループなら True
		//引　　数： listGroup      ： 該当グループ名リスト
		//
		//備　　考：
		//　  作　成： 2016/xx/xx
		//
		//****************************************************
		public static bool IsAdministrator(ref List<string> listGroup)
		{
			bool returnBln = false;

			//WindowsIdentityオブジェクトの作成
			var winIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();

			//WindowsPrincipalオブジェクトの作成
			var winPrincipal = new System.Security.Principal.WindowsPrincipal(winIdentity);

			//Administrator権限かどうか
			foreach (System.Security.Principal.WindowsBuiltInRole role in Enum.GetValues(typeof(System.Security.Principal.WindowsBuiltInRole)))
			{
				if (winPrincipal.IsInRole(role))
				{
					if (role == System.Security.Principal.WindowsBuiltInRole.Administrator)
					{
						//Administratorのときにture
						returnBln = true;
					}


					//グループ名リストに追加
					listGroup.Add("　　グループ名：" + role.ToString());
				}
			}

			return returnBln;
		}

		//****************************************************
		//機 能 名： FileDelete
		//機　　能： ファイル削除
		//
		//引　　数： strFilePath ： ファイル削除パス
		//
		//備　　考：
		//　  作　成： 2016/xx/xx
		//
		//****************************************************
		private void FileDelete(string strFilePath)
		{
			// 存在チェック
			if (System.IO.File.Exists(strFilePath))
			{
				System.IO.File.Delete(strFilePath);
			}
		}

		//****************************************************
		//機 能 名： FileCopy
		//機　　能： ファイルコピー
		//
		//戻　　値： 正常 True : 異常 False
		//引　　数： strCopyFile ： コピー元ファイル
		//
		//           strCopyPath ： コピー先ファイルパス
		//
		//備　　考：
		//　  作　成： 2016/xx/xx
		//
		//****************************************************
		private bool FileCopy(string strCopyFile, string strCopyPath)
		{
			// ファイル存在チェック
			if (System.IO.File.Exists(strCopyFile))
			{
				System.IO.File.Copy(strCopyFile, strCopyPath, true);
				return true;
			}
			else
			{
				return false;
			}
		}

		//****************************************************
		//機 能 名： FileLastWriteTimeChk
		//機　　能： ファイル最終更新日時比較
		//
		//戻　　値： 正常 True : 異常 False
		//
		//
		//引　　数： strZipTmpFile        ： 解凍先ファイルパス(Yubin7辞書)
		//
		//          strAPath             ： コピー先ファイルパス
		//
		//          strFileName          ： ファイル名
		//
		//備　　考：
		//　  作　成： 2016/xx/xx
		//
		//****************************************************
		private bool FileLastWriteTimeChk(string strZipTmpFile, string strAPath, string strFileName)
		{
			bool blnReturn = false;

			// コピー先に辞書ファイルが存在していたら
			if (System.IO.File.Exists(strAPath + @"\" + strFileName))
			{
				DateTime dateZupTmp = System.IO.File.GetLastWriteTime(strZipTmpFile + strFileName);
				DateTime dateAdate = System.IO.File.GetLastWriteTime(strAPath + strFileName);

				if (dateZupTmp.ToString("yyyy/MM/dd HH:mm:ss").Equals(dateAdate.ToString("yyyy/MM/dd HH:mm:ss"))) // 解凍先のファイル更新日時とコピー先の更新日時が一緒だったら
				{
					blnReturn = true;
				}
			}

			return blnReturn;
		}

		private string GetDefaultPath()
		{
			string strRet = "";
			bool Flag = true;

			if (Flag == System.IO.File.Exists(@"C:\YSmartCat\SmartCat3\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_3;
			}
			else if (Flag == System.IO.File.Exists(@"C:\YSmartCat\SmartCat2\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_2;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files (x86)\NORROTO\SmartCat2\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_2_64;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files\NORROTO\SmartCat2\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_2_32;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files (x86)\NORROTO\SmartCat\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_1_64;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files\NORROTO\SmartCat\SmartCat.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_SC_1_32;
			}
			else if (Flag == System.IO.File.Exists(@"C:\YSmartCat\ExSPS\ExSPS.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_EX1_2;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files (x86)\NORROTO\ExSPS\ExSPS.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_EX1_0_64;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files\NORROTO\ExSPS\ExSPS.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_EX1_0_32;
			}
			else if (Flag == System.IO.File.Exists(@"C:\YSmartCat\L1mSPS\LomSPS.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_L1M;
			}
			else if (Flag == System.IO.File.Exists(@"C:\YSmartCat\LomSPS\LomSPS.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_LOM;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files (x86)\NORROTO\Kazai\Kazai.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_KAZAI_64;
			}
			else if (Flag == System.IO.File.Exists(@"C:\Program Files\NORROTO\Kazai\Kazai.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_KAZAI_32;
			}
			else if (Flag == System.IO.File.Exists(@"C:\YSmartCat\NohinBin\NohinBin.exe"))
			{
				strRet = DEFAULT_INSTALL_PATH_NOHIN_BIN;
			}
			else
			{
				strRet = DEFAULT_INSTALL_PATH_SC_3;
			}

			return strRet;
		}

		private string GetAppName(string strPath)
		{
			string strRet = "";
			bool Flag = true;

			if (Flag == System.IO.File.Exists(strPath + @"\SmartCat.exe"))
			{
				strRet = APP_NAME_SMART_CAT;
			}
			else if (Flag == System.IO.File.Exists(strPath + @"\ExSPS.exe"))
			{
				strRet = APP_NAME_EXPRESS;
			}
			else if (Flag == System.IO.File.Exists(strPath + @"\LomSPS.exe"))
			{
				strRet = APP_NAME_L1M;
			}
			else if (Flag == System.IO.File.Exists(strPath + @"\Kazai.exe"))
			{
				strRet = APP_NAME_KAZAI;
			}
			else if (Flag == System.IO.File.Exists(strPath + @"\NohinBin.exe"))
			{
				strRet = APP_NAME_NOHIN_BIN;
			}
			else
			{
				strRet = APP_NAME_SMART_CAT;
			}

			return strRet;
		}

		//****************************************************
		//機 能 名： SetTraceLog
		//機　　能： エラーメッセージをログに残します
		//
		//引　　数： ex       ： 発生した例外
		//          strBuff  ： ログ出力先文字列
		//
		//備　　考：
		//****************************************************
		private void SetTraceLog(Exception ex, ref System.Text.StringBuilder strBuff)
		{
			System.Diagnostics.StackFrame[] objStack;
			System.Diagnostics.StackTrace objTrace;
			int intLp;

			strBuff.AppendLine("");
			strBuff.AppendLine("");
			strBuff.AppendLine("[ システム定義のエラーメッセージ ]");
			strBuff.AppendLine(ex.Message);


			strBuff.AppendLine("");
			strBuff.AppendLine("[ トレース情報 ]");
			objTrace = new System.Diagnostics.StackTrace(ex, true);
			objStack = objTrace.GetFrames();

			for (intLp = 0; intLp <= objStack.Length - 1; intLp++)
			{
				System.Diagnostics.StackFrame objFrame;
				string strMsg;

				objFrame = objStack[intLp];

				strMsg = "";
				if (objFrame.GetFileLineNumber() > 0)
				{
					strMsg = "   場所 " + objFrame.GetMethod().DeclaringType.FullName + " " + objFrame.GetMethod().ToString() + ":行 " + objFrame.GetFileLineNumber();
				}
				else
				{
					strMsg = "   場所 " + objFrame.GetMethod().DeclaringType.FullName + " " + objFrame.GetMethod().ToString();
				}
				strBuff.AppendLine(strMsg);
			}
			strBuff.AppendLine("");
		}

		private void ExtZip(string strZipFilePath, string strFolderPath)
		{
			try
			{
				// 解凍先が存在しなかったら新規にフォルダを作成
				if (System.IO.Directory.Exists(strFolderPath) == false)
				{
					System.IO.Directory.CreateDirectory(strFolderPath);
				}

				//解凍実行
				new Utility.LibZip().extractZip(strZipFilePath, strFolderPath);
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion
	}

}
