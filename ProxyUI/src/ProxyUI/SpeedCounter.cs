/*
 * Turns byte deltas into per-second rates by collecting them until at least one second has passed,
 * then dividing the collected total by the elapsed time.
 */
using System;

namespace ProxyUI
{
    class SpeedCounter
    {
        static TimeSpan second = TimeSpan.FromSeconds(1);
        UInt64 speedIn;
        UInt64 speedOut;
        UInt64 accumIn;
        UInt64 accumOut;
        DateTime updateTime;

        public SpeedCounter()
        {
            updateTime = DateTime.Now;
        }
        public SpeedCounter(DateTime startTime)
        {
            updateTime = startTime;
        }

        /// <summary>
        /// Rates change only on a call made a second or more after the last recompute, and stay as
        /// they are between calls. For example, 3000 bytes gathered, then 1000 more at 2 s, gives
        /// 2000 bytes per second.
        /// </summary>
        public void AddBytes(UInt64 bytesIn, UInt64 bytesOut)
        {
            TimeSpan diff = DateTime.Now - updateTime;
            if (diff >= second)
            {
                speedIn = (UInt64)((accumIn + bytesIn) / diff.TotalSeconds);
                speedOut = (UInt64)((accumOut + bytesOut) / diff.TotalSeconds);
                accumIn = 0;
                accumOut = 0;
                updateTime = DateTime.Now;
            }
            else
            {
                accumIn += bytesIn;
                accumOut += bytesOut;
            }
        }

        public UInt64 SpeedIn { get { return speedIn; } }
        public UInt64 SpeedOut { get { return speedOut; } }

    }
}
