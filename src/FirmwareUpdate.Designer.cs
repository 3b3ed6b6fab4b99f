using System.Drawing;
using System.Windows.Forms;

namespace SSR_Device
{
    partial class FirmwareUpdate
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox tb_bootloaderFile;
        private Button btn_bootloaderFile;
        private Label label2;
        private TextBox tb_mainFile;
        private Button btn_mainFile;
        private Button btn_start;
        private OpenFileDialog openFileDialog1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tb_bootloaderFile = new TextBox();
            this.btn_bootloaderFile = new Button();
            this.label2 = new Label();
            this.tb_mainFile = new TextBox();
            this.btn_mainFile = new Button();
            this.btn_start = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Bootloader file";
            // 
            // tb_bootloaderFile
            // 
            this.tb_bootloaderFile.Location = new Point(10, 30);
            this.tb_bootloaderFile.Name = "tb_bootloaderFile";
            this.tb_bootloaderFile.Size = new Size(420, 20);
            // 
            // btn_bootloaderFile
            // 
            this.btn_bootloaderFile.Location = new Point(436, 28);
            this.btn_bootloaderFile.Name = "btn_bootloaderFile";
            this.btn_bootloaderFile.Size = new Size(34, 24);
            this.btn_bootloaderFile.Text = "...";
            this.btn_bootloaderFile.Click += new System.EventHandler(this.btn_bootloaderFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 62);
            this.label2.Name = "label2";
            this.label2.Text = "Main software file";
            // 
            // tb_mainFile
            // 
            this.tb_mainFile.Location = new Point(10, 80);
            this.tb_mainFile.Name = "tb_mainFile";
            this.tb_mainFile.Size = new Size(420, 20);
            // 
            // btn_mainFile
            // 
            this.btn_mainFile.Location = new Point(436, 78);
            this.btn_mainFile.Name = "btn_mainFile";
            this.btn_mainFile.Size = new Size(34, 24);
            this.btn_mainFile.Text = "...";
            this.btn_mainFile.Click += new System.EventHandler(this.btn_mainFile_Click);
            // 
            // btn_start
            // 
            this.btn_start.Location = new Point(10, 116);
            this.btn_start.Name = "btn_start";
            this.btn_start.Size = new Size(120, 30);
            this.btn_start.Text = "Start";
            this.btn_start.Click += new System.EventHandler(this.btn_start_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Intel HEX (*.hex)|*.hex";
            // 
            // FirmwareUpdate
            // 
            this.ClientSize = new Size(480, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_bootloaderFile);
            this.Controls.Add(this.btn_bootloaderFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_mainFile);
            this.Controls.Add(this.btn_mainFile);
            this.Controls.Add(this.btn_start);
            this.Name = "FirmwareUpdate";
            this.Text = "Firmware Update";
            this.FormClosing += new FormClosingEventHandler(this.FirmwareUpdate_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
