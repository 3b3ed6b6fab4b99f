/*
 * Drives a USB-to-CAN adapter over a serial port and uses it both to exchange CAN frames with a
 * board and to load firmware through a CAN bootloader. Connect opens the port, starts a background
 * reader that splits the byte stream into frames by their header bytes, and sends a USB_CONNECT
 * request. The reader hands records to the form's DataReceivedDelegate on the UI thread, after it
 * gathers six ADC_DATA frames into one 39-byte status record or wraps other CAN frames in a
 * 16-byte gateway record. Outgoing CAN frames are 13 bytes: AA C8, two further header bytes, eight
 * data bytes and a 0x55 end byte. Adapter settings go out as a 20-byte AA 55 frame with an
 * additive checksum. Bootloader steps block on the volatile BootloadInitWait flag, which the
 * reader clears when the next non-ADC CAN frame arrives.
 */
using CodeArtEng.Gauge;
using Microsoft.Win32;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Threading.Tasks;

namespace SSR_Device
{
    public partial class Main
    {
        /// <summary>
        /// Pairs a log text with its LogType severity.
        /// </summary>
        public class LogObject
        {
            public String text;
            public LogType type;
        }
        /// <summary>
        /// Severity given to Main.Log; the calls in USBCANIF pass ERROR for failures and leave it
        /// out for progress messages.
        /// </summary>
        public enum LogType
        {
            STANDARD,
            WARNING,
            ERROR
        }
        /// <summary>
        /// Board state codes with explicit values, so the numbers stay fixed if members are
        /// reordered; they run from 0x00 to 0x10, with MAX set apart at 0x1f.
        /// </summary>
        private enum SSCBStates
        {
            SSCB_State_DOWN = 0x00,
            SSCB_State_BIST = 0x01,
            SSCB_State_STARTUP = 0x02,
            SSCB_State_FAILURE = 0x03,
            SSCB_State_OFF = 0x04,
            SSCB_State_IDLE = 0x05,
            SSCB_State_SYNC = 0x06,
            SSCB_State_ON = 0x07,
            SSCB_State_ZCD = 0x08,              // Zero Crossing Detection
            SSCB_State_ZCD_PROTECT = 0x09,
            SSCB_State_IDLE_PROTECT = 0x0a,
            SSCB_State_OFF_PROTECT = 0x0b,
            SSCB_State_READY_PROTECT = 0x0c,
            SSCB_State_FAILURE_Soft = 0x0d,
            SSCB_State_FAILURE_Critical = 0x0e,
            SSCB_State_ZCD_FAILURE = 0x0f,
            SSCB_State_IDLE_FAILURE = 0x10,
            SSCB_State_MAX = 0x1f
        }
        /// <summary>
        /// Signature that takes one received record as a byte array, the same kind of array the
        /// reader passes to the form's DataReceivedDelegate.
        /// </summary>
        public delegate void DataReceived(byte[] ReceiveData);
        public delegate void USBDeviceChanged();

    }


    /// <summary>
    /// Owns the serial link to the adapter: the framing of outgoing commands, the background frame
    /// reader, and the blocking bootloader handshakes built on BootloadInitWait.
    /// </summary>
    public class USBCANIF
    {
        /// <summary>
        /// Static, so all USBCANIF instances share one port, and each constructor call replaces it
        /// for every instance.
        /// </summary>
        static SerialPort MySerialPort;

        /// <summary>
        /// Form whose Invoke runs log lines and received records on its UI thread; the reader task
        /// runs on its own thread and relies on this.
        /// </summary>
        private Main myFormControl;

        private Dictionary<USBIF.USBCMD, ushort> USBCmdDataBytes;

        /// <summary>
        /// Created each time Connect opens the port and cancelled by Close.
        /// </summary>
        CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Set this before Connect: SerialPort refuses a name change while the port is open and
        /// throws InvalidOperationException.
        /// </summary>
        public String Port
        {
            get { return MySerialPort.PortName; }
            set {MySerialPort.PortName = value; }
        }

        /// <summary>
        /// Status record built from six ADC_DATA parts: byte 0 is the command and byte 1 is zero.
        /// Part k from 0 to 3 fills bytes 2+6k to 7+6k. Part 4 fills 26 to 29 and 31 to 32, and
        /// part 5 fills 33 to 38.
        /// </summary>
        byte[] SSCB_StatusReceiveFrame = new byte[39];

        /// <summary>
        /// Handshake between sending threads and the reader task: a sender sets it and waits, and
        /// USBCAN_RxConverter clears it on the next non-ADC CAN frame, whatever that frame holds.
        /// volatile makes each side see the other's write without a lock.
        /// </summary>
        public volatile bool BootloadInitWait = false;
        /// <summary>
        /// Counts handshake frames whose first data byte is 0x00; it is only ever incremented.
        /// </summary>
        int BootLDFramecount = 0;

        /// <summary>
        /// Stores the form and command table, then creates the port without opening it: COM5,
        /// 2,000,000 baud, 8 data bits, no parity and one stop bit. Port can rename it before
        /// Connect.
        /// </summary>
        public USBCANIF(Main myForm, Dictionary<USBIF.USBCMD, ushort> CmdDataBytes)
        {
            myFormControl = myForm;
            USBCmdDataBytes = CmdDataBytes;

            //  Connect to USBCAN dongle
            MySerialPort = new SerialPort("COM5", 2000000, Parity.None, 8, StopBits.One);    // 2 MBaud

        }

        /// <summary>
        /// Lists the port names the system reports; it does not check which port holds the adapter.
        /// </summary>
        public String[] ScanPorts()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// If Open throws, the error is logged and the port is closed, so the IsOpen check below
        /// skips the reader and the request. Calling Connect on a port that is already open also
        /// makes Open throw, and that takes the same path.
        /// </summary>
        public void Connect()
        {
            try
            {
                MySerialPort.Open();
                // Gives the adapter 100 ms after opening before the port is used.
                Thread.Sleep(100);
            }
            catch
            {
                // Invoke runs Log on the form's UI thread, whichever thread calls Connect.
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Connection to COM Port failed", Main.LogType.ERROR);
                }));
                MySerialPort.Close();
            }

            if (MySerialPort.IsOpen)
            {
                // Only the first two elements are filled, each time with a frame's two header
                // bytes.
                byte[] ReceiveBuffer = new byte[3];
                int numberofdatabytes = 0;
                // These three locals are captured by the reader lambda and reset for each frame,
                // so only that task touches them.
                Byte indexptr = 1;

                //Start loop listening to USB interrupts.
                cancellationTokenSource = new CancellationTokenSource();
                CancellationToken token = cancellationTokenSource.Token;
                // LongRunning gives the polling loop a dedicated thread instead of holding a
                // thread-pool thread.
                Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        // When nothing is waiting, the pass goes straight to the cancellation
                        // check and then polls again.
                        if (MySerialPort.BytesToRead > 0)
                        {
                            // Read returns what has arrived, which can be one byte only.
                            if (MySerialPort.Read(ReceiveBuffer, 0, 2) < 2) MySerialPort.Read(ReceiveBuffer, 1, 1);

                            indexptr = 2;
                            // A first byte other than 0xAA discards both header bytes, and the
                            // next pass reads the following two.
                            if (ReceiveBuffer[0] == 0xAA)
                            {
                                // AA 55 marks a 20-byte adapter frame: 18 more bytes follow the
                                // header.
                                if (ReceiveBuffer[1] == 0x55)
                                {
                                    //Status data
                                    numberofdatabytes = 18;
                                    byte[] ReceiveData = new byte[numberofdatabytes + 2];
                                    ReceiveData[0] = ReceiveBuffer[0];
                                    ReceiveData[1] = ReceiveBuffer[1];

                                    while (numberofdatabytes > 0)
                                    {
                                        MySerialPort.Read(ReceiveData, indexptr, 1);
                                        indexptr++;
                                        numberofdatabytes--;

                                        if (numberofdatabytes == 0)
                                        {
                                            // Only adapter frames whose third byte is 0x04 reach
                                            // the form; any other AA 55 frame is read to its end
                                            // and then dropped.
                                            if (ReceiveData[2] == 0x04)
                                            {
                                                // Map to Receive Callback
                                                try
                                                {
                                                    // Control.Invoke runs the handler on the UI thread
                                                    // and blocks the reader until it returns. Any
                                                    // exception is swallowed, so the reader keeps
                                                    // running.
                                                    myFormControl.Invoke(myFormControl.DataReceivedDelegate, ReceiveData);
                                                }
                                                catch
                                                {

                                                }
                                            }

                                            break;
                                        }

                                    }
                                }
                                else
                                {
                                    //SSCB frame
                                    numberofdatabytes = ReceiveBuffer[1] & 0x0F;
                                    // The low nibble of the second byte is the data length, and 3
                                    // more bytes follow it: two bytes before the data and one end
                                    // byte. Example: AA C8 gives 8 + 3 = 11, a 13-byte frame with
                                    // its data at indexes 4 to 11.
                                    numberofdatabytes += 3;

                                    byte[] ReceiveData = new byte[numberofdatabytes+2];
                                    ReceiveData[0] = ReceiveBuffer[0];
                                    ReceiveData[1] = ReceiveBuffer[1];
                                    while (numberofdatabytes > 0)
                                    {
                                        // Reads one byte per call. With SerialPort's default
                                        // infinite ReadTimeout, Read blocks until a byte arrives,
                                        // so a short frame holds the reader until the rest of it
                                        // comes.
                                        MySerialPort.Read(ReceiveData, indexptr, 1);
                                        indexptr++;
                                        numberofdatabytes--;

                                        if (numberofdatabytes == 0)
                                        {
                                            USBCAN_RxConverter(ReceiveData);
                                            break;
                                        }

                                    }
                                }
                            }

                        }
                        // Checked once per pass, so a cancellation takes effect only between
                        // frames, never in the middle of one.
                        if (token.IsCancellationRequested)
                            return;
                    }

                }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);


                // Check version on Connect.
                CheckVersion();
            }
        }

        /// <summary>
        /// Turns one AA-headed CAN frame into what the form receives. ADC_DATA parts are gathered
        /// into SSCB_StatusReceiveFrame and sent on once part 5 lands. Other frames either answer a
        /// waiting bootloader step or go to the form as a CAN_GATEWAY record.
        /// </summary>
        private void USBCAN_RxConverter(byte[] ReceiveData)
        {
            // A frame with fewer than eight data bytes is taken with zeros in their place.
            byte[] PaddedFrame = new byte[13];
            // Copies all bytes but the last, which is the end byte, and at most 12 of them.
            // Example: a frame with 2 data bytes is 7 long, so bytes 0 to 5 are copied and indexes
            // 6 to 11 stay zero.
            Array.Copy(ReceiveData, PaddedFrame, Math.Min(ReceiveData.Length - 1, 12));
            ReceiveData = PaddedFrame;
            //Convert
            byte[] ConvertedFrame = new byte[16];
            // Byte 4, the first CAN data byte, selects the status path when it equals ADC_DATA.
            if (ReceiveData[4] == (byte)USBIF.CANCMD.ADC_DATA)
            {
                //decode and store it
                SSCB_StatusReceiveFrame[0] = (byte)USBIF.USBCMD.SSCB_STATUS_READBACK;
                SSCB_StatusReceiveFrame[1] = 0;

                // Byte 5 says which part of the status record this frame carries; a value above 5
                // matches no case and the frame is ignored.
                switch (ReceiveData[5])
                {
                    case 0:
                        SSCB_StatusReceiveFrame[2] = ReceiveData[6];
                        SSCB_StatusReceiveFrame[3] = ReceiveData[7];
                        SSCB_StatusReceiveFrame[4] = ReceiveData[8];
                        SSCB_StatusReceiveFrame[5] = ReceiveData[9];
                        SSCB_StatusReceiveFrame[6] = ReceiveData[10];
                        SSCB_StatusReceiveFrame[7] = ReceiveData[11];
                        break;
                    case 1:
                        SSCB_StatusReceiveFrame[8] = ReceiveData[6];
                        SSCB_StatusReceiveFrame[9] = ReceiveData[7];
                        SSCB_StatusReceiveFrame[10] = ReceiveData[8];
                        SSCB_StatusReceiveFrame[11] = ReceiveData[9];
                        SSCB_StatusReceiveFrame[12] = ReceiveData[10];
                        SSCB_StatusReceiveFrame[13] = ReceiveData[11];
                        break;
                    case 2:
                        SSCB_StatusReceiveFrame[14] = ReceiveData[6];
                        SSCB_StatusReceiveFrame[15] = ReceiveData[7];
                        SSCB_StatusReceiveFrame[16] = ReceiveData[8];
                        SSCB_StatusReceiveFrame[17] = ReceiveData[9];
                        SSCB_StatusReceiveFrame[18] = ReceiveData[10];
                        SSCB_StatusReceiveFrame[19] = ReceiveData[11];
                        break;
                    case 3:
                        SSCB_StatusReceiveFrame[20] = ReceiveData[6];
                        SSCB_StatusReceiveFrame[21] = ReceiveData[7];
                        SSCB_StatusReceiveFrame[22] = ReceiveData[8];
                        SSCB_StatusReceiveFrame[23] = ReceiveData[9];
                        SSCB_StatusReceiveFrame[24] = ReceiveData[10];
                        SSCB_StatusReceiveFrame[25] = ReceiveData[11];
                        break;
                    case 4:
                        SSCB_StatusReceiveFrame[26] = ReceiveData[6];
                        SSCB_StatusReceiveFrame[27] = ReceiveData[7];
                        SSCB_StatusReceiveFrame[28] = ReceiveData[8];
                        SSCB_StatusReceiveFrame[29] = ReceiveData[9];
                        // Byte 30 is forced to zero, so this part's six bytes land at 26 to 29 and
                        // 31 to 32.
                        SSCB_StatusReceiveFrame[30] = 0;
                        SSCB_StatusReceiveFrame[31] = ReceiveData[10];
                        SSCB_StatusReceiveFrame[32] = ReceiveData[11];
                        break;
                    case 5:
                        SSCB_StatusReceiveFrame[33] = ReceiveData[6];   // State
                        SSCB_StatusReceiveFrame[34] = ReceiveData[7];   // ActualCurrent
                        SSCB_StatusReceiveFrame[35] = ReceiveData[8];   // Actual Current 
                        SSCB_StatusReceiveFrame[36] = ReceiveData[9];   // Peak Current
                        SSCB_StatusReceiveFrame[37] = ReceiveData[10];  // Peak Current
                        SSCB_StatusReceiveFrame[38] = ReceiveData[11];  // IHP
                        // Finally export.
                        try
                        {
                            // Sent only on part 5, always the same array, so a handler that keeps
                            // the reference sees it change as later parts arrive. A part that
                            // never arrives leaves its earlier bytes in place.
                            myFormControl.Invoke(myFormControl.DataReceivedDelegate, SSCB_StatusReceiveFrame);
                        }
                        catch
                        {

                        }
                        break;

                }
            }
            else
            {
                // Gateway record: the command, a zero, then the eight CAN data bytes at 2 to 9,
                // with bytes 10 to 15 left zero. SendData takes this same layout and skips the
                // first two bytes.
                ConvertedFrame[0] = (byte)USBIF.USBCMD.CAN_GATEWAY;
                ConvertedFrame[1] = 0x00;
                ConvertedFrame[2] = ReceiveData[4];
                ConvertedFrame[3] = ReceiveData[5];
                ConvertedFrame[4] = ReceiveData[6];
                ConvertedFrame[5] = ReceiveData[7];
                ConvertedFrame[6] = ReceiveData[8];
                ConvertedFrame[7] = ReceiveData[9];
                ConvertedFrame[8] = ReceiveData[10];
                ConvertedFrame[9] = ReceiveData[11];

                //Bootloadding Init ACK
                if (BootloadInitWait)
                {
                    // While a bootloader step waits, this frame counts as its answer and is kept
                    // from the form; clearing the flag releases XMC_BootloaderInit or
                    // XMC_BootloaderWaitAnswer.
                    BootloadInitWait = false;
                    // An answer whose first data byte is 0x00 is counted; any other answer still
                    // clears the flag.
                    if (ReceiveData[4] == 0x00)
                    {
                        //save information
                        BootLDFramecount++;
                    }
                }
                else
                {
                    try
                    {
                        myFormControl.Invoke(myFormControl.DataReceivedDelegate, ConvertedFrame);
                    }
                    catch
                    {

                    }
                }

            }
        }

        /// <summary>
        /// Cancels the reader and closes the port, and ignores any exception either call throws.
        /// </summary>
        public void Close()
        {
            try
            {
                cancellationTokenSource.Cancel();
                MySerialPort.Close();
            }
            catch
            {

            }
        }

        public bool IsConnected()
        {
            return MySerialPort.IsOpen;
        }

        /// <summary>
        /// Sends USB_CONNECT as a bare 16-byte array, byte 0 set and the rest zero, with no AA
        /// framing. Any reply comes back through the reader task, and the 10 ms sleep spaces this
        /// write from the next one.
        /// </summary>
        public void CheckVersion()
        {
            byte[] ControlString = new byte[16];
            ControlString[0] = (byte)USBIF.USBCMD.USB_CONNECT;
            if (MySerialPort.IsOpen)
                MySerialPort.Write(ControlString, 0, 16);
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }

        /// <summary>
        /// Sends the adapter a 20-byte settings frame, then pauses 10 ms. With the values below the
        /// checksum is 0x41: 0x12+0x03+0x01+0x21+0x03+0xFF+0x07+0x01 = 321, which wraps to 65.
        /// </summary>
        public void ConfigureCAN()
        {

            byte[] DataSendArray = new byte[20];
            // AA 55 marks an adapter frame, the same 20-byte form the reader expects for incoming
            // AA 55 frames.
            DataSendArray[0] = 0xAA;
            DataSendArray[1] = 0x55;
            DataSendArray[2] = 0x12;
            DataSendArray[3] = 0x3;     // Extended ID
            DataSendArray[4] = 0x1;     // RT
            DataSendArray[5] = 0x21;
            DataSendArray[6] = 0x3;     // 0: CAN 2.0B 1M; 3: 500K
            DataSendArray[7] = 0x00;
            DataSendArray[8] = 0x00;
            DataSendArray[9] = 0xFF;
            DataSendArray[10] = 0x07;
            DataSendArray[11] = 0x00;
            DataSendArray[12] = 0x00;
            DataSendArray[13] = 0x00;
            DataSendArray[14] = 0x01;
            // reset
            DataSendArray[15] = 0x00;
            DataSendArray[16] = 0x00;
            DataSendArray[17] = 0x00;
            DataSendArray[18] = 0x00;

            // CHECKSUM
            DataSendArray[19] = 0;
            // byte += wraps modulo 256 because C# arithmetic is unchecked by default, so the
            // checksum is the low byte of the sum of bytes 2 to 18.
            for (int i = 2; i <= 18; i++)
                DataSendArray[19] += DataSendArray[i];

            if (MySerialPort.IsOpen)
                MySerialPort.Write(DataSendArray, 0, 20);
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }

        /// <summary>
        /// Writes one fixed CAN frame with the data 11 22 33 44 55 66 77 88 and the same header
        /// bytes as SendData.
        /// </summary>
        public void SendDataTest()
        {
            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x21;
            DataSendArray[3] = 0x3;
            DataSendArray[4] = 0x11;
            DataSendArray[5] = 0x22;
            DataSendArray[6] = 0x33;
            DataSendArray[7] = 0x44;
            DataSendArray[8] = 0x55;
            DataSendArray[9] = 0x66;
            DataSendArray[10] = 0x77;
            DataSendArray[11] = 0x88;
            DataSendArray[12] = 0x55;
            if (MySerialPort.IsOpen)
                MySerialPort.Write(DataSendArray, 0, 13);
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }
        /// <summary>
        /// Wraps a gateway-style array in a 13-byte CAN frame, and bytes from index 2 onward land
        /// at 4 onward. Example: a 10-byte array fills 4 to 11 exactly and a shorter one leaves
        /// zeros. Eleven bytes put a ninth byte at 12, which the end byte then overwrites, and more
        /// than 11 or fewer than 2 make Array.Copy throw.
        /// </summary>
        public void SendData(byte[] dataarray)
        {
            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x21;
            DataSendArray[3] = 0x3;
            Array.Copy(dataarray, 2, DataSendArray, 4, dataarray.Length-2);
            DataSendArray[12] = 0x55;
            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }

        /// <summary>
        /// The settings frame of ConfigureCAN with bytes 3, 5 and 6 changed; its checksum works out
        /// to 0x7B, since 379 wraps to 123.
        /// </summary>
        public void ConfigureCANBootloader()
        {
            byte[] DataSendArray = new byte[20];
            DataSendArray[0] = 0xAA;
            DataSendArray[1] = 0x55;
            DataSendArray[2] = 0x12;
            DataSendArray[3] = 0x5;     // Extended ID
            DataSendArray[4] = 0x1;     // RT
            DataSendArray[5] = 0x57;     
            DataSendArray[6] = 0x5;     // 0: CAN 2.0B 1M; 3: 500K
            DataSendArray[7] = 0x00;
            DataSendArray[8] = 0x00;
            DataSendArray[9] = 0xFF;
            DataSendArray[10] = 0x07;
            DataSendArray[11] = 0x00;
            DataSendArray[12] = 0x00;
            DataSendArray[13] = 0x00;
            DataSendArray[14] = 0x01;
            // reset
            DataSendArray[15] = 0x00;
            DataSendArray[16] = 0x00;
            DataSendArray[17] = 0x00;
            DataSendArray[18] = 0x00;

            // CHECKSUM
            DataSendArray[19] = 0;
            for (int i = 2; i <= 18; i++)
                DataSendArray[19] += DataSendArray[i];

            if (MySerialPort.IsOpen)
                MySerialPort.Write(DataSendArray, 0, 20);
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }

        /// <summary>
        /// Sends the start frame again every 50 ms until the reader clears BootloadInitWait, and
        /// gives up after 100 sends, at least 5 s. Returns true on an answer, false on a timeout or
        /// a closed port.
        /// </summary>
        public bool XMC_BootloaderInit(ushort ByteCount)
        {
            bool ACK = true;
            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x55;            // PCAN Table 1
            DataSendArray[3] = 0x5;             //  5         
            DataSendArray[4] = 0x55;            // 55
            DataSendArray[5] = 0x55;            // 55
            DataSendArray[6] = 0x57;         // 57
            DataSendArray[7] = 5;           // Data Length
            // ByteCount goes low byte first: 0x1234 is sent as 0x34, then 0x12.
            DataSendArray[8] = (byte)((ByteCount) & 0xFF);
            DataSendArray[9] = (byte)((ByteCount >> 8) & 0xFF);
            DataSendArray[10] = 0x56;                   // Function Call
            DataSendArray[11] = 0x5;
            DataSendArray[12] = 0x55;

            if (MySerialPort.IsOpen)
            {
                
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("BOOTLOADER: Wait for BSL ACK...");
                }));
                // Set before the first write, so an answer that comes back at once is not missed.
                BootloadInitWait = true;
                int TimeoutCounter = 0;
                while (BootloadInitWait)
                {
                    MySerialPort.Write(DataSendArray, 0, 13);
                    Thread.Sleep(50);
                    TimeoutCounter++;
                    if (TimeoutCounter >= 100)
                    {
                        myFormControl.Invoke(new MethodInvoker(delegate
                        {
                            myFormControl.Log("BOOTLOADER: ACK timeout", Main.LogType.ERROR);
                        }));
                        ACK = false;
                        break;
                    }
                }
                // A cleared flag here means the reader received an answer; after a timeout the
                // flag is still set.
                if (!BootloadInitWait)
                    myFormControl.Invoke(new MethodInvoker(delegate
                    {
                        myFormControl.Log("BOOTLOADER: ACK received.");
                    }));
            }        
            else
            {
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
                ACK = false;
            }
            Thread.Sleep(10);

            return ACK;
        }


        /// <summary>
        /// Sends dataarray bytes 0 to 7, then 8 to 15, as two CAN frames with the 0x56, 0x05 header
        /// bytes. dataarray must hold at least 16 bytes, or the second copy throws.
        /// </summary>
        public void XMC_BootloaderLoadData(byte[] dataarray, byte len)
        {

            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x56;            // PCAN Table 1
            DataSendArray[3] = 0x5;
            Array.Copy(dataarray, 0, DataSendArray, 4, 8);
            DataSendArray[12] = 0x55;

            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            System.Threading.Delay.Wait(1);

            Array.Copy(dataarray, 8, DataSendArray, 4, 8);
            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            System.Threading.Delay.Wait(1);
        }

        /// <summary>
        /// Streams an Intel HEX file to the bootloader one data record at a time, then raises
        /// BootloadInitWait and blocks until the reader sees an answer. After 30 s a
        /// TimeoutException propagates to the caller. Parsing stops at the first line that does not
        /// start with ':' or is shorter than 11 characters.
        /// </summary>
        public void XMC_BootloaderSend(string BootloaderFilePath, FirmwareUpdate myFirmwareUpdateFormControl)
        {
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Send Bootloader file...");
            }));


            using StreamReader sr = new StreamReader(BootloaderFilePath);
            uint LoadOffset = 0;

            // Room for 256 decoded bytes plus one, since a HEX record carries at most 255 data
            // bytes and one checksum.
            byte[] recData = new byte[256 + 1];

            while (sr.Peek() >= 0)
            {
                String line = sr.ReadLine();

                if (line[0] != ':')
                    break;
                if (line.Length < 11)
                    break;


                // In Intel HEX the two digits after the colon are the byte count and digits 7-8
                // are the record type: 0 is data, 4 is an extended linear address.
                byte recByteCount = hexStrToByte(line, 1);
                // Digits 3 to 6 give the record's address within the current 64 KiB block.
                UInt16 recOffset = hexStrToUInt16(line, 3);
                byte recType = hexStrToByte(line, 7);
                int recDataLen = 0;

                // Decodes every hex pair after the record type, checksum included, so the two
                // decrements below take the checksum back out of recDataLen and LoadOffset.
                for (int pos = 9; pos < line.Length; pos += 2)
                {
                    recData[recDataLen] = hexStrToByte(line, pos);
                    recDataLen++;
                    LoadOffset++;
                }
                recDataLen--;
                LoadOffset--;


                if (recType == 0)
                {
                    //	Test if Offset is ahead to where we currently are
                    if (((LoadOffset - recDataLen) & 0xFFFF) != recOffset)
                    {
                        // Realigns when a record does not follow on from the last one: it keeps
                        // the upper 16 bits, takes the record's offset and adds its length.
                        // Example: from 0x0C000010, a 16-byte record at 0x0020 reaches 0x0C000020,
                        // minus 16 is 0x10 rather than 0x20, so LoadOffset becomes 0x0C000030.
                        LoadOffset &= 0xFFFF0000;
                        LoadOffset |= recOffset;
                        LoadOffset += (UInt32)recDataLen;
                    }
                    // Each data record goes out as exactly 16 bytes of recData in two frames,
                    // whatever its byte count.
                    XMC_BootloaderLoadData(recData, recByteCount);
                }
                else if (recType == 4)
                {
                    // Record type 4: the first two data bytes are the upper 16 address bits, so
                    // data 0C 00 with offset 0 gives 0x0C000000. Other record types, end of file
                    // included, pass without effect.
                    uint BaseOffset = ((uint)recData[0] << 24) + ((uint)recData[1] << 16) + (uint)recOffset;
                    LoadOffset = BaseOffset;
                }
            }


            
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Bootloader sent succesfully");
            }));
            // Raised only after all records have been sent, so the reader takes the next non-ADC
            // frame after this point as the answer.
            BootloadInitWait = true;
            
            XMC_BootloaderWaitAnswer();
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Bootloader ready...");
            }));

            sr.Close();
        }
        /// <summary>
        /// Blocks until the reader clears BootloadInitWait. Throws TimeoutException when the board
        /// has not answered within 30 seconds.
        /// </summary>
        void XMC_BootloaderWaitAnswer()
        {
            // The stopwatch counts the 30 s from the start of this wait, and the 1 ms sleeps keep
            // the poll from spinning.
            Stopwatch watch = Stopwatch.StartNew();
            while (BootloadInitWait)
            {
                if (watch.ElapsedMilliseconds > 30000) throw new TimeoutException("No answer from the bootloader");
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Parses two hex digits at offset: non-hex text throws FormatException, and a string too
        /// short for the pair throws ArgumentOutOfRangeException.
        /// </summary>
        byte hexStrToByte(String s, int offset)
        {
            return byte.Parse(s.Substring(offset, 2), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Reads four digits as written, most significant first, so "1A2B" gives 0x1A2B.
        /// </summary>
        ushort hexStrToUInt16(String s, int offset)
        {
            return ushort.Parse(s.Substring(offset, 4), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Sends a one-byte bootloader command in byte 4 with data bytes 5 to 11 zero, then pauses
        /// 10 ms; it does not wait for an answer.
        /// </summary>
        public void XMC_BootloaderSendCommand(byte cmd)
        {

            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x56;                // PCAN Table 1
            DataSendArray[3] = 0x5;
            DataSendArray[4] = cmd;
            DataSendArray[12] = 0x55;

            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }

        /// <summary>
        /// Same as the one-argument form, with param1 in byte 5; XMC_BootloaderFlashMainSW sends
        /// command 0xC3 through it with a page count.
        /// </summary>
        public void XMC_BootloaderSendCommand(byte cmd, byte param1)
        {

            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x56;                // PCAN Table 1
            DataSendArray[3] = 0x5;
            DataSendArray[4] = cmd;
            DataSendArray[5] = param1;
            DataSendArray[12] = 0x55;

            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            Thread.Sleep(10);
        }
        /// <summary>
        /// Sends erase command 0xC5 and blocks for an answer for up to 30 s. The flag is raised
        /// before the send, so an early answer still clears it. A timeout throws out of
        /// XMC_BootloaderWaitAnswer, and the completion log is skipped.
        /// </summary>
        public void XMC_BootloaderFlashErase()
        {
            Cursor.Current = Cursors.WaitCursor;
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Erasing flash...");
            }));

            BootloadInitWait = true;
            XMC_BootloaderSendCommand(0xC5);
            XMC_BootloaderWaitAnswer();

            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Flash Erased");
            }));
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sends bytes DataStartAddress to DataStartAddress+7 as one CAN frame, so the start plus 8
        /// must not pass the end of the array. It does not wait for an answer.
        /// </summary>
        public void XMC_FlasherLoadData(byte[] dataarray, int DataStartAddress)
        {

            //##################################################################################################################
            // CAN FRAME TX
            //##################################################################################################################

            byte[] DataSendArray = new byte[13];
            DataSendArray[0] = 0xAA;             // Frame Header
            DataSendArray[1] = 0xC8;
            DataSendArray[2] = 0x56;            // PCAN Table 1
            DataSendArray[3] = 0x5;
            Array.Copy(dataarray, DataStartAddress, DataSendArray, 4, 8);
            DataSendArray[12] = 0x55;

            if (MySerialPort.IsOpen)
            {
                MySerialPort.Write(DataSendArray, 0, 13);
            }
            else
                myFormControl.Invoke(new MethodInvoker(delegate
                {
                    myFormControl.Log("ERROR: Port is not Open", Main.LogType.ERROR);
                }));
            System.Threading.Delay.Wait(1);
        }


        /// <summary>
        /// Loads the whole HEX file into three 64 KiB sector buffers first. It then sends sectors
        /// A, B and C in order: for each one a 0xC3 page count, then 256-byte pages of 8-byte
        /// frames, blocking for an answer after every page. A wait over 30 s throws
        /// TimeoutException and stops the transfer at that page.
        /// </summary>
        public void XMC_BootloaderFlashMainSW(string BootloaderFilePath, FirmwareUpdate myFirmwareUpdateFormControl)
        {
            // READ ALL THE HEXFILE, AND ORGANIZE IT INTO PAGES OF 256 FOR FLASHING.
            
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Flash Main SW file...");
            }));
         


            using StreamReader sr = new StreamReader(BootloaderFilePath);
            uint BaseOffset = 0;
            uint LoadOffset = 0;

            byte[] recData = new byte[256 + 1];

            // Each buffer is indexed by the record's 16-bit offset, so a record that runs past
            // 0xFFFF makes Array.Copy throw.
            byte[] DataBufferA = new byte[0x10000];     // address: 0C000000
            int ptrDataBufferA = 0;
            byte[] DataBufferB = new byte[0x10000];     // address: 0C020000
            int ptrDataBufferB = 0;
            byte[] DataBufferC = new byte[0x10000];     // addess: 0C030000
            int ptrDataBufferC = 0;
            

            while (sr.Peek() >= 0)
            {
                String line = sr.ReadLine();

                if (line[0] != ':')
                    break;
                if (line.Length < 11)
                    break;


                byte recByteCount = hexStrToByte(line, 1);
                UInt16 recOffset = hexStrToUInt16(line, 3);
                byte recType = hexStrToByte(line, 7);
                int recDataLen = 0;

                for (int pos = 9; pos < line.Length; pos += 2)
                {
                    recData[recDataLen] = hexStrToByte(line, pos);
                    recDataLen++;
                    LoadOffset++;
                }
                recDataLen--;
                LoadOffset--;


                if (recType == 0)
                {
                    //	Test if Offset is ahead to where we currently are
                    if (((LoadOffset - recDataLen) & 0xFFFF) != recOffset)
                    {
                        LoadOffset &= 0xFFFF0000;
                        LoadOffset |= recOffset;
                        LoadOffset += (UInt32)recDataLen;
                    }
                    // Data is kept only for the three bases below, and records under any other
                    // extended address are dropped. Each record is copied to its 16-bit offset,
                    // recByteCount bytes long. The pointer holds the end of the last record copied,
                    // so it equals the sector length only when records come in ascending address
                    // order.
                    if(BaseOffset == 0x0C000000)
                    {
                        Array.Copy(recData, 0, DataBufferA, recOffset, recByteCount);
                        ptrDataBufferA = recOffset + recByteCount;
                    }
                    else if(BaseOffset == 0x0C020000)
                    {
                        Array.Copy(recData, 0, DataBufferB, recOffset, recByteCount);
                        ptrDataBufferB = recOffset + recByteCount;
                    }
                    else if (BaseOffset == 0x0C030000)
                    {
                        Array.Copy(recData, 0, DataBufferC, recOffset, recByteCount);
                        ptrDataBufferC = recOffset + recByteCount;
                    }
                }
                else if (recType == 4)
                {
                    // The base also picks the sector buffer below, so it must equal one of the
                    // three bases exactly, its offset part included.
                    BaseOffset = ((uint)recData[0] << 24) + ((uint)recData[1] << 16) + (uint)recOffset;
                    LoadOffset = BaseOffset;
                }
            }
            

            // Padding frame used to fill up the remaining frames of a page.
            byte[] DataBuffer = recData;
            // DataBuffer is recData itself, free once parsing is done; its first 17 bytes are
            // zeroed, so frames taken from offset 0 carry eight zeros.
            for (int i = 0; i <= 16; i++)
            {
                DataBuffer[i] = 0x00;
            }
            

            // Each sector's page count goes out as pages minus one, rounded up. Example: a pointer
            // of 4660 gives 18.2, ceiling 19, sent as 18. A full 64 KiB buffer gives 255, the
            // largest value a byte holds. The count cannot say that a sector is empty, so an empty
            // sector is sent as one page of zeros.
            byte pagecounter;
            int loadcounter;

            // 1. configure startup Sector A

            if (ptrDataBufferA == 0) ptrDataBufferA = 1;   // an empty sector goes out as one page of zeros
            // The decimal cast keeps the division exact before Math.Ceiling; integer division
            // would round down first.
            pagecounter = (byte)(Math.Ceiling((decimal)ptrDataBufferA / 256) - 1);
            // Sent ahead of the data so the bootloader gets the page count first, and the 10 ms
            // sleep spaces it from the first data frame.
            XMC_BootloaderSendCommand(0xC3, pagecounter);
            Thread.Sleep(10);

            loadcounter = 0;
            // Sends 8-byte frames starting at offset 0, and every 32nd frame completes a 256-byte
            // page. For that frame the flag is raised before the write, so an acknowledgement that
            // arrives at once is not missed. The loop then blocks until the reader clears the
            // flag. Example: ptrDataBufferA = 0x100 sends offsets 0 to 0xF8, which is 32 frames
            // and one wait. A last group shorter than 8 bytes goes out with the zeros after it.
            for (int limitcounter = 0; limitcounter < ptrDataBufferA; limitcounter = limitcounter + 8)
            {
                // loadcounter counts this sector's frames from 1, so frames 32, 64 and so on end a
                // page.
                loadcounter++;
                if(loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;

                    XMC_FlasherLoadData(DataBufferA, limitcounter);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBufferA, limitcounter);
            }

            // Pads with zero frames until the frame count reaches a multiple of 32, waiting for an
            // answer after the last one. Example: a pointer of 4660 sends 583 frames and 583 % 32
            // = 7, so 25 zero frames follow, giving 608 frames or 19 pages, which matches the 18
            // sent above.
            while (loadcounter % 32 != 0)
            {
                loadcounter++;
                if (loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;                    
                    XMC_FlasherLoadData(DataBuffer, 0);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBuffer, 0);
            }



            // 2. configure startup Sector B

            if (ptrDataBufferB == 0) ptrDataBufferB = 1;   // an empty sector goes out as one page of zeros
            // Sector B repeats sector A's steps, and loadcounter restarts at zero, so its pages
            // are counted from the start of this sector.
            pagecounter = (byte)(Math.Ceiling((decimal)ptrDataBufferB / 256) - 1);
            XMC_BootloaderSendCommand(0xC3, pagecounter);
            Thread.Sleep(10);

            loadcounter = 0;
            for (int limitcounter = 0; limitcounter < ptrDataBufferB; limitcounter = limitcounter + 8)
            {
                loadcounter++;
                if (loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;
                        
                    XMC_FlasherLoadData(DataBufferB, limitcounter);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBufferB, limitcounter);
            }

            while (loadcounter % 32 != 0)
            {
                loadcounter++;
                if (loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;

                    XMC_FlasherLoadData(DataBuffer, 0);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBuffer, 0);
            }



            // 3. configure startup Sector C
            if (ptrDataBufferC == 0) ptrDataBufferC = 1;   // an empty sector goes out as one page of zeros
            // Sector C uses the same steps. A full 0x10000 pointer gives 8192 frames, exactly 256
            // pages, so no padding frames follow.
            pagecounter = (byte)(Math.Ceiling((decimal)ptrDataBufferC / 256) - 1);
            XMC_BootloaderSendCommand(0xC3, pagecounter);
            Thread.Sleep(10);

            loadcounter = 0;
            for (int limitcounter = 0; limitcounter < ptrDataBufferC; limitcounter = limitcounter + 8)
            {
                loadcounter++;
                if (loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;

                    XMC_FlasherLoadData(DataBufferC, limitcounter);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBufferC, limitcounter);

            }

            while (loadcounter % 32 != 0)
            {
                loadcounter++;
                if (loadcounter % 32 == 0)
                {
                    BootloadInitWait = true;

                    XMC_FlasherLoadData(DataBuffer, 0);

                    XMC_BootloaderWaitAnswer();
                }

                else
                    XMC_FlasherLoadData(DataBuffer, 0);
            }



            // Reached only after every page of all three sectors has been answered, because a
            // timeout throws before this point.
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("BOOTLOADER: Main File sent succesfully");
            }));
            sr.Close();
        }

        /// <summary>
        /// Sends command 0x5F alone and does not wait for an answer.
        /// </summary>
        public void BootloaderFlashSequence()
        {
            XMC_BootloaderSendCommand(0x5F);
        }
    }
}
