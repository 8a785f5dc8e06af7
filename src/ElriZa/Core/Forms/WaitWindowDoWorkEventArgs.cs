using System;

namespace Norroto.ElriZa.Core.Forms
{

    /// <summary>
    /// WaitWindowDoWorkEventHandlerによって処理が行われるときに
    /// 発生するイベントのデータを格納するためのコンストラクタ
    /// </summary>
    /// <remarks></remarks>
    public class WaitWindowDoWorkEventArgs : EventArgs
    {
        /// <summary>
        /// WaitWindowDoWorkEventArgsクラスのインスタンスを初期化します
        /// </summary>
        public WaitWindowDoWorkEventArgs()
        {
        }
    }
}
