using System.Threading;

namespace Multimedia
{
    /// <summary>
    /// The values are explicit so the numbers stay fixed if members are reordered.
    /// </summary>
    public enum TimerMode
    {
        OneShot = 0,	// Timer calls function once after delay.

        Periodic = 1	// Timer calls function periodically.

    }

    public struct TimerCaps
    {
	    public int periodMin;
	    public int periodMax;

    }
}
