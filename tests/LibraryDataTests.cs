/*
 * Exercises the import readers and export writers on small Shift_JIS files in a shared temporary
 * folder. Each import test writes a file, builds field rules from Setting and adjusts them. It
 * then opens an ImportCsvReader or ImportFixedReader and asserts row counts, entity values,
 * per-field error flags and the ordered error list. Handlers on the reading events mark rows to
 * skip, either before or after an entity is filled. The export tests write fields through
 * ExportCsvWriter or ExportFixedWriter and compare the text read back. The class is in the "UI"
 * xUnit collection, so its tests run one after another with the forms tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.IO;
using Norroto.ElriZa.Core.Utility;
using Xunit;

namespace Norroto.Tests
{
    public class CsvRow : ImportDataCsvEntityBase
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class FixRow : ImportDataFixedEntityBase
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    /// <summary>Import (job 8) and export (job 9).</summary>
    [Collection("UI")]
    public class LibraryDataTests
    {
        /// <summary>
        /// Every file is written and read with this encoding, so byte limits and fixed column
        /// widths count two bytes for each kanji or full-width character; "太郎" is four bytes.
        /// </summary>
        internal static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// CreateDirectory does nothing when the folder already exists, so this can be called for
        /// each file; tests reuse fixed names, and WriteAllText replaces any earlier file of that
        /// name.
        /// </summary>
        internal static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "libdata");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Built anew for each test because tests change fields in place and insert fillers. Field
        /// order is column order: Code first (required, digits only, at most 3 bytes), then Name
        /// (at most 4 bytes).
        /// </summary>
        private static ImportDataSetting Setting()
        {
            var s = new ImportDataSetting();
            s.Fields.Add(new ImportDataField { FieldName = "Code", ViewName = "コード", IsMustInput = true, ErrorCheckType = ImportDataField.ErrorCheckTypeList.Number, MaxLength = 3 });
            s.Fields.Add(new ImportDataField { FieldName = "Name", ViewName = "名前", MaxLength = 4 });
            return s;
        }

        [Fact]
        public void CsvImportFillsEntitiesAndListsErrorsInOrder()
        {
            string path = Temp("in.csv");
            File.WriteAllText(path, "1,太郎 \r\nx,花子\r\n\r\n3\r\n,山田花子\r\n", Sjis);
            var s = Setting();
            // Prefixes each field message with its view name in parentheses, as in the "( コード )"
            // message checked below.
            s.IsAppendErrorFiledName = true;
            using (var r = new ImportCsvReader<CsvRow>(s))
            {
                r.Open(path);
                // The blank line is counted too, so all five lines make up ReadRows.
                Assert.Equal(5, r.ReadRows);
                Assert.Equal("太郎", r[1].Name);
                // Rows are numbered from 1 in file order, and both the indexer and get_EntityEdit
                // are looked up by that number.
                Assert.Equal("花子", r.get_EntityEdit(2).Name);
                Assert.False(r.IsErrorRow(1));
                Assert.True(r.IsErrorField(2, "Code"));
                Assert.Equal(CsvRow.RecordReadStatusList.CountUnder, r[4].RecordReadStatus);
                r.SetErrorTable("全体");
                var list = r.GetErrorList();
                Assert.Equal(new[] { 2, 3, 4, 5, 5, int.MaxValue }, list.Select(x => x.ErrorRowNo));
                Assert.StartsWith("( コード ) 数字のみ入力可能です。\r\n", list[0].ErrorMessage);
                Assert.Contains("空白", list[1].ErrorMessage);
                Assert.Contains("[ 2 ]", list[2].ErrorMessage);
                Assert.Equal(new[] { "コード", "名前" }, list.Skip(3).Take(2).Select(x => x.ErrorFieldName));
                Assert.Equal("( 全体エラー ) 全体", list[5].ErrorMessage);
                // True because row 1 can be imported even though every other row has an error.
                Assert.True(r.ErrorCheckDataCount(false));
            }
        }

        /// <summary>
        /// Columns are cut by Shift_JIS byte counts: 3 for Code, 2 for the filler and 4 for Name, 9
        /// in all. "001--太郎" splits into "001" and "太郎". "0a1--ab  " gives the failing Code "0a1"
        /// and, after trimming, the Name "ab". "0011" has only 4 bytes, so it is LengthUnder.
        /// </summary>
        [Fact]
        public void FixedImportCutsFieldsByShiftJisBytes()
        {
            string path = Temp("in.dat");
            File.WriteAllText(path, "HEADER1--\r\n001--太郎\r\n0a1--ab  \r\n0011\r\n", Sjis);
            var s = Setting();
            // The filler sits between Code and Name and consumes its 2 bytes without being mapped
            // to a property.
            s.Fields.Insert(1, new ImportDataField { IsFiller = true, MaxLength = 2 });
            using (var r = new ImportFixedReader<FixRow>(s))
            {
                // The handler sees the raw line before it is cut; the skipped header gives no
                // error even though it is 9 bytes long like a data row.
                r.FiexdDataReading += (o, e) => e.IsSkipRow = e.ReadLine.StartsWith("HEADER");
                r.Open(path);
                Assert.Equal(4, r.ReadRows);
                // Counts rows 2 and 3: row 3 has a field error but still counts, while the skipped
                // header and the short row 4 do not.
                Assert.Equal(2, r.ReadEnableRows);
                Assert.Equal(new[] { "001", "太郎" }, new[] { r[2].Code, r[2].Name });
                Assert.Equal("ab", r[3].Name);
                Assert.True(r.IsErrorField(3, "Code"));
                Assert.Equal(FixRow.RecordReadStatusList.LengthUnder, r[4].RecordReadStatus);
                Assert.Equal(new[] { 3, 4 }, r.GetErrorList().Select(x => x.ErrorRowNo));
            }
        }

        /// <summary>
        /// After the filler is inserted, the columns are Code, filler and Name. Code must be
        /// numeric, have at most 2 integer digits and lie above 1 and below 10; Name must be 1 to 4
        /// bytes. Row 2 fails both checks with "50" and the 5-byte "abcde". Row 3 fails the length
        /// check with the 6-byte "漢字三".
        /// </summary>
        [Fact]
        public void ChecksRangeLengthAndSkippedRows()
        {
            string path = Temp("range.csv");
            File.WriteAllText(path, "5,-, abc \r\n50,-,abcde\r\n7,-,漢字三\r\n9,-,x\r\n", Sjis);
            var s = Setting();
            s.Fields[0].ErrorCheckType = ImportDataField.ErrorCheckTypeList.Numeric;
            s.Fields[0].MaxNumericSeisu = 2;
            s.Fields[0].RangeMinValue = "1";
            s.Fields[0].RangeMaxValue = "10";
            s.Fields[0].RangeCheckType = ImportDataField.RangeCheckTypeList.UpToDown;
            s.Fields[1].MinLength = 1;
            // Trimming is off for all fields, but Name trims its edit entity, so row 1 keeps " abc
            // " in r[1] and "abc" in get_EntityEdit(1). Its length passes because the trimmed 3
            // bytes are checked.
            s.FieldsTrim = ImportDataSetting.FieldTrimType.None;
            s.Fields[1].FieldTrim = ImportDataSetting.FieldTrimType.EditTrimEntityOnly;
            s.Fields.Insert(1, new ImportDataField { IsFiller = true });
            using (var r = new ImportCsvReader<CsvRow>(s))
            {
                // Runs after the entity is filled, so it can test the parsed Name; setting
                // IsSkipRow here keeps row 4 out of the error list and out of ReadEnableRows, and
                // marks its edit entity as skipped.
                r.ReadDataEntityWrote += (object o, ref ReadDataEntityWroteEventArgs<CsvRow> e) => e.IsSkipRow = e.EntityForImport.Name == "x";
                r.Open(path);
                var list = r.GetErrorList();
                Assert.Equal(new[] { 2, 2, 3 }, list.Select(x => x.ErrorRowNo));
                Assert.EndsWith("[ 1 ]より上、[ 10 ]未満。", list[0].ErrorMessage);
                Assert.Contains("[ 1 Byte ～ 4 Byte ]", list[1].ErrorMessage);
                Assert.True(r.get_EntityEdit(4).IsSkipRow);
                Assert.Equal(new[] { " abc ", "abc" }, new[] { r[1].Name, r.get_EntityEdit(1).Name });
                // Rows 1 to 3 count, including the two with errors; only the skipped row 4 is left
                // out.
                Assert.Equal(3, r.ReadEnableRows);
            }
        }

        /// <summary>
        /// The heading line would fail both readers: it is a single CSV column, and 6 bytes against
        /// the 9-byte fixed layout. Skipping row 1 in the reading event must prevent any read
        /// error, and data rows keep their file row numbers, so the data is in r[2].
        /// </summary>
        [Fact]
        public void SkippedHeadingRowGetsNoReadError()
        {
            string csv = Temp("head.csv"), dat = Temp("head.dat");
            File.WriteAllText(csv, "見出し\r\n1,太郎\r\n", Sjis);
            File.WriteAllText(dat, "見出し\r\n001太郎\r\n", Sjis);
            using (var r = new ImportCsvReader<CsvRow>(Setting()))
            {
                r.CsvDataReading += (o, e) => e.IsSkipRow = e.ReadRowNo == 1;
                r.Open(csv);
                Assert.False(r.IsError());
                Assert.Equal("太郎", r[2].Name);
            }
            using (var r = new ImportFixedReader<FixRow>(Setting()))
            {
                r.FiexdDataReading += (o, e) => e.IsSkipRow = e.ReadRowNo == 1;
                r.Open(dat);
                Assert.False(r.IsError());
                Assert.Equal("太郎", r[2].Name);
            }
        }

        /// <summary>
        /// 2024 is a leap year, so its February ends on the 29th; a full date passes through
        /// ConvertLastFormatDate unchanged, while a year and month gets its last day in the same
        /// slash format.
        /// </summary>
        [Fact]
        public void MonthEndOfFullDateNotOnTheFirst()
        {
            Assert.Equal(29, SharedDate.GetLastDayNumber("20240215"));
            Assert.Equal("30", SharedDate.GetLastDayChar("2024/04/10"));
            Assert.Equal("20240131", SharedDate.ConvertLastFormatDate("20240131"));
            Assert.Equal("2020/02/29", SharedDate.ConvertLastFormatDate("2020/02"));
        }

        /// <summary>
        /// IsMonthDateF takes "MM/dd" with no year, accepting February 29 but rejecting days past a
        /// month's end. 1e20 is above long.MaxValue and is expected as plain digits with commas,
        /// not in exponent form.
        /// </summary>
        [Fact]
        public void MonthDayKnowsMonthLengthsAndNumberFormatTakesExponents()
        {
            Assert.Equal(new[] { true, false, false, true }, new[] { "02/29", "02/30", "04/31", "12/31" }.Select(SharedCheck.IsMonthDateF));
            Assert.Equal("100,000,000,000,000,000,000", SharedFormat.NumericF(1e20));
        }

        /// <summary>
        /// A file holding only a line break has no importable row, so the count check must return
        /// false and show just the no-data message.
        /// </summary>
        [Fact]
        public void NoImportableRowFailsDataCountWithMessage()
        {
            string path = Temp("empty.csv");
            File.WriteAllText(path, "\r\n", Sjis);
            bool ok = true;
            var seen = Ui.Run(() =>
            {
                using (var r = new ImportCsvReader<CsvRow>(Setting()))
                {
                    r.Open(path);
                    ok = r.ErrorCheckDataCount(true);
                }
            });
            Assert.False(ok);
            Assert.Equal(new[] { "指定されたデータ(ファイル)に取り込めるデータが存在しません。" }, seen);
        }

        /// <summary>
        /// Row 1 is quoted and comma-separated: the quote inside "漢\"字" is doubled, and the int 12
        /// is quoted too. Changing IsEncircle and Delimiter part-way affects only later fields, so
        /// row 2 is the empty b, a tab, then a unquoted. Line breaks are normalised before the
        /// comparison.
        /// </summary>
        [Fact]
        public void CsvExportQuotesAndDelimitsInShiftJis()
        {
            string path = Temp("out.csv");
            using (var w = new ExportCsvWriter())
            {
                w.Open(path, false);
                string a = "漢\"字", b = "";
                int n = 12;
                w.WriteFieldAppend(ref a); w.WriteFieldAppend(ref n); w.WriteFieldEnd();
                w.IsEncircle = false;
                w.Delimiter = "\t";
                w.WriteFieldAppend(ref b); w.WriteFieldAppend(ref a); w.WriteFieldEnd();
                w.Close();
                // One row for each WriteFieldEnd.
                Assert.Equal(2, w.WriteRows);
            }
            Assert.Equal("\"漢\"\"字\",\"12\"\n\t漢\"字\n", File.ReadAllText(path, Sjis).Replace(Environment.NewLine, "\n"));
        }

        /// <summary>
        /// Widths are in Shift_JIS bytes. "漢字" (4 bytes) is padded right to 6 with two spaces, and
        /// "12" is padded left to 5 with '0'. "A" is padded to 6 with 2-byte full-width spaces: its
        /// 5 missing bytes take two of them plus one single-byte space, which comes first.
        /// </summary>
        [Fact]
        public void FixedExportPadsToByteWidths()
        {
            string path = Temp("out.dat");
            using (var w = new ExportFixedWriter())
            {
                w.Open(path, false);
                string a = "漢字", b = "12";
                w.WriteFieldAppendPadRight(ref a, 6);
                w.WriteFieldAppendPadLeft(b, 5, '0');
                w.WriteFieldAppendPadLeft("A", 6, '　');
                w.WriteLine();
                w.WriteFieldAppend(ref b);
                // Write ends the data without a line break, unlike WriteLine, yet both count in
                // WriteRows.
                w.Write();
                w.Close();
                Assert.Equal(2, w.WriteRows);
            }
            byte[] bytes = File.ReadAllBytes(path);
            Assert.Equal("漢字  00012 　　A" + Environment.NewLine + "12", Sjis.GetString(bytes));
        }
    }
}
