/*
 * Gives a label three flags that FormEx reads on Load to choose a style: default title, must title
 * and item name. IsDefaultTitleLabel starts true and the other two start false, so a label gets
 * the default-title style unless that flag is cleared. A label with more than one flag is styled
 * by each matching pass in turn, and the later pass wins.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class LabelEx : Norroto.ElriZa.Core.Forms.LabelExBase
    {
        //---------変数宣言開始---------
        private bool _isDefaultTitleLabel;  //このプロジェクトで使用する標準タイトルラベルならTrue
        /// <summary>
        /// Set true to receive the must-title colours; the default-title flag is not cleared by
        /// this, so clear it separately if needed.
        /// </summary>
        private bool _isMustTitleLabel;  //このプロジェクトで使用する必須タイトルラベルならTrue
        /// <summary>
        /// Set true to receive the item-name colours when FormEx loads.
        /// </summary>
        private bool _isNamesLabel;  //このプロジェクトで使用する標準項目名ラベルならTrue
                                     //---------変数宣言終了---------

        public LabelEx() : base()
        {
            //---------プロパティ初期値セット開始---------
            _isDefaultTitleLabel = true;
            // The initial values match each property's DefaultValue, so the designer writes a flag
            // only when it differs.
            _isMustTitleLabel = false;
            _isNamesLabel = false;
            //---------プロパティ初期値セット終了---------
        }

        //---------プロパティ開始---------
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("このプロジェクトで使用する標準タイトルラベルならTrueを設定します。Trueが設定されるとコントロールが追加されたタイミングで強制的にプロパティを書き換えます。")]
        [Category("Extend - 初期化")]
        public bool IsDefaultTitleLabel
        {
            get
            {
                return _isDefaultTitleLabel;
            }
            set
            {
                _isDefaultTitleLabel = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("このプロジェクトで使用する必須タイトルラベルならTrueを設定します。Trueが設定されるとコントロールが追加されたタイミングで強制的にプロパティを書き換えます。")]
        [Category("Extend - 初期化")]
        public bool IsMustTitleLabel
        {
            get
            {
                return _isMustTitleLabel;
            }
            set
            {
                _isMustTitleLabel = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("このプロジェクトで使用する標準項目名の表示ラベルならTrueを設定します。Trueが設定されるとコントロールが追加されたタイミングで強制的にプロパティを書き換えます。")]
        [Category("Extend - 初期化")]
        public bool IsNamesLabel
        {
            get
            {
                return _isNamesLabel;
            }
            set
            {
                _isNamesLabel = value;
            }
        }
        //---------プロパティ終了---------
    }
}
