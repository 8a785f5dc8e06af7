/*
 * Event arguments for a finished control clear, holding the clear mode and the target container
 * given to the constructor.
 */
using System;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Forms
{

    /// <summary>
    /// コントロールクリア完了イベント引数
    /// </summary>
    public class MyControlClearedEventArgs : EventArgs
    {

        //// プライベート変数 ////////////////////////////////////////////////////////
        private ControlClearMode _clearMode;					// クリアモード
        private Control _targetContainer;						// ターゲット・コンテナ

        //// コンストラクタ ////////////////////////////////////////////////////////
        /// <summary>
        /// コントロールクリア完了イベント引数コンストラクタ
        /// </summary>
        /// <param name="cmode">クリアモード</param>
        /// <param name="trg">ターゲット・コンテナ</param>
        public MyControlClearedEventArgs(ControlClearMode cmode, Control trg)
        {
            // Both values are stored as given; a null container stays null.
            _clearMode = cmode;
            _targetContainer = trg;
        }

        //// 公開プロパティ ////////////////////////////////////////////////////////
        /// <summary>
        /// クリアモード取得
        /// </summary>
        public ControlClearMode ClearMode
        {
            get
            {
                return _clearMode;
            }
        }

        /// <summary>
        /// ターゲット・コンテナ取得
        /// </summary>
        public Control TargetContainer
        {
            // Neither property has a setter, so handlers see the values the raiser supplied and
            // cannot change them for later handlers.
            get
            {
                return _targetContainer;
            }
        }

    }

}
