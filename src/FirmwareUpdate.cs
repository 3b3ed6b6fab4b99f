/*
 * Takes two Intel HEX paths and, on Start, runs the update on a worker task through the USB-CAN
 * adapter held by the USBIF device. The steps run in order: reset into the bootloader, announce
 * the bootloader's data size from CountDataBytes, send that file, erase flash, flash the main
 * file, then run the closing flash sequence. Any exception is logged to Main, and the Start button
 * is enabled again whatever the outcome.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SSR_Device
{
    /// <summary>
    /// Sends the bootloader and the main software, both Intel HEX files, over the USB-CAN adapter.
    /// </summary>
    public partial class FirmwareUpdate : Form
    {
        private USBIF XMCDevice;
        private Main myFormControl;

        public FirmwareUpdate(USBIF device, Main mainForm)
        {
            InitializeComponent();
            XMCDevice = device;
            myFormControl = mainForm;
        }

        /// <summary>
        /// Sum of the byte counts of the data records (type 00), the size the bootloader announces.
        /// </summary>
        private static ushort CountDataBytes(string hexFilePath)
        {
            int count = 0;
            foreach (string line in File.ReadAllLines(hexFilePath))
            {
                // Counting stops at the first line that is shorter than the 11-character minimum
                // record or lacks the leading colon, so a blank line ends it early.
                if (line.Length < 11 || line[0] != ':') break;
                // Only type 00 records count; for ":10010000..." the type field at offset 7 is 00,
                // and the length field 0x10 adds 16.
                if (Convert.ToByte(line.Substring(7, 2), 16) == 0) count += Convert.ToByte(line.Substring(1, 2), 16);
            }
            return (ushort)count;
        }

        private void btn_bootloaderFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) tb_bootloaderFile.Text = openFileDialog1.FileName;
        }

        private void btn_mainFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) tb_mainFile.Text = openFileDialog1.FileName;
        }

        private void btn_start_Click(object sender, EventArgs e)
        {
            string bootloaderFile = tb_bootloaderFile.Text;
            string mainFile = tb_mainFile.Text;
            if (bootloaderFile == "" || mainFile == "")
            {
                MessageBox.Show("Choose the bootloader file and the main software file first.", "Firmware Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btn_start.Enabled = false;
            // The protocol waits for the reader thread and logs through Main.Invoke, so it runs
            // off the UI thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    XMCDevice.SSCB_ResetInBootloader(0);
                    // When the init call returns false, nothing is sent or flashed and no error is
                    // logged.
                    if (XMCDevice.USB2CAN_Device.XMC_BootloaderInit(CountDataBytes(bootloaderFile)))
                    {
                        XMCDevice.USB2CAN_Device.XMC_BootloaderSend(bootloaderFile, this);
                        XMCDevice.USB2CAN_Device.XMC_BootloaderFlashErase();
                        XMCDevice.USB2CAN_Device.XMC_BootloaderFlashMainSW(mainFile, this);
                        XMCDevice.USB2CAN_Device.BootloaderFlashSequence();
                    }
                }
                catch (Exception ex)
                {
                    myFormControl.Invoke((MethodInvoker)(() => myFormControl.Log("ERROR: Firmware update failed - " + ex.Message, Main.LogType.ERROR)));
                }
                finally
                {
                    // The task runs off the UI thread, so re-enabling the button goes through the
                    // form's Invoke.
                    Invoke((MethodInvoker)(() => btn_start.Enabled = true));
                }
            });
        }

        private void FirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling a user close keeps the instance and its chosen paths; other close
                // reasons let the form close.
                e.Cancel = true;
                Hide();
            }
        }
    }
}
