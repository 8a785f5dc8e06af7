/*
 * Holds the settings for binding one control property to a data member. These are the binding
 * kind, whether data flows in, out or both, the control, the property and member names, and an
 * optional WinForms Binding. It is a plain holder with no logic of its own. The constructor fills
 * in DotNetBind, Both, a null control and binding, and empty names, so a new instance names no
 * control until one is assigned.
 */
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// 処理対象プロパティのバインド情報
    /// </summary>
    public class BindControlInfo
    {
        /// <summary>
        /// バインドの種類
        /// </summary>
        public enum BindTypeList
        {
            /// <summary>.NET標準のクラス</summary>
            DotNetBind,
            /// <summary>InputBaseなどで独自に定義されている專用のクラス</summary>
            ClassBind
        }
        private BindTypeList _bindType;

        /// <summary>
        /// 動作種別
        /// </summary>
        public enum BindActionList
        {
            /// <summary>両方で実行</summary>
            Both,
            /// <summary>データ取り込み専用</summary>
            EntityReadOnly,
            /// <summary>データ転記専用</summary>
            EntityWriteOnly
        }
        private BindActionList _bindAction;

        /// <summary>
        /// バインドするコントロール
        /// </summary>
        private Control _bindControl;

        /// <summary>
        /// プロパティ情報
        /// </summary>
        private string _propertyName;

        /// <summary>
        /// メンバー情報
        /// </summary>
        private string _memberName;

        /// <summary>
        /// .NET標準のバインド情報
        /// </summary>
        private Binding _sysBinding;

        /// <summary>
        /// Names start as empty strings rather than null, so reading PropertyName or MemberName on
        /// a fresh instance never yields null unless a caller assigns it.
        /// </summary>
        public BindControlInfo() 
        {
            _bindType = BindTypeList.DotNetBind;
            _bindAction = BindActionList.Both;
            _bindControl = null;
            _propertyName = "";
            _memberName = "";
            _sysBinding = null;
        }

        public BindTypeList BindType 
        {
            get { return _bindType; }
            set { _bindType = value; }
        }

        public BindActionList BindAction
        {
            get { return _bindAction; }
            set { _bindAction = value; }
        }

        public Control BindControl
        {
            get { return _bindControl; }
            set { _bindControl = value; }
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }

        /// <summary>
        /// Only stored here: this class never creates the Binding or adds it to any control's
        /// DataBindings.
        /// </summary>
        public Binding SysBinding
        {
            get { return _sysBinding; }
            set { _sysBinding = value; }
        }
    }
}
