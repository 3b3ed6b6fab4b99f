/*
 * Front end for the board. It talks over WinUSB by default and forwards calls to the serial
 * transport (UARTIF) or the USB-to-CAN transport (USBCANIF) when BluetoothMode or USBCANMode is
 * set. The constructor watches for device changes, lists the matching devices, fills the
 * command-length table and passes that table to both other transports. Connect opens the chosen
 * device, sends USB_CONNECT, arms a 500 ms watchdog timer and starts a background reader that
 * passes frames to the Main form. Most SSCB helpers wrap a CAN command in a CAN_GATEWAY frame
 * addressed to a node.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace SSR_Device
{
    public class USBIF
    {

        /// <summary>
        /// Snapshot of the matching devices, refreshed on every device-change notification;
        /// DeviceNumber indexes into it when connecting.
        /// </summary>
        MadWizard.WinUSBNet.USBDeviceInfo[] DeviceInfo;
        MadWizard.WinUSBNet.USBDevice WinUSBDevice;
        MadWizard.WinUSBNet.USBInterface WinUSBInterface;
        /// <summary>
        /// Public so the form can reach the serial transport directly; it shares USBCmdDataBytes
        /// and the form with this class.
        /// </summary>
        public UARTIF BluetoothDevice;
        /// <summary>
        /// Created together with the serial transport and given the same table; it also receives
        /// the gateway frames and bootloader setup in USB2CAN mode.
        /// </summary>
        public USBCANIF USB2CAN_Device;
        CancellationTokenSource cancellationTokenSource;

        private Main myFormControl;
        /// <summary>
        /// Filled by setupUSBCmdDataBytes before the two other transports are built, and then
        /// shared with them by reference so that all three readers frame replies in the same way.
        /// </summary>
        Dictionary<USBCMD, ushort> USBCmdDataBytes = new Dictionary<USBCMD, ushort>();

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. It serves as a watchdog for the
        /// reply to USB_CONNECT.
        /// </summary>
        System.Windows.Forms.Timer Connecttimer;
        /// <summary>
        /// Set by a successful Connect; cleared by a read failure, Disconnect or a watchdog
        /// timeout. WinUSB writes are sent only while it is true.
        /// </summary>
        private bool DeviceConnected = false;
        /// <summary>
        /// Lets the reader tell a deliberate Disconnect from a lost link, so only a lost link is
        /// logged.
        /// </summary>
        private bool DisconnectRequested = false;
        /// <summary>
        /// When neither mode flag is set, WinUSB is used. SendData and ToggleLED check USBCANMode
        /// before falling through to the serial transport.
        /// </summary>
        public bool BluetoothMode = false;
        public bool USBCANMode = false;
        /// <summary>
        /// Zero-based index into DeviceInfo; ScanDevices numbers the entries from 1, so entry "1 -
        /// ..." is DeviceNumber 0.
        /// </summary>
        public byte DeviceNumber { get; set; }

        void setupUSBCmdDataBytes()
        {
            // Counts exclude the command byte itself, so a CAN_GATEWAY reply is 10 bytes and a
            // status readback is 39 bytes in total. Of the commands not listed, only STATUSMSG is
            // framed; every other byte is treated as unknown by the readers.
            USBCmdDataBytes.Add(USBCMD.USB_CONNECT, 6);
            USBCmdDataBytes.Add(USBCMD.CAN_GATEWAY, 9);
            USBCmdDataBytes.Add(USBCMD.SSCB_STATUS_READBACK, 38);
        }

        // enumeration of commands
        public enum CANCMD
        {
            /// <summary>
            /// Sent as the third byte of a CAN_GATEWAY frame, after the node number.
            /// </summary>
            SWITCH_ON = 0x01,
            SWITCH_OFF = 0x02,
            RESET_ERRORS = 0x03,
            ADC_DATA = 0x04,
            GATEWAY_FWD = 0x05,
            START_READOUT = 0x06,
            STOP_READOUT = 0x07,
            RELAY_OPEN = 0x08,
            RELAY_CLOSE = 0x09,
            ADC_OFFSET_CALIB = 0x0A,
            SWITCH_IDLE = 0x0B,
            EEPROM_WRITE = 0x0C,
            SWITCH_RESET = 0x0D,
            SET_OCD_LVL = 0x0E,
            SET_TRIP_CURVE = 0x0F,
            SET_CONFIG = 0x10,
            SET_CONFIG2 = 0x11,
            SET_CONFIG3 = 0x12,
            GET_TRIP_CURVE = 0x13,
            GET_CONFIG = 0x14,
            GET_CONFIG2 = 0x15,
            GET_CONFIG3 = 0x16,
            GET_VERSION = 0x17,
            GET_OCD_THR = 0x18,
            SET_CONFIG4 = 0x19,
            BLD_INIT = 0x1A
        }

        // enumeration of commands
        public enum USBCMD
        {
            /// <summary>
            /// The first byte of every frame in both directions. These values are the keys of
            /// USBCmdDataBytes, and STATUSMSG (0x01) marks a text reply ending in 0x08.
            /// </summary>
            STATUSMSG = 0x01,
            USB_CONNECT = 0x02,
            TOGGLE_LED = 0x03,
            BOOTLD_DATA = 0x04,
            BOOTLD_HEADER = 0x05,
            BOOTLD_VERIFY = 0x06,
            LED_SET_BG = 0x20,
            LED_SET_SPEED = 0x21,
            CAN_TEST = 0x22,
            CAN_GATEWAY = 0x23,
            SSCB_STATUS_READBACK = 0x24,
            CAN_STARTREADOUT = 0x25,
            CAN_STOPREADOUT = 0x26,
            SET_RELAY_HIGH = 0x27,
            SET_RELAY_LOW = 0x28,
            SET_RELAY_TOGGLE = 0x29,
            SET_TRADESHOW_MODE = 0x2A,
            TOGGLE_XMAS = 0x2B
        }

        public USBIF(Main myForm )
        {
            myFormControl = myForm;

            Connecttimer = new System.Windows.Forms.Timer();
            Connecttimer.Tick += new EventHandler(Connecttimer_Tick);
            // A USB_CONNECT reply has to arrive within this window, or the tick reports a
            // communication failure.
            Connecttimer.Interval = 500; // in miliseconds
            

            // The notifier is static and started here; the handler refreshes DeviceInfo on each
            // notification.
            DeviceChangeNotifier.Start();  //Used to check when USB is connected/disconnected
            DeviceChangeNotifier.DeviceNotify += DeviceChangeNotifier_DeviceNotify;
            // The same interface GUID is used again when the list is refreshed; the two must stay
            // equal.
            DeviceInfo = MadWizard.WinUSBNet.USBDevice.GetDevices("{40EEA1EB-EF67-4D6A-AB0B-8BB588598704}");
            setupUSBCmdDataBytes();

            // Both transports are only constructed here; nothing is opened until the caller
            // connects them.
            BluetoothDevice = new UARTIF(myForm, USBCmdDataBytes);
            USB2CAN_Device = new USBCANIF(myForm, USBCmdDataBytes);
        }

        private void DeviceChangeNotifier_DeviceNotify(Message msg)
        {
            // Only a change in the device count is reported: swapping one device for another
            // leaves the count, and the form, unchanged.
            int OldDeviceCount = DeviceInfo.Length;
            DeviceInfo = MadWizard.WinUSBNet.USBDevice.GetDevices("{40EEA1EB-EF67-4D6A-AB0B-8BB588598704}");
            if (OldDeviceCount != DeviceInfo.Length)
            {
                myFormControl.Invoke(myFormControl.USBDeviceChangedDelegate);
            }
        }

        public string[] ScanDevices()
        {
            // Example: with two devices found, the entries are "1 - <description>" and "2 -
            // <description>", in DeviceInfo order.
            string[] USBDevices = new string[DeviceInfo.Length];
            byte i = 0;
            foreach (MadWizard.WinUSBNet.USBDeviceInfo instance in DeviceInfo)
            {
                USBDevices[i] = (i + 1).ToString() + " - " + instance.DeviceDescription;
                i++;
            }
            return USBDevices;
        }
        
        public void Connect()
        {
            DisconnectRequested = false;
            try
            {
                // An index outside DeviceInfo, or a device that cannot be opened, throws here and
                // is handled by the catch below.
                WinUSBDevice = new MadWizard.WinUSBNet.USBDevice(DeviceInfo[DeviceNumber]);
                WinUSBInterface = WinUSBDevice.Interfaces[0]; // WinUSBDevice provides the interface
                DeviceConnected = true;
                // USB_CONNECT is sent before the watchdog is started; the reader stops the timer
                // when the reply arrives.
                CheckVersion();
                Connecttimer.Start();
            }
            catch
            {
                myFormControl.Log("ERROR: Cannot connect to USB Device", Main.LogType.ERROR);
                DeviceConnected = false;
                Connecttimer.Stop();
            }
            // Each Connect creates a new source and reader task; Close and a read failure cancel
            // the most recent one.
            cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = cancellationTokenSource.Token;
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    byte[] receivedbytes = new byte[1];
                    try
                    {
                        // Reads one byte, the command, and waits until it arrives.
                        WinUSBInterface.InPipe.Read(receivedbytes);
                    }
                    catch
                    {
                        // A failed read caused by Disconnect is not logged, because
                        // DisconnectRequested is set first.
                        if(!DisconnectRequested) myFormControl.Invoke(new MethodInvoker(delegate
                        {
                            myFormControl.Log("ERROR: Connection to device is lost", Main.LogType.ERROR);
                        }));
                        DeviceConnected = false;
                        // Marks the token as cancelled for the code that checks it; this loop
                        // returns on the next line anyway.
                        cancellationTokenSource.Cancel();
                        return;
                    }
                    ushort length = 0;
                    if (USBCmdDataBytes.ContainsKey((USBCMD)receivedbytes[0]))
                    {
                        length =  USBCmdDataBytes[(USBCMD)receivedbytes[0]];
                        byte[] receivedData = new byte[length+1];
                        receivedData[0] = receivedbytes[0];
                        try
                        {
                            // Reads the table's count of bytes into indices 1 and up. For
                            // CAN_GATEWAY that is 9 bytes into a 10-byte array. A failed read is
                            // ignored, and the frame is still delivered with whatever the array
                            // holds.
                            WinUSBInterface.InPipe.Read(receivedData, 1, length);
                        }
                        catch { }
                        myFormControl.Invoke(myFormControl.DataReceivedDelegate, receivedData);  //redirect to delegate callback function to send this data to Main form
                        // A USB_CONNECT reply arriving inside the 500 ms window stops the watchdog
                        // before it can tick.
                        if (receivedbytes[0] == (byte)USBCMD.USB_CONNECT) Connecttimer.Stop();
                    }
                    else if (receivedbytes[0] == (byte)USBCMD.STATUSMSG) //string read - end with 0x08 (Backspace character)
                    {
                        // Bytes are collected up to and including the 0x08 terminator. Unlike the
                        // serial transport, the whole buffer (101 bytes, or more for a longer text)
                        // is delivered, zero-padded after the terminator.
                        length = 100;
                        byte[] receivedDataStr = new byte[length + 1];
                        receivedDataStr[0] = receivedbytes[0];
                        int i = 1;
                        // receivedbytes[0] holds the last byte read. It starts as 0x01, so at
                        // least one more byte is always read. A failed read ends the text, and the
                        // next read above reports the lost connection.
                        while ((receivedbytes[0] != 0x08))
                        {
                            try
                            {
                                WinUSBInterface.InPipe.Read(receivedbytes);
                            }
                            catch
                            { receivedbytes[0] = 0x08; }
                            // A longer text doubles the buffer.
                            if (i == receivedDataStr.Length) Array.Resize(ref receivedDataStr, receivedDataStr.Length * 2);
                            // Example: 'O', 'K', 0x08 fill indices 1 to 3 and leave i at 4; the
                            // delivered array is still the full 101 bytes.
                            receivedDataStr[i] = receivedbytes[0];
                            i++;
                        }
                        myFormControl.Invoke(myFormControl.DataReceivedDelegate, receivedDataStr);  //redirect to delegate callback function to send this data to Main form
                    }
                    else
                    {
                        // An unknown byte is logged and dropped, and the next byte read is treated
                        // as a new command.
                        myFormControl.Invoke(new MethodInvoker(delegate
                        {
                            myFormControl.Log("ERROR: Received Byte is lost", Main.LogType.ERROR);
                        }));
                    }
                    System.Threading.Thread.Sleep(1);
                    // Check for cancellation
                    if (token.IsCancellationRequested)
                        return;
                }
            }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        public void Disconnect()
        {
            DisconnectRequested = true;
            try
            {
                // Disposing closes the device, so the reader's pending read is expected to fail;
                // because the flag was set first, that failure ends the loop without a log entry.
                WinUSBDevice.Dispose();
                WinUSBInterface = null;
            } catch { }
            DeviceConnected = false;
            // Disconnect is logged even when there was no device to dispose, because the exception
            // is swallowed above.
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("XMC Board Disconnected", Main.LogType.STANDARD);
            }));
        }

        void Connecttimer_Tick(object sender, EventArgs e)
        {
            // This tick only runs if no USB_CONNECT reply stopped the timer during the 500 ms
            // interval.
            DeviceConnected = false;
            myFormControl.Invoke(new MethodInvoker(delegate
            {
                myFormControl.Log("ERROR: Communication failure to XMC Board - reconnect USB", Main.LogType.ERROR);
            }));
            Connecttimer.Stop();
        }



        public bool IsConnected()
        {
            return DeviceConnected;
        }

        public void Close()
        {
            try
            {
                // Stops the reader loop and the static device-change notifier. Exceptions, for
                // example when no Connect ever ran, are swallowed.
                cancellationTokenSource.Cancel();
                DeviceChangeNotifier.Stop();
            }
            catch { }
        }

        public void CheckVersion()
        {
            byte[] datab = new byte[1];
            datab[0] = (byte)USBCMD.USB_CONNECT;
            // CheckVersion sends through the serial transport whenever either mode flag is set,
            // including USB2CAN mode.
            if (!BluetoothMode && !USBCANMode)
            {
                // On WinUSB the request is a single byte, while the serial transport pads the same
                // command to 16 bytes.
                if (DeviceConnected) WinUSBInterface.OutPipe.Write(datab);
                else myFormControl.Log("ERROR: Device is not Connected", Main.LogType.ERROR);
                // Same 10 ms spacing as the other WinUSB sends.
                System.Threading.Thread.Sleep(10);
            }
            else BluetoothDevice.SendData(datab);
        }

        public void SendData(byte data)
        {
            if (!BluetoothMode && !USBCANMode)
            {
                byte[] datab = new byte[1];
                datab[0] = data;
                if (DeviceConnected) WinUSBInterface.OutPipe.Write(datab);
                else myFormControl.Log("ERROR: Device is not Connected", Main.LogType.ERROR);
                System.Threading.Thread.Sleep(10);
            }
            else if (USBCANMode) myFormControl.Log("ERROR: Command not supported in USB2CAN Mode", Main.LogType.WARNING);
            else BluetoothDevice.SendData(data);
        }

        public void SendData(byte[] dataarray)
        {
            if (!BluetoothMode && !USBCANMode)
            {
                // Over WinUSB the array is written as it is, so its length is the frame length.
                if (DeviceConnected) WinUSBInterface.OutPipe.Write(dataarray);
                else myFormControl.Log("ERROR: Device is not Connected", Main.LogType.ERROR);
                System.Threading.Thread.Sleep(10);
            }
            else if (USBCANMode)
            {
                // In USB2CAN mode only CAN_GATEWAY frames are forwarded; any other command is
                // logged as a warning and dropped.
                if (dataarray[0] != (byte)USBCMD.CAN_GATEWAY)
                    myFormControl.Log("ERROR: Command not supported in USB2CAN Mode", Main.LogType.WARNING);
                else USB2CAN_Device.SendData(dataarray);
            }
            else BluetoothDevice.SendData(dataarray);
        }

        //Send string of bytes for entering boot loader
        public void SendData(String data)
        {
            if (!BluetoothMode && !USBCANMode)
            {
                // ASCII encoding writes '?' for characters outside 0 to 127.
                if (DeviceConnected) WinUSBInterface.OutPipe.Write(StringToByteArray(data));
                else myFormControl.Log("ERROR: Device is not Connected", Main.LogType.ERROR);
                System.Threading.Thread.Sleep(10);
            }
            else if (USBCANMode)  myFormControl.Log("ERROR: Command not supported in USB2CAN Mode", Main.LogType.WARNING);
            else BluetoothDevice.SendData(data);
        }

        public void ToggleLED()
        {
            if (!BluetoothMode && !USBCANMode)
            {
                byte[] datab = new byte[1];
                datab[0] = (byte)USBCMD.TOGGLE_LED;
                // Unlike the other WinUSB sends, this one is not followed by a 10 ms pause.
                if (DeviceConnected) WinUSBInterface.OutPipe.Write(datab);
                else myFormControl.Log("ERROR: Device is not Connected", Main.LogType.ERROR);
            }
            else if (USBCANMode)  myFormControl.Log("ERROR: Command not supported in USB2CAN Mode", Main.LogType.WARNING);
            else BluetoothDevice.ToggleLED();
        }

        //Convert string to byte array
        private byte[] StringToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        //LED control functions
        public void LED_SetBGColor(Color c)
        {
            // Frame: command, then red, green and blue as one byte each; alpha is not sent.
            byte[] datab = new byte[4];
            datab[0] = (byte)USBCMD.LED_SET_BG;
            datab[1] = c.R;
            datab[2] = c.G;
            datab[3] = c.B;
            SendData(datab);
        }

        public void LED_SetAnimSpeed(byte speed)
        {
            byte[] datab = new byte[2];
            datab[0] = (byte)USBCMD.LED_SET_SPEED;
            datab[1] = speed;
            SendData(datab);
        }

        //SSCB control functions
        public void SSCB_CAN_TEST()
        {
            SendData((byte)USBCMD.CAN_TEST); 
        }

        public void SSCB_CAN_GatewayTest(byte CanNode, byte[] data)
        {
            // Frame: gateway command, node, then the first eight bytes of data, so data must hold
            // at least eight elements.
            byte[] datab = new byte[10];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = data[0];
            datab[3] = data[1];
            datab[4] = data[2];
            datab[5] = data[3];
            datab[6] = data[4];
            datab[7] = data[5];
            datab[8] = data[6];
            datab[9] = data[7];
            SendData(datab);
        }

        public void SSCB_SwitchON(byte CanNode)
        {
            // Three-byte gateway frame: USB command, node number, CAN command. Most node-addressed
            // helpers below use this same layout with a different CAN command.
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SWITCH_ON; //CAN SWITCH ON CMD
            SendData(datab);
        }

        public void SSCB_SwitchOFF(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SWITCH_OFF; //CAN SWITCH OFF CMD
            SendData(datab);
        }

        public void SSCB_StartReadout(byte CanNode)
        {
            SendData((byte)USBCMD.CAN_STARTREADOUT);  
        }

        public void SSCB_StopReadout(byte CanNode)
        {
            SendData((byte)USBCMD.CAN_STOPREADOUT); 
        }

        public void SSCB_ReadoutOnce(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.START_READOUT; //CAN READOUT ADC ONCE (SET TO 0 AFTERWARDS)
            SendData(datab);
        }

        public void SSCB_RelayClose(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.RELAY_CLOSE; //CAN RELAY CLOSE  CMD
            SendData(datab);
        }

        public void SSCB_RelayOpen(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.RELAY_OPEN; //CAN RELAY OPEN CMD
            SendData(datab);
        }

        public void SSCB_RelaySetHigh(byte RelayNumber)
        {
            // Relay commands are two-byte frames sent directly, with no gateway wrapping and no
            // node number.
            byte[] datab = new byte[2];
            datab[0] = (byte)USBCMD.SET_RELAY_HIGH; //CAN Gateway CAN SET RELAY HIGH CMD
            datab[1] = RelayNumber; //Relay Number (1-10)
            SendData(datab);
        }

        public void SSCB_RelaySetLow(byte RelayNumber)
        {
            byte[] datab = new byte[2];
            datab[0] = (byte)USBCMD.SET_RELAY_LOW; //CAN Gateway CAN SET RELAY LOW CMD
            datab[1] = RelayNumber; //Relay Number (1-10)
            SendData(datab);
        }

        public void SSCB_RelayToggle(byte RelayNumber)
        {
            byte[] datab = new byte[2];
            datab[0] = (byte)USBCMD.SET_RELAY_TOGGLE; //CAN Gateway CAN SET RELAY TOGGLE CMD
            datab[1] = RelayNumber; //Relay Number (1-10)
            SendData(datab);
        }

        public void SSCB_ADC_OffsetCalib(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.ADC_OFFSET_CALIB; //CAN ADC OffsetCalib  CMD
            SendData(datab);
        }

        public void SSCB_SetTradeshowMode(byte status)
        {
            byte[] datab = new byte[2];
            datab[0] = (byte)USBCMD.SET_TRADESHOW_MODE; //SET TRADESHOW MODE CMD
            datab[1] = status; //Status (0=off, 1=on)
            SendData(datab);
        }

        public void XMAS_Toggle()
        {
            SendData((byte)USBCMD.TOGGLE_XMAS);
        }

        public void SSCB_ADC_OffsetCalibSave(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.EEPROM_WRITE; //CAN ADC OffsetCalib Save  CMD
            SendData(datab);
        }

        public void SSCB_ResetFailure(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SWITCH_RESET; //CAN Switch Reset failure CMD
            SendData(datab);
        }

        public void SSCB_SetOCDLevel(byte CanNode, UInt16 OCD_lvl_low, UInt16 OCD_lvl_high)
        {
            byte[] datab = new byte[7];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_OCD_LVL; //CAN Set OCD EVENT LEVEL CMD
            // Both levels are sent high byte first: 0x1234 becomes 0x12, 0x34.
            datab[3] = (byte)(OCD_lvl_low >> 8); //SET_OCD_LVL_L
            datab[4] = (byte)(OCD_lvl_low);
            datab[5] = (byte)(OCD_lvl_high >> 8); //SET_OCD_LVL_H
            datab[6] = (byte)(OCD_lvl_high);
            SendData(datab);
        }

        public void SSCB_SetTripChar(byte CanNode, byte Inom, byte RMStrip_L, byte T_overdriveCycles, byte RMStrip_H, UInt16 OVL_integral, byte static_overdrive)
        {
            // A full 10-byte gateway frame. The payload fields follow in a fixed order, and
            // OVL_integral is sent high byte first.
            byte[] datab = new byte[10];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_TRIP_CURVE; //CAN Set TRIP CURVE CMD
            datab[3] = Inom; //set Nominal current
            datab[4] = RMStrip_L; //set RMS overload strip low byte
            datab[5] = T_overdriveCycles; //T_overload_hf_cycles
            datab[6] = RMStrip_H; //set RMS overload strip high byte
            datab[7] = (byte)(OVL_integral>>8);
            datab[8] = (byte)(OVL_integral>>0);
            datab[9] = static_overdrive;
            SendData(datab);
        }

        public void SSCB_SetConfig(byte CanNode, bool ZVS_en, bool ZCS_en, bool OCD_en, bool OVT_en, bool mode_DC, bool mode_60Hz, bool UVP_en)
        {
            // Bits 0 to 6 carry one flag each and bit 7 stays clear. Example: ZVS_en and OCD_en
            // alone give 0b0000_0101 = 0x05.
            byte config = 0;
            config |= (byte)(ZVS_en ? (1 << 0) : 0);
            config |= (byte)(ZCS_en ? (1 << 1) : 0);
            config |= (byte)(OCD_en ? (1 << 2) : 0);
            config |= (byte)(OVT_en ? (1 << 3) : 0);
            config |= (byte)(mode_DC ? (1 << 4) : 0);
            config |= (byte)(mode_60Hz ? (1 << 5) : 0);
            config |= (byte)(UVP_en ? (1 << 6) : 0);

            byte[] datab = new byte[4];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_CONFIG; //CAN Set CONFIG CMD
            datab[3] = config;
            SendData(datab);
        }

        public void SSCB_SetConfig2(byte CanNode, float SCALE_Vin, float SCALE_Vout, float SCALE_Curr, byte tj_shutdown, byte tj_recovery)
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual
            // Windows processors, so byte 0 is the least significant byte of each float.
            byte[] vinBytes = BitConverter.GetBytes(SCALE_Vin);
            byte[] voutBytes = BitConverter.GetBytes(SCALE_Vout);
            byte[] currBytes = BitConverter.GetBytes(SCALE_Curr);
            byte[] datab = new byte[10];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_CONFIG2; //CAN Set CONFIG2 CMD
            datab[3] = vinBytes[0];
            datab[4] = vinBytes[1];
            datab[5] = vinBytes[2];
            datab[6] = vinBytes[3];
            datab[7] = tj_shutdown;
            datab[8] = tj_recovery;
            // Three floats plus two bytes don't fit in one 10-byte frame, so SCALE_Vout is split:
            // its first byte goes here and the other three go in the CONFIG3 frame.
            datab[9] = voutBytes[0];
            SendData(datab);
            // Leaves 100 ms between the two frames. The array is reused, and indices 3 to 9 are
            // all overwritten for the second frame.
            System.Threading.Thread.Sleep(100);
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_CONFIG3; //CAN Set CONFIG3 CMD
            datab[3] = currBytes[0];
            datab[4] = currBytes[1];
            datab[5] = currBytes[2];
            datab[6] = currBytes[3];
            datab[7] = voutBytes[1];
            datab[8] = voutBytes[2];
            datab[9] = voutBytes[3];
            SendData(datab);
        }

        public void SSCB_GetTripCurve(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.GET_TRIP_CURVE;
            SendData(datab);
        }

        public void SSCB_GetConfig(byte CanNode)
        {
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.GET_CONFIG;
            SendData(datab);
        }

        public void SSCB_SetUVP_OVP_thr(byte CanNode, UInt16 UVP_thr, UInt16 OVP_thr)
        {
            byte[] datab = new byte[7];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.SET_CONFIG4; //CAN Set
            // Both thresholds are sent high byte first, the same way as in SSCB_SetOCDLevel.
            datab[3] = (byte)(UVP_thr >> 8);
            datab[4] = (byte)(UVP_thr);
            datab[5] = (byte)(OVP_thr >> 8);
            datab[6] = (byte)(OVP_thr);
            SendData(datab);
        }

        //Function to activate bootload mode for the XMC module "over CAN"
        public void SSCB_ResetInBootloader(byte CanNode)
        {
            // Pause before BLD_INIT. The frame goes through SendData, so in USB2CAN mode it passes
            // the CAN_GATEWAY check and is forwarded before the bootloader setup call.
            System.Threading.Thread.Sleep(100);
            byte[] datab = new byte[3];
            datab[0] = (byte)USBCMD.CAN_GATEWAY; //CAN Gateway CMD
            datab[1] = CanNode;
            datab[2] = (byte)CANCMD.BLD_INIT;
            SendData(datab);
            USB2CAN_Device.ConfigureCANBootloader();
        }
    }
}
