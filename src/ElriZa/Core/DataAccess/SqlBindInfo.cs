/*
 * Holds one named bind variable and its value for a single SQL statement; lists of these are
 * passed to AbstractDataBaseManager through AddBindInfo. Clone copies the name and the value
 * reference into a new object, so the two copies share any mutable value.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace Norroto.ElriZa.Core.DataAccess
{
    ///===============================================================
    /// <summary>
    /// バインド変数情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class SqlBindInfo
    {
        #region ■ メンバー
        /// <summary>バインド変数名</summary>
        private string _bindParamName;

        /// <summary>バインド変数の値</summary>
        private object _bindParamValue;
        #endregion

        ///---------------------------------------------------------------
        /// <summary>コンストラクタ</summary>
        ///---------------------------------------------------------------
        public SqlBindInfo()
        {
        }

        ///---------------------------------------------------------------
        /// <summary>コンストラクタ</summary>
        ///---------------------------------------------------------------
        /// <param name="name">バインド変数名</param>
        /// <param name="value">バインド変数名の値</param>
        public SqlBindInfo(string name, object value) : this()
        {
            // Name and value are stored as given; null is accepted for both.
            _bindParamName = name;
            _bindParamValue = value;
        }

        #region ■ プロパティ
        ///================================================================
        /// <summary>バインド変数名</summary>
        ///================================================================
        public string BindParamName
        {
            get
            {
                return _bindParamName;
            }
            set
            {
                _bindParamName = value;
            }
        }

        ///================================================================
        /// <summary>バインド変数の値</summary>
        ///================================================================
        public object BindParamValue
        {
            get
            {
                return _bindParamValue;
            }
            set
            {
                _bindParamValue = value;
            }
        }
        #endregion

        /// ===============================================================
        /// <summary>複製を作成</summary>
        /// ===============================================================
        public SqlBindInfo Clone()
        {
            // The parameterless constructor is used, and both properties are copied through their
            // setters.
            SqlBindInfo returnVal = new SqlBindInfo();
            returnVal.BindParamName = BindParamName;
            // Only the reference is copied: a mutable value such as a byte array is shared by the
            // original and the clone, so changing it in one changes it in the other.
            returnVal.BindParamValue = BindParamValue;
            return returnVal;
        }
    }
}
