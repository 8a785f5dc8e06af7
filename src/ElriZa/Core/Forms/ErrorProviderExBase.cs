/*
 * Extends ErrorProvider with component-level defaults for icon padding and alignment, a SetError
 * that turns the two-character escape \n into real line breaks, and a SetErrored event. The
 * defaults are only stored until SetIconPadding(control), SetIconAlignment(control) or the
 * three-argument SetError applies them to a control. The converting SetError hides the base method
 * rather than overriding it, so the conversion applies only to calls made through this type. The
 * three-argument SetError lets per-call settings override the defaults, shows the message, then
 * raises SetErrored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms {
    public class ErrorProviderExBase : ErrorProvider {

        public delegate void SetErroredEventHandler(System.Object sender, SetErroredEventArgs e);

        /// <summary>
        /// Raised only by the three-argument SetError, after the error is shown, with the message
        /// already converted.
        /// </summary>
        public event SetErroredEventHandler SetErrored;

        private int _iconPadding;
        private ErrorIconAlignment _iconAlignment;


        #region コンストラクタ

        public ErrorProviderExBase()
            : base() {
            // These defaults match the DefaultValue attributes below, so the designer treats 5 and
            // MiddleRight as unchanged values.
            _iconPadding = 5;
            _iconAlignment = ErrorIconAlignment.MiddleRight;
        }

        public ErrorProviderExBase(ContainerControl parentControl)
            : base(parentControl) {
            _iconPadding = 5;
            _iconAlignment = ErrorIconAlignment.MiddleRight;
        }

        public ErrorProviderExBase(System.ComponentModel.IContainer container)
            : base(container) {
            _iconPadding = 5;
            _iconAlignment = ErrorIconAlignment.MiddleRight;
        }
        #endregion

        #region プロパティ


        [Browsable(true)]
        [DefaultValue(5)]
        [Description("標準でエラーアイコンを表示するコントロールとの間隔を指定します。")]
        [Category("Extend - 表示")]
        public int IconPadding {
            get {
                return _iconPadding;
            }
            set {
                _iconPadding = value;
            }
        }


        [Browsable(true)]
        [DefaultValue(typeof(ErrorIconAlignment), "MiddleRight")]
        [Description("標準でエラーアイコンの配置される位置を指定します。")]
        [Category("Extend - 表示")]
        public ErrorIconAlignment IconAlignment {
            get {
                return _iconAlignment;
            }
            set {
                _iconAlignment = value;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// アイコンの間の間隔を調整します。
        /// </summary>
        /// <param name="control"></param>
        public void SetIconPadding(System.Windows.Forms.Control control) {
            // Copies the current IconPadding onto one control; changing IconPadding later does not
            // update controls already set.
            base.SetIconPadding(control, IconPadding);
        }

        /// <summary>
        /// コントロールの左端または右端にエラー アイコンを表示するかどうかを指定します
        /// </summary>
        /// <param name="control"></param>
        public void SetIconAlignment(System.Windows.Forms.Control control) {
            base.SetIconAlignment(control, IconAlignment);
        }

        /// <summary>
        /// エラーを関連付けるコントロールと、そのエラーを示すエラー アイコンの横に表示するテキストを指定して、ErrorProvider でエラーを表示します
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public new void SetError(System.Windows.Forms.Control control, string value) {
            //エラーメッセージの改行コードにエスケープシーケンスを受け付けるため、改行コードに変換する。
            base.SetError(control, value.Replace("\\n", "\r\n"));
        }

        /// <summary>
        /// エラーを設定し、イベントを発生
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        /// <param name="errinfo"></param>
        public void SetError(System.Windows.Forms.Control control, string value, Errors.InputErrorProviderSetting errinfo) {

            // An empty message goes to the converting SetError, which clears the control's error,
            // and returns before any padding, alignment or event work. A null value throws at
            // Length.
            if (value.Length == 0) {
                this.SetError(control,value);
                return;
            }

            // エラー情報生成
            if (errinfo.IconPadding != null) {
                // A per-call value wins over the default: errinfo.IconPadding 10 gives 10, and
                // null gives IconPadding, which is 5 unless changed. A null errinfo throws here.
                this.SetIconPadding(control, errinfo.IconPadding.Value);
            } else {
                this.SetIconPadding(control, IconPadding);
            }
            if (errinfo.IconAlignment != null) {
                this.SetIconAlignment(control, errinfo.IconAlignment.Value);
            } else {
                this.SetIconAlignment(control, IconAlignment);
            }
            // Shown through the converting overload, so the visible text and the text passed to
            // SetErrored both have \n turned into line breaks.
            this.SetError(control, value);
            SetErroredEventArgs e = new SetErroredEventArgs(control, value.Replace("\\n", "\r\n"));
            if (SetErrored != null) {
                SetErrored(this, e);
            }
        }
        #endregion
    }


}
