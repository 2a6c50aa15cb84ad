/*
 * Holds a downloaded image's file path and licence details. Disposing deletes the file at Path
 * once, and the finalizer does the same if Dispose was never called.
 */
using System;
using System.IO;

namespace OnlineImageSearch
{
    public sealed class ImageResult : IDisposable
    {
        bool disposed = false;

        internal ImageResult()
        {
        }

        public string Path { get; internal set; }

        public string MIME { get; internal set; }

        public string ContextLink { get; internal set; }

        public string LicenseLink { get; internal set; }

        public string LicenseAbbreviation { get; internal set; }

        public void Dispose()
        {
            if (!disposed)
            {
                try
                {
                    // Any exception, including one from a null Path, is swallowed, and disposed is
                    // still set, so there is no retry.
                    File.Delete(Path);
                }
                catch { }
                finally
                {
                    disposed = true;
                }
            }
        }

        ~ImageResult()
        {
            Dispose();
        }
    }
}
