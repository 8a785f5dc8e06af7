/*
 * Declares the enums and delegates of the ZIP layer, with each public type marked ComVisible(true)
 * so COM clients can see it, plus internal enums for add-or-update and crypto direction.
 * OpenDelegate, CloseDelegate and WriteDelegate pass an entry name and a Stream, and
 * SetCompressionCallback returns an Ionic.Zlib.CompressionLevel for each file name pair.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ionic.Zip
{
    internal enum AddOrUpdateAction
    {
        AddOnly = 0,
        AddOrUpdate = 1,
    }

    [ComVisible(true)]
    public delegate void CloseDelegate(string entryName, Stream stream);

    [ComVisible(true)]
    public enum CompressionMethod
    {
        None = 0,
        /// <summary>
        /// Deflate is 8, not 1, because these values follow the ZIP format's compression method
        /// numbers rather than counting up.
        /// </summary>
        Deflate = 8,
    }

    internal enum CryptoMode
    {
        Encrypt = 0,
        Decrypt = 1,
    }

    [ComVisible(true)]
    public enum EncryptionAlgorithm
    {
        None = 0,
        PkzipWeak = 1,
        WinZipAes128 = 2,
        WinZipAes256 = 3,
        Unsupported = 4,
    }

    [ComVisible(true)]
    public enum ExtractExistingFileAction
    {
        Throw = 0,
        OverwriteSilently = 1,
        DoNotOverwrite = 2,
        InvokeExtractProgressEvent = 3,
    }

    [ComVisible(true)]
    public delegate Stream OpenDelegate(string entryName);

    [ComVisible(true)]
    public enum SelfExtractorFlavor
    {
        ConsoleApplication = 0,
        WinFormsApplication = 1,
    }

    [ComVisible(true)]
    public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);

    [ComVisible(true)]
    public delegate void WriteDelegate(string entryName, Stream stream);

    [ComVisible(true)]
    public enum Zip64Option
    {
        /// <summary>
        /// Default and Never share 0 and compare equal, so one switch cannot use both as case
        /// labels.
        /// </summary>
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }

    [ComVisible(true)]
    public enum ZipEntrySource
    {
        None = 0,
        FileSystem = 1,
        Stream = 2,
        ZipFile = 3,
        WriteDelegate = 4,
        JitStream = 5,
        ZipOutputStream = 6,
    }

    /// <summary>
    /// Flags with power-of-two values, so members combine: DOS | Unix is 5, and HasFlag(Unix) on it
    /// is true.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum ZipEntryTimestamp
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8,
    }

    [ComVisible(true)]
    public enum ZipErrorAction
    {
        Throw = 0,
        Skip = 1,
        Retry = 2,
        InvokeErrorEvent = 3,
    }
}
