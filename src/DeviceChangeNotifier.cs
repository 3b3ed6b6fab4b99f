/*
 * Turns WM_DEVICECHANGE messages into the static DeviceNotify event through one hidden native
 * window. Start creates the window once and Stop destroys it. Subscribers run on the thread that
 * owns the window.
 */
using System.Windows.Forms;

namespace SSR_Device
{
    /// <summary>
    /// A hidden window, made on the thread that calls Start, whose WM_DEVICECHANGE messages raise
    /// DeviceNotify.
    /// </summary>
    internal class DeviceChangeNotifier : NativeWindow
    {
        private const int WM_DEVICECHANGE = 0x0219;

        public delegate void DeviceNotifyDelegate(Message msg);
        public static event DeviceNotifyDelegate DeviceNotify;

        private static DeviceChangeNotifier mInstance;

        public static void Start()
        {
            // A second Start is ignored, so only one window ever raises the event.
            if (mInstance != null) return;
            mInstance = new DeviceChangeNotifier();
            CreateParams cp = new CreateParams();
            cp.Caption = "DeviceChangeNotifier";
            mInstance.CreateHandle(cp);
        }

        public static void Stop()
        {
            if (mInstance == null) return;
            mInstance.DestroyHandle();
            mInstance = null;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE) DeviceNotify?.Invoke(m);
            // Every message, device changes included, still gets the default handling.
            base.WndProc(ref m);
        }
    }
}
