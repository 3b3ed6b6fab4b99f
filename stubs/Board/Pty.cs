// Part of the stand-in board: a pseudo-terminal linked at a path, the far end of the port that the
// program opens. The tests use it too, to read what the program sends.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Board
{
    public sealed class Pty : IDisposable
    {
        const int O_RDWR = 2;
        const int O_NOCTTY = 0x100;

        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int poll(long[] fds, uint nfds, int timeout);

        readonly int master, keep;
        readonly object writeLock = new object();
        public readonly string Link;

        /// <summary>
        /// Makes the pty in raw mode and keeps its slave side open, so that it lives across the
        /// program's connects; the link must not exist yet.
        /// </summary>
        public Pty(string link)
        {
            Link = link;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            grantpt(master);
            unlockpt(master);
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            keep = open(slave, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(keep, termios);
            cfmakeraw(termios);
            tcsetattr(keep, 0, termios);
            if (symlink(slave, link) != 0) throw new IOException("Cannot link " + link);
        }

        /// <summary>
        /// The bytes that came within the time (-1: no limit), at most count.
        /// </summary>
        public byte[] Read(int count, int ms = 3000)
        {
            List<byte> got = new List<byte>();
            byte[] buffer = new byte[count];
            Stopwatch watch = Stopwatch.StartNew();
            while (got.Count < count && (ms < 0 || watch.ElapsedMilliseconds < ms))
            {
                long[] fds = { (uint)master | (1L << 32) };   // struct pollfd: fd, events POLLIN
                if (poll(fds, 1, 50) <= 0) continue;
                int n = read(master, buffer, (IntPtr)(count - got.Count));
                for (int i = 0; i < n; i++) got.Add(buffer[i]);
            }
            return got.ToArray();
        }

        public void Write(params byte[] data)
        {
            lock (writeLock) write(master, data, (IntPtr)data.Length);
        }

        public void Dispose()
        {
            close(keep);
            close(master);
            File.Delete(Link);
        }
    }
}
