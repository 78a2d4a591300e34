namespace Ionic.Zlib
{
    enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }

    /// <summary>
    /// Aliases share values, such as 0, 1, 6 and 9, so a switch statement may list only one name
    /// per value.
    /// </summary>
    enum CompressionLevel
    {
        NONE = 0,
        LEVEL0_NONE = 0,

        /// <summary>
        /// The fastest compression. Same as LEVEL1_BEST_SPEED.
        /// </summary>
        BEST_SPEED = 1,
        LEVEL1_BEST_SPEED = 1,

        LEVEL2 = 2,
        LEVEL3 = 3,
        LEVEL4 = 4,
        LEVEL5 = 5,

        DEFAULT = 6,
        LEVEL6_DEFAULT = 6,
        LEVEL7 = 7,
        LEVEL8 = 8,

        /// <summary>
        ///  Same as LEVEL9_BEST_COMPRESSION. 
        /// </summary>
        BEST_COMPRESSION = 9,
        LEVEL9_BEST_COMPRESSION = 9,

    }
}
