/*
 * Reads and maintains a per-user binary cache file kept under the machine-wide application data
 * folder. Each file begins with an Int64 lock count followed by fixed-size CacheString records.
 * The constructor works out the file path once and counts the records not marked deleted.
 * UnlockUser rewrites only the leading count, and DeleteCache removes the whole file. The static
 * Settings must be assigned before IsLocked is read.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace PINsafeLoginConfig
{
    class CredentialCache
    {
        private const string APPDATA_FOLDER = @"\PINsafeGINA";
        private const string CACHE_FILE_TEMPLATE = "{0}{1}PINsafe_{2}.cache";

        /// <summary>
        /// Shared by every instance; its LockoutCount is the threshold that IsLocked compares
        /// LockCount against.
        /// </summary>
        public static EvlaBex.LoginSettings Settings { get; set; }

        private readonly string username;

        /// <summary>
        /// Resolved lazily from the username on first use and reused afterwards, so later calls
        /// need not rebuild the path.
        /// </summary>
        private string cacheFile;

        public long LockCount { get; private set; }
        public int StringCount { get; private set; }
        public bool CacheExists { get; private set; }

        static string applicationDataFolder ;

        public bool IsLocked
        {
            get
            {
                // A LockoutCount of zero turns lockout off; otherwise, with LockoutCount 3,
                // LockCount 3 or more reports locked.
                return Settings.LockoutCount != 0 && LockCount >= Settings.LockoutCount;
            }
        }

        public static CredentialCache CacheForUser (string username)
        {
            return new CredentialCache (username);
        }

        private CredentialCache (string username)
        {
            // A null or empty name becomes "", and other names are lowercased, so "Alice" and
            // "alice" share one cache file.
            this.username = string.IsNullOrEmpty (username) ? "" : username.ToLower ();
            LoadStrings ();
        }

        private void LoadStrings ()
        {
            // Reset before the existence check, so a missing file leaves CacheExists false and the
            // counts untouched.
            CacheExists = false;
            if (cacheFile == null) cacheFile = CacheFileForUser (username);
            if (!string.IsNullOrEmpty (cacheFile) && File.Exists (cacheFile))
            {
                CacheExists = true;
                using (Stream stream = new FileStream(cacheFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    long length = stream.Length;
                    using (BinaryReader reader = new BinaryReader (stream))
                    {
                        LockCount = reader.ReadInt64();
                        StringCount = 0;
                        // Reads records back to back until the stream ends, each one
                        // Marshal.SizeOf(CacheString) bytes long.
                        while (stream.Position < length)
                        {
                            int cacheStringSize = Marshal.SizeOf(typeof(CacheString));
                            // The raw bytes are pinned so that PtrToStructure can map them onto
                            // the CacheString layout, and the handle is freed at once afterwards.
                            GCHandle handle = GCHandle.Alloc(reader.ReadBytes(cacheStringSize), GCHandleType.Pinned);
                            CacheString cacheString = (CacheString)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(CacheString));
                            handle.Free();
                            // Records flagged as deleted stay in the file but are left out of
                            // StringCount.
                            if (cacheString.deleted == 0) StringCount += 1;
                        }
                    }
                }
            }
        }

        public void UnlockUser ()
        {
            LockCount = 0;
            if (cacheFile == null) cacheFile = CacheFileForUser(username);
            if (!string.IsNullOrEmpty(cacheFile) && File.Exists(cacheFile))
            {
                // FileMode.Open without truncation writes 8 bytes at position 0, replacing only
                // the lock count and keeping the records after it intact.
                using (Stream stream = new FileStream(cacheFile, FileMode.Open, FileAccess.Write))
                {
                    using (BinaryWriter writer = new BinaryWriter(stream))
                    {
                        writer.Write(LockCount);
                    }
                }
            }
        }

        public void DeleteCache ()
        {
            if (File.Exists (cacheFile))
            {
                File.Delete (cacheFile);
                CacheExists = false;
            }
        }

        private static string CacheFileForUser (string username)
        {
            CheckCacheFolder ();

            string escapedUsername = EscapeUsername (username);
            // For example, user "alice" maps to
            // "<CommonApplicationData>\PINsafeGINA\PINsafe_alice.cache".
            return string.Format (CACHE_FILE_TEMPLATE, applicationDataFolder, "\\", escapedUsername);
        }

        private static void CheckCacheFolder ()
        {
            // The folder path is computed once per process, and CreateDirectory does nothing if
            // the folder already exists.
            if (applicationDataFolder == null)
            {
                applicationDataFolder = Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData) + APPDATA_FOLDER;
                Directory.CreateDirectory (applicationDataFolder);
            }
        }

        private static string EscapeUsername (string username)
        {
            // Special chars replaced by _ escape sequences
            return username.Replace ("\"", "_s")
                           .Replace ("\\", "_b")
                           .Replace ("/", "_f")
                           .Replace (":", "_c")
                           .Replace ("*", "_a")
                           .Replace ("?", "_q")
                           .Replace ("<", "_l")
                           .Replace (">", "_g")
                           .Replace ("|", "_p")
                           .Replace ("_", "_u");
        }
    }
}
