// Raw calls to the Win32 API; no framework support.

using System;
using System.Runtime.InteropServices;

namespace SSR_Device
{
    //Used to do double-buffering, which helps reduce the flickering when moving controls. 
    internal static class NativeWinAPI
    {
        [DllImport("user32")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// OR-ing WS_EX_COMPOSITED into the GWL_EXSTYLE value makes Windows paint the window and
        /// its children double-buffered.
        /// </summary>
        internal static readonly int GWL_EXSTYLE = -20;
        internal static readonly int WS_EX_COMPOSITED = 0x02000000;
    }
}
