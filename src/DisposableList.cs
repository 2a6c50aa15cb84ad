/*
 * A List that owns its IDisposable items. Dispose, called directly or from the finalizer, disposes
 * the items in list order and then sets the flag in a finally block, so a throwing item skips the
 * rest and later calls do nothing.
 */
using System;
using System.Collections.Generic;

namespace OnlineImageSearch
{
    public class DisposableList<T> : List<T>, IDisposable where T : IDisposable
    {
        private bool disposed = false;

        public void Dispose()
        {
            if (!disposed)
            {
                try
                {
                    foreach (T value in this)
                        value.Dispose();
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        ~DisposableList()
        {
            Dispose();
        }
    }
}
