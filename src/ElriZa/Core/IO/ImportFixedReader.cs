/*
 * Reads a fixed-length text file in Shift_JIS, one line per record, and splits each line into
 * fields by byte position using the MaxLength of each configured field. For each line Open creates
 * an import entity and an edit entity, runs the base InitRecord on them, and raises
 * FiexdDataReading so a handler can mark the row as skipped. It then checks the line's byte length
 * against the summed field lengths through SetRecordReadStatus. Rows that are neither skipped nor
 * in error are split, trimmed and written to both entities, then passed to OnReadDataEvents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;

using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.IO
{
    /// <summary>
    /// 固定長インポートオブジェクトのクラスです。
    /// </summary>
    public class ImportFixedReader<readEntity> : ImportDataReader<readEntity>
        where readEntity : ImportDataFixedEntityBase
    {
        // ***************************************************************)
        // 定義部
        // ***************************************************************)
        // 汎用イベント引数の定義
        public delegate void FiexdDataReadingEventHandler(object sender, FixedDataReadingEventArgs e);
        /// <summary>
        /// Backing delegate of FiexdDataReading; null while no handler is attached.
        /// </summary>
        private FiexdDataReadingEventHandler FiexdDataReadingEvent;

        // ***************************************************************)
        // イベント部
        // ***************************************************************)
        // 固定長データを1行読み取った時発生するイベント
        public event FiexdDataReadingEventHandler FiexdDataReading
        {
            // Lock-free add: CompareExchange installs the combined delegate only if the field is
            // unchanged since it was read, otherwise the loop retries with the newer value.
            add
            {
                FiexdDataReadingEventHandler FiexdDataReadingEventHandler_Current = FiexdDataReadingEvent;
                FiexdDataReadingEventHandler FiexdDataReadingEventHandler_Temp;
                do
                {
                    FiexdDataReadingEventHandler_Temp = FiexdDataReadingEventHandler_Current;
                    FiexdDataReadingEventHandler newValue = (FiexdDataReadingEventHandler)System.Delegate.Combine(FiexdDataReadingEventHandler_Temp, value);
                    FiexdDataReadingEventHandler_Current = System.Threading.Interlocked.CompareExchange(ref FiexdDataReadingEvent, newValue, FiexdDataReadingEventHandler_Temp);
                } while (FiexdDataReadingEventHandler_Current != FiexdDataReadingEventHandler_Temp);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                FiexdDataReadingEventHandler FiexdDataReadingEventHandler_Current = FiexdDataReadingEvent;
                FiexdDataReadingEventHandler FiexdDataReadingEventHandler_Temp;
                do
                {
                    FiexdDataReadingEventHandler_Temp = FiexdDataReadingEventHandler_Current;
                    FiexdDataReadingEventHandler newValue = (FiexdDataReadingEventHandler)System.Delegate.Remove(FiexdDataReadingEventHandler_Temp, value);
                    FiexdDataReadingEventHandler_Current = System.Threading.Interlocked.CompareExchange(ref FiexdDataReadingEvent, newValue, FiexdDataReadingEventHandler_Temp);
                } while (FiexdDataReadingEventHandler_Current != FiexdDataReadingEventHandler_Temp);
            }
        }

        // ***************************************************************)
        // コンストラクト部
        // ***************************************************************)
        // -------------------------------------------------------
        // メソッド：ImportFixedReader
        // -------------------------------------------------------
        public ImportFixedReader(Forms.ImportDataSetting setting)
            : base(setting)
        {
        }

        // -------------------------------------------------------
        // オーバーライド：InitRecord
        // -------------------------------------------------------
        protected internal override void InitRecord(readEntity entityImp, readEntity entityEdit)
        {
        }

        /// <summary>
        /// Calls to InitRecord on this reader reach the empty override above; this method calls the
        /// base implementation directly, and Open uses it on each new entity pair before the read
        /// event is raised.
        /// </summary>
        protected internal void PreInitRecord(readEntity entityImp, readEntity entityEdit)
        {
            base.InitRecord(entityImp, entityEdit);
        }

        // -------------------------------------------------------
        // メソッド：Openイベント
        // -------------------------------------------------------
        public void Open(string fpath)
        {
            // 初期設定をする
            InitRead();

            // Lines are decoded as Shift_JIS; the using block closes the file after the last line
            // or when an exception leaves the loop.
            using (StreamReader rd = new StreamReader(fpath, Encoding.GetEncoding("shift_jis")))
            {
                List<System.Reflection.PropertyInfo> props = GetEntityPropertyInfoIndex();

                // readRowNo counts every physical line, including skipped and error lines, so it
                // matches the line number in the file.
                int readRowNo = 0;
                int lenSetRecord = 0;

                // 1レコードの長さを計算する
                foreach (ImportDataField fiedEntity in FieldSettingCtrl.Fields)
                {
                    // The expected record length in bytes is the sum of all field lengths, fillers
                    // included; fields of 10, 5 and 8 bytes give 23.
                    lenSetRecord = lenSetRecord + fiedEntity.MaxLength;
                }

                // 1行ずつ読み取る
                while (rd.Peek() != -1)
                {
                    // 読込みデータ
                    string readLine = rd.ReadLine();

                    // 取込み可能件数/インクリメント
                    readRowNo++;

                    // インポート/編集オブジェクト
                    readEntity entityImp = (readEntity)Activator.CreateInstance(typeof(readEntity));
                    readEntity entityEdit = (readEntity)Activator.CreateInstance(typeof(readEntity));
                    // Base initialization runs before the handler sees the row.
                    PreInitRecord(entityImp, entityEdit);

                    #region
                    // The handler gets the raw line and its row number and may set IsSkipRow,
                    // which is copied to both entities.
                    FixedDataReadingEventArgs e = new FixedDataReadingEventArgs();
                    e.ReadRowNo = readRowNo;
                    e.ReadLine = readLine;
                    // The delegate is copied to a local so the null check and the call use the
                    // same value.
                    FiexdDataReadingEventHandler FiexdDataReadingEventHandler_Temp = FiexdDataReadingEvent;
                    // イベント：1レコード読み込みイベントに処理を移譲
                    if (FiexdDataReadingEventHandler_Temp != null)
                    {
                        FiexdDataReadingEventHandler_Temp(this, e);
                    }
                    // ここでのスキップは例えば見出しをスキップするとき
                    entityImp.IsSkipRow = e.IsSkipRow;
                    entityEdit.IsSkipRow = e.IsSkipRow;
                    #endregion

                    // 2つのレコードに行番号と読込みステータスをセットする
                    List<object> entity = new List<object>();
                    {
                        entity.Add(entityImp);
                        entity.Add(entityEdit);
                    }
                    // Both copies share the same length status. A length mismatch also reports an
                    // error row through SetErrorRow, except on a skipped row.
                    ImportDataFixedEntityBase.RecordReadStatusList entityStatus = entityImp.IsSkipRow ? ImportDataFixedEntityBase.RecordReadStatusList.Success : SetRecordReadStatus(readLine, lenSetRecord, readRowNo);
                    foreach (ImportDataFixedEntityBase entityEach in entity)
                    {
                        entityEach.ReadRowNo = readRowNo;
                        entityEach.RecordReadStatus = entityStatus;
                    }

                    // 解読エラー行、またはスキップ行は、解読しない
                    if (entityImp.IsErrorRow || entityImp.IsSkipRow)
                    {
                        continue;
                    }

                    // 解読処理
                    int setNextLength = 0;
                    // フィールド数分、ループする
                    for (int ii = 0; ii <= FieldSettingCtrl.Fields.Count - 1; ii++)
                    {
                        ImportDataField fieldEntity = FieldSettingCtrl.Fields[ii];

                        // setNextLength is the byte offset of the current field; with fields of
                        // 10, 5 and 8 bytes they start at bytes 0, 10 and 15.
                        string val = SharedString.ByteSubString(readLine, setNextLength, fieldEntity.MaxLength);
                        // Clone
                        string valTmp = val;

                        // Trim処理
                        FieldTrim(ref val, ref valTmp, fieldEntity);

                        // 解読済み位置を計算する
                        setNextLength = setNextLength + fieldEntity.MaxLength;
                        // The offset advances before the filler check, so a filler's bytes are
                        // stepped over even though nothing is stored for it.
                        if (fieldEntity.IsFiller) continue;

                        // エントリーのスキーマに合わす
                        props[ii].SetValue(entityImp, val, null);
                        // props[ii] lines up with Fields[ii]; the import entity gets val and the
                        // edit entity valTmp after trimming.
                        props[ii].SetValue(entityEdit, valTmp, null);
                    }

                    // イベント
                    ReadDataEntityWroteEventArgs<readEntity> eEv = new ReadDataEntityWroteEventArgs<readEntity>();
                    eEv.ReadRowNo = readRowNo;
                    eEv.EntityForImport = entityImp;
                    eEv.EntityForEdit = entityEdit;

                    // Each row that passed the skip and error checks is handed on with both
                    // entities, the arguments passed by ref.
                    OnReadDataEvents(this, ref eEv);
                }
            }
        }

        // ******************************
        // Disposeメソッド
        // ******************************
        public override void Dispose()
        {
            try
            {
            }
            finally
            {
                // The try block is empty, so Dispose only runs the base cleanup.
                base.Dispose();
            }
        }

        // -------------------------------------------------------
        // 処理タイプ：ReadLine初期処理I/F
        // -------------------------------------------------------
        private ImportDataFixedEntityBase.RecordReadStatusList SetRecordReadStatus(string readLine, int lenSetRecord, int readRowNo)
        {
            // Length is measured with SharedString.GetByteCount, the same byte unit used for field
            // lengths and ByteSubString offsets.
            int lenReadLine = SharedString.GetByteCount(readLine);

            InputErrorMessageImport errMsg = FieldSettingCtrl.ErrorMsg;

            ImportDataFixedEntityBase.RecordReadStatusList retVal;
            // The when clauses are tested in order, so the equal-length case comes first: with no
            // fields configured lenSetRecord is 0, and an empty line counts as Success rather than
            // NullLine.
            switch (lenReadLine)
            {
                // ReadLine長が設定長と一致
                case int _ when lenReadLine == lenSetRecord:
                    retVal = ImportDataFixedEntityBase.RecordReadStatusList.Success;
                    break;

                // 空行判定
                case int _ when lenReadLine <= 0:
                    SetErrorRow(errMsg.ErrMsgEmptyLine, readRowNo);
                    retVal = ImportDataFixedEntityBase.RecordReadStatusList.NullLine;
                    break;

                // ReadLine長が設定長より小さい
                case int _ when lenReadLine < lenSetRecord:
                    // The $param1$ placeholder in the message is replaced by the expected length;
                    // a 20-byte line against a 23-byte record gives LengthUnder with 23 in the
                    // message.
                    SetErrorRow(errMsg.ErrMsgLengthUnder.Replace("$param1$", lenSetRecord.ToString()), readRowNo);
                    retVal = ImportDataFixedEntityBase.RecordReadStatusList.LengthUnder;
                    break;

                // ReadLine長が設定長より大きい
                case int _ when lenReadLine > lenSetRecord:
                    // A line longer than the record is reported with the expected length, not
                    // truncated.
                    SetErrorRow(errMsg.ErrMsgLengthOver.Replace("$param1$", lenSetRecord.ToString()), readRowNo);
                    retVal = ImportDataFixedEntityBase.RecordReadStatusList.LengthOver;
                    break;
                default:
                    retVal = default(ImportDataFixedEntityBase.RecordReadStatusList);
                    break;
            }

            return retVal;
        }
    }
}
