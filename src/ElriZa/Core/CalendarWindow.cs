/*
 * A date picker window that shows a single-selection month calendar, lets the caller preset the
 * shown date as a DateTime or a date string, and closes itself as soon as the user picks a day.
 * The DateSelected handler sets the selection flag before closing, so the caller reads
 * IsDateSelect and the SelectDateTo properties afterwards. Without a pick, those return
 * DateTime.MinValue or an empty string. On load the window is resized to fit the calendar exactly.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core {
    [DesignerGenerated()]
    public class CalendarWindow : FormExBase {

        public CalendarWindow() {
            base.Load += CalendarWindow_Load;
            // The flag starts false, so closing with Esc or the title bar button reports no
            // selection.
            _isDateSelect = false;

            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        // フォームは、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && components is object) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows フォーム デザイナで必要です。
        private System.ComponentModel.IContainer components;

        // メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更できます。  
        // コード エディタを使用して変更しないでください。
        [DebuggerStepThrough()]
        private void InitializeComponent() {
            myCalendar = new MonthCalendarExBase();
            ((ISupportInitialize)MyErrProvider).BeginInit();
            SuspendLayout();
            // 
            // myCalendar
            // 
            myCalendar.Location = new Point(0, 0);
            myCalendar.MaxSelectionCount = 1;
            myCalendar.Name = "myCalendar";
            myCalendar.TabIndex = 0;
            // 
            // CalendarWindow
            // 
            ClientSize = new Size(324, 282);
            Controls.Add(myCalendar);
            EscKeyAction = EscKeyActionList.CloseNoMessage;
            Font = new Font("ＭＳ ゴシック", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CalendarWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = " 日付を選択してください";
            ((ISupportInitialize)MyErrProvider).EndInit();
            ResumeLayout(false);
        }

        private MonthCalendarExBase _myCalendar;

        internal virtual MonthCalendarExBase myCalendar {
            get { return _myCalendar; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                // The same delegate is detached from the old calendar and attached to the new one,
                // so replacing the control leaves no stale or duplicate handler.
                DateRangeEventHandler eventHandler = myCalendar_DateSelected;
                if (_myCalendar is object) {
                    _myCalendar.DateSelected -= eventHandler;
                }

                _myCalendar = value;
                if (_myCalendar is object) {
                    _myCalendar.DateSelected += eventHandler;
                }
            }
        }

        /// <summary>カレンダー表示初期値日付変数</summary>
        public DateTime InitDateToDate {
            set {
                myCalendar.SetDate(value);
            }
        }

        /// <summary>カレンダー表示初期値日付変数</summary>
        public string InitDateToString {
            set {
                // Slashes are stripped before SharedFormat.DateYmdF formats the digits, and
                // Convert.ToDateTime throws if the result cannot be parsed as a date.
                myCalendar.SetDate(Convert.ToDateTime(SharedFormat.DateYmdF(Strings.Replace(value, "/", "", 1, -1, CompareMethod.Binary))));
            }
        }

        private bool _isDateSelect;

        /// <summary>カレンダー日付選択チェック</summary>
        public bool IsDateSelect {
            get {
                return _isDateSelect;
            }
        }

        /// <summary>カレンダー選択日付</summary>
        public DateTime SelectDateToDate {
            get {
                if (!_isDateSelect) {
                    return DateTime.MinValue;
                } else {
                    // MaxSelectionCount is 1, so SelectionStart is the picked day.
                    return myCalendar.SelectionStart;
                }
            }
        }

        /// <summary>カレンダー選択日付</summary>
        public string SelectDateToString {
            get {
                if (!_isDateSelect) {
                    return "";
                } else {
                    DateTime str = myCalendar.SelectionStart;
                    // In this custom format, "/" is replaced by the current culture's date
                    // separator.
                    return str.ToString("yyyy/MM/dd");
                }
            }
        }

        private void CalendarWindow_Load(object sender, EventArgs e) {
            // Subtracting the gap between the client area and the calendar leaves the client area
            // exactly the calendar's size; for example, a 282-high client area and a 162-high
            // calendar shrink the form by 120.
            Height -= ClientSize.Height - myCalendar.Height;
            Width -= ClientSize.Width - myCalendar.Width;
        }

        private void myCalendar_DateSelected(object sender, DateRangeEventArgs e) {
            // The flag is set before Close, so it is already true when the caller resumes after
            // the form closes.
            _isDateSelect = true;
            Close();
        }
    }
}
