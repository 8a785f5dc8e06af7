/*
 * Base class for reading query results that exposes typed, null-aware accessors over two protected
 * abstract indexers. Subclasses supply the row data, row movement, column metadata and cleanup
 * through the On* members; the public methods here only forward to them or convert values. Most
 * typed accessors check for DBNull and either return a caller-given default or null, or parse the
 * value's ToString text. The name-based overloads without a default wrap any conversion failure in
 * BaseException. Read must advance to a row before any Item accessor is used, as the indexers read
 * the current row.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.DataAccess
{
    ///=================================================================
    /// <summary>
    /// データベースからの検索結果を取得する処理の基本動作を管理するクラス
    /// </summary>
    ///=================================================================
    public abstract class AbstractDataReader : IDisposable
    {
        #region フィールド ===================================================
        #endregion

        #region プロパティ ===================================================
        ///============================================
        /// <summary>指定したインデックスポイントの列データ</summary>
        ///============================================
        [IndexerName("OnItem")]
        protected abstract System.Object this[int i] { get; }

        ///============================================
        /// <summary>指定したカラム名の列データ</summary>
        ///============================================
        [IndexerName("OnItem")]
        protected abstract System.Object this[string name] { get; }

        ///============================================
        /// <summary>カラム数</summary>
        ///============================================
        protected abstract int OnFieldCount { get; }

        ///============================================
        /// <summary>結果が０件を判断しているか</summary>
        ///============================================
        protected abstract bool OnHasRows { get; }

        /// <summary>カラム数を取得</summary>
        public int FieldCount
        {
            get
            {
                // The count comes from the subclass and is not cached here.
                return OnFieldCount;
            }
        }

        /// <summary>結果有無を判断している事を取得</summary>
        public bool HasRows
        {
            get
            {
                return OnHasRows;
            }
        }

        ///============================================
        /// <summary>指定したインデックスポイントのカラム名</summary>
        ///============================================
        protected abstract string OnGetName(int i);

        ///============================================
        /// <summary>指定したインデックスポイントの型情報</summary>
        ///============================================
        protected abstract Type OnGetFieldType(int i);
        #endregion

        #region コンストラクタ ===============================================
        #endregion

        #region メソッド =====================================================
        ///================================================================
        /// <summary>
        /// 次の行へ読み進めます。
        /// </summary>
        ///================================================================
        public bool Read()
        {
            // Returns the subclass's result, which callers use as the loop condition for stepping
            // through rows.
            return OnRead();
        }

        ///================================================================
        /// <summary>
        /// 内部接続を閉じます。
        /// </summary>
        ///================================================================
        public void Close()
        {
            OnClose();
        }

        ///================================================================
        /// <summary>
        /// オブジェクトが存在するカラムを判定
        /// </summary>
        ///================================================================
        public bool IsItemKey(string name)
        {
            // Lets callers check whether a column exists before the name-based accessors, whose
            // behaviour for an unknown name depends on the subclass indexer.
            return OnIsItemKey(name);
        }

        ///================================================================
        /// <summary>
        /// リソースに実行されるアプリケーション定義のタスクを解放、解除、リセットします
        /// </summary>
        ///================================================================
        public void Dispose()
        {
            // Close runs before OnDisposable, so a subclass can release its resources after its
            // connection is closed.
            Close();

            OnDisposable();
        }
        #endregion

        #region 継承先クラスに実装を強制するメソッドを定義 ==================
        /// <summary>
        /// Must move to the next row and return false when no rows remain.
        /// </summary>
        protected abstract bool OnRead();

        protected abstract void OnClose();

        /// <summary>
        /// Must report whether a column with this name exists; IsItemKey returns the result
        /// unchanged.
        /// </summary>
        protected abstract bool OnIsItemKey(string name);

        protected abstract void OnDisposable();
        #endregion

        #region プロパティ
        ///============================================
        /// <summary>指定したインデックスポイントのカラム名</summary>
        ///============================================
        public string GetName(int i)
        {
            return OnGetName(i);
        }

        ///============================================
        /// <summary>指定したインデックスポイントの型情報</summary>
        ///============================================
        public Type GetFieldType(int i)
        {
            return OnGetFieldType(i);
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ</summary>
        ///============================================
        public object Item(int i)
        {
            // The indexers are protected, so Item is the public way to read a raw column value,
            // including DBNull.
            return this[i];
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ</summary>
        ///============================================
        public string ItemStr(int i)
        {
            // A DBNull column gives an empty string here.
            return ItemStr(i, "");
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ変換済み文字列</summary>
        ///============================================
        public string ItemStr(int i, string nullString)
        {
            string returnStr;
            // The indexer is read twice, once for the null check and once for conversion, so a
            // subclass indexer should return the same value on repeated reads.
            if (Information.IsDBNull(this[i]) == false)
            {
                // Conversions.ToString formats with the Visual Basic conversion rules rather than
                // calling the value's ToString method.
                returnStr = Conversions.ToString(this[i]);
            }
            else
            {
                returnStr = nullString;
            }
            return returnStr;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public int ItemInt(int i, int nullValue)
        {
            int returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                // The value goes through its text form; for example, a stored 12.5 becomes "12.5",
                // and int.Parse throws FormatException instead of rounding.
                returnValue = int.Parse(this[i].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public long ItemLng(int i, int nullValue)
        {
            long returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                // The value is parsed from its ToString text; a number beyond the long range makes
                // long.Parse throw OverflowException.
                returnValue = long.Parse(this[i].ToString());
            }
            else
            {
                // The int default widens to long, so a default outside the int range cannot be
                // given here.
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public double ItemDbl(int i, int nullValue)
        {
            double returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                // double.Parse and ToString both use the current culture, so the round trip
                // matches unless the culture changes in between.
                returnValue = double.Parse(this[i].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public decimal ItemDec(int i, int nullValue)
        {
            decimal returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                // Parsing the text keeps decimal precision, for example "0.1" stays exactly 0.1.
                returnValue = decimal.Parse(this[i].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public int? ItemIntNull(int i)
        {
            int? returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                // Only DBNull becomes null; text that doesn't parse still throws from int.Parse.
                returnValue = int.Parse(this[i].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public long? ItemLngNull(int i)
        {
            long? returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                returnValue = long.Parse(this[i].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public double? ItemDblNull(int i)
        {
            double? returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                returnValue = double.Parse(this[i].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したインデックスポイントの列データ 数値変換済み</summary>
        ///============================================
        public decimal? ItemDecNull(int i)
        {
            decimal? returnValue;
            if (Information.IsDBNull(this[i]) == false)
            {
                returnValue = decimal.Parse(this[i].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }
        #endregion

        #region プロパティ
        ///============================================
        /// <summary>指定したカラム名の列データ</summary>
        ///============================================
        public object Item(string name)
        {
            // Column lookup by name is done entirely by the subclass indexer.
            return this[name];
        }

        ///============================================
        /// <summary>指定したカラム名の列データ</summary>
        ///============================================
        public string ItemStr(string name)
        {
            // A DBNull column gives an empty string here.
            return ItemStr(name, "");
        }

        ///============================================
        /// <summary>指定したカラム名の列データ</summary>
        ///============================================
        public string ItemStr(string name, string nullString)
        {
            string returnStr;
            if (Information.IsDBNull(this[name]) == false)
            {
                returnStr = Conversions.ToString(this[name]);
            }
            else
            {
                returnStr = nullString;
            }
            return returnStr;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public int ItemInt(string name)
        {
            int returnValue;
            try
            {
                // No DBNull check here: DBNull's text is empty, so int.Parse fails and the catch
                // below rethrows it.
                returnValue = int.Parse(this[name].ToString());
            }
            catch (Exception ex)
            {
                // Any failure, from DBNull, bad text or overflow, becomes a BaseException whose
                // message names the method and the column.
                throw new BaseException($"[ AbstractDataReader.ItemInt ]で指定された[ name = {name} ]の型変換に失敗しました。", false);
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public int ItemInt(string name, int nullValue)
        {
            int returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                // Unlike the overload above, failures are not wrapped here; only DBNull is turned
                // into the default.
                returnValue = int.Parse(this[name].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public long ItemLng(string name)
        {
            long returnValue;
            try
            {
                // A DBNull column fails here too and is reported through the BaseException below.
                returnValue = long.Parse(this[name].ToString());
            }
            catch (Exception ex)
            {
                throw new BaseException($"[ AbstractDataReader.ItemLng ]で指定された[ name = {name} ]の型変換に失敗しました。", false);
            }
            return returnValue;
        }


        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public long ItemLng(string name, int nullValue)
        {
            long returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                // The int default is widened to long when the column is DBNull.
                returnValue = long.Parse(this[name].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public double ItemDbl(string name)
        {
            double returnValue;
            try
            {
                // Culture-dependent text parsing, with every failure rethrown as BaseException.
                returnValue = double.Parse(this[name].ToString());
            }
            catch (Exception ex)
            {
                throw new BaseException($"[ AbstractDataReader.ItemDbl ]で指定された[ name = {name} ]の型変換に失敗しました。", false);
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public double ItemDbl(string name, int nullValue)
        {
            double returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                // The int default is widened to double when the column is DBNull.
                returnValue = double.Parse(this[name].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public decimal ItemDec(string name)
        {
            decimal returnValue;
            try
            {
                // DBNull or text that doesn't parse ends in the BaseException below.
                returnValue = decimal.Parse(this[name].ToString());
            }
            catch (Exception ex)
            {
                throw new BaseException($"[ AbstractDataReader.ItemDec ]で指定された[ name = {name} ]の型変換に失敗しました。", false);
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public decimal ItemDec(string name, decimal nullValue)
        {
            decimal returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                // This overload takes a decimal default, unlike the int-default index overload.
                returnValue = decimal.Parse(this[name].ToString());
            }
            else
            {
                returnValue = nullValue;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public int? ItemIntNull(string name)
        {
            int? returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                // Null is returned only for DBNull; other failures still throw.
                returnValue = int.Parse(this[name].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public long? ItemLngNull(string name)
        {
            long? returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                returnValue = long.Parse(this[name].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public double? ItemDblNull(string name)
        {
            double? returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                returnValue = double.Parse(this[name].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 数値変換済み</summary>
        ///============================================
        public decimal? ItemDecNull(string name)
        {
            decimal? returnValue;
            if (Information.IsDBNull(this[name]) == false)
            {
                returnValue = decimal.Parse(this[name].ToString());
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 日付変換済み</summary>
        ///============================================
        public DateTime ItemDat(string name)
        {
            // DBNull gives DateTime.MinValue, which callers can test for.
            return ItemDat(name, DateTime.MinValue);
        }

        ///============================================
        /// <summary>指定したカラム名の列データ 日付変換済み</summary>
        ///============================================
        public DateTime ItemDat(string name, DateTime nullDate)
        {
            DateTime returnDate;
            if (Information.IsDBNull(this[name]) == false)
            {
                // Conversions.ToDate accepts DateTime values and also date strings, which it
                // parses with the Visual Basic conversion rules.
                returnDate = Conversions.ToDate(this[name]);
            }
            else
            {
                returnDate = nullDate;
            }
            return returnDate;
        }
        #endregion
    }
}
