/*
 * Tests the archive readers against archives made during each test. Each test works in a fresh
 * temporary folder with a space in its name, holding a.txt and sub/b.txt, and deletes it
 * afterwards. Archives are made by running the 7z or lha command-line tools in that folder, or
 * with Ionic.Zip for one zip case. Check drives one reader through listing, full extraction,
 * extraction of a single entry and refusal of a missing archive. The other tests cover long
 * listings, Shift_JIS names, names with spaces, and wrong archive types or entry names.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Norroto.ElriZa.Core.Archive;
using Norroto.ElriZa.Core.Exceptions;
using Xunit;

namespace Norroto.Tests
{
    /// <summary>
    /// xUnit creates a new instance for every test and disposes it afterwards, so each test gets
    /// its own folder and files.
    /// </summary>
    public class ArchiveTests : IDisposable
    {
        // A space in the folder checks that the classes quote their paths.
        private readonly string dir = Path.Combine(Path.GetTempPath(), "arc test " + Guid.NewGuid().ToString("N"));

        public ArchiveTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "A");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "B");
        }

        public void Dispose() => Directory.Delete(dir, true);

        private string Make(string name, string tool, string files = "a.txt sub/b.txt", string javaOptions = "")
        {
            // The tool runs as "tool a name files", which is the add command for both 7z and lha.
            // Arguments are split on spaces, so a name holding a space must be quoted by the
            // caller.
            var info = new ProcessStartInfo(tool, "a " + name + " " + files) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            // LC_ALL fixes a UTF-8 locale for the tools. JAVA_TOOL_OPTIONS passes JVM options such
            // as the lha name encoding and is empty unless a test supplies one.
            info.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
            info.EnvironmentVariables["JAVA_TOOL_OPTIONS"] = javaOptions;
            var p = Process.Start(info);
            // Reading stdout to the end before WaitForExit stops a full output pipe from blocking
            // the tool.
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return Path.Combine(dir, name);
        }

        // Lists, extracts all, extracts sub\b.txt by name (into pick + picked), and a missing archive is refused.
        private void Check(Func<string, ArchiveBase> make, string arc, string picked)
        {
            var a = make(arc);
            a.ReadFileList();
            // A second read must not add entries, since the asserts expect exactly two.
            a.ReadFileList();
            // ReadFilePaths keeps the stored folder with forward slashes, while ReadFileNames
            // keeps only the last part.
            Assert.Equal(new[] { "a.txt", "sub/b.txt" }, a.ReadFilePaths);
            Assert.Equal(new[] { "a.txt", "b.txt" }, a.ReadFileNames);
            a.UnCompress(Path.Combine(dir, "all"));
            Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "all", "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(dir, "all", "sub", "b.txt")));
            // The entry is named with a backslash even though the listing shows a forward slash.
            a.UnCompress(Path.Combine(dir, "pick"), @"sub\b.txt");
            // Exactly one file may exist under pick. picked gives its relative path, which differs
            // by reader.
            Assert.Equal(new[] { Path.Combine(dir, "pick", picked) }, Directory.GetFiles(Path.Combine(dir, "pick"), "*", SearchOption.AllDirectories));
            var missing = Path.Combine(dir, "none" + Path.GetExtension(arc));
            // The missing archive keeps the same extension, and its refusal is a BaseException
            // whose message carries the full path.
            var e = Assert.Throws<BaseException>(() => make(missing).UnCompress(dir));
            Assert.Equal("指定された圧縮ファイルが存在しません。" + Environment.NewLine + "ファイル名：" + missing, e.Message);
        }

        [Fact]
        public void SevenZipListsAndExtracts() => Check(p => new ArchiveUnSevenZip(p), Make("t.7z", "7z"), Path.Combine("sub", "b.txt"));

        [Fact]
        public void UnZipListsAndExtracts()
        {
            var arc = Path.Combine(dir, "t.zip");
            using (var z = new ZipFile())
            {
                // The second argument is the folder inside the zip: empty for the root, and "sub"
                // for b.txt.
                z.AddFile(Path.Combine(dir, "a.txt"), "");
                z.AddFile(Path.Combine(dir, "sub", "b.txt"), "sub");
                z.Save(arc);
            }
            Check(p => new ArchiveUnZip(p), arc, Path.Combine("sub", "b.txt"));
        }

        // "e" drops the stored folder.
        [Fact]
        public void UnlhaListsAndExtracts() => Check(p => new ArchiveUnlha(p), Make("t.lzh", "lha"), "b.txt");

        // Windows LHA tools write names in Shift_JIS (so does lha with lha.encoding set).
        [Fact]
        public void UnlhaReadsShiftJisNames()
        {
            File.WriteAllText(Path.Combine(dir, "日本語名.txt"), "J");
            var a = new ArchiveUnlha(Make("j.lzh", "lha", "日本語名.txt sub/b.txt", "-Dlha.encoding=Shift_JIS"));
            a.ReadFileList();
            Assert.Equal(new[] { "日本語名.txt", "sub/b.txt" }, a.ReadFilePaths);
            a.UnCompress(Path.Combine(dir, "all"));
            Assert.Equal("J", File.ReadAllText(Path.Combine(dir, "all", "日本語名.txt")));
        }

        // A listing longer than the first output buffer still holds every entry.
        [Fact]
        public void ListingsHoldEveryEntry()
        {
            // Twenty names, file01.txt to file20.txt; the listing must return them in the order
            // they were added.
            var names = Enumerable.Range(1, 20).Select(i => "file" + i.ToString("00") + ".txt").ToArray();
            foreach (var n in names) File.WriteAllText(Path.Combine(dir, n), n);
            var files = string.Join(" ", names);
            // The zip here is made by 7z, which picks the zip format from the .zip extension.
            foreach (var a in new ArchiveBase[] { new ArchiveUnSevenZip(Make("m.7z", "7z", files)), new ArchiveUnZip(Make("m.zip", "7z", files)), new ArchiveUnlha(Make("m.lzh", "lha", files)) })
            {
                a.ReadFileList();
                Assert.Equal(names, a.ReadFilePaths);
            }
        }

        // One entry whose name holds a space is extracted by that name.
        [Fact]
        public void EntryWithSpaceIsExtractedByName()
        {
            File.WriteAllText(Path.Combine(dir, "c d.txt"), "C");
            // The quotes keep "c d.txt" as one argument to the tool.
            foreach (var a in new ArchiveBase[] { new ArchiveUnSevenZip(Make("s.7z", "7z", "\"c d.txt\"")), new ArchiveUnZip(Make("s.zip", "7z", "\"c d.txt\"")), new ArchiveUnlha(Make("s.lzh", "lha", "\"c d.txt\"")) })
            {
                // Each reader extracts into a folder named after its type, so the outputs do not
                // mix.
                string outDir = Path.Combine(dir, a.GetType().Name);
                a.UnCompress(outDir, "c d.txt");
                Assert.Equal("C", File.ReadAllText(Path.Combine(outDir, "c d.txt")));
            }
        }

        // A file that is no archive of the DLL's kind is refused before listing; a name not in the archive fails.
        [Fact]
        public void OtherFileOrUnknownNameIsRefused()
        {
            var txt = Path.Combine(dir, "a.txt");
            // The 7z and zip readers refuse a text file when listing, while the lha reader, given
            // a 7z archive, refuses it when extracting.
            Assert.Equal("7-zip32.DLLでは解凍できません。", Assert.Throws<ApplicationException>(() => new ArchiveUnSevenZip(txt).ReadFileList()).Message);
            Assert.Equal("UNZIP32.DLLでは解凍できません。", Assert.Throws<ApplicationException>(() => new ArchiveUnZip(txt).ReadFileList()).Message);
            Assert.Equal("UNLHA32.DLLでは解凍できません。", Assert.Throws<ApplicationException>(() => new ArchiveUnlha(Make("t.7z", "7z")).UnCompress(dir)).Message);
            // A valid lzh that lacks c.txt gives the general extraction-failure message.
            var e = Assert.Throws<ApplicationException>(() => new ArchiveUnlha(Make("t.lzh", "lha")).UnCompress(dir, "c.txt"));
            Assert.Equal("圧縮ファイルの解凍に失敗しました。", e.Message);
        }
    }
}
