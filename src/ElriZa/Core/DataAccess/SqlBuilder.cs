/*
 * Builds SQL text in two styles: literal SQL with values written into the text, where strings are
 * quoted by Ssv, and bind-parameter SQL, where each placeholder's name and value are recorded and
 * read back through SqlBindInfoList. General statement text collects in _sql line by line, while
 * INSERT column names and values grow in two parallel buffers that ToSqlInsert joins. An "easy
 * register" layer uses EasyRegisterMode to decide whether each field call feeds the INSERT
 * buffers, the SET list of an UPDATE, or nothing. ToSqlEsRg then wraps the result in the matching
 * INSERT, UPDATE or DELETE header. In array modes, SQL text is written only while
 * EasyRegisterFirst is true, and every value is passed to the database manager given to the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.DataAccess
{
    /// <summary>
    /// Keeps mutable per-statement state, so one instance builds one statement at a time. Clear
    /// resets the buffers, bind list, EasyRegisterTable and EasyRegisterFirst, but keeps
    /// EasyRegisterMode, EasyBindDatabase and InsertTableName.
    /// </summary>
    public class SqlBuilder
    {
        // 【定数】
        // 簡易登録モード
        public enum EasyRegisterModeList : int
        {
            /// <summary>
            /// The three non-array modes build one statement with bound values. The Array modes
            /// write the SQL text once and hand each row's values to the database manager through
            /// AddBindArrayInfo.
            /// </summary>
            BindInsert = 0,
            BindUpdate = 1,
            BindDelete = 2,
            BindArrayInsert = 3,
            BindArrayUpdate = 4,
            BindArrayDelete = 5,
        }
        // 簡易登録データベース
        public enum EasyBindDatabaseList : int
        {
            /// <summary>
            /// Only MDB changes the output: ToSqlEsRg then writes "Delete * From". Every other
            /// value gives "Delete From".
            /// </summary>
            Oralce = 0,
            SQLServer = 1,
            SQLServerCE = 2,
            MDB = 3,
            Other = 4,
        }

        /// <summary>
        /// This constructor leaves _myDatabase null, and the array-mode branches call
        /// AddBindArrayInfo on it, so array modes need the other constructor.
        /// </summary>
        public SqlBuilder() {}
        public SqlBuilder(AbstractDataBaseManager dbm)
        {
            _myDatabase = dbm;
        }

        // 実行対象のSQL
        private StringBuilder _sql = new StringBuilder();
        /// <summary>
        /// _sqlInsFld and _sqlInsVal are filled together by AddInsSqlLine, so the Nth column name
        /// always lines up with the Nth value.
        /// </summary>
        private StringBuilder _sqlInsFld = new StringBuilder();
        private StringBuilder _sqlInsVal = new StringBuilder();
        /// <summary>
        /// Clear does not reset this field, so a table name set by ToSqlInsert(string) or ToSqlEsRg
        /// carries over to the next statement.
        /// </summary>
        private string _insertTableName = null;
        public string InsertTableName
        {
            get { return _insertTableName; }
            set { _insertTableName = value; }
        }

        //<COMMENT ID="" DATE="2008/03/13">
        // CommandBuilderでの結果取得用
        private Dictionary<string, SqlBindInfo> _bindInfoList = new Dictionary<string, SqlBindInfo>();
        /// <summary>
        /// Dictionary keys are full bind names including the leading mark, such as ":P_NAME". Each
        /// SqlBindInfo stores the name without its first character. The getter builds a new list of
        /// Clone() results on every call.
        /// </summary>
        public List<SqlBindInfo> SqlBindInfoList
        {
            get
            {
                List<SqlBindInfo> bindList = new List<SqlBindInfo>();

                foreach (SqlBindInfo bindInfo in _bindInfoList.Values)
                {
                    bindList.Add(bindInfo.Clone());
                }
                return bindList;
            }
        }
        //</COMMENT>

        //<COMMENT ID="" DATE="2008/02/27">
        // 簡易登録用項目
        private EasyRegisterModeList _easyRegisterMode = EasyRegisterModeList.BindInsert;
        /// <summary>
        /// Every AddSqlEsRg* method and ToSqlEsRg read this value, so set it before adding fields.
        /// Changing it partway through sends earlier and later fields to different buffers.
        /// </summary>
        public EasyRegisterModeList EasyRegisterMode
        {
            get { return _easyRegisterMode; }
            set { _easyRegisterMode = value; }
        }

        /// <summary>
        /// Used as the table name in the header that ToSqlEsRg writes. It is empty by default and
        /// after Clear.
        /// </summary>
        private string _easyRegisterTable = "";
        public string EasyRegisterTable
        {
            get { return _easyRegisterTable; }
            set { _easyRegisterTable = value; }
        }

        /// <summary>
        /// While true, array-mode calls also write column or SET text. When false, they only pass
        /// values to the database manager. Nothing in this class sets it to false; only the setter
        /// does, and Clear restores true.
        /// </summary>
        private bool _easyRegisterFirst = true;
        public bool EasyRegisterFirst
        {
            get { return _easyRegisterFirst; }
            set { _easyRegisterFirst = value; }
        }

        private AbstractDataBaseManager _myDatabase = null;
        private EasyBindDatabaseList _easyBindDatabase = EasyBindDatabaseList.Oralce;
        //</COMMENT>

        public EasyBindDatabaseList EasyBindDatabase
        {
            get { return _easyBindDatabase; }
            set { _easyBindDatabase = value; }
        }

        // 作成中のSQLのクリア
        public void Clear()
        {
            // Each builder and the dictionary are replaced with new instances, so all text and
            // recorded bind values from the previous statement are dropped.
            _sql = new StringBuilder();
            _sqlInsFld = new StringBuilder();
            _sqlInsVal = new StringBuilder();
            _bindInfoList = new Dictionary<string, SqlBindInfo>();
            _easyRegisterTable = "";
            _easyRegisterFirst = true;
        }
        // 作成されたSQLの取得
        public string ToSql()
        {
            // Returns only the body collected in _sql, without the Update or Delete header that
            // ToSqlEsRg adds.
            return _sql.ToString();
        }
        // 簡易SQLからInsert文の作成
        public string ToSqlInsert()
        {
            // Example: with table T after AddInsSqlLine("A","1") and AddInsSqlLine("B","'x'"), the
            // result is "INSERT INTO T (\r\n  A\r\n ,B\r\n ) VALUES (\r\n  1\r\n ,'x'\r\n)". With
            // no fields added, the column and value lists are empty.
            StringBuilder ins = new StringBuilder();

            ins.Append("INSERT INTO ").Append(_insertTableName).Append(" (").Append("\r\n");
            ins.Append(_sqlInsFld.ToString());
            ins.Append(" ) VALUES (").Append("\r\n");
            ins.Append(_sqlInsVal.ToString());
            ins.Append(")");

            return ins.ToString();
        }
        public string ToSqlInsert(string insTName)
        {
            // Stores the name in _insertTableName, so later calls to the parameterless overload
            // reuse it.
            _insertTableName = insTName;
            return this.ToSqlInsert();
        }

        public void AddSqlLine(string sql)
        {
            // Every line added this way ends with CRLF, which later lines and the headers in
            // ToSqlEsRg depend on.
            _sql.Append(sql).Append("\r\n");
        }
        /// <summary>
        /// Prepends rather than appends. For example, with _sql "WHERE X=1\r\n", AddSqlInst("SELECT
        /// *") gives "SELECT *\r\nWHERE X=1\r\n". A null argument is ignored.
        /// </summary>
        public void AddSqlInst(string sql)
        {
            if (sql != null)
            {
                StringBuilder sqlAdd = new StringBuilder();

                sqlAdd.Append(sql);
                // The length test comes first so that Substring is never called on a string of 0
                // or 1 characters. Such strings always get CRLF added, so an empty string produces
                // a blank line.
                if (sql.Length <= 1 || sql.Substring(sql.Length - 2) != "\r\n")
                {
                    sqlAdd.Append("\r\n");
                }

                // The combined text becomes a new _sql builder. Later AddSqlLine calls append
                // after the old content.
                _sql = sqlAdd.Append(_sql.ToString());
            }
        }

        public string Ssv(string value)
        {
            // Doubles every single quote and wraps the value in quotes, so O'Neil becomes
            // 'O''Neil'. The arguments 1 and -1 mean start at the first character and replace all
            // occurrences, with a case-sensitive binary comparison.
            return "'" + Strings.Replace(value, "'", "''", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "'";
        }
        public void AddSqlLine(string sql, string param)
        {
            AddSqlLine(sql, param, "");
        }
        public void AddSqlLine(string lsql, string param, string rsql)
        {
            // The string overloads quote the value through Ssv. The numeric overloads below write
            // param.ToString() unquoted, which uses the current culture's number format.
            _sql.Append(lsql).Append(this.Ssv(param)).Append(rsql).Append("\r\n");
        }
        public void AddSqlLine(string sql, int param)
        {
            AddSqlLine(sql, param, "");
        }
        public void AddSqlLine(string lsql, int param, string rsql)
        {
            _sql.Append(lsql).Append(param.ToString()).Append(rsql).Append("\r\n");
        }
        public void AddSqlLine(string sql, long param)
        {
            AddSqlLine(sql, param, "");
        }
        public void AddSqlLine(string lsql, long param, string rsql)
        {
            _sql.Append(lsql).Append(param.ToString()).Append(rsql).Append("\r\n");
        }
        public void AddSqlLine(string sql, double param)
        {
            AddSqlLine(sql, param, "");
        }
        public void AddSqlLine(string lsql, double param, string rsql)
        {
            _sql.Append(lsql).Append(param.ToString()).Append(rsql).Append("\r\n");
        }
        public void AddSqlLine(string sql, decimal param)
        {
            AddSqlLine(sql, param, "");
        }
        public void AddSqlLine(string lsql, decimal param, string rsql)
        {
            _sql.Append(lsql).Append(param.ToString()).Append(rsql).Append("\r\n");
        }
        public void AddSqlLine(string sql, string param, bool nullEsc)
        {
            AddSqlLine(sql, param, "", nullEsc);
        }
        public void AddSqlLine(string lsql, string param, string rsql, bool nullEsc)
        {
            // With nullEsc true, the whole line, including lsql and rsql, is skipped when param is
            // null or "". With nullEsc false, the line is always added.
            if (nullEsc == false || string.IsNullOrEmpty(param) == false)
            {
                this.AddSqlLine(lsql, param, rsql);
            }
        }
        public void AddInsSqlLine(string field, string param)
        {
            // The first entry is indented by two spaces and later ones start with " ,", so commas
            // lead each line in both lists.
            if (_sqlInsFld.Length == 0)
            {
                _sqlInsFld.Append("  ");
                _sqlInsVal.Append("  ");
            }
            else
            {
                _sqlInsFld.Append(" ,");
                _sqlInsVal.Append(" ,");
            }
            _sqlInsFld.Append(field).Append("\r\n");
            _sqlInsVal.Append(param).Append("\r\n");
        }
        public void AddInsSqlParam(string sql, string param)
        {
            // String values are quoted through Ssv. The numeric overloads below insert ToString()
            // text unquoted.
            this.AddInsSqlLine(sql, this.Ssv(param));
        }
        public void AddInsSqlParam(string sql, int param)
        {
            this.AddInsSqlLine(sql, param.ToString());
        }
        public void AddInsSqlParam(string sql, long param)
        {
            this.AddInsSqlLine(sql, param.ToString());
        }
        public void AddInsSqlParam(string sql, double param)
        {
            this.AddInsSqlLine(sql, param.ToString());
        }
        public void AddInsSqlParam(string sql, decimal param)
        {
            this.AddInsSqlLine(sql, param.ToString());
        }
        public void AddInsSqlParam(string sql, string param, bool nullEsc)
        {
            // With nullEsc true, nothing is added for a null or empty value, so the column is left
            // out of the INSERT entirely.
            if (nullEsc == false || string.IsNullOrEmpty(param) == false)
            {
                this.AddInsSqlParam(sql, param);
            }
        }

        //<COMMENT ID="" DATE="2008/03/13">
        // Bind対応版追加
        public void AddSqlBind(string sql, string bindName, object bindValue)
        {
            this.AddSqlBind(sql, bindName, "", bindValue);
        }
        public void AddSqlBind(string lsql, string bindName, string rsql, object bindValue)
        {
            // A list value becomes numbered placeholders. For example, bindName ":ID" with
            // [5,7,9], lsql "WHERE ID IN (" and rsql ")" writes "WHERE ID IN (:ID1, :ID2, :ID3)"
            // and records ID1=5, ID2=7 and ID3=9. A string is not an IList, so it takes the scalar
            // branch. An empty list writes "()".
            if(bindValue is IList)
            {
                IList bindValueList = (IList)bindValue;
                StringBuilder bindValueSql = new StringBuilder();

                int bindValueListCnt = bindValueList.Count;
                for(int bindValueListIdx=1; bindValueListIdx<=bindValueListCnt;bindValueListIdx++)
                {
                    // リストが無いもののみ追加できるようにする
                    if(this._bindInfoList.ContainsKey(bindName + bindValueListIdx.ToString()) == false)
                    {
                        SqlBindInfo bindInfo = new SqlBindInfo();
                        // Substring(1) drops the bind mark, so bindName must be at least one
                        // character long. An empty name throws.
                        bindInfo.BindParamName = bindName.Substring(1) + bindValueListIdx.ToString();
                        bindInfo.BindParamValue = bindValueList[bindValueListIdx - 1];
                        this._bindInfoList.Add(bindName + bindValueListIdx.ToString(), bindInfo);
                    }

                    // 作成中のSQLに追加
                    bindValueSql.Append(bindName + bindValueListIdx.ToString());
                    // Adds the separator only between items, never after the last one.
                    if(bindValueListIdx < bindValueList.Count)
                    {
                        bindValueSql.Append(", ");
                    }
                }
                this._sql.Append(lsql).Append(bindValueSql.ToString()).Append(rsql).Append("\r\n");
            }
            else
            {
                // リストが無いもののみ追加できるようにする
                if(this._bindInfoList.ContainsKey(bindName) == false)
                {
                    SqlBindInfo bindInfo = new SqlBindInfo();
                    bindInfo.BindParamName = bindName.Substring(1);
                    bindInfo.BindParamValue = bindValue;
                    this._bindInfoList.Add(bindName, bindInfo);
                }
                this._sql.Append(lsql).Append(bindName).Append(rsql).Append("\r\n");
            }
        }
        /// <summary>
        /// Forwards to the five-argument string overload, which applies the null-or-empty skip
        /// rule.
        /// </summary>
        public void AddSqlBind(string sql, string bindName, string bindValue, bool nullEsc)
        {
            this.AddSqlBind(sql, bindName, "", bindValue, nullEsc);
        }
        /// <summary>
        /// With nullEsc false, a null value is passed on as a null object. It is recorded as a bind
        /// value of null and the placeholder is still written.
        /// </summary>
        public void AddSqlBind(string sql, string bindName, int? bindValue, bool nullEsc)
        {
            if(nullEsc == false || bindValue.HasValue == true)
            {
                this.AddSqlBind(sql, bindName, (object)bindValue);
            }
        }
        public void AddSqlBind(string sql, string bindName, long? bindValue, bool nullEsc)
        {
            if(nullEsc == false || bindValue.HasValue == true)
            {
                this.AddSqlBind(sql, bindName, (object)bindValue);
            }
        }
        public void AddSqlBind(string sql, string bindName, double? bindValue, bool nullEsc)
        {
            if(nullEsc == false || bindValue.HasValue == true)
            {
                this.AddSqlBind(sql, bindName, (object)bindValue);
            }
        }
        public void AddSqlBind(string sql, string bindName, decimal? bindValue, bool nullEsc)
        {
            if(nullEsc == false || bindValue.HasValue == true)
            {
                this.AddSqlBind(sql, bindName, (object)bindValue);
            }
        }
        public void AddSqlBind(string lsql, string bindName, string rsql, string bindValue, bool nullEsc)
        {
            // With nullEsc true, a null or "" value skips both the SQL text and the bind record.
            if (nullEsc == false || (bindValue != null && bindValue.ToString() != ""))
            {
                this.AddSqlBind(lsql, bindName, rsql, (object)bindValue);
            }
        }
        /// <summary>
        /// Records the bind value and adds the field to the column list with the placeholder name,
        /// not the value, in the VALUES list.
        /// </summary>
        public void AddInsSqlBind(string field, string bindName, object bindValue)
        {
            // リストが無いもののみ追加できるようにする
            if(this._bindInfoList.ContainsKey(bindName) == false)
            {
                SqlBindInfo bindInfo = new SqlBindInfo();
                bindInfo.BindParamName = bindName.Substring(1);
                bindInfo.BindParamValue = bindValue;
                this._bindInfoList.Add(bindName, bindInfo);
            }
            this.AddInsSqlLine(field, bindName);
        }
        /// <summary>
        /// With nullEsc true, the column is left out when the value is null or its ToString() is
        /// empty.
        /// </summary>
        public void AddInsSqlBind(string field, string bindName, object bindValue, bool nullEsc)
        {
            if (nullEsc == false || (bindValue != null && bindValue.ToString() != ""))
            {
                this.AddInsSqlBind(field, bindName, bindValue);
            }
        }

        // 簡易SQL対応
        public void AddSqlEsRgFBind(string field, object value)
        {
            // Derives the placeholder from the field name, so "NAME" becomes ":P_NAME". The Ex
            // variants take the mark instead; for example, "@" gives "@P_NAME".
            this.AddSqlEsRgFBind(field, ":P_" + field, value);
        }
        public void AddSqlEsRgFBind(string field, Type valType, object value)
        {
            this.AddSqlEsRgFBind(field, ":P_" + field, value, valType);
        }
        public void AddSqlEsRgFBindEx(string field, object value, string bindMark)
        {
            this.AddSqlEsRgFBind(field, bindMark + "P_" + field, value);
        }
        public void AddSqlEsRgFBindEx(string field, Type valType, object value, string bindMark)
        {
            this.AddSqlEsRgFBind(field, bindMark + "P_" + field, value, valType);
        }
        public void AddSqlEsRgFBind(string field, string bind, object value)
        {
            // In BindInsert mode, nullEsc is passed as false, so null values are still bound
            // rather than leaving the column out.
            switch (_easyRegisterMode)
            {
                case EasyRegisterModeList.BindInsert:
                    this.AddInsSqlBind(field, bind, value, false); 
                    break;
                case EasyRegisterModeList.BindUpdate:
                    // An empty _sql marks the first SET item. For example, NAME then AGE gives "
                    // NAME = :P_NAME" followed by "      ,AGE = :P_AGE". Because WHERE text from
                    // AddSqlEsRgBinds or AddSqlEsRgLines goes into the same buffer, add SET fields
                    // first.
                    if (_sql.Length == 0)
                    {
                        this.AddSqlBind("       " + field + " = ", bind, value);
                    }
                    else
                    {
                        this.AddSqlBind("      ," + field + " = ", bind, value);
                    }
                    break;
                // Field values are ignored for deletes. Conditions come only from AddSqlEsRgBinds
                // and AddSqlEsRgLines.
                case EasyRegisterModeList.BindDelete:
                    // 削除は何もしない。
                    break;
                // Columns and placeholders are written only for the first row, but every call
                // passes its value to the manager under the name without its mark. BindArrayDelete
                // has no case here and reaches default, so nothing is added.
                case EasyRegisterModeList.BindArrayInsert:
                    if (this._easyRegisterFirst == true)
                    {
                        this.AddInsSqlLine(field, bind);
                    }
                    this._myDatabase.AddBindArrayInfo(bind.Substring(1), value);
                    break;
                case EasyRegisterModeList.BindArrayUpdate:
                    if (this._easyRegisterFirst == true)
                    {
                        if (_sql.Length == 0)
                        {
                            this.AddSqlLine("       " + field + " = " + bind);
                        }
                        else
                        {
                            this.AddSqlLine("      ," + field + " = " + bind);
                        }
                    }
                    this._myDatabase.AddBindArrayInfo(bind.Substring(1), value);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Follows the same branches as the overload without a type, but also passes valType to
        /// AddBindArrayInfo in the array modes.
        /// </summary>
        public void AddSqlEsRgFBind(string field, string bind, object value, System.Type valType)
        {
            switch (_easyRegisterMode)
            {
                case EasyRegisterModeList.BindInsert:
                    this.AddInsSqlBind(field, bind, value, false);
                    break;
                case EasyRegisterModeList.BindUpdate:
                    if (_sql.Length == 0)
                    {
                        this.AddSqlBind("       " + field + " = ", bind, value);
                    }
                    else
                    {
                        this.AddSqlBind("      ," + field + " = ", bind, value);
                    }
                    break;
                case EasyRegisterModeList.BindDelete:
                    // 削除は何もしない。
                    break;
                case EasyRegisterModeList.BindArrayInsert:
                    if (this._easyRegisterFirst == true)
                    {
                        this.AddInsSqlLine(field, bind);
                    }
                    this._myDatabase.AddBindArrayInfo(bind.Substring(1), value, valType);
                    break;
                case EasyRegisterModeList.BindArrayUpdate:
                    if (this._easyRegisterFirst == true)
                    {
                        if (_sql.Length == 0)
                        {
                            this.AddSqlLine("       " + field + " = " + bind);
                        }
                        else
                        {
                            this.AddSqlLine("      ," + field + " = " + bind);
                        }
                    }
                    this._myDatabase.AddBindArrayInfo(bind.Substring(1), value, valType);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the value directly into the SQL text, quoting it with Ssv only when isSsv is
        /// true. The array modes pass nothing to the database manager, so the first row's literal
        /// is the only value in the statement.
        /// </summary>
        public void AddSqlEsRgFPram(string field, string value, bool isSsv)
        {
            if (isSsv == true)
            {
                value = this.Ssv(value);
            }
            switch (_easyRegisterMode)
            {
                case EasyRegisterModeList.BindInsert:
                    this.AddInsSqlLine(field, value); 
                    break;
                case EasyRegisterModeList.BindUpdate:
                    if (_sql.Length == 0)
                    {
                        this.AddSqlLine("       " + field + " = " + value);
                    }
                    else
                    {
                        this.AddSqlLine("      ," + field + " = " + value);
                    }
                    break;
                case EasyRegisterModeList.BindDelete:
                    // 削除は何もしない。
                    break;
                case EasyRegisterModeList.BindArrayInsert:
                    if (this._easyRegisterFirst == true)
                    {
                        this.AddInsSqlLine(field,value);
                    }
                    break;
                case EasyRegisterModeList.BindArrayUpdate:
                    if (this._easyRegisterFirst == true)
                    {
                        if (_sql.Length == 0)
                        {
                            this.AddSqlLine("       " + field + " = " + value);
                        }
                        else
                        {
                            this.AddSqlLine("      ," + field + " = " + value);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// A null value becomes the unquoted keyword NULL. A non-null string is written without
        /// quotes, so the caller must supply any quoting.
        /// </summary>
        public void AddSqlEsRgFPram(string field, string value)
        {
            if (value == null)
            {
                this.AddSqlEsRgFPram(field, "NULL", false);
            }
            else
            {
                this.AddSqlEsRgFPram(field, value, false);
            }
        }
        public void AddSqlEsRgFPram(string field, int value)
        {
            this.AddSqlEsRgFPram(field, value.ToString(), false);
        }
        public void AddSqlEsRgFPram(string field, long value)
        {
            this.AddSqlEsRgFPram(field, value.ToString(), false);
        }
        public void AddSqlEsRgFPram(string field, double value)
        {
            this.AddSqlEsRgFPram(field, value.ToString(), false);
        }
        public void AddSqlEsRgFPram(string field, decimal value)
        {
            this.AddSqlEsRgFPram(field, value.ToString(), false);
        }
        /// <summary>
        /// A null value becomes the NULL keyword. Otherwise the number's ToString() text is written
        /// unquoted.
        /// </summary>
        public void AddSqlEsRgFPram(string field, int? value)
        {
            if (value.HasValue == false)
            {
                this.AddSqlEsRgFPram(field, "NULL", false);
            }
            else
            {
                this.AddSqlEsRgFPram(field, value.ToString(), false);
            }
        }
        public void AddSqlEsRgFPram(string field, long? value)
        {
            if (value.HasValue == false)
            {
                this.AddSqlEsRgFPram(field, "NULL", false);
            }
            else
            {
                this.AddSqlEsRgFPram(field, value.ToString(), false);
            }
        }
        public void AddSqlEsRgFPram(string field, double? value)
        {
            if (value.HasValue == false)
            {
                this.AddSqlEsRgFPram(field, "NULL", false);
            }
            else
            {
                this.AddSqlEsRgFPram(field, value.ToString(), false);
            }
        }
        public void AddSqlEsRgFPram(string field, decimal? value)
        {
            if (value.HasValue == false)
            {
                this.AddSqlEsRgFPram(field, "NULL", false);
            }
            else
            {
                this.AddSqlEsRgFPram(field, value.ToString(), false);
            }
        }
        public void AddSqlEsRgBinds(string sql, string bind, object value)
        {
            this.AddSqlEsRgBinds(sql, bind, "", value);
        }
        /// <summary>
        /// Adds condition text, such as a WHERE term, only in update and delete modes; insert modes
        /// ignore it. In array modes, the text is written only on the first row, while the value is
        /// passed to the manager on every call.
        /// </summary>
        public void AddSqlEsRgBinds(string lsql, string bind, string rsql, object value)
        {
            if (_easyRegisterMode == EasyRegisterModeList.BindUpdate || _easyRegisterMode == EasyRegisterModeList.BindDelete)
            {
                this.AddSqlBind(lsql, bind, rsql, value);
            }
            else if (_easyRegisterMode == EasyRegisterModeList.BindArrayUpdate || _easyRegisterMode == EasyRegisterModeList.BindArrayDelete)
            {
                if (this._easyRegisterFirst == true)
                {
                    this.AddSqlLine(lsql + bind + rsql);
                }
                this._myDatabase.AddBindArrayInfo(bind.Substring(1), value);
            }
        }

        public void AddSqlEsRgLines(string sql)
        {
            // Raw lines such as "WHERE" are kept only in update and delete modes, including their
            // array forms. Insert modes drop them.
            if (_easyRegisterMode == EasyRegisterModeList.BindUpdate || _easyRegisterMode == EasyRegisterModeList.BindDelete ||
                _easyRegisterMode == EasyRegisterModeList.BindArrayUpdate || _easyRegisterMode == EasyRegisterModeList.BindArrayDelete)
            {
                this.AddSqlLine(sql);
            }
        }
        /// <summary>
        /// Example: with table EMP in BindUpdate mode, calling AddSqlEsRgFBind("NAME", x), then
        /// AddSqlEsRgLines("WHERE"), then AddSqlEsRgBinds("   ID = ", ":P_ID", 3) gives "Update EMP
        /// Set\r\n       NAME = :P_NAME\r\nWHERE\r\n   ID = :P_ID\r\n".
        /// </summary>
        public string ToSqlEsRg()
        {
            StringBuilder sql = new StringBuilder();
            string result;

            switch (_easyRegisterMode)
            {
                case EasyRegisterModeList.BindInsert:
                case EasyRegisterModeList.BindArrayInsert:
                    // Copies the table into InsertTableName, which stays set after this call and
                    // after Clear.
                    this.InsertTableName = EasyRegisterTable;
                    result = this.ToSqlInsert();
                    break;
                case EasyRegisterModeList.BindUpdate:
                case EasyRegisterModeList.BindArrayUpdate:
                    sql.Append("Update " + EasyRegisterTable + " Set").Append("\r\n");
                    sql.Append(this.ToSql());
                    result = sql.ToString();
                    break;
                case EasyRegisterModeList.BindDelete:
                case EasyRegisterModeList.BindArrayDelete:
                    // The MDB form includes "*" after Delete. Both forms append the collected
                    // conditions from _sql.
                    if (this.EasyBindDatabase == EasyBindDatabaseList.MDB)
                    {
                        sql.Append("Delete * From " + EasyRegisterTable).Append("\r\n");
                    }
                    else
                    {
                        sql.Append("Delete From " + EasyRegisterTable).Append("\r\n");
                    }
                    sql.Append(this.ToSql());
                    result = sql.ToString();
                    break;
                default:
                    // Reached only for a mode value outside the defined members, and gives an
                    // empty statement.
                    result = "";
                    break;
            }
            return result;
        }
        /// <summary>
        /// The three non-array modes give BindMode. Every other value, including the array modes,
        /// gives ArrayBindMode.
        /// </summary>
        public DbExecuteMode EsRgDbExecuteMode()
        {
            DbExecuteMode retExeMode;
            if (this.EasyRegisterMode == EasyRegisterModeList.BindInsert ||
                this.EasyRegisterMode == EasyRegisterModeList.BindUpdate ||
                this.EasyRegisterMode == EasyRegisterModeList.BindDelete)
            {
                retExeMode = DbExecuteMode.BindMode;
            }
            else
            {
                retExeMode = DbExecuteMode.ArrayBindMode;
            }
            return retExeMode;
        }
        //</COMMENT>
    }
}
