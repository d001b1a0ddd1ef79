/*
 * Turns byte counts from frequent calls into per-second in and out rates, refreshed at most once
 * per second.
 */
using System;

internal sealed class TransferMeter
{
    ulong inRate = 0;
    ulong outRate = 0;
    ulong pendingIn = 0;
    ulong pendingOut = 0;
    DateTime lastSample;

    public TransferMeter()
    {
        lastSample = DateTime.Now;
    }

    public TransferMeter(DateTime start)
    {
        lastSample = start;
    }

    private static readonly TimeSpan sampleInterval = TimeSpan.FromSeconds(1);

    /// <summary>
    /// Bytes accumulate until a second has passed; the next call divides the pending plus current
    /// bytes by the actual elapsed time. For example, 500 and 700 bytes, then 300 bytes at 1.25 s,
    /// give 1500 / 1.25 = 1200 bytes per second.
    /// </summary>
    public void Sample(ulong bytesIn, ulong bytesOut)
    {
        TimeSpan elapsed = DateTime.Now - lastSample;

        if (elapsed >= sampleInterval)
        {
            inRate = (ulong)((pendingIn + bytesIn) / elapsed.TotalSeconds);

            outRate = (ulong)((pendingOut + bytesOut) / elapsed.TotalSeconds);

            pendingIn = 0;

            pendingOut = 0;

            lastSample = DateTime.Now;
        }
        else
        {
            pendingIn += bytesIn;

            pendingOut += bytesOut;
        }
    }

    public ulong GetInRate()
    {
        return inRate;
    }

    public ulong GetOutRate()
    {
        return outRate;
    }
}
