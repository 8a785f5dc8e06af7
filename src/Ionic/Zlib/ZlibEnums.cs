/*
 * Declares zlib option enums: public compression mode, strategy and flush type, plus internal
 * block state, deflate flavor and stream flavor.
 */
using System.Runtime.InteropServices;

namespace Ionic.Zlib
{
    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3,
    }

    [ComVisible(true)]
    public enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }

    [ComVisible(true)]
    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }

    internal enum DeflateFlavor
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }

    [ComVisible(true)]
    public enum FlushType
    {
        None = 0,
        Partial = 1,
        Sync = 2,
        Full = 3,
        Finish = 4,
    }

    internal enum ZlibStreamFlavor
    {
        /// <summary>
        /// Values start at 1950, so default(ZlibStreamFlavor), which is 0, equals none of the three
        /// members.
        /// </summary>
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952,
    }
}
