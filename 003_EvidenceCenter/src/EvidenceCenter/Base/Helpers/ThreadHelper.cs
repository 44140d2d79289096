/*
 * Pins the current thread to the worker CPU set from ComputerConfiguration on Windows, and
 * afterwards sets it back to all cores. ThreadWorkerWithAffinity wraps a worker so that pinning
 * comes first and the reset runs even when the worker throws.
 */
namespace EvidenceCenter.Base.Helpers
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    using EvidenceCenter.Base.Hardware;

    public static class ThreadHelper
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentThread();

        [DllImport("kernel32.dll")]
        private static extern IntPtr SetThreadAffinityMask(IntPtr hThread, IntPtr dwThreadAffinityMask);

        public static void SetThreadAffinity()
        {
            // kernel32 is there on Windows only; elsewhere (Mono) the thread keeps the default affinity.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            // The worker mask leaves out core 0: with 4 cores it sets bits 1 to 3, giving 14. With
            // 1 core, or 32 or more, all bits are set. The previous mask returned by the call is
            // discarded.
            SetThreadAffinityMask(GetCurrentThread(), ComputerConfiguration.WorkerAffinityMask);
        }

        public static void ResetThreadAffinity()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            // Restores -1, meaning all cores, rather than whatever mask the thread had before.
            SetThreadAffinityMask(GetCurrentThread(), ComputerConfiguration.NoRestrictionsAffinity);
        }

        public static void ThreadWorkerWithAffinity(Action worker)
        {
            try
            {
                // Tells the runtime that this code depends on the identity of the operating-system
                // thread, since the affinity mask belongs to that thread. The matching
                // EndThreadAffinity runs in the finally block after the reset.
                Thread.BeginThreadAffinity();
                SetThreadAffinity();
                worker();
            }
            finally
            {
                ResetThreadAffinity();
                Thread.EndThreadAffinity();
            }
        }
    }
}
