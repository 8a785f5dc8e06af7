/*
 * Lists and extracts LHA-style archives through the unlha32 Unlha call, following the same check,
 * command and parse steps as the other archive readers. CheckDLL runs before every operation and
 * throws if the DLL is absent, busy, or refuses ArcFileName. Listing runs "v", grows the buffer
 * until the output fits, and treats the lines after a dashed rule as two-line entries, keeping the
 * first line of each pair whole. Extraction uses "x" for the whole archive and "e" for a single
 * file.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.Archive
{
    public class ArchiveUnlha : ArchiveBase
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern UInt32 SearchPath([MarshalAs(UnmanagedType.LPTStr)] string lpPath, [MarshalAs(UnmanagedType.LPTStr)] string lpFileName, [MarshalAs(UnmanagedType.LPTStr)] string lpExtension, UInt32 nBufferLength, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpBuffer, ref IntPtr lpFilePart);
        [DllImport("unlha32", ExactSpelling = true)]
        private static extern ushort UnlhaGetVersion();
        [DllImport("unlha32", ExactSpelling = true)]
        private static extern bool UnlhaGetRunning();
        [DllImport("unlha32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern bool UnlhaCheckArchive([MarshalAs(UnmanagedType.LPStr)] string _szFileName, int _iMode);
        [DllImport("unlha32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int Unlha(IntPtr _hwnd, [MarshalAs(UnmanagedType.LPStr)] string _szCmdLine, [MarshalAs(UnmanagedType.LPStr)] StringBuilder _szOutput, UInt32 _dwSize);

        public ArchiveUnlha()
            : base()
        {
        }

        public ArchiveUnlha(string arcFileName)
            : base(arcFileName)
        {
        }

        protected override void OnReadFileList(string arcFileName)
        {
            CheckDLL();
            arcFileName = @"""" + arcFileName + @"""";
            var _sb = new StringBuilder(1024);
            // The "v" command lists the quoted archive; its output is parsed after the buffer is
            // large enough.
            int _rc = Unlha(IntPtr.Zero, "v " + arcFileName, _sb, (UInt32)_sb.Capacity);
            // While the listing fills the output buffer (less a character cut at its end), it did not
            // fit: the buffer is doubled and the listing read again.
            while (_rc == 0 && Encoding.Default.GetByteCount(_sb.ToString()) >= _sb.Capacity - 4)
            {
                // The buffer doubles, 1024 to 2048 to 4096, and the listing is rerun each time.
                _sb = new StringBuilder(_sb.Capacity * 2);
                _rc = Unlha(IntPtr.Zero, "v " + arcFileName, _sb, (UInt32)_sb.Capacity);
            }
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルからファイル情報の取得に失敗しました。");
            }

            var concatStr = _sb.ToString();
            // The text is split only on "\r\n", with no trimming. A trailing newline leaves an
            // empty last element, which never equals the rule line, so it is skipped or added as a
            // row like any other line.
            var splitStrs = concatStr.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            var dataStart = false;
            var rowCounter = 0;

            for (int i = 0; i <= splitStrs.Count - 1; i++)
            {
                var line = splitStrs[i];
                // The rule is compared exactly, without Trim, so any extra space around it means
                // the line is not treated as a rule.
                if (dataStart || line == "--------------  --------  -------- ------ -------- -------- ---- ----- ----")
                {
                    if (!dataStart && line == "--------------  --------  -------- ------ -------- -------- ---- ----- ----" && rowCounter == 0)
                    {
                        dataStart = true;
                    }
                    else
                    {
                        if (line == "--------------  --------  -------- ------ -------- -------- ---- ----- ----" && rowCounter > 0)
                        {
                            break;
                        }
                        else
                        {
                            rowCounter = rowCounter + 1;
                            // Rows 1, 3, 5 and so on are added and rows 2, 4 and so on are
                            // skipped. Each entry is read as a pair of lines whose first line is
                            // kept whole, with no column cut.
                            if (rowCounter % 2 != 0)
                            {
                                ReadFilePaths.Add((line));
                            }
                        }
                    }
                }
            }
        }

        protected override void OnUnCompress(string arcFileName, string expDir)
        {
            CheckDLL();
            arcFileName = @"""" + arcFileName + @"""";
            if (expDir.EndsWith(@"\") == false)
            {
                expDir = expDir + @"\";
            }
            expDir = @"""" + expDir + @"""";
            var _sb = new StringBuilder(1024);
            // The folder is a separate quoted argument, giving x "a.lzh" "C:\out\" *.
            int _rc = Unlha(IntPtr.Zero, String.Format("x {0} {1} *", arcFileName, expDir), _sb, (UInt32)_sb.Capacity);
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        protected override void OnUnCompress(string arcFileName, string expDir, string expFile)
        {
            CheckDLL();
            string _arcFileName = @"""" + arcFileName + @"""";
            if (expDir.EndsWith(@"\") == false)
            {
                expDir = expDir + @"\";
            }
            expDir = @"""" + expDir + @"""";
            var _sb = new StringBuilder(1024);
            // This uses "e" instead of "x". In LHA commands "e" drops stored folders, so the
            // selected file lands directly in expDir. expFile is inserted quoted.
            int _rc = Unlha(IntPtr.Zero, String.Format("e {0} {1} \"{2}\"", _arcFileName, expDir, expFile), _sb, (UInt32)_sb.Capacity);
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        /// <summary>
        /// UNLHA32.DLLをチェックする
        /// </summary>
        private void CheckDLL()
        {
            IntPtr _ptr = new IntPtr();
            // A zero result means unlha32.dll was not found on the search path.
            UInt32 _rc = SearchPath(null, "unlha32.dll", null, 0, null, ref _ptr);
            if (_rc == 0)
            {
                throw new BaseException("UNLHA32.DLLが見つかりません。", false);
            }
            if (UnlhaGetRunning())
            {
                throw new BaseException("UNLHA32.DLLが現在動作中です。", false);
            }
            // An archive the DLL refuses throws ApplicationException, while a missing or busy DLL
            // throws BaseException.
            if (UnlhaCheckArchive(ArcFileName, 0) == false)
            {
                throw new ApplicationException("UNLHA32.DLLでは解凍できません。");
            }
        }
    }
}
