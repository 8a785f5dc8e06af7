/*
 * Writes a four-row tab-separated dictionary in Shift_JIS next to the Yubin7Manager assembly
 * before each test and deletes it afterwards, so every case reads the same data. xUnit creates a
 * new instance per test, so the constructor and Dispose bracket each case. Lookups go through
 * ZipCodeManagerYubin7, and Row flattens each returned entity into one pipe-joined string for
 * comparison. The last test deletes the file first to check how the managers behave with no
 * dictionary.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Norroto.ElriZa.Core.YubinService;
using Norroto.ElriZa.Core.YubinService.Entity;
using Norroto.Yubin7OfflineUpdater.Smartcat.Manager;
using Xunit;

namespace Norroto.Tests
{
    /// <summary>Postal-code lookups through the advzip and Yubin7.AdvZip stand-ins (stubs/), on a dictionary made here.</summary>
    public class PostalTests : IDisposable
    {
        // The program's folder and the current folder (Mono's system folder is empty, so Yubin7Manager looks here).
        private static readonly string Dic = Path.Combine(Path.GetDirectoryName(typeof(Yubin7Manager).Assembly.Location), "AdvZip.dic");

        public PostalTests()
        {
            // Two rows share 0600042 and differ only in town and note, so a code lookup has more
            // than one hit; the 0600001 row checks that a nearby code is not matched.
            File.WriteAllLines(Dic, new[]
            {
                "1000001\t100\t13101\t東京都\t千代田区\t\t千代田\t\tﾄｳｷｮｳﾄ\tﾁﾖﾀﾞｸ\t\tﾁﾖﾀﾞ\t",
                "0600042\t060\t01101\t北海道\t札幌市\t中央区\t大通西\t（１～１９丁目）\tﾎｯｶｲﾄﾞｳ\tｻｯﾎﾟﾛｼ\tﾁｭｳｵｳｸ\tｵｵﾄﾞｵﾘﾆｼ\t(1-19ﾁｮｳﾒ)",
                "0600042\t060\t01101\t北海道\t札幌市\t中央区\t大通東\t\tﾎｯｶｲﾄﾞｳ\tｻｯﾎﾟﾛｼ\tﾁｭｳｵｳｸ\tｵｵﾄﾞｵﾘﾋｶﾞｼ\t",
                "0600001\t060\t01101\t北海道\t札幌市\t中央区\t北一条西\t\tﾎｯｶｲﾄﾞｳ\tｻｯﾎﾟﾛｼ\tﾁｭｳｵｳｸ\tｷﾀ1ｼﾞｮｳﾆｼ\t",
            }, Encoding.GetEncoding("shift_jis"));
        }

        public void Dispose() => File.Delete(Dic);

        /// <summary>
        /// Joins ten properties in a fixed order, so a whole entity compares as one string; empty
        /// properties show as adjacent bars.
        /// </summary>
        private static string Row(ZipCodeEntity e) => string.Join("|", e.Zip7Code, e.Zip5Code, e.Todofuken, e.Shityoson, e.Tyoiki, e.TodofukenKana, e.ShityosonKana, e.TyoikiKana, e.JisCode, e.BarCode);

        [Fact]
        public void ZipCodeGivesItsAddresses()
        {
            var mgr = new ZipCodeManagerYubin7<ZipCodeEntity>();
            Assert.True(mgr.ExistDll);
            // The hyphenated input matches the seven-digit key and both 0600042 rows come back in
            // file order. City and ward are merged into "札幌市中央区", and the town carries its
            // bracketed note in both kanji and kana.
            Assert.Equal(new[]
            {
                "0600042|060|北海道|札幌市中央区|大通西（１～１９丁目）|ﾎｯｶｲﾄﾞｳ|ｻｯﾎﾟﾛｼﾁｭｳｵｳｸ|ｵｵﾄﾞｵﾘﾆｼ(1-19ﾁｮｳﾒ)|01101|0600042",
                "0600042|060|北海道|札幌市中央区|大通東|ﾎｯｶｲﾄﾞｳ|ｻｯﾎﾟﾛｼﾁｭｳｵｳｸ|ｵｵﾄﾞｵﾘﾋｶﾞｼ|01101|0600042",
            }, mgr.GetByZipCdEntList("060-0042").Select(Row));
        }

        [Fact]
        public void AddressGivesItsZipCodes()
        {
            // The trailing block number "１－１" after the town does not stop the Chiyoda row from
            // matching. Unlike a code lookup, the three kana fields come back empty.
            Assert.Equal(new[] { "1000001|100|東京都|千代田区|千代田||||13101|1000001" }, new ZipCodeManagerYubin7<ZipCodeEntity>().GetByAddressEntList("東京都千代田区千代田１－１").Select(Row));
        }

        [Fact]
        public void UnknownOrEmptyZipCodeFindsNothing()
        {
            Assert.Empty(new ZipCodeManagerYubin7<ZipCodeEntity>().GetByZipCdEntList("999-9999"));
            // An empty code reaches the library as a NULL pointer and finds nothing; the program goes on
            // (Mono throws copying the null string back, README).
            Assert.Throws<NullReferenceException>(() => new ZipCodeManagerYubin7<ZipCodeEntity>().GetByZipCdEntList(""));
        }

        [Fact]
        public void Yubin7ManagerFindsLibraryAndDictionaryTime()
        {
            // A fixed write time shows that DicUpdDateTime reports the dictionary file's time as
            // "yyyy/MM/dd HH:mm:ss".
            File.SetLastWriteTime(Dic, new DateTime(2024, 4, 1, 9, 30, 0));
            using (var mgr = new Yubin7Manager())
            {
                Assert.True(mgr.ExistDll);
                Assert.Equal("2024/04/01 09:30:00", mgr.DicUpdDateTime);
            }
        }

        [Fact]
        public void WithoutDictionaryNothingIsFound()
        {
            // With the file gone, ExistDll is false, the lookup returns an empty list rather than
            // throwing, and DicUpdDateTime is null. Dispose still runs File.Delete, which does
            // nothing for a missing file.
            File.Delete(Dic);
            var zip = new ZipCodeManagerYubin7<ZipCodeEntity>();
            Assert.False(zip.ExistDll);
            Assert.Empty(zip.GetByAddressEntList("東京都千代田区千代田"));
            using (var mgr = new Yubin7Manager())
            {
                Assert.False(mgr.ExistDll);
                Assert.Null(mgr.DicUpdDateTime);
            }
        }
    }
}
