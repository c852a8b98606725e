/*
 * Queues garbage collections on a thread-pool worker so the caller returns at once; one variant
 * also compacts the large object heap.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Threading;

namespace WPFCommon.Helpers
{
    public static class GCHelper
    {
        public static void ReleaseRAMExtreme()
        {
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    // CompactOnce applies to the next blocking full collection and then resets, so
                    // it is set right before the forced collect.
                    GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true);
                    GC.WaitForPendingFinalizers();
                }
                catch (Exception)
                {
                    Debugger.Break();
                }
            });
        }

        public static void ReleaseRAM()
        {
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                catch (Exception)
                {
                    Debugger.Break();
                }
            });
        }
    }
}
