using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SSR_Device
{
    partial class LoggerWindow
    {
        private System.ComponentModel.IContainer components = null;
        private Chart chart_osci;
        private CheckedListBox clb_series;
        private Panel panel1;
        private CheckBox cb_export;
        private SaveFileDialog saveFileDialog1;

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
            ChartArea chartArea1 = new ChartArea();
            this.chart_osci = new Chart();
            this.clb_series = new CheckedListBox();
            this.panel1 = new Panel();
            this.cb_export = new CheckBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart_osci
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_osci.ChartAreas.Add(chartArea1);
            this.chart_osci.Dock = DockStyle.Fill;
            this.chart_osci.Name = "chart_osci";
            // 
            // clb_series
            // 
            this.clb_series.CheckOnClick = true;
            this.clb_series.Dock = DockStyle.Left;
            this.clb_series.Name = "clb_series";
            this.clb_series.Size = new Size(200, 500);
            this.clb_series.ItemCheck += new ItemCheckEventHandler(this.clb_series_ItemCheck);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cb_export);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 32);
            // 
            // cb_export
            // 
            this.cb_export.AutoSize = true;
            this.cb_export.Location = new Point(8, 7);
            this.cb_export.Name = "cb_export";
            this.cb_export.Text = "Export to file";
            this.cb_export.CheckedChanged += new System.EventHandler(this.cb_export_CheckedChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "CSV file (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // LoggerWindow
            // 
            this.ClientSize = new Size(900, 532);
            this.Controls.Add(this.chart_osci);
            this.Controls.Add(this.clb_series);
            this.Controls.Add(this.panel1);
            this.Name = "LoggerWindow";
            this.Text = "Oscilloscope Window";
            this.FormClosing += new FormClosingEventHandler(this.LoggerWindow_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
