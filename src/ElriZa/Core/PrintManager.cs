/*
 * Loads a saved printer configuration from an XML file named after an access key and checks it
 * against the printers installed on the machine. When the file is missing, unreadable or no longer
 * valid, it can send the user through a settings dialog and save the result. It then builds a
 * PrintDocument for preview or direct printing. Preview and Print both go through PrintInit, which
 * checks the key, runs ReadPrintSetting and creates a fresh document, so _pDocument is null until
 * one of them has run. The shared fields _readPrintSetting, _printOrderSetting, _printType and
 * _printCurrentPage are copied into every page's PrintPageEx arguments. Callers draw the pages
 * themselves in PrintPageEx handlers.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Norroto;
using Norroto.ElriZa;

using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Utility;
using Norroto.ElriZa.Core.Intfs;


namespace Norroto.ElriZa.Core
{
	namespace Forms
	{
		/// <summary>
		/// The designer toolbox shows this component with the UserControl icon. The component
		/// implements IPrintOrderDialogMngArgs so that it can pass itself to PrintOrderDialog.
		/// </summary>
		[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.UserControl))]
		public class PrintManager : System.ComponentModel.Component, IPrintOrderDialogMngArgs
		{

			/// <summary>
			/// Chooses the base folder that MyPrintSettingDirPath combines with PrintSettingSaveDir
			/// when it works out where the settings XML file lives.
			/// </summary>
			public enum PrintSettingSaveDirModeList
			{
				/// <summary>
				/// Uses PrintSettingSaveDir on its own, resolved against the application startup
				/// folder. An empty value means the startup folder itself.
				/// </summary>
				Normal,
				ApplicationData,
				LocalApplicationData,
				/// <summary>
				/// Uses the application's startup folder as the base.
				/// </summary>
				MyProgram
			}

			/// <summary>
			/// Carries the standard page arguments plus the extra page state this component tracks:
			/// print type, page number, justification and page range.
			/// </summary>
			public delegate void PrintPageExEventHandler(object sender, System.Drawing.Printing.PrintPageEventArgs e, Core.Forms.PrintPageExEventArgs s);

			/// <summary>
			/// Raised once per page from _pDocument_PrintPage. This class draws nothing itself, so
			/// all page content comes from handlers of this event.
			/// </summary>
			public event PrintPageExEventHandler PrintPageEx;
			Core.EnumType.PrintSettingType _settingModePaperSize;
			Core.EnumType.PrintSettingType _settingModePaperSource;
			bool _settingModePaperOrientation;
			bool _settingModePaperMargin;
			System.Drawing.Printing.PaperKind _programPaperSize;
			System.Drawing.Printing.PaperSourceKind _programPaperSource;
			bool _programPaperOrientation;
			/// <summary>
			/// Part of the settings file name and required by CheckAccessKey. While it is empty, no
			/// preview, print or settings dialog can proceed.
			/// </summary>
			string _printSettingAccessKey;
			PrintSettingSaveDirModeList _printSettingSaveDirMode;
			string _printSettingSaveDir;
			string _printSettingSaveFilePf;
			bool _isPrintStartMsg;
			bool _isPrintEndMsg;
			bool _isPrintStartMsgBtnYes;
			bool _showPrintOrderDialog;
			string _printSettingSubTitle;
			/// <summary>
			/// Stays null until Preview or Print assigns it. _pDocument_PrintPage reads its range
			/// fields, so it must be set before any page is rendered.
			/// </summary>
			Core.Print.PrintOrderSetting _printOrderSetting;
			/// <summary>
			/// The printer configuration currently in use. A successful deserialization replaces
			/// the whole instance, and the settings dialog edits it in place.
			/// </summary>
			Core.Print.PrintSettingEx _readPrintSetting;
            private System.Drawing.Printing.PrintDocument __pDocument;

            /// <summary>
            /// Moves the BeginPrint and PrintPage handlers from the old document to the new one.
            /// This way, when PrintInit replaces the document, only the current one feeds pages
            /// into this instance.
            /// </summary>
            System.Drawing.Printing.PrintDocument _pDocument
            {
                get
                {
                    return this.__pDocument;
                }

                // Locks on this instance so that the unhook, assign and hook steps run as one
                // unit.
                [MethodImpl(MethodImplOptions.Synchronized)]
                set
                {
                    PrintEventHandler value2 = this._pDocument_BeginPrint;
                    PrintPageEventHandler value3 = this._pDocument_PrintPage;
                    System.Drawing.Printing.PrintDocument expr_21 = this.__pDocument;
                    if (expr_21 != null)
                    {
                        expr_21.BeginPrint -= value2;
                        expr_21.PrintPage -= value3;
                    }
                    this.__pDocument = value;
                    expr_21 = this.__pDocument;
                    if (expr_21 != null)
                    {
                        expr_21.BeginPrint += value2;
                        expr_21.PrintPage += value3;
                    }
                }
            }

            /// <summary>
            /// Says whether pages are rendered for preview, direct print or print-from-preview. It
            /// is copied into each page's arguments.
            /// </summary>
            PrintPageExEventArgs.PrintTypeList _printType;
			/// <summary>
			/// One-based page number. It is reset by BeginPrint and advanced after each PrintPageEx
			/// call.
			/// </summary>
			int _printCurrentPage;

			public PrintManager()
			{


				// These initial values match the DefaultValue attributes below, so the designer
				// only serializes properties that were changed.
				_settingModePaperSize = EnumType.PrintSettingType.PrinterDefault;
				_settingModePaperSource = EnumType.PrintSettingType.PrinterDefault;
				_settingModePaperOrientation = false;
				_settingModePaperMargin = false;
				_programPaperSize = System.Drawing.Printing.PaperKind.A4;
				_programPaperSource = PaperSourceKind.FormSource;
				_programPaperOrientation = false;
				_printSettingAccessKey = "";
				_printSettingSaveDirMode = PrintSettingSaveDirModeList.LocalApplicationData;
				_printSettingSaveDir = "";
				_printSettingSaveFilePf = "PrintInfo";
				_isPrintStartMsg = true;
				_isPrintEndMsg = true;
				_isPrintStartMsgBtnYes = true;
				_showPrintOrderDialog = true;
				_printSettingSubTitle = "";
				_printOrderSetting = null;
				_readPrintSetting = new Core.Print.PrintSettingEx();
				// Assigning null through the property finds no previous document, so no handlers
				// are attached.
				_pDocument = null;
				_printCurrentPage = 1;

			}

			/// <summary>
			/// The designer constructor registers the component with its container, so the
			/// component is disposed together with the form that owns it.
			/// </summary>
			public PrintManager(System.ComponentModel.IContainer container): this()
			{


				container.Add(this);
			}

			/// <summary>
			/// Disposes the current print document and drops the loaded configuration. The base
			/// Dispose runs even if that cleanup throws.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				try
				{
					if (disposing)
					{
						if (_pDocument != null)
						{
							_pDocument.Dispose();
						}

						_readPrintSetting = null;

					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}

			/// <summary>
			/// With PrinterDefault, ReadPrintSetting replaces the stored paper size with the
			/// selected printer's default each time it reads.
			/// </summary>
			[DefaultValue(typeof(Core.EnumType.PrintSettingType), "PrinterDefault"), Browsable(true), System.ComponentModel.Description("用紙サイズの設定方法を選択します。"), System.ComponentModel.Category("Extend - 設定方法")]
			public Core.EnumType.PrintSettingType SettingModePaperSize
			{
				get
				{
					return _settingModePaperSize;
				}
				set
				{
					_settingModePaperSize = value;
				}
			}


			/// <summary>
			/// With PrinterDefault, ReadPrintSetting replaces the stored paper source with the
			/// printer's default each time it reads.
			/// </summary>
			[DefaultValue(typeof(Core.EnumType.PrintSettingType), "PrinterDefault"), Browsable(true), System.ComponentModel.Description("給紙方法の設定方法を選択します。"), System.ComponentModel.Category("Extend - 設定方法")]
			public Core.EnumType.PrintSettingType SettingModePaperSource
			{
				get
				{
					return _settingModePaperSource;
				}
				set
				{
					_settingModePaperSource = value;
				}
			}


			/// <summary>
			/// When false, ReadPrintSetting overwrites the stored orientation with
			/// ProgramPaperOrientation on every read, so the user's saved choice is ignored.
			/// </summary>
			[System.ComponentModel.DefaultValue(false), Browsable(true), System.ComponentModel.Description("印刷の向きの設定方法を選択します。ユーザーが変更可能とする場合はTrueを設定します"), System.ComponentModel.Category("Extend - 設定方法")]
			public bool SettingModePaperOrientation
			{
				get
				{
					return _settingModePaperOrientation;
				}
				set
				{
					_settingModePaperOrientation = value;
				}
			}


			/// <summary>
			/// Read-only. The backing field is set only in the constructor, so this is always false
			/// and is only passed on to the dialog.
			/// </summary>
			[System.ComponentModel.Browsable(false), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("余白の設定方法を選択します。ユーザーが変更可能とする場合はTrueを設定します"), System.ComponentModel.Category("Extend - 設定方法")]
			public bool SettingModePaperMargin
			{
				get
				{
					return _settingModePaperMargin;
				}
			}

			/// <summary>
			/// In this class the value is only handed to PrintDialogEx. It is not applied to the
			/// document here.
			/// </summary>
			[DefaultValue(typeof(PaperKind), "A4"), Browsable(true), System.ComponentModel.Description("[ SettingModePaperSize = Program ]を指定された場合に使用される用紙サイズを設定します"), System.ComponentModel.Category("Extend - プログラムからの固定設定")]
			public PaperKind ProgramPaperSize
			{
				get
				{
					return _programPaperSize;
				}
				set
				{
					_programPaperSize = value;
				}
			}

			[System.ComponentModel.DefaultValue(typeof(System.Drawing.Printing.PaperSourceKind), "FormSource"), Browsable(true), System.ComponentModel.Description("[ SettingModePaperSize = Program ]を指定された場合に使用される給紙方法を設定します"), System.ComponentModel.Category("Extend - プログラムからの固定設定")]
			public System.Drawing.Printing.PaperSourceKind ProgramPaperSource
			{
				get
				{
					return _programPaperSource;
				}
				set
				{
					_programPaperSource = value;
				}
			}


			[System.ComponentModel.DefaultValue(false), Browsable(true), System.ComponentModel.Description("初期値として使用される印刷の向きを設定します。縦向きならFalseを設定します。"), System.ComponentModel.Category("Extend - プログラムからの固定設定")]
			public bool ProgramPaperOrientation
			{
				get
				{
					return _programPaperOrientation;
				}
				set
				{
					_programPaperOrientation = value;
				}
			}


			[System.ComponentModel.DefaultValue(""), Browsable(true), System.ComponentModel.Description("印刷設定の保存情報へのアクセスキーを設定します。この文字列を使用して印刷設定情報の保存、読込を行います。"), System.ComponentModel.Category("Extend - 保存設定")]
			public string PrintSettingAccessKey
			{
				get
				{
					return _printSettingAccessKey;
				}
				set
				{
					_printSettingAccessKey = value;
				}
			}



			/// <summary>
			/// Read by MyPrintSettingDirPath each time the path is needed, so a change takes effect
			/// on the next read or save.
			/// </summary>
			[DefaultValue(typeof(PrintSettingSaveDirModeList), "LocalApplicationData"), Browsable(true), System.ComponentModel.Description("印刷設定保存先フォルダのモードを設定します。ここで...UserName\\Local Settings\\Application Dataなどを保存先として指定できます。"), System.ComponentModel.Category("Extend - 保存設定")]
			public virtual PrintSettingSaveDirModeList PrintSettingSaveDirMode
			{
				get
				{
					return _printSettingSaveDirMode;
				}
				set
				{
					_printSettingSaveDirMode = value;
				}
			}

			/// <summary>
			/// Combined with the base folder chosen by PrintSettingSaveDirMode. In Normal mode it
			/// is the whole path.
			/// </summary>
			[System.ComponentModel.DefaultValue(""), Browsable(true), System.ComponentModel.Description("印刷設定の保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。"), System.ComponentModel.Category("Extend - 保存設定")]
			public virtual string PrintSettingSaveDir
			{
				get
				{
					return _printSettingSaveDir;
				}
				set
				{
					_printSettingSaveDir = value;
				}
			}


			/// <summary>
			/// For example, prefix "PrintInfo" with access key "Sales" gives the file name
			/// "PrintInfoSales.xml".
			/// </summary>
			[System.ComponentModel.DefaultValue("PrintInfo"), Browsable(true), System.ComponentModel.Description("印刷設定の保存先ファイル名のプリフィックスを指定します。実際に保存されるファイル名は、[ PrintSettingSaveFilePf ]プロパティ + [ PrintSettingAccessKey ]プロパティ + [ .xml ]です。"), System.ComponentModel.Category("Extend - 保存設定")]
			public string PrintSettingSaveFilePf
			{
				get
				{
					return _printSettingSaveFilePf;
				}
				set
				{
					_printSettingSaveFilePf = value;
				}
			}

			/// <summary>
			/// Read only by the private Print path. Printing from preview without the order dialog
			/// asks its own question instead.
			/// </summary>
			[System.ComponentModel.DefaultValue(true), Browsable(true), System.ComponentModel.Description("印字開始時に自動的にメッセージを表示する場合はTrueを設定してください"), System.ComponentModel.Category("Extend - 動作")]
			public bool IsPrintStartMsg
			{
				get
				{
					return _isPrintStartMsg;
				}
				set
				{
					_isPrintStartMsg = value;
				}
			}

			[DefaultValue(true), Browsable(true), System.ComponentModel.Description("印字終了時に自動的にメッセージを表示する場合はTrueを設定してください"), System.ComponentModel.Category("Extend - 動作")]
			public bool IsPrintEndMsg
			{
				get
				{
					return _isPrintEndMsg;
				}
				set
				{
					_isPrintEndMsg = value;
				}
			}


			/// <summary>
			/// Print passes the inverse of this value as the second argument of the confirmation
			/// question.
			/// </summary>
			[System.ComponentModel.DefaultValue(true), Browsable(true), System.ComponentModel.Description("印字開始時のメッセージボタンで[ はい ]を標準で選択する場合はTrueを設定してください"), System.ComponentModel.Category("Extend - 動作")]
			public bool IsPrintStartMsgBtnYes
			{
				get
				{
					return _isPrintStartMsgBtnYes;
				}
				set
				{
					_isPrintStartMsgBtnYes = value;
				}
			}

			/// <summary>
			/// Read by PrintMenuClick. False prints straight from the preview after a confirmation,
			/// and true opens PrintOrderDialog.
			/// </summary>
			[System.ComponentModel.DefaultValue(true), Browsable(true), System.ComponentModel.Description("プレビューからの印字時に印刷オプション画面を表示する場合はTrueを設定してください"), System.ComponentModel.Category("Extend - 動作")]
			public virtual bool ShowPrintOrderDialog
			{
				get
				{
					return _showPrintOrderDialog;
				}
				set
				{
					_showPrintOrderDialog = value;
				}
			}

			/// <summary>
			/// When not empty, it is appended in full-width parentheses to the settings dialog
			/// title.
			/// </summary>
			[System.ComponentModel.DefaultValue(""), Browsable(true), System.ComponentModel.Description("印刷設定画面にサブタイトルを設定します"), System.ComponentModel.Category("Extend - その他")]
			public string PrintSettingSubTitle
			{
				get
				{
					return _printSettingSubTitle;
				}
				set
				{
					_printSettingSubTitle = value;
				}
			}



			/// <summary>
			/// Reflects the last loaded or edited configuration. It does not trigger a read.
			/// </summary>
			public string PrinterName
			{
				get
				{
					return _readPrintSetting.MyPrinterName;
				}
			}


			/// <summary>
			/// Runs the full print path with the PreViewPrint type and a caller-built order
			/// setting, so page handlers can tell this print apart from a plain Print.
			/// </summary>
			public bool PrintForDialog(Core.Print.PrintOrderSetting setting)
			{
				return Print(Core.Forms.PrintPageExEventArgs.PrintTypeList.PreViewPrint, setting);
			}




			/// <summary>
			/// Returns false only when PrintInit fails. It returns true after the preview closes,
			/// whether or not anything was printed.
			/// </summary>
			public bool Preview()
			{

				// A default order setting is needed because the page handler reads the range
				// fields during preview rendering.
				_printOrderSetting = new Core.Print.PrintOrderSetting();

				if (PrintInit() == false)
					return false;

				_printType = Core.Forms.PrintPageExEventArgs.PrintTypeList.PreView;

				// The preview form receives the freshly built document and renders its pages
				// through the PrintPage handler.
				PrintPreView fr = new PrintPreView(_pDocument);
				try
				{
					fr.PrintMenuClick += PrintMenuClick;
					fr.ShowDialog();
				}
				finally
				{
					// The handler is removed before disposal, so the closed form keeps no
					// reference back to this component.
					fr.PrintMenuClick -= PrintMenuClick;
					fr.Dispose();
				}
				return true;


			}




			/// <summary>
			/// Prints one collated copy of all pages. Zero for both page bounds selects all pages.
			/// </summary>
			public bool Print()
			{
				return Print(Core.Forms.PrintPageExEventArgs.PrintTypeList.Print, 1, true, 0, 0);
			}


			/// <summary>
			/// Start and end both zero select AllPage, and any other pair selects OrderPage. For
			/// example, (3, 0) gives OrderPage with start 3 and end 0, and the page handlers
			/// receive those values.
			/// </summary>
			public bool Print(Core.Forms.PrintPageExEventArgs.PrintTypeList ptype, int nCopies, bool collated, int startPageN, int endPageN)
			{

				Core.Print.PrintOrderSetting setting = new Core.Print.PrintOrderSetting();
				Core.Print.PrintOrderSetting pOrder_sub = setting;
				pOrder_sub.NCopies = nCopies;
				pOrder_sub.isCollated = collated;
				pOrder_sub.OrderPageStart = startPageN;
				pOrder_sub.OrderPageEnd = endPageN;

				if (((int)startPageN == 0) & ((int)endPageN == 0))
					pOrder_sub.PrintPageRange = Core.Print.PrintOrderSetting.PrintPageRangeList.AllPage;
				else
					pOrder_sub.PrintPageRange = Core.Print.PrintOrderSetting.PrintPageRangeList.OrderPage;

                // This only clears the alias. The setting object is still passed to the private
                // Print below.
                pOrder_sub = null;

                return Print(ptype, setting);

            }



			/// <summary>
			/// Opens the settings dialog on the current configuration and saves it when the user
			/// presses OK. The read result is ignored so the dialog still opens on a first run with
			/// no file. Because the read here never re-prompts, calling this from TryPrintSetting
			/// does not recurse.
			/// </summary>
			public bool ShowPrintDialog()
			{

				if (CheckAccessKey() == false)
					return false;

				//------------------------------		------------------------------
				//		プリンタ情報の読込み
				//------------------------------		------------------------------
				ReadPrintSetting(false, false);

				//------------------------------		------------------------------
				//		プリンタ設定画面表示
				//------------------------------		------------------------------
                using (PrintDialogEx fr = new PrintDialogEx(this._readPrintSetting))
                {
                    // The dialog gets the same setting modes and program values as the component,
                    // so it applies the same rules.
                    fr.SettingModePaperSize = this.SettingModePaperSize;
                    fr.SettingModePaperSource = this.SettingModePaperSource;
                    fr.SettingModePaperOrientation = this.SettingModePaperOrientation;
                    fr.SettingModePaperMargin = this.SettingModePaperMargin;
                    fr.ProgramPaperSize = this.ProgramPaperSize;
                    fr.ProgramPaperSource = this.ProgramPaperSource;
                    fr.ProgramPaperOrientation = this.ProgramPaperOrientation;

                    if (this._printSettingSubTitle.Length > 0)
                        fr.Text = fr.Text + "（" + this._printSettingSubTitle + "）";

                    // Cancel returns false without saving. The using block still disposes the
                    // dialog on this early return.
                    if (fr.ShowDialog() != DialogResult.OK)
                        return false;
                }

                //------------------------------		------------------------------
                //		プリンタ情報の保存
                //------------------------------		------------------------------
                MyPrintSettingSerialize();



				return true;

			}

			/// <summary>
			/// The counter is reset at the start of every print job and every preview render, so
			/// page numbers start at 1 each time.
			/// </summary>
			private void _pDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
			{

				_printCurrentPage = 1;


			}

			/// <summary>
			/// Builds the extended arguments from shared state, so _printOrderSetting and
			/// _readPrintSetting must not be null when pages render.
			/// </summary>
			private void _pDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
			{

				Core.Forms.PrintPageExEventArgs s = new Core.Forms.PrintPageExEventArgs();
				s.PrintType = _printType;
				s.CurrentPage = _printCurrentPage;
				s.JustifyLeftRight = _readPrintSetting.JustifyLeftRight;
				s.JustifyTopBottom = _readPrintSetting.JustifyTopBottom;
				s.PrintPageRange = _printOrderSetting.PrintPageRange;
				s.OrderPageStart = _printOrderSetting.OrderPageStart;
				s.OrderPageEnd = _printOrderSetting.OrderPageEnd;

				// GetObjectValue returns the same reference for reference-type senders. Nothing is
				// raised when no handler is attached.
				if (PrintPageEx != null)
					PrintPageEx(RuntimeHelpers.GetObjectValue(sender), e, s);

				// The counter is advanced after the handler returns, so the handler sees the
				// number of the page it is drawing.
				_printCurrentPage += 1;


			}


			/// <summary>
			/// Raised by the preview form's print menu. The type is set before either branch, so
			/// later renders of the same document also report PreViewPrint.
			/// </summary>
			private void PrintMenuClick(object sender, Core.Print.PrintMenuClickEventArgs e)
			{


				_printType = PrintPageExEventArgs.PrintTypeList.PreViewPrint;

				if (ShowPrintOrderDialog == false)
				{
					//印刷オプション非表示

					if (MessageBoxExBase.ShowQues(Core.EnumType.MsgEnumQuestion.Print, true) == DialogResult.No)
						return;

					// StandardPrintController prints without the progress window. This branch uses
					// the existing preview document and the default order setting created by
					// Preview.
					_pDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
					_pDocument.Print();

				}
				else
				{
					//印刷オプション表示

					using (PrintOrderDialog fr = new PrintOrderDialog(this, e.NowPage, e.TotalPage))
					{
						fr.ShowDialog();
					}
				}



			}

			/// <summary>
			/// Stores the order setting before anything else, so that it is in place when pages
			/// render. It then confirms, rebuilds the document through PrintInit and prints
			/// synchronously with the requested copies.
			/// </summary>
			private bool Print(Core.Forms.PrintPageExEventArgs.PrintTypeList ptype, Core.Print.PrintOrderSetting setting)
			{

				//---------------------------------------------------------------------
				_printOrderSetting = setting;
				//---------------------------------------------------------------------

				if (IsPrintStartMsg == true && (MessageBoxExBase.ShowQues(Core.EnumType.MsgEnumQuestion.Print, !IsPrintStartMsgBtnYes) == DialogResult.No))
					return false;

				if (PrintInit() == false)
					return false;

				_printType = ptype;

				//---------------------------------------------------------------------

				try
				{
					// The copy count goes through short.Parse. A value outside the short range,
					// such as 40000, throws before printing, and the finally block still runs.
					_pDocument.PrinterSettings.Copies = short.Parse(setting.NCopies.ToString());
					_pDocument.PrinterSettings.Collate = setting.isCollated;

					_pDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
					_pDocument.Print();

				}
				finally
				{
					// Restores one collated copy so that a later print on the same document, such
					// as one from the preview menu, does not reuse these values.
					_pDocument.PrinterSettings.Copies = 1;
					_pDocument.PrinterSettings.Collate = true;
				}



				//---------------------------------------------------------------------

				if (IsPrintEndMsg == true)
					MessageBoxExBase.ShowInformation(Core.EnumType.MsgEnumInformation.PrintComp);

				return true;

			}



			/// <summary>
			/// Changes the process's current directory to the startup folder as a side effect, so
			/// relative paths resolve there. For example, in Normal mode ".\Sample" becomes the
			/// startup folder's Sample subfolder. The other modes put the base folder, a backslash
			/// and PrintSettingSaveDir together and then normalise the result.
			/// </summary>
			private string MyPrintSettingDirPath()
			{

				string tPath = "";

				Environment.CurrentDirectory = Application.StartupPath;

				switch (_printSettingSaveDirMode)
				{
					case PrintSettingSaveDirModeList.Normal:
						return System.IO.Path.GetFullPath(string.IsNullOrEmpty(PrintSettingSaveDir) ? "." : PrintSettingSaveDir);

					case PrintSettingSaveDirModeList.ApplicationData:
						tPath = Norroto.ElriZa.Core.Utility.SharedApplication.GetSpFolderApplicationData();
						break;
					case PrintSettingSaveDirModeList.LocalApplicationData:
						tPath = Norroto.ElriZa.Core.Utility.SharedApplication.GetSpFolderLocalApplicationData();
						break;
					case PrintSettingSaveDirModeList.MyProgram:
						tPath = Application.StartupPath;
						break;
				}

				return System.IO.Path.GetFullPath(tPath + @"\" + PrintSettingSaveDir);

			}

			/// <summary>
			/// Puts the folder and the file name together, for example the startup folder's Sample
			/// subfolder followed by "PrintInfoSales.xml".
			/// </summary>
			private string MyPrintSettingFullPath()
			{
				return MyPrintSettingDirPath() + @"\" + MyPrintSettingFileName();
			}

			private string MyPrintSettingFileName()
			{
				return PrintSettingSaveFilePf + PrintSettingAccessKey + ".xml";
			}

			/// <summary>
			/// GetFullPath never returns an empty string, so in practice this only tests
			/// Directory.Exists. It does not create the folder. It shows the resolved path in an
			/// error box and returns false.
			/// </summary>
			private bool ExistsPrintSettingSaveDir()
			{

				if (MyPrintSettingDirPath() != "" && !System.IO.Directory.Exists(MyPrintSettingDirPath()))
				{
					StringBuilder sbMsg = new StringBuilder();
					sbMsg.Append("プリンタ情報の設定保存先が見つかりません。").Append("\r\n");
					sbMsg.Append("保存先のパスが正しいか確認してください。").Append("\r\n");
					sbMsg.Append("\r\n");
					sbMsg.Append("保存先のパス：").Append(MyPrintSettingDirPath());

					System.Windows.Forms.MessageBox.Show(sbMsg.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

					return false;
				}

				return true;
			}

			/// <summary>
			/// Works in three stages: load the file, confirm the printer still exists, then fill in
			/// defaults and validate paper size and source. Each failure goes to TryPrintSetting,
			/// where isReSetting decides whether the user is sent to the dialog and isMsg whether a
			/// silent failure shows an error.
			/// </summary>
			private bool ReadPrintSetting(bool isReSetting, bool isMsg)
			{

				_readPrintSetting.IsReadComplete = false;

				//------------------------------		------------------------------
				//		プリンタ情報の読込み
				//------------------------------		------------------------------
				if (System.IO.File.Exists(MyPrintSettingFullPath()) == false || (MyPrintSettingDeSerialize() == false))
				{
					//読み込みファイルが存在しない。または、読み込み失敗である場合

					if (TryPrintSetting(isReSetting, isMsg) == false)
						return false;


				}

				//------------------------------		------------------------------
				//		プリンタの存在確認
				//------------------------------		------------------------------
				var tmpPrinterName = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<object>().Where(IsSamePrinterName);
				// Passes only when an installed printer name matches the stored name exactly,
				// comparing case-sensitively.
				if (tmpPrinterName == null || tmpPrinterName.ElementAtOrDefault(0) == null || string.Compare(tmpPrinterName.ElementAtOrDefault(0).ToString(), _readPrintSetting.MyPrinterName, false) != 0)
				{
					//読み込みファイル：存在するが、プリンタ名がシステムで有効でない。

					if (TryPrintSetting(isReSetting, isMsg) == false)
						return false;
				}

				//------------------------------		------------------------------
				//		プリンタ設定情報の読込み
				//------------------------------		------------------------------
				Core.Print.PrintSettingEx tSet = _readPrintSetting;
                // A temporary document pointed at the stored printer supplies that printer's
                // default size and source RawKind values when the modes ask for printer defaults.
                using (System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument())
                {
                    pDoc.PrinterSettings.PrinterName = tSet.MyPrinterName;

                    if (SettingModePaperSize == EnumType.PrintSettingType.PrinterDefault)
                    {
                        tSet.MyPaperSize = pDoc.DefaultPageSettings.PaperSize.RawKind;
                    }

                    if (SettingModePaperSource == EnumType.PrintSettingType.PrinterDefault)
                    {
                        tSet.MyPaperSource = pDoc.DefaultPageSettings.PaperSource.RawKind;
                    }
                }

				tSet = null;

				// Without user control over orientation, the program value always wins over
				// whatever was saved.
				if (SettingModePaperOrientation == false)
				{
					_readPrintSetting.MyPaperOrientation = ProgramPaperOrientation;
				}

				//------------------------------		------------------------------
				//		プリンタ情報の存在チェック
				//------------------------------		------------------------------
				if (ExistsPrintInfo() == false)
				{
					// A successful retry returns true without running the validation again.
					if (TryPrintSetting(isReSetting, isMsg) == false)
						return false;
				}
				return true;

			}

			/// <summary>
			/// With isReSetting false it only reports failure, with an error box if isMsg is set.
			/// Otherwise it explains the problem, opens the settings dialog and returns true only
			/// when the user confirms.
			/// </summary>
			private bool TryPrintSetting(bool isReSetting, bool isMsg)
			{

				if (isReSetting == false)
				{
					//設定情報がなければ再設定しないモードで、読込み処理失敗の場合

					if (isMsg == true)
					{
						StringBuilder sbMsg = new StringBuilder();
						sbMsg.Append("印刷設定情報の読み取りに失敗しました。").Append("\r\n");
						sbMsg.Append("\r\n");
						sbMsg.Append("[ 原因 ]").Append("\r\n");
						sbMsg.Append("・初回設定のため、読み込みファイルが存在しない").Append("\r\n");
						sbMsg.Append("・前回の読み込みファイルが存在しない又は破損している").Append("\r\n");
						sbMsg.Append("・前回の設定情報とプリンタなどの設定情報が異なっている(指定プリンタが削除されたなど)").Append("\r\n");
						sbMsg.Append("\r\n");
						sbMsg.Append("保存パス：").Append(MyPrintSettingFullPath());

						System.Windows.Forms.MessageBox.Show(sbMsg.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}

					return false;

				}
				else
				{


					StringBuilder sbMsg = new StringBuilder();
					sbMsg.Append("設定ファイルの読み込みに失敗しました。").Append("\r\n");
					sbMsg.Append("\r\n");
					sbMsg.Append("[ 原因 ]").Append("\r\n");
					sbMsg.Append("・初回設定のため、読み込みファイルが存在しない").Append("\r\n");
					sbMsg.Append("・前回の読み込みファイルが存在しない又は破損している").Append("\r\n");
					sbMsg.Append("・前回の設定情報とプリンタなどの設定情報が異なっている(指定プリンタが削除されたなど)").Append("\r\n");
					sbMsg.Append("\r\n");
					sbMsg.Append("新しく設定を読み込むため、使用するプリンタ情報を設定してください。");

					System.Windows.Forms.MessageBox.Show(sbMsg.ToString(), "プリンタ設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);


					// Marks the configuration as not read before the dialog edits it.
					_readPrintSetting.IsReadComplete = false;
					if (ShowPrintDialog() == false)
					{

						sbMsg = new StringBuilder();
						sbMsg.Append("使用するプリンタが設定されていないため処理を中断します。");

						System.Windows.Forms.MessageBox.Show(sbMsg.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

						return false;

					}

				}

				return true;

			}

			/// <summary>
			/// Only the empty string is rejected. A null key compares as less than "" and passes.
			/// </summary>
			private bool CheckAccessKey()
			{

				if (string.Compare(PrintSettingAccessKey, "", false) == 0)
				{
					//アクセスキーが設定されていない

					StringBuilder sbMsg = new StringBuilder();
					sbMsg.Append("印刷設定へのアクセスキー[ PrintSettingAccessKeyプロパティ ]が設定されていません。").Append("\r\n");
					sbMsg.Append("アクセスキーに値を設定してください。");

					System.Windows.Forms.MessageBox.Show(sbMsg.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);


					return false;

				}

				return true;

			}

			/// <summary>
			/// Writes the current configuration to the resolved file. It returns false, after the
			/// error box, when the folder does not exist.
			/// </summary>
			private bool MyPrintSettingSerialize()
			{

				//------------------------------		------------------------------

				if (ExistsPrintSettingSaveDir() == false)
					return false;

				//------------------------------		------------------------------

				Core.Utility.SharedIO.XmlSerialize(MyPrintSettingFullPath(), typeof(Core.Print.PrintSettingEx), _readPrintSetting);

				return true;

			}

			/// <summary>
			/// Any exception while reading leaves the previous configuration in place and returns
			/// false, so ReadPrintSetting falls back to TryPrintSetting.
			/// </summary>
			private bool MyPrintSettingDeSerialize()
			{


				//------------------------------		------------------------------

				if (ExistsPrintSettingSaveDir() == false)
					return false;

				//------------------------------		------------------------------
				try
				{

					_readPrintSetting = (Core.Print.PrintSettingEx)(Core.Utility.SharedIO.XmlDeSerialize(MyPrintSettingFullPath(), typeof(Core.Print.PrintSettingEx)));

				}
				catch (Exception)
				{

					return false;
				}


				//------------------------------		------------------------------

				return true;

			}

			/// <summary>
			/// All three checks use case-sensitive comparisons. Paper size and source each need
			/// both the stored name and the stored RawKind to match one entry of the printer.
			/// </summary>
			private bool ExistsPrintInfo()	//読み込んだプリンタ情報のプリンタ名、サイズ名、トレイ名がシステムとマッチするか確認する処理
			{

				//プリンタ名が有効か確認する
				bool isWk2 = false;
				foreach (string pName2 in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
				{

					//しっかり比較する
					if (string.Compare(_readPrintSetting.MyPrinterName, pName2, false) == 0)
					{

						isWk2 = true;
						break;
					}

				}

				if (isWk2 == false)
					return false;

				//サイズ名、給紙方法が有効か確認する
				bool isSize = false;
				// Each check uses its own temporary document, which is disposed in finally even if
				// enumerating the printer's capabilities throws.
				System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument();
                try
                {
                    pDoc.PrinterSettings.PrinterName = _readPrintSetting.MyPrinterName;

                    foreach (System.Drawing.Printing.PaperSize pSize in pDoc.PrinterSettings.PaperSizes)
                    {

                        if ((string.Compare(_readPrintSetting.MyPaperSizeName, pSize.PaperName, false) == 0) && (_readPrintSetting.MyPaperSize == pSize.RawKind))
                        {

                            isSize = true;
                            break;
                        }

                    }
                }
                finally
                {
                    pDoc.Dispose();
                }

				if (isSize == false)
					return false;


				bool isSorce = false;
                System.Drawing.Printing.PrintDocument pDoc_3 = new System.Drawing.Printing.PrintDocument();
                try
                {
                    pDoc_3.PrinterSettings.PrinterName = _readPrintSetting.MyPrinterName;

                    foreach (System.Drawing.Printing.PaperSource pSource in pDoc_3.PrinterSettings.PaperSources)
                    {

                        if ((string.Compare(_readPrintSetting.MyPaperSourceName, pSource.SourceName, false) == 0) && (_readPrintSetting.MyPaperSource == pSource.RawKind))
                        {
                            isSorce = true;
                            break;
                        }
                    }
                }
                finally
                {
                    pDoc_3.Dispose();
                }


                if (isSorce == false)
					return false;

				return true;

            }

			/// <summary>
			/// Creates a new document on every call, and the property setter moves the page
			/// handlers onto it. Paper size and source are applied only when exactly one entry
			/// matches; for example, two sizes sharing a RawKind leave the printer default in
			/// place.
			/// </summary>
			private bool PrintInit()
			{

				//------------------------------		------------------------------
				//		アクセスキーの確認
				//------------------------------		------------------------------
				if (CheckAccessKey() == false)
					return false;

				//------------------------------		------------------------------
				//		プリンタ情報の読込み
				//------------------------------		------------------------------
				if (ReadPrintSetting(true, true) == false)
					return false;

				//------------------------------		------------------------------

				//印字用ドキュメント作成
				_pDocument = new System.Drawing.Printing.PrintDocument();
				System.Drawing.Printing.PrintDocument pDoc2 = _pDocument;
				pDoc2.PrinterSettings.PrinterName = _readPrintSetting.MyPrinterName;


				var pSize_p = _pDocument.PrinterSettings.PaperSizes.Cast<PaperSize>().Where(IsSamePaperSize);
				if (pSize_p.Count() == 1)
				{
					pDoc2.DefaultPageSettings.PaperSize = pSize_p.First();
				}

				var pSource_p = _pDocument.PrinterSettings.PaperSources.Cast<PaperSource>().Where(IsSamePaperSource);

				if (pSource_p.Count() == 1)
				{
					pDoc2.DefaultPageSettings.PaperSource = pSource_p.First();
				}

				// True selects landscape. ProgramPaperOrientation false therefore means portrait.
				pDoc2.DefaultPageSettings.Landscape = _readPrintSetting.MyPaperOrientation;

				pDoc2 = null;

				//------------------------------		------------------------------

				return true;

			}

			/// <summary>
			/// InstalledPrinters is a non-generic collection, so it is cast to object and compared
			/// through ToString.
			/// </summary>
			private bool IsSamePrinterName(object p)
			{
				return string.Compare(p.ToString(), _readPrintSetting.MyPrinterName, false) == 0;
			}

			/// <summary>
			/// Matches on RawKind alone, so differently named sizes with the same kind all count
			/// and block the single-match rule in PrintInit.
			/// </summary>
			private bool IsSamePaperSize(PaperSize x)
			{
				return x.RawKind == _readPrintSetting.MyPaperSize;
			}

			/// <summary>
			/// Matches on RawKind alone, the same way as the paper size filter.
			/// </summary>
			private bool IsSamePaperSource(PaperSource x)
			{
				return x.RawKind == _readPrintSetting.MyPaperSource;
			}
		}
	}
}
