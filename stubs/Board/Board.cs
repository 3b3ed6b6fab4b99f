// Stand-in for the XMC gateway board and the SSCB behind it, since no board is at hand. It makes a
// pseudo-terminal, links it at the path given and speaks the board's side of one transport:
//   Board.exe bluetooth /dev/ttyUSB0    16-byte frames in; out a command byte and its data bytes
//   Board.exe winusb /tmp/ssr_winusb0   a length byte and the packet in (WinUSB stand-in); out as bluetooth
//   Board.exe usbcan /dev/ttyUSB1       USB-CAN adapter frames in and out, and the bootloader
// It keeps the breaker's state (switch, relays, trip curve, configuration) and answers from it.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Board
{
    class Board
    {
        readonly string transport;
        Pty pty;
        readonly DateTime started = DateTime.Now;

        // breaker state
        bool switchedOn = false;
        bool relayClosed = false;
        byte relays = 0;
        bool xmasOn = false;
        bool readoutRunning = false;
        uint energy = 0;
        // trip curve: I break, RMS slow x10, slow duration in mains periods, RMS fast x10, int break, overdrive x100
        byte ibreak = 16, rmsSlow = 80, slowCycles = 5, rmsFast = 80, overdrive = 145;
        ushort intbreak = 1000;
        // configuration: flags (bit 2 OCD, bits 4/5 DC/60 Hz), UVP/OVP in 1/100 V, scale floats as sent, Tj limits, OCD duty in 1/100 %
        byte flags = 0x04;
        ushort uvp = 18000, ovp = 26000;
        byte[] scaleVin = BitConverter.GetBytes(1.0f), scaleVout = BitConverter.GetBytes(1.0f), scaleCurr = BitConverter.GetBytes(1.0f);
        byte tjShutdown = 150, tjRecovery = 120;
        ushort ocdNeg = 1200, ocdPos = 400;
        static readonly byte[] Firmware = { 1, 3, 0, 0 };   // v1.3.0, hardware 0 (S7T)

        // bootloader (USB-CAN only)
        enum Bootloader { Off, Init, Receiving, Ready, Page }
        Bootloader bootloader = Bootloader.Off;
        int bootloaderBytes, received, frames, pages;

        Board(string transport)
        {
            this.transport = transport;
        }

        static int Main(string[] args)
        {
            if (args.Length != 2 || Array.IndexOf(new[] { "bluetooth", "winusb", "usbcan" }, args[0]) < 0)
            {
                Console.Error.WriteLine("usage: Board.exe bluetooth|winusb|usbcan LINK");
                return 2;
            }
            Board board = new Board(args[0]);
            board.Open(args[1]);
            Console.WriteLine(args[0] + " board on " + args[1]);
            board.Run();
            return 0;
        }

        void Open(string link)
        {
            pty = new Pty(link);
            new Thread(Periodic) { IsBackground = true }.Start();
        }

        byte ReadByte()
        {
            return pty.Read(1, -1)[0];
        }

        byte[] ReadBytes(int count)
        {
            return pty.Read(count, -1);
        }

        void Send(byte[] data)
        {
            pty.Write(data);
        }

        void Run()
        {
            while (true)
            {
                if (transport == "bluetooth") Gateway(ReadBytes(16));
                else if (transport == "winusb") Gateway(ReadBytes(ReadByte()));
                else if (ReadByte() == 0xAA)
                {
                    byte second = ReadByte();
                    if (second == 0x55) ReadBytes(18);   // adapter set-up frame
                    else if ((second & 0xF0) == 0xC0)
                    {
                        byte[] rest = ReadBytes((second & 0x0F) + 3);
                        byte[] data = new byte[8];
                        Array.Copy(rest, 2, data, 0, second & 0x0F);
                        Can(rest[0], data);
                    }
                }
            }
        }

        void Periodic()
        {
            while (true)
            {
                Thread.Sleep(100);
                if (readoutRunning) SendStatus();
            }
        }

        void Text(string message)
        {
            if (transport == "usbcan") return;
            List<byte> frame = new List<byte> { 0x01 };
            frame.AddRange(Encoding.ASCII.GetBytes(message));
            frame.Add(0x08);
            Send(frame.ToArray());
        }

        /// <summary>
        /// A CAN answer: over the gateway 0x23, node 0 and eight data bytes; over USB-CAN an
        /// adapter frame.
        /// </summary>
        void Reply(params byte[] values)
        {
            byte[] data = new byte[8];
            Array.Copy(values, data, values.Length);
            if (transport == "usbcan")
            {
                byte[] frame = new byte[13];
                frame[0] = 0xAA;
                frame[1] = 0xC8;
                frame[2] = 0x21;
                frame[3] = 0x03;
                Array.Copy(data, 0, frame, 4, 8);
                frame[12] = 0x55;
                Send(frame);
            }
            else
            {
                byte[] frame = new byte[10];
                frame[0] = 0x23;
                Array.Copy(data, 0, frame, 2, 8);
                Send(frame);
            }
        }

        void Gateway(byte[] p)
        {
            if (p.Length == 0) return;
            switch (p[0])
            {
                case 0x02: Send(new byte[] { 0x02, 1, 2, 0, 0, 0, 0 }); break;
                case 0x03: Text("LED toggled"); break;
                case 0x20: Text("LED colour set to " + p[1] + "," + p[2] + "," + p[3]); break;
                case 0x21: Text("LED animation speed set to " + p[1]); break;
                case 0x22: Text("CAN test frame sent"); break;
                case 0x23:
                    byte[] data = new byte[8];
                    Array.Copy(p, 2, data, 0, Math.Min(8, p.Length - 2));
                    Can(0x21, data);
                    break;
                case 0x25: readoutRunning = true; break;
                case 0x26: readoutRunning = false; break;
                case 0x27: relays |= (byte)(1 << p[1]); break;
                case 0x28: relays &= (byte)~(1 << p[1]); break;
                case 0x29: relays ^= (byte)(1 << p[1]); break;
                case 0x2A: Text("Tradeshow mode " + (p[1] == 0 ? "off" : p[1] == 1 ? "on" : "relax")); break;
                case 0x2B:
                    xmasOn = !xmasOn;
                    Text("Xmas lights " + (xmasOn ? "on" : "off"));
                    break;
            }
        }

        /// <summary>
        /// One CAN frame: d[0] is the command, SET values high byte first; GET answers low byte
        /// first.
        /// </summary>
        void Can(byte id, byte[] d)
        {
            if (bootloader != Bootloader.Off && (id == 0x55 || id == 0x56))
            {
                BootloaderFrame(id, d);
                return;
            }
            switch (d[0])
            {
                case 0x01: switchedOn = true; break;
                case 0x02: switchedOn = false; break;
                case 0x05: Reply(d); break;
                case 0x06: SendStatus(); break;
                case 0x08: relayClosed = false; break;
                case 0x09: relayClosed = true; break;
                case 0x0C: Text("Configuration and trip curve written to EEPROM"); break;
                case 0x0D: switchedOn = false; break;
                case 0x0E:
                    ocdNeg = (ushort)(d[1] << 8 | d[2]);
                    ocdPos = (ushort)(d[3] << 8 | d[4]);
                    break;
                case 0x0F:
                    ibreak = d[1];
                    rmsSlow = d[2];
                    slowCycles = d[3];
                    rmsFast = d[4];
                    intbreak = (ushort)(d[5] << 8 | d[6]);
                    overdrive = d[7];
                    break;
                case 0x10: flags = d[1]; break;
                case 0x11:
                    Array.Copy(d, 1, scaleVin, 0, 4);
                    tjShutdown = d[5];
                    tjRecovery = d[6];
                    scaleVout[0] = d[7];
                    break;
                case 0x12:
                    Array.Copy(d, 1, scaleCurr, 0, 4);
                    Array.Copy(d, 5, scaleVout, 1, 3);
                    break;
                case 0x13: Reply(0x13, ibreak, rmsSlow, slowCycles, rmsFast, (byte)intbreak, (byte)(intbreak >> 8), overdrive); break;
                case 0x14:
                    Reply(0x14, flags, (byte)uvp, (byte)(uvp >> 8), (byte)ovp, (byte)(ovp >> 8));
                    Reply(0x15, scaleVin[0], scaleVin[1], scaleVin[2], scaleVin[3], tjShutdown, tjRecovery, scaleVout[0]);
                    Reply(0x16, scaleCurr[0], scaleCurr[1], scaleCurr[2], scaleCurr[3], scaleVout[1], scaleVout[2], scaleVout[3]);
                    Reply(0x18, (byte)ocdNeg, (byte)(ocdNeg >> 8), (byte)ocdPos, (byte)(ocdPos >> 8));
                    Reply(0x17, Firmware[0], Firmware[1], Firmware[2], Firmware[3]);
                    break;
                case 0x17: Reply(0x17, Firmware[0], Firmware[1], Firmware[2], Firmware[3]); break;
                case 0x19:
                    uvp = (ushort)(d[1] << 8 | d[2]);
                    ovp = (ushort)(d[3] << 8 | d[4]);
                    break;
                case 0x1A: bootloader = Bootloader.Init; break;
            }
        }

        /// <summary>
        /// One answer to the init frames, one when the announced bootloader bytes came, one after
        /// the erase command (0xC5), one after every 32nd frame of a page after 0xC3; 0x5F ends.
        /// </summary>
        void BootloaderFrame(byte id, byte[] d)
        {
            switch (bootloader)
            {
                case Bootloader.Init:
                    if (id != 0x55) return;
                    bootloaderBytes = d[4] | d[5] << 8;
                    received = 0;
                    frames = 0;
                    bootloader = Bootloader.Receiving;
                    Reply(0x00);
                    break;
                case Bootloader.Receiving:
                    if (id != 0x56) return;
                    frames++;
                    received += 8;
                    // Records go out as two frames; the answer waits for a whole record and for
                    // the time the bootloader takes to program itself.
                    if (frames % 2 == 0 && received >= bootloaderBytes)
                    {
                        bootloader = Bootloader.Ready;
                        Thread.Sleep(300);
                        Reply(0x00);
                    }
                    break;
                case Bootloader.Ready:
                    if (d[0] == 0xC5) Reply(0x00);
                    else if (d[0] == 0xC3)
                    {
                        pages = d[1] + 1;
                        frames = 0;
                        bootloader = Bootloader.Page;
                    }
                    else if (d[0] == 0x5F) bootloader = Bootloader.Off;
                    break;
                case Bootloader.Page:
                    frames++;
                    if (frames % 32 == 0) Reply(0x00);
                    if (frames == pages * 32) bootloader = Bootloader.Ready;
                    break;
            }
        }

        static void Put(byte[] frame, int index, int value)
        {
            frame[index] = (byte)value;
            frame[index + 1] = (byte)(value >> 8);
        }

        /// <summary>
        /// The status frame as DataReceivedMethod reads it: 0x24, then the state byte at 2 and the
        /// measurements, low byte first, up to index 38.
        /// </summary>
        byte[] Status()
        {
            double t = (DateTime.Now - started).TotalSeconds;
            bool dc = (flags & 0x10) != 0;
            bool output = switchedOn && relayClosed;
            double vin = (dc ? 400 : 230) + Math.Sin(t / 3);
            double current = output ? 10 + 0.5 * Math.Sin(t) : 0;
            double tj = 30 + current * 1.5;
            int tjRaw = (int)((398.56 - tj) / 190.07 / 0.00079345703125);
            if (output) energy += (uint)(vin * current / 100);
            byte[] f = new byte[39];
            f[0] = 0x24;
            f[2] = (byte)((switchedOn ? 0x07 : 0x04) | (switchedOn ? 1 << 5 : 0) | (relayClosed ? 1 << 6 : 0));
            Put(f, 4, (int)(vin * 100));
            Put(f, 6, output ? (int)(vin * 100) - 30 : 0);
            Put(f, 8, (int)(current * 100));
            Put(f, 10, ocdPos * 4095 / 10000);
            Put(f, 12, ocdNeg * 4095 / 10000);
            Put(f, 14, output ? 1400 : 1645);
            Put(f, 16, tjRaw);
            Put(f, 18, tjRaw + 20);
            Put(f, 20, (int)(energy & 0xFFFF));
            Put(f, 22, output ? 5 : 0);
            Put(f, 24, output ? 40 : 0);
            Put(f, 26, dc ? 0 : (flags & 0x20) != 0 ? 16667 : 20000);
            Put(f, 28, (int)(vin * current * 1.41));
            f[30] = relays;
            Put(f, 33, tjRaw + 10);
            Put(f, 35, tjRaw + 30);
            Put(f, 37, (int)(current * 1000 * 100 / (ibreak * overdrive)));
            return f;
        }

        void SendStatus()
        {
            byte[] f = Status();
            if (transport != "usbcan")
            {
                Send(f);
                return;
            }
            // Six chunks: d0 0x04, d1 the index, six bytes each; chunk 4 skips byte 30.
            int[] starts = { 2, 8, 14, 20, 26, 33 };
            for (int k = 0; k < 6; k++)
            {
                byte[] d = new byte[8];
                d[0] = 0x04;
                d[1] = (byte)k;
                if (k == 4)
                {
                    Array.Copy(f, 26, d, 2, 4);
                    Array.Copy(f, 31, d, 6, 2);
                }
                else Array.Copy(f, starts[k], d, 2, 6);
                Reply(d);
            }
        }
    }
}
