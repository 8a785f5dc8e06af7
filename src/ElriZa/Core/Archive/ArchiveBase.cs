/*
 * Gives archive readers one shared flow. The caller sets the archive path. ReadFileList has a
 * subclass fill ReadFilePaths through OnReadFileList, then derives bare file names from those
 * paths. UnCompress checks that the archive exists on disk before handing extraction to a
 * subclass. The archive path and the two lists are the state the base class and its subclasses
 * share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.Archive
{
    public abstract class ArchiveBase
    {
        private string _arcFileName;
        private List<string> _readFileNames;
        private List<string> _readFilePaths;

        /// <summary>
        /// Subclasses add entries through the ReadFilePaths getter. ReadFileList has already
        /// replaced both lists with empty ones, so they start from nothing.
        /// </summary>
        protected abstract void OnReadFileList(string arcFileName);
        protected abstract void OnUnCompress(string arcFileName, string expDir);
        protected abstract void OnUnCompress(string arcFileName, string expDir, string expFile);

        public ArchiveBase()
        {
            _arcFileName = "";
            _readFileNames = new List<string>();
            _readFilePaths = new List<string>();
        }

        public ArchiveBase(string arcFileName)
            : this()
        {
            _arcFileName = arcFileName;
        }

        public string ArcFileName
        {
            get { return _arcFileName; }
            set { _arcFileName = value; }
        }

        public List<string> ReadFileNames
        {
            get { return _readFileNames; }
            protected set { _readFileNames = value; }
        }

        public List<string> ReadFilePaths
        {
            get { return _readFilePaths; }
            protected set { _readFilePaths = value; }
        }

        public void ReadFileList()
        {
            // New lists are created before the subclass call, so a repeated read replaces the last
            // result instead of appending to it.
            _readFileNames = new List<string>();
            _readFilePaths = new List<string>();
            OnReadFileList(_arcFileName);

            foreach (string path in _readFilePaths)
            {
                if (path != null && path != "")
                {
                    // A path is split only on '/' when it holds one, even if it also holds '\'.
                    // For example, "a/b.txt" gives the name "b.txt".
                    if (path.IndexOf('/') >= 0)
                    {
                        string[] _paths = path.Split('/');

                        // A path ending in a separator, such as "dir/", has an empty last part and
                        // adds no name. So ReadFileNames can be shorter than ReadFilePaths, and
                        // their indices need not line up.
                        if (_paths.Last() != "")
                        {
                            _readFileNames.Add(_paths.Last());
                        }
                    }
                    else if (path.IndexOf('\\') >= 0)
                    {
                        string[] _paths = path.Split('\\');

                        if (_paths.Last() != "")
                        {
                            _readFileNames.Add(_paths.Last());
                        }
                    }
                    else
                    {
                        // With no separator at all, the whole path is the name.
                        _readFileNames.Add(path);
                    }
                }
            }
        }

        public void UnCompress(string expDir)
        {
            // This check runs before any subclass code, so a missing archive fails with a
            // BaseException before any DLL is loaded or called.
            if (!File.Exists(_arcFileName))
            {
                var _sb = new StringBuilder();
                _sb.Append("指定された圧縮ファイルが存在しません。").AppendLine();
                _sb.Append("ファイル名：").Append(_arcFileName);
                throw new BaseException(_sb.ToString(), false);
            }

            OnUnCompress(_arcFileName, expDir);
        }

        public void UnCompress(string expDir, string expFile)
        {
            if (!File.Exists(this.ArcFileName))
            {
                var _sb = new StringBuilder();
                _sb.Append("指定された圧縮ファイルが存在しません。").AppendLine();
                _sb.Append("ファイル名：").Append(this.ArcFileName);
                throw new BaseException(_sb.ToString(), false);
            }

            OnUnCompress(_arcFileName, expDir, expFile);
        }
    }
}
