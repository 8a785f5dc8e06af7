/*
 * Holds one array-style bind variable: a name, a database type and a list of values that
 * AbstractDataBaseManager.AddBindArrayInfo builds one value at a time. The manager creates one
 * instance per new name, sets the type from the first value's type, and then appends each further
 * value for that name.
 */
using System.Data;
using System.Collections;

namespace Norroto.ElriZa.Core.DataAccess
{
    ///===============================================================
    /// <summary>
    /// バインド変数(配列)情報を管理するクラス
    /// </summary>
    ///===============================================================
    public class SqlBindArrayInfo
    {
        #region ■ メンバー
        /// <summary>バインド変数名</summary>
        private string _bindParamName;

        /// <summary>バインド変数名の値リスト</summary>
        private ArrayList _bindParamValue;

        /// <summary>バインド変数名の型</summary>
        private DbType _bindDbType;
        #endregion

        ///---------------------------------------------------------------
        /// <summary>コンストラクタ</summary>
        ///---------------------------------------------------------------
        public SqlBindArrayInfo()
        {
            // The list is created empty here, so AddBindArrayInfo can append to it right after
            // construction without a null check.
            _bindParamValue = new ArrayList();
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
        /// <summary>バインド変数の値リスト</summary>
        ///================================================================
        public ArrayList BindParamValue
        {
            get
            {
                return _bindParamValue;
            }
            // Replacing the list drops the values already collected; a null list would make later
            // appends throw.
            set
            {
                _bindParamValue = value;
            }
        }

        ///================================================================
        /// <summary>バインド変数名の型</summary>
        ///================================================================
        public DbType BindDbType
        {
            // Until set, this returns the DbType default, value 0 (AnsiString); the manager sets
            // it before adding the entry.
            get
            {
                return _bindDbType;
            }
            set
            {
                _bindDbType = value;
            }
        }
        #endregion
    }
}
