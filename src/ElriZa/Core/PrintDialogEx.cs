/*
 * Shows a print-setting form where the user picks a printer, paper size, paper source, orientation
 * and print-position offsets, and writes the choices back into the PrintSettingEx object passed to
 * the constructor. The caller sets the SettingMode and Program properties after construction, and
 * they are read when the form loads. Load fills the printer list while _isInitPrinterName holds
 * off InitPrintInfo. It then selects a printer, and that selection raises SelectedIndexChanged, so
 * InitPrintInfo rebuilds the paper size and source lists for that printer. For each printer, size
 * and source start at the printer's defaults and are then replaced by the program value and a
 * saved value, depending on each mode. btnOK_Click validates the form, copies the choices into the
 * shared setting object and marks it as read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing.Printing;
using Norroto.ElriZa.Core.Utility;
using System.Collections.Generic;
using System.Collections;

namespace Norroto.ElriZa.Core
{

    public partial class PrintDialogEx : Forms.FormExBase
    {

        /// <summary>
        /// Stores psetting in _myPrintSetting; Load and InitPrintInfo read from it, and btnOK_Click
        /// writes into it. The margin boxes start at zero here and are overwritten with the
        /// printer's hard margins once a printer is selected.
        /// </summary>
        public PrintDialogEx(Print.PrintSettingEx psetting)
        {
            // The setup runs on Load rather than in the constructor, so mode and program
            // properties set by the caller after construction are already in place when it runs.
            Load += new EventHandler(CrystalReportPrintDialog_Load);
            // この呼び出しは Windows フォーム デザイナーで必要です。
            InitializeComponent();

            _myPrintSetting = psetting;
            // デフォルトで縦向き
            optPaperOrientationTate.Checked = true;
            // 余白はデフォルトでゼロ(0)
            txtPageMarginLeft.Text = "0";
            txtPageMarginRight.Text = "0";
            txtPageMarginTop.Text = "0";
            txtPageMarginBottom.Text = "0";
        }

        /// <summary>
        /// PrinterDefault keeps the printer's own default size and locks the combo. Program selects
        /// ProgramPaperSize and unlocks the combo only when the printer lacks that size. User
        /// leaves the combo editable and lets a saved size win. The mode is read at Load and on
        /// every printer change.
        /// </summary>
        private EnumType.PrintSettingType _settingModePaperSize = EnumType.PrintSettingType.PrinterDefault;

        /// <summary>用紙のサイズの設定モード</summary>
        public EnumType.PrintSettingType SettingModePaperSize
        {
            get
            {
                return this._settingModePaperSize;
            }

            set
            {
                this._settingModePaperSize = value;
            }
        }

        /// <summary>
        /// Uses the same three modes as the paper size, applied to the paper source, except that a
        /// source missing from the printer is passed over without a warning and without unlocking
        /// the combo.
        /// </summary>
        private EnumType.PrintSettingType _settingModePaperSource = EnumType.PrintSettingType.PrinterDefault;
        /// <summary>給紙方法の設定モード</summary>
        public EnumType.PrintSettingType SettingModePaperSource
        {
            get
            {
                return this._settingModePaperSource;
            }

            set
            {
                this._settingModePaperSource = value;
            }
        }

        /// <summary>
        /// Only decides whether grpPaperOrientation is enabled, and only at Load; the orientation
        /// value itself is applied either way.
        /// </summary>
        private bool _settingModePaperOrientation = false;
        /// <summary>印刷の向きの設定モード(True=有効)</summary>
        public bool SettingModePaperOrientation
        {
            get
            {
                return this._settingModePaperOrientation;
            }

            set
            {
                this._settingModePaperOrientation = value;
            }
        }

        /// <summary>
        /// Only decides whether grpPageMargin is enabled, and only at Load.
        /// </summary>
        private bool _settingModePaperMargin = false;
        /// <summary>印刷の余白設定モード(True=有効)</summary>
        public bool SettingModePaperMargin
        {
            get
            {
                return this._settingModePaperMargin;
            }

            set
            {
                this._settingModePaperMargin = value;
            }
        }

        /// <summary>
        /// Cast to int and matched against the RawKind values in the printer's PaperSize list, so
        /// it is found only when the printer reports that standard kind.
        /// </summary>
        private PaperKind _programPaperSize = PaperKind.A4;
        /// <summary>プログラムで使用する用紙サイズ</summary>
        public PaperKind ProgramPaperSize
        {
            get
            {
                return this._programPaperSize;
            }

            set
            {
                this._programPaperSize = value;
            }
        }

        /// <summary>
        /// Cast to int and matched against PaperSource.RawKind in the same way; it is used only
        /// when SettingModePaperSource is not PrinterDefault.
        /// </summary>
        private PaperSourceKind _programPaperSource = PaperSourceKind.FormSource;
        /// <summary>プログラムで使用する給紙方法</summary>
        public PaperSourceKind ProgramPaperSource
        {
            get
            {
                return this._programPaperSource;
            }

            set
            {
                this._programPaperSource = value;
            }
        }

        /// <summary>
        /// false means portrait and true means landscape, the same encoding as MyPaperOrientation;
        /// a saved orientation overrides it at Load.
        /// </summary>
        private bool _programPaperOrientation = false;
        /// <summary>プログラムで使用する用紙用紙の向き</summary>
        public bool ProgramPaperOrientation
        {
            get
            {
                return this._programPaperOrientation;
            }
            set
            {
                this._programPaperOrientation = value;
            }
        }

        private Print.PrintSettingEx _myPrintSetting;
        /// <summary>
        /// Selects the size whose RawKind equals rawKind. When IsValueMember reports no such value,
        /// the selection is left as it was and false tells the caller to try a fallback. This
        /// relies on ValueMember being RawKind, which InitPrinterCombo sets.
        /// </summary>
        protected internal bool SetPaperSize(int rawKind)
        {
            if (!this.cmbPaperSize.IsValueMember(rawKind))
            {
                return false;
            }
            else
            {
                this.cmbPaperSize.SelectedValue = rawKind;
                return true;
            }
        }

        /// <summary>
        /// Follows the same contract as SetPaperSize, for the paper-source combo.
        /// </summary>
        protected internal bool SetPaperSource(int rawKind)
        {
            if (!this.cmbPaperSource.IsValueMember(rawKind))
            {
                return false;
            }
            else
            {
                this.cmbPaperSource.SelectedValue = rawKind;
                return true;
            }
        }

        /// <summary>
        /// true checks the landscape button and false the portrait one; both buttons sit in
        /// grpPaperOrientation, so checking one clears the other.
        /// </summary>
        protected internal void SetPaperOrientation(bool orientation)
        {
            if (orientation)
            {
                this.optPaperOrientationYoko.Checked = true;
            }
            else
            {
                this.optPaperOrientationTate.Checked = true;
            }
        }

        private bool _isInitPrinterName = true;

        private void CrystalReportPrintDialog_Load(object sender, System.EventArgs e)
        {
            // Set so that the SelectedIndexChanged events raised while the printer combo is being
            // filled do not reach InitPrintInfo before a printer is chosen.
            _isInitPrinterName = true;
            // Size status runs before source status because each call recomputes grpPaper from
            // both combos' Enabled values, so the second call decides the group's final state.
            // Example: with both modes PrinterDefault, grpPaper ends up disabled; with a User size
            // mode it stays enabled.
            this.InitPaperSizeStatus();
            this.InitPaperSourceStatus();
            this.grpPaperOrientation.Enabled = this.SettingModePaperOrientation;
            this.grpPageMargin.Enabled = this.SettingModePaperMargin;
            this.InitPrinterCombo();
            // Cleared before a printer is selected, so the selection below runs InitPrintInfo and
            // fills the paper lists.
            _isInitPrinterName = false;
            // コンボが設定される前に印刷の向きを設定したらダメでした
            if (_myPrintSetting.MyPrinterName.Length > 0 && this.cmbPrinter.IsValueMember(_myPrintSetting.MyPrinterName))
            {
                // The saved printer is used only when its name is non-empty and the printer is
                // still in the installed list.
                this.cmbPrinter.SelectedValue = _myPrintSetting.MyPrinterName;
            }
            else
            {
                // 設定ファイルがない＆一致するプリンタがない→Windowsの既定の場所
                string win = "";
                // A new PrintDocument's PrinterSettings names the system default printer, which is
                // the second choice.
                using (var pdoc = new PrintDocument())
                {
                    win = pdoc.PrinterSettings.PrinterName;
                }

                if (this.cmbPrinter.IsValueMember(win))
                {
                    this.cmbPrinter.SelectedValue = win;
                }
                else if (this.cmbPrinter.Items.Count > 0)
                {
                    // Neither the saved printer nor the Windows default printer is in the list, so
                    // the first installed printer is used. With no printers installed the list is
                    // empty and nothing is selected.
                    this.cmbPrinter.SelectedIndex = 0;
                }
            }

            // The program orientation is applied first; when a saved setting was read, its
            // orientation replaces it.
            if (!this.ProgramPaperOrientation)
            {
                this.optPaperOrientationTate.Checked = true;
            }
            else
            {
                this.optPaperOrientationYoko.Checked = true;
            }

            if (_myPrintSetting.IsReadComplete)
            {
                if (!_myPrintSetting.MyPaperOrientation)
                {
                    this.optPaperOrientationTate.Checked = true;
                }
                else
                {
                    this.optPaperOrientationYoko.Checked = true;
                }
            }

            // Both offsets are reset with ControlClear and then replaced by the saved text values,
            // but only if a saved setting was read.
            this.txtJustifyLeftRight.ControlClear();
            this.txtJustifyTopBottom.ControlClear();
            if (_myPrintSetting.IsReadComplete)
            {
                this.txtJustifyLeftRight.Text = _myPrintSetting.JustifyLeftRightToString;
                this.txtJustifyTopBottom.Text = _myPrintSetting.JustifyTopBottomToString;
            }
        }


        /// <summary>
        /// Every printer change rebuilds paper size, paper source and margins; InitPrintInfo
        /// ignores the event while the printer list is being filled.
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.InitPrintInfo();
        }

        protected internal virtual Forms.ButtonExBase btnOK
        {
            get
            {
                return _btnOK;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Unhooks btnOK_Click from the old button before hooking it to the new one, so
                // every assignment, including the one in InitializeComponent, leaves one
                // subscription.
                EventHandler obj = this.btnOK_Click;
                if (this._btnOK != null)
                {
                    this._btnOK.Click -= obj;
                }

                this._btnOK = value;
                if (this._btnOK != null)
                {
                    this._btnOK.Click += obj;
                }
            }
        }
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("btnOK")]
        private Forms.ButtonExBase _btnOK;

        protected internal virtual Forms.ButtonExBase btnCancel
        {
            get
            {
                return _btnCancel;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Swaps the handler for btnCancel_Click in the same way as the btnOK setter.
                EventHandler obj = this.btnCancel_Click;
                if (this._btnCancel != null)
                {
                    this._btnCancel.Click -= obj;
                }

                this._btnCancel = value;
                if (this._btnCancel != null)
                {
                    this._btnCancel.Click += obj;
                }
            }
        }
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("btnCancel")]
        private Forms.ButtonExBase _btnCancel;

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // MyErrorCheck on the whole form gates saving. On failure, MyErrorShow is called and
            // the dialog stays open with the setting untouched.
            if (!this.MyErrorCheck(this))
            {
                this.MyErrorShow();
                return;
            }

            // SelectedValue is the printer name string because the printer combo's ValueMember is
            // Value.
            _myPrintSetting.MyPrinterName = Convert.ToString(this.cmbPrinter.SelectedValue);
            // Size and source are written only when an item is selected, so emptied lists leave
            // the earlier saved values in place.
            if (this.cmbPaperSize.SelectedIndex >= 0)
            {
                _myPrintSetting.MyPaperSize = Convert.ToInt32(this.cmbPaperSize.SelectedValue);
                _myPrintSetting.MyPaperSizeName = this.cmbPaperSize.Text;
            }

            if (this.cmbPaperSource.SelectedIndex >= 0)
            {
                _myPrintSetting.MyPaperSource = Convert.ToInt32(this.cmbPaperSource.SelectedValue);
                _myPrintSetting.MyPaperSourceName = this.cmbPaperSource.Text;
            }

            if (this.optPaperOrientationTate.Checked)
            {
                // 縦向き
                _myPrintSetting.MyPaperOrientation = false;
            }
            else
            {
                // 横向き
                _myPrintSetting.MyPaperOrientation = true;
            }

            _myPrintSetting.JustifyLeftRightToString = this.txtJustifyLeftRight.Text;
            _myPrintSetting.JustifyTopBottomToString = this.txtJustifyTopBottom.Text;
            // Marks the setting as holding user choices; Load and InitPrintInfo check this flag
            // before restoring saved orientation, offsets, size and source.
            _myPrintSetting.IsReadComplete = true;
            // Setting DialogResult to OK makes ShowDialog return OK, while btnCancel returns
            // Cancel through the DialogResult set in the designer.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void InitPrinterCombo()
        {
            // Member names are set here for all three combos, but the paper combos get their
            // DataSource only in InitPrintInfo, where SetPaperSize and SetPaperSource need RawKind
            // as the ValueMember.
            this.cmbPrinter.DisplayMember = "Value";
            this.cmbPrinter.ValueMember = "Value";
            this.cmbPaperSize.DisplayMember = "PaperName";
            this.cmbPaperSize.ValueMember = "RawKind";
            this.cmbPaperSource.DisplayMember = "SourceName";
            this.cmbPaperSource.ValueMember = "RawKind";

            // *** プリンタのリスト作成 ***
            var combo = new List<DictionaryEntry>();
            // Each installed printer name becomes a DictionaryEntry with the name as both its key
            // and its value.
            foreach (object printName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                var newitem = new DictionaryEntry();
                newitem.Key = Conversions.ToString(printName);
                newitem.Value = Conversions.ToString(printName);
                combo.Add(newitem);
            }

            this.cmbPrinter.DataSource = combo;
            // Binding a list selects its first item. Resetting to -1 makes the later selection in
            // Load always a change, so SelectedIndexChanged fires even when the chosen printer is
            // first in the list.
            this.cmbPrinter.SelectedIndex = -1;
        }

        private void InitPrintInfo()
        {
            // Does nothing while Load is filling the printer list.
            if (!_isInitPrinterName)
            {
                // Statuses are reset for every printer, which also relocks a size combo that
                // Program mode unlocked for the previous printer.
                this.InitPaperSizeStatus();
                this.InitPaperSourceStatus();
                // 選択なし
                if (this.cmbPrinter.Items.Count <= 0 || this.cmbPrinter.SelectedIndex == -1)
                {
                    // With no printer selected, the paper lists are emptied, and btnOK_Click then
                    // skips writing size and source.
                    this.cmbPaperSize.DataSource = null;
                    this.cmbPaperSource.DataSource = null;
                    return;
                }

                // Mono はプリンタ一覧を読み直した直後に作る PrinterSettings にだけ、プリンタの既定の用紙・給紙を読み込む
                _ = PrinterSettings.InstalledPrinters;
                // The PrintDocument is disposed once the lists, defaults and hard margins have
                // been read from it.
                using (var pdoc = new PrintDocument())
                {
                    // *** プリンタやページ設定の取得 ***
                    // ドキュメントで使用するプリンタを指定
                    pdoc.PrinterSettings.PrinterName = Conversions.ToString(this.cmbPrinter.SelectedValue);

                    // 現在のプリンタの既定の用紙サイズ
                    int defPaperRawKind = pdoc.DefaultPageSettings.PaperSize.RawKind;
                    // 現在のプリンタの既定の給紙方法
                    int defSourceRawKind = pdoc.DefaultPageSettings.PaperSource.RawKind;

                    // 現在のプリンタで使用できる用紙サイズ
                    var paperSizeList = new List<PaperSize>();
                    foreach (PaperSize ps in pdoc.PrinterSettings.PaperSizes)
                    {
                        paperSizeList.Add(ps);
                    }

                    this.cmbPaperSize.DataSource = paperSizeList;
                    // The printer's default size is selected first; if it is not in the list, the
                    // selection stays where binding put it.
                    this.SetPaperSize(defPaperRawKind);

                    if (this.SettingModePaperSize != EnumType.PrintSettingType.PrinterDefault)
                    {
                        // Example: in Program mode with ProgramPaperSize A4 on a printer without
                        // A4, the default size is kept and the size controls are unlocked. The
                        // saved size is then chosen if one was read and is listed; otherwise the
                        // warning is shown. In User mode a failed match needs no action because
                        // the combo is already editable.
                        if (!this.SetPaperSize((int)this.ProgramPaperSize) && this.SettingModePaperSize == EnumType.PrintSettingType.Program)
                        {
                            this.cmbPaperSize.Enabled = true;
                            this.lblPaperSize.Enabled = true;
                            this.grpPaper.Enabled = true;
                            // プログラムも既定もない場合
                            // 前の情報を設定
                            if (_myPrintSetting.IsReadComplete && this.cmbPaperSize.IsValueMember(_myPrintSetting.MyPaperSize))
                            {
                                this.SetPaperSize(_myPrintSetting.MyPaperSize);
                            }
                            else
                            {
                                var sb = new StringBuilder();
                                sb.Append("選択されたプリンタにプログラムで使用する用紙サイズが見つかりませんでした。").Append("\r\n");
                                sb.Append("適切な用紙サイズを選択するか他のプリンターを指定してください。");
                                MessageBox.Show(sb.ToString(), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }

                        // onlyreadで設定ファイルがある場合
                        if (_myPrintSetting.IsReadComplete && this.SettingModePaperSize == EnumType.PrintSettingType.User)
                        {
                            // ProgramPaperSize から設定したことになっているので再設定
                            this.SetPaperSize(_myPrintSetting.MyPaperSize);
                        }
                    }


                    // 現在のプリンタで使用できる給紙方法
                    var paperSourceList = new List<PaperSource>();
                    foreach (PaperSource ps in pdoc.PrinterSettings.PaperSources)
                    {
                        paperSourceList.Add(ps);
                    }

                    this.cmbPaperSource.DataSource = paperSourceList;
                    // Selects the printer's default source first, leaving the bound selection if
                    // the default is not listed.
                    this.SetPaperSource(defSourceRawKind);

                    // *** プログラムの設定に応じて表示 ***
                    if (this.SettingModePaperSource != EnumType.PrintSettingType.PrinterDefault)
                    {
                        // Unlike a missing size, a missing program source is not reported, and the
                        // printer's default stays selected; in User mode a saved source then takes
                        // over.
                        SetPaperSource((int)this.ProgramPaperSource);

                        // onlyreadで設定ファイルがある場合
                        if (_myPrintSetting.IsReadComplete && this.SettingModePaperSource == EnumType.PrintSettingType.User)
                        {
                            this.SetPaperSource(_myPrintSetting.MyPaperSource);
                        }
                    }

                    // 余白の初期値としてハードマージンを設定
                    this.txtPageMarginLeft.Text = SharedPrinter.HardMarginXOfMM(pdoc.DefaultPageSettings.HardMarginX).ToString();
                    // Only a horizontal and a vertical hard margin are available, so right copies
                    // left and bottom copies top.
                    this.txtPageMarginRight.Text = this.txtPageMarginLeft.Text;
                    this.txtPageMarginTop.Text = SharedPrinter.HardMarginYOfMM(pdoc.DefaultPageSettings.HardMarginY).ToString();
                    this.txtPageMarginBottom.Text = this.txtPageMarginTop.Text;
                }
            }
        }

        /// <summary>用紙サイズの編集可能性を表示します。</summary>
        /// <remarks></remarks>
        private void InitPaperSizeStatus()
        {
            // Only User mode lets the user edit the size. PrinterDefault and Program lock the
            // combo, although Program mode can unlock it later in InitPrintInfo.
            bool status = true;
            if (this.SettingModePaperSize != EnumType.PrintSettingType.User)
            {
                status = false;
            }

            this.lblPaperSize.Enabled = status;
            this.cmbPaperSize.Enabled = status;
            if (!this.cmbPaperSize.Enabled && !this.cmbPaperSource.Enabled)
            {
                this.grpPaper.Enabled = false;
            }
            else
            {
                this.grpPaper.Enabled = true;
            }
        }

        /// <summary>給紙方法の編集可能性を表示します。</summary>
        /// <remarks></remarks>
        private void InitPaperSourceStatus()
        {
            bool status = true;
            if (this.SettingModePaperSource != EnumType.PrintSettingType.User)
            {
                status = false;
            }

            this.lblPaperSource.Enabled = status;
            this.cmbPaperSource.Enabled = status;
            if (!this.cmbPaperSize.Enabled && !this.cmbPaperSource.Enabled)
            {
                this.grpPaper.Enabled = false;
            }
            else
            {
                this.grpPaper.Enabled = true;
            }
        }
    }
}
