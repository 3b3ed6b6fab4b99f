// Stand-in for MadWizard.WinUSBNet, which no registry here serves and whose WinUSB driver is
// Windows-only. A device is a path (a pseudo-terminal of the stand-in board) listed in the
// environment variable WINUSB_DEVICES, paths separated by ':'; none when it is unset. Pipes read
// and write that path through libc. Only what this project calls.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MadWizard.WinUSBNet
{
    public class USBDeviceInfo
    {
        public string DevicePath { get; internal set; }
        public string DeviceDescription { get; internal set; }
    }

    public class USBDevice : IDisposable
    {
        internal int Handle;
        internal volatile bool Disposed;
        internal readonly object ReadLock = new object();

        /// <summary>
        /// The GUID is ignored and every path in WINUSB_DEVICES is returned, while WinUSBNet lists
        /// only devices that have that interface GUID.
        /// </summary>
        public static USBDeviceInfo[] GetDevices(string guidString)
        {
            string paths = Environment.GetEnvironmentVariable("WINUSB_DEVICES") ?? "";
            string[] list = paths.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            USBDeviceInfo[] devices = new USBDeviceInfo[list.Length];
            for (int i = 0; i < list.Length; i++)
                devices[i] = new USBDeviceInfo { DevicePath = list[i], DeviceDescription = "WinUSB device " + list[i] };
            return devices;
        }

        public USBDevice(USBDeviceInfo deviceInfo)
        {
            Handle = Native.open(deviceInfo.DevicePath, Native.O_RDWR | Native.O_NOCTTY);
            if (Handle < 0) throw new IOException("Cannot open " + deviceInfo.DevicePath + " (errno " + Marshal.GetLastWin32Error() + ")");
            Interfaces = new USBInterface[] { new USBInterface(this) };
        }

        public USBInterface[] Interfaces { get; }

        /// <summary>
        /// A Read waiting in another thread notices within 100 ms and throws.
        /// </summary>
        public void Dispose()
        {
            Disposed = true;
            lock (ReadLock)
            {
                if (Handle >= 0) Native.close(Handle);
                Handle = -1;
            }
        }
    }

    public class USBInterface
    {
        internal USBInterface(USBDevice device)
        {
            InPipe = new USBPipe(device);
            OutPipe = new USBPipe(device);
        }

        public USBPipe InPipe { get; }
        public USBPipe OutPipe { get; }
    }

    public class USBPipe
    {
        readonly USBDevice device;

        internal USBPipe(USBDevice owner)
        {
            device = owner;
        }

        public int Read(byte[] buffer)
        {
            return Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Blocks until length bytes came.
        /// </summary>
        public int Read(byte[] buffer, int offset, int length)
        {
            byte[] chunk = new byte[length];
            int done = 0;
            // Loops until the buffer is full, whereas WinUSBNet's Read returns after one transfer
            // with the count it received.
            while (done < length)
            {
                lock (device.ReadLock)
                {
                    if (device.Disposed) throw new ObjectDisposedException("USBDevice");
                    Native.PollFd[] fds = { new Native.PollFd { fd = device.Handle, events = Native.POLLIN } };
                    if (Native.poll(fds, 1, 100) <= 0) continue;
                    int n = Native.read(device.Handle, chunk, (IntPtr)(length - done));
                    if (n <= 0) throw new IOException("Device read failed");
                    Array.Copy(chunk, 0, buffer, offset + done, n);
                    done += n;
                }
            }
            return done;
        }

        /// <summary>
        /// Sends one byte with the packet's length, then the packet.
        /// </summary>
        public void Write(byte[] buffer)
        {
            if (device.Disposed) throw new ObjectDisposedException("USBDevice");
            byte[] packet = new byte[buffer.Length + 1];
            // This length byte is added only by the stub; WinUSBNet writes the buffer unchanged.
            packet[0] = (byte)buffer.Length;
            Array.Copy(buffer, 0, packet, 1, buffer.Length);
            if (Native.write(device.Handle, packet, (IntPtr)packet.Length) != packet.Length) throw new IOException("Device write failed");
        }
    }

    static class Native
    {
        internal const int O_RDWR = 2;
        internal const int O_NOCTTY = 0x100;
        internal const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        internal struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        internal static extern int open(string path, int flags);

        [DllImport("libc")]
        internal static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        internal static extern int read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        internal static extern int write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        internal static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
    }
}
