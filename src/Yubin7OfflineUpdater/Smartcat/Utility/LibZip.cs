/*
 * Compresses a single file into a zip archive and extracts whole archives, encoding entry names as
 * Shift_JIS in both directions. compressZip stores one file at the archive root at the highest
 * compression level. extractZip unpacks every entry into a folder and overwrites existing files.
 * Both attach handlers that write progress lines to the console.
 */
using System;
using System.Text;
using Ionic.Zip;
using Ionic.Zlib;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Utility
{
    public class LibZip
    {
        private Encoding myEncode;

        public LibZip()
        {
            // The same encoding is used for writing and reading, so entry names made by
            // compressZip read back unchanged in extractZip.
            myEncode = Encoding.GetEncoding("shift_jis");
        }

        public void compressZip(string strXmlFilePath, string strZipFilePath)
        {
            using (var zip = new ZipFile())
            {
                // ファイル名に日本語が含まれている場合は化ける可能性があるが、Windowsエクスプローラでの表記に揃えるため
                zip.ProvisionalAlternateEncoding = myEncode;

                // 圧縮率
                zip.CompressionLevel = CompressionLevel.BestCompression;

                //  エラーの処理
                zip.ZipErrorAction = ZipErrorAction.Skip;

                // 進捗表示
                zip.SaveProgress += new EventHandler<SaveProgressEventArgs>(zip_SaveProgress);
                // An empty directory-in-archive argument puts the file at the archive root without
                // its source folders.
                zip.AddFile(strXmlFilePath, "");

                // Because ZipErrorAction is set to Skip, an entry that cannot be read is left out
                // and Save still writes the archive.
                zip.Save(strZipFilePath);
            }
        }

        public void extractZip(string strZipFilePath, string strExtFolderPath)
        {
            using (ZipFile zip = ZipFile.Read(strZipFilePath, new ReadOptions { Encoding = myEncode }))
            {
                zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(zip_ExtractProgress);

                // Existing files at the destination are replaced without a prompt or an exception.
                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                zip.ExtractAll(strExtFolderPath);
            }
        }

        #region イベント処理

        private void zip_SaveProgress(object sender, SaveProgressEventArgs e)
        {
            // Only start, per-entry, byte-progress and completion events are printed; other event
            // types fall through the switch.
            switch (e.EventType)
            {
                case ZipProgressEventType.Saving_Started:
                    //作成開始
                    Console.WriteLine("{0} の作成開始", e.ArchiveName);
                    break;
                case ZipProgressEventType.Saving_BeforeWriteEntry:
                    //ファイルへの書き込み開始
                    Console.WriteLine("{0} の書き込み開始", e.CurrentEntry.FileName);
                    break;
                case ZipProgressEventType.Saving_EntryBytesRead:
                    //書き込み中
                    Console.WriteLine("{0}/{1} バイト 書き込みました", e.BytesTransferred, e.TotalBytesToTransfer);
                    break;
                case ZipProgressEventType.Saving_AfterWriteEntry:
                    //ファイルへの書き込み終了
                    Console.WriteLine("{0} の書き込み終了", e.CurrentEntry.FileName);
                    // EntriesTotal fills the first slot and EntriesSaved the second, matching the
                    // wording of the message.
                    Console.WriteLine("{0} 個中 {1} 個のエントリの書き込みが完了しました", e.EntriesTotal, e.EntriesSaved);
                    break;
                case ZipProgressEventType.Saving_Completed:
                    //作成終了
                    Console.WriteLine("{0} の作成終了", e.ArchiveName);
                    break;
            }
        }

        private void zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // Only per-entry and byte-progress events are printed here.
            switch (e.EventType)
            {
                case ZipProgressEventType.Extracting_BeforeExtractEntry:
                    //ファイルの展開開始
                    Console.WriteLine("{0} の展開を開始", e.CurrentEntry.FileName);
                    Console.WriteLine("展開先:{0}", e.ExtractLocation);
                    break;
                case ZipProgressEventType.Extracting_EntryBytesWritten:
                    //展開中
                    Console.WriteLine("{0}/{1} バイト展開しました", e.BytesTransferred, e.TotalBytesToTransfer);
                    break;
                case ZipProgressEventType.Extracting_AfterExtractEntry:
                    //ファイルの展開終了
                    Console.WriteLine("{0} の展開が終了", e.CurrentEntry.FileName);
                    break;
            }
        }
        #endregion
    }
}
