using System.Diagnostics;

namespace System.Threading
{
    public static class Delay
    {
        /// <summary>
        /// Waits the given milliseconds on a Stopwatch, without the coarse steps of Thread.Sleep.
        /// </summary>
        public static void Wait(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalMilliseconds < ms)
            {
                Thread.Yield();
            }
        }
    }
}
