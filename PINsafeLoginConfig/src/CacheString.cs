using System.Runtime.InteropServices;

namespace PINsafeLoginConfig
{
    /// <summary>
    /// One record of a user's cache file, after the Int64 lock count: an int deleted flag (0 while
    /// the string is stored) and the cached string as 64 UTF-16 characters, 132 bytes in all.
    /// </summary>
    [StructLayout (LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct CacheString
    {
        public int deleted;

        [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 64)]
        public string value;
    }
}
