/*
 * Lists and extracts archives by building command lines for the 7-zip32 SevenZip call and reading
 * its text output. Every operation first runs CheckDLL, which looks for the DLL on the search
 * path, refuses while it reports running and asks it whether ArcFileName is an archive it accepts.
 * Listing reruns the command with a doubled buffer until the output fits. It then takes each
 * entry's path from a fixed column on the lines between dashed rule lines. Extraction passes the
 * quoted archive and an "-o" output folder, and a nonzero return code becomes an
 * ApplicationException.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.Archive
{
    public class ArchiveUnSevenZip : ArchiveBase
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern UInt32 SearchPath([MarshalAs(UnmanagedType.LPTStr)] string lpPath, [MarshalAs(UnmanagedType.LPTStr)] string lpFileName, [MarshalAs(UnmanagedType.LPTStr)] string lpExtension, UInt32 nBufferLength, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpBuffer, ref IntPtr lpFilePart);
        [DllImport("7-zip32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int SevenZip(IntPtr _hwnd, [MarshalAs(UnmanagedType.LPStr)] string _szCmdLine, [MarshalAs(UnmanagedType.LPStr)] StringBuilder _szOutput, UInt32 _dwSize);
        [DllImport("7-zip32", ExactSpelling = true)]
        private static extern ushort SevenZipGetVersion();
        [DllImport("7-zip32", ExactSpelling = true)]
        private static extern bool SevenZipGetRunning();
        [DllImport("7-zip32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern bool SevenZipCheckArchive([MarshalAs(UnmanagedType.LPStr)] string _szFileName, int _iMode);

        public ArchiveUnSevenZip()
            : base()
        {
        }
        public ArchiveUnSevenZip(string arcFileName)
            : base(arcFileName)
        {
        }

        protected override void OnReadFileList(string arcFileName)
        {
            CheckDLL();
            // The quotes keep a path with spaces as one argument, so the command reads l "C:\a
            // b\x.7z".
            arcFileName = @"""" + arcFileName + @"""";
            var _sb = new StringBuilder(1024);
            int _rc = SevenZip(IntPtr.Zero, "l " + arcFileName, _sb, (UInt32)_sb.Capacity);
            // While the listing fills the output buffer (less a character cut at its end), it did not
            // fit: the buffer is doubled and the listing read again.
            while (_rc == 0 && Encoding.Default.GetByteCount(_sb.ToString()) >= _sb.Capacity - 4)
            {
                // Capacity goes 1024, 2048, 4096 and so on, and each pass reruns the whole listing
                // command from the start.
                _sb = new StringBuilder(_sb.Capacity * 2);
                _rc = SevenZip(IntPtr.Zero, "l " + arcFileName, _sb, (UInt32)_sb.Capacity);
            }
            // A nonzero code from the first call or any retry ends here.
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルからファイル情報の取得に失敗しました。");
            }

            var concatStr = _sb.ToString();
            // Trailing newlines are removed before splitting on "\r\n" or "\n", so there is no empty
            // last line and no line, name or path keeps a "\r".
            var splitStrs = concatStr.TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
            // dataStart turns on at the first rule line, and rowCounter counts the lines taken
            // after it.
            var dataStart = false;
            var rowCounter = 0;
            for (int i = 0; i <= splitStrs.Count - 1; i++)
            {
                var line = splitStrs[i];
                // Lines are trimmed only for this match, so spaces around the rule do not stop it.
                // The text added to ReadFilePaths is the untrimmed line.
                if (dataStart || line.Trim() == "------------------- ----- ------------ ------------  ------------------------")
                {
                    if (!dataStart && line.Trim() == "------------------- ----- ------------ ------------  ------------------------" && rowCounter == 0)
                    {
                        dataStart = true;
                    }
                    else
                    {
                        // A later rule line, met once at least one row has been taken, ends the
                        // scan, and anything after it is ignored.
                        if (line.Trim() == "------------------- ----- ------------ ------------  ------------------------" && rowCounter > 0)
                        {
                            break;
                        }
                        else
                        {
                            rowCounter = rowCounter + 1;

                            // Text from index 53 on is taken as the path. A 60-character line
                            // gives its last 7 characters, and a line of 53 or fewer characters is
                            // added whole.
                            if (line.Length <= 53)
                            {
                                ReadFilePaths.Add((line));
                            }
                            else
                            {
                                ReadFilePaths.Add((line.Substring(53)));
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
            // A trailing backslash is added before quoting, so "C:\out" ends up as -o"C:\out\"
            // with no space after -o, and the command reads x "a.7z" -o"C:\out\" *.
            if (expDir.EndsWith(@"\") == false)
            {
                expDir = expDir + @"\";
            }
            expDir = @"""" + expDir + @"""";
            var _sb = new StringBuilder(1024);
            int _rc = SevenZip(IntPtr.Zero, String.Format("x {0} -o{1} *", arcFileName, expDir), _sb, (UInt32)_sb.Capacity);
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
            int _rc = SevenZip(IntPtr.Zero, String.Format("x {0} -o{1} \"{2}\"", _arcFileName, expDir, expFile), _sb, (UInt32)_sb.Capacity);
            if (_rc != 0)
            {
                throw new ApplicationException("圧縮ファイルの解凍に失敗しました。");
            }
        }

        /// <summary>
        /// 7-zip32.DLLをチェックする
        /// </summary>
        private void CheckDLL()
        {
            IntPtr _ptr = new IntPtr();
            // With a buffer length of zero, SearchPath only reports the size it would need, so a
            // result of zero means the DLL was not found on the search path.
            UInt32 _rc = SearchPath(null, "7-zip32.dll", null, 0, null, ref _ptr);
            if (_rc == 0)
            {
                throw new BaseException("7-zip32.DLLが見つかりません。", false);
            }
            // A missing or busy DLL throws BaseException, but a refused archive throws
            // ApplicationException. Callers must handle both types.
            if (SevenZipGetRunning())
            {
                throw new BaseException("7-zip32.DLLが現在動作中です。", false);
            }
            // The check uses ArcFileName without the quotes that the calling method adds for the
            // command line.
            if (SevenZipCheckArchive(ArcFileName, 0) == false)
            {
                throw new ApplicationException("7-zip32.DLLでは解凍できません。");
            }
        }
    }
}
