/*
 * start launches at most one background thread. Every second, that thread compares
 * GC.CollectionCount for each generation with its previous poll. When a count has changed, it
 * traces one line under the category "GC" with the total memory in use. Several collections
 * between two polls show as a single line.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace lib.util
{
    /// <summary>
    /// Watches the garbage collector from a background thread and logs each collection of each
    /// generation, once a second.
    /// </summary>
    public class GCDetector
    {
        private static Thread watcher;

        public static void start()
        {
            lock (typeof(GCDetector))
            {
                // The lock and this check together make repeated or concurrent calls start only
                // one thread.
                if (watcher != null)
                    return;
                watcher = new Thread(watch);
                // As a background thread, the endless watcher never keeps the process alive at
                // exit.
                watcher.IsBackground = true;
                watcher.Name = "GCDetector";
                watcher.Start();
            }
        }

        private static void watch()
        {
            // The counts start at zero, so the first poll reports every generation that has
            // already collected.
            int[] _counts = new int[GC.MaxGeneration + 1];
            while (true)
            {
                for (int i = 0; i < _counts.Length; i++)
                {
                    int _count = GC.CollectionCount(i);
                    if (_count != _counts[i])
                        Trace.WriteLine(String.Format("GC generation {0}: {1} collections, {2} bytes in use", i, _count, GC.GetTotalMemory(false)), "GC");
                    _counts[i] = _count;
                }
                Thread.Sleep(1000);
            }
        }
    }
}
