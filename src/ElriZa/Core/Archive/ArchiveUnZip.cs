/*
 * Lists and extracts ZIP archives through the unzip32 UnZip call, following the same check,
 * command and parse steps as the other archive readers. CheckDLL runs first in every operation: it
 * locates the DLL, refuses while it is running, and asks whether ArcFileName is accepted. Listing
 * uses "-lv", grows the output buffer until the text fits, and keeps the path column from lines
 * inside dashed rule blocks. Extraction names the output folder as a separate argument, and any
 * nonzero return code throws an ApplicationException.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.Archive
{
    public class ArchiveUnZip : ArchiveBase
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern UInt32 SearchPath([MarshalAs(UnmanagedType.LPTStr)] string lpPath, [MarshalAs(UnmanagedType.LPTStr)] string lpFileName, [MarshalAs(UnmanagedType.LPTStr)] string lpExtension, UInt32 nBufferLength, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpBuffer, ref IntPtr lpFilePart);


        [DllImport("unzip32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int UnZip(IntPtr _hwnd, [MarshalAs(UnmanagedType.LPStr)] string _szCmdLine, [MarshalAs(UnmanagedType.LPStr)] StringBuilder _szOutput, UInt32 _dwSize);
        [DllImport("unzip32", ExactSpelling = true)]
        private static extern ushort UnZipGetVersion();
        [DllImport("unzip32", ExactSpelling = true)]
        private static extern bool UnZipGetRunning();
        [DllImport("unzip32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern bool UnZipCheckArchive([MarshalAs(UnmanagedType.LPStr)] string _szFileName, int _iMode);

        public ArchiveUnZip()
            : base()
        {
        }

        public ArchiveUnZip(string arcFileName)
            : base(arcFileName)
        {
        }

        protected override void OnReadFileList(string arcFileName)
        {
            CheckDLL();
            arcFileName = @"""" + arcFileName + @"""";
            var _sb = new StringBuilder(1024);
            // "-lv" is the listing command here; the quoted archive follows it.
            int _rc = UnZip(IntPtr.Zero, "-lv " + arcFileName, _sb, (UInt32)_sb.Capacity);
            // While the listing fills the output buffer (less a character cut at its end), it did not
            // fit: the buffer is doubled and the listing read again.
            while (_rc == 0 && Encoding.Default.GetByteCount(_sb.ToString()) >= _sb.Capacity - 4)
            {
                // The buffer doubles from 1024 on each pass, and the full listing is requested
                // again.
                _sb = new StringBuilder(_sb.Capacity * 2);
                _rc = UnZip(IntPtr.Zero, "-lv " + arcFileName, _sb, (UInt32)_sb.Capacity);
            }
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルからファイル情報の取得に失敗しました。");
            }

            var concatStr = _sb.ToString();
            // Trailing newlines are removed before splitting on "\r\n" or "\n", so the last element is
            // the final text line, not an empty string, and no line keeps a "\r".
            var splitStrs = concatStr.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();

            // The last line is never read. With 5 lines, only indices 0 to 3 are examined. Only
            // the lines between the dashed rules are added.
            bool inEntries = false;
            for (int i = 0; i <= splitStrs.Count - 2; i++)
            {
                // Each line starting with eight dashes flips inEntries. The first rule opens the
                // entry block and the next one closes it, and a third rule would open another
                // block.
                if (splitStrs[i].StartsWith("--------"))
                {
                    inEntries = !inEntries;
                    continue;
                }
                if (!inEntries)
                {
                    continue;
                }
                // Text from index 58 on is the path. A 70-character line gives its last 12
                // characters, and lines of 58 or fewer characters are added whole.
                if (splitStrs[i].Length <= 58)
                {
                    ReadFilePaths.Add((splitStrs[i]));
                }
                else
                {
                    ReadFilePaths.Add((splitStrs[i].Substring(58)));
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
            // Unlike the 7-zip32 command, the folder is its own argument with no "-o" prefix, so
            // the command reads -x "a.zip" "C:\out\" *.
            int _rc = UnZip(IntPtr.Zero, String.Format("-x {0} {1} *", arcFileName, expDir), _sb, (UInt32)_sb.Capacity);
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
            // expFile is quoted, so a name with spaces stays one argument.
            int _rc = UnZip(IntPtr.Zero, String.Format("-x {0} {1} \"{2}\"", _arcFileName, expDir, expFile), _sb, (UInt32)_sb.Capacity);
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        /// <summary>
        /// UNZIP32.DLLをチェックする
        /// </summary>
        private void CheckDLL()
        {
            IntPtr _ptr = new IntPtr();
            // A result of zero from SearchPath with no buffer means unzip32.dll was not found on
            // the search path.
            UInt32 _rc = SearchPath(null, "unzip32.dll", null, 0, null, ref _ptr);
            if (_rc == 0)
            {
                throw new BaseException("UNZIP32.DLLが見つかりません。", false);
            }
            if (UnZipGetRunning())
            {
                throw new BaseException("UNZIP32.DLLが現在動作中です。", false);
            }
            // This asks about the unquoted ArcFileName, which is the same path the caller later
            // wraps in quotes for the command.
            if (UnZipCheckArchive(ArcFileName, 0) == false)
            {
                throw new ApplicationException("UNZIP32.DLLでは解凍できません。");
            }
        }
    }
}
