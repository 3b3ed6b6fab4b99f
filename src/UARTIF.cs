/*
 * Sends commands to the board over a serial port and reads its framed replies on a background
 * task, handing each complete frame to the Main form. Connect opens the port, starts a
 * long-running reader loop and then sends a connect request, while Close cancels the loop and
 * closes the port. The reader looks up each incoming command byte in the command-to-length table
 * passed to the constructor to know how many data bytes follow, treats STATUSMSG as text ending in
 * 0x08, and forwards any other byte on its own. UI calls go through Invoke because the reader runs
 * off the UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace SSR_Device
{
    public class UARTIF
    {
        /// <summary>
        /// Static, so it is shared by every UARTIF instance: constructing a second instance
        /// replaces the port that Port, Connect and Close of the first one act on.
        /// </summary>
        static SerialPort MySerialPort;
        private Main myFormControl;
        /// <summary>
        /// Maps a command byte to the number of data bytes that follow it. Only the reference is
        /// stored, so entries the owner adds later are also seen by the reader loop.
        /// </summary>
        Dictionary<USBIF.USBCMD, ushort> USBCmdDataBytes;
        /// <summary>
        /// A new source is created on each successful Connect; Close cancels whichever one is
        /// current.
        /// </summary>
        CancellationTokenSource cancellationTokenSource;

        public string Port
        {
            get { return MySerialPort.PortName; }
            // SerialPort refuses a new PortName while the port is open, so set this before
            // Connect.
            set { MySerialPort.PortName = value; }
        }

        public UARTIF(Main myForm, Dictionary<USBIF.USBCMD, ushort> CmdDataBytes)
        {
            myFormControl = myForm;
            USBCmdDataBytes = CmdDataBytes;
            // The link is 115200 baud, 8 data bits, no parity and one stop bit; the port name
            // given here is a default that callers replace through Port before connecting.
            MySerialPort = new SerialPort("COM18", 115200, Parity.None, 8, StopBits.One);
        }

        public string[] ScanPorts()
        {
            // Names come from the operating system's list of serial ports; the array is empty when
            // there are none.
            return SerialPort.GetPortNames();
        }

        public void Connect()
        {
            try
            {
                MySerialPort.Open();
                // Short pause after opening, before the reader starts and the connect request is
                // written.
                Thread.Sleep(100);
            }
            catch
            {
                // A failed open is logged and the port closed, so IsOpen is false below and no
                // reader task is started.
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Connection to COM Port failed", Main.LogType.ERROR);
                }));
                MySerialPort.Close();
            }
            if (MySerialPort.IsOpen)
            {
                // These locals are captured by the reader lambda and reused for every frame;
                // ReceiveBuffer holds only the command byte.
                byte[] ReceiveBuffer = new byte[1];
                int numberofdatabytes = 0;
                byte CMDByte = 0;
                int indexptr=1;

                cancellationTokenSource = new CancellationTokenSource();
                CancellationToken token = cancellationTokenSource.Token;
                // LongRunning gives the loop its own thread. It polls BytesToRead, sleeps 1 ms per
                // pass and checks the token only between frames, so a frame that is being read is
                // finished first.
                Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        if (MySerialPort.BytesToRead>0)
                        {
                            // BytesToRead is above zero here, so this one-byte read returns
                            // without waiting.
                            MySerialPort.Read(ReceiveBuffer, 0,1);

                            CMDByte = ReceiveBuffer[0];
                            indexptr = 1;
                            // For a known command, exactly the table's count of bytes is read, one
                            // at a time. The frame passed to Main has the command at index 0, so
                            // SSCB_STATUS_READBACK (38) gives a 39-byte frame.
                            if (USBCmdDataBytes.ContainsKey((USBIF.USBCMD)CMDByte))
                            {
                                numberofdatabytes = USBCmdDataBytes[(USBIF.USBCMD)CMDByte];
                                byte[] receivedbytes = new byte[numberofdatabytes + 1];
                                receivedbytes[0] = ReceiveBuffer[0];
                                while (numberofdatabytes > 0) //read specific number of bytes for this cmd
                                {
                                    // Each data byte read waits until the byte arrives or
                                    // ReadTimeout expires.
                                    MySerialPort.Read(receivedbytes, indexptr, 1);
                                    indexptr++;
                                    numberofdatabytes--;
                                    if (numberofdatabytes <= 0) //received all bytes
                                    {
                                        CMDByte = 0;
                                        try
                                        {
                                            // Exceptions from Invoke or from the form's handler
                                            // are swallowed so the loop keeps reading.
                                            myFormControl.Invoke(myFormControl.DataReceivedDelegate, receivedbytes);  //redirect to delegate callback function to send this data to Main form
                                        } catch { }
                                        break;
                                    }
                                }
                            }
                            else if (CMDByte == (byte)USBIF.USBCMD.STATUSMSG) //string read - end with 0x08 (Backspace character)
                            {
                                byte[] receivedbytes = new byte[101];
                                receivedbytes[0] = ReceiveBuffer[0];
                                // indexptr starts at 1, so the first test looks at the command
                                // byte itself (0x01), which lets the loop always run at least
                                // once.
                                while ((receivedbytes[indexptr - 1] != 0x08))
                                {
                                    // A longer text doubles the buffer.
                                    if (indexptr == receivedbytes.Length) Array.Resize(ref receivedbytes, receivedbytes.Length * 2);
                                    MySerialPort.Read(receivedbytes, indexptr, 1);
                                    if (receivedbytes[indexptr] == 0x08)
                                    {
                                        CMDByte = 0;
                                        // Example: bytes 0x01, 'O', 'K', 0x08 put the terminator
                                        // at index 3, so a 3-byte frame 0x01, 'O', 'K' is
                                        // delivered with the command byte and without the
                                        // terminator.
                                        byte[] StringArray = new byte[indexptr];
                                        Array.Copy(receivedbytes, StringArray, indexptr);
                                        myFormControl.Invoke(myFormControl.DataReceivedDelegate, StringArray);  //redirect to delegate callback function to send this data to Main form
                                        break;
                                    }
                                    indexptr++;
                                }
                            }
                            else {
                                CMDByte = 0;
                                // The shared one-byte buffer is passed directly; Invoke waits for
                                // the handler, so the handler has finished before the next read
                                // overwrites the buffer.
                                myFormControl.Invoke(myFormControl.DataReceivedDelegate, ReceiveBuffer);  //redirect to delegate callback function to send this data to Main form
                            }
                        }
                        // Keeps the polling loop from spinning when no data is waiting.
                        System.Threading.Thread.Sleep(1);
                        // Check for cancellation
                        if (token.IsCancellationRequested)
                            return;
                    }
                }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                // Sends USB_CONNECT; the board's reply comes back through the reader loop as a
                // 7-byte frame, since the table lists 6 data bytes for it.
                CheckVersion();
            }
        }

        public void Close()
        {
            try
            {
                // Cancelling only takes effect at the loop's next check. Any exception here is
                // swallowed, including the one raised when Connect never created a source.
                cancellationTokenSource.Cancel();
                MySerialPort.Close();
            } catch { }
        }

        public bool IsConnected()
        {
            return MySerialPort.IsOpen;
        }

        public void CheckVersion()
        {
            // Serial frames are always 16 bytes: the command byte first and the rest zero.
            byte[] data = new byte[16];
            data[0] = (byte)USBIF.USBCMD.USB_CONNECT;

            if (MySerialPort.IsOpen) MySerialPort.Write(data, 0, 16);
            else myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
            }));
            // The 10 ms pause after each write spaces out commands that are sent one after
            // another.
            Thread.Sleep(10);
        }

        public void SendData(byte data)
        {
            byte[] datab = new byte[16];
            datab[0] = data;

            if (MySerialPort.IsOpen) MySerialPort.Write(datab, 0, 16);
            else myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
            }));
            Thread.Sleep(10);
        }

        public void SendData(byte[] dataarray)
        {
            byte[] datab = new byte[16];
            // Shorter arrays are zero-padded to 16 bytes: a 3-byte gateway frame becomes the
            // command, node and CAN command followed by 13 zeros.
            Array.Copy(dataarray, datab, dataarray.Length);
            
            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(datab, 0, 16);
            }
            else myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
            }));
            Thread.Sleep(10);
        }

        public void SendData(String data)
        {
            // Text sending is not carried out on this transport; USBIF routes boot-loader strings
            // here in Bluetooth mode, and they are only logged as an error.
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Sending String in Bluetooth mode not implemented", Main.LogType.ERROR);
            }));
        }

        public void ToggleLED()
        {
            byte[] data = new byte[16];
            data[0] = (byte)USBIF.USBCMD.TOGGLE_LED;

            // Uses the same 16-byte frame layout as CheckVersion.
            if (MySerialPort.IsOpen) MySerialPort.Write(data, 0, 16);
            else myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
            }));
            Thread.Sleep(10);
        }

    }
}
