using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SSR_Device
{
    /// <summary>
    /// Oscilloscope window: plots the values of every status frame against time and can export
    /// them to a file, one line per frame.
    /// </summary>
    public partial class LoggerWindow : Form
    {
        /// <summary>
        /// Points kept per series; older ones are dropped.
        /// </summary>
        private const int MaxPoints = 600;

        /// <summary>
        /// Series drawn from the start; the user picks the others in the list.
        /// </summary>
        private static readonly string[] DefaultSeries = { "AMEAS_V_FUSE_IN", "AMEAS_V_FUSE_OUT", "AMEAS_V_CURRENT" };

        private Stopwatch time = Stopwatch.StartNew();
        private List<string> names = new List<string>();
        private Dictionary<string, decimal> latest = new Dictionary<string, decimal>();
        private StreamWriter exportFile;
        private bool headerWritten = false;

        public LoggerWindow(USBIF device, Main mainForm)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the value to the series of that name, made on first use, at the seconds since the
        /// window was made.
        /// </summary>
        public void RealtimeChartAddPoint(string name, decimal value)
        {
            if (!latest.ContainsKey(name))
            {
                bool shown = Array.IndexOf(DefaultSeries, name) >= 0;
                names.Add(name);
                Series created = chart_osci.Series.Add(name);
                created.ChartType = SeriesChartType.Line;
                created.Enabled = shown;
                clb_series.Items.Add(name, shown);
            }
            latest[name] = value;
            Series series = chart_osci.Series[name];
            series.Points.AddXY(time.Elapsed.TotalSeconds, value);
            if (series.Points.Count > MaxPoints) series.Points.RemoveAt(0);
        }

        /// <summary>
        /// With export on, writes a time stamp and the latest value of every series; the first
        /// line after the file is chosen holds the names.
        /// </summary>
        public void AllDataUpdated_CheckForExport()
        {
            if (exportFile == null) return;
            if (!headerWritten)
            {
                exportFile.WriteLine("Time;" + string.Join(";", names));
                headerWritten = true;
            }
            List<string> fields = new List<string>();
            fields.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            foreach (string name in names) fields.Add(latest[name].ToString(CultureInfo.InvariantCulture));
            exportFile.WriteLine(string.Join(";", fields));
            exportFile.Flush();
        }

        private void clb_series_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            chart_osci.Series[clb_series.Items[e.Index].ToString()].Enabled = e.NewValue == CheckState.Checked;
            chart_osci.Invalidate();
        }

        private void cb_export_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_export.Checked)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    exportFile = new StreamWriter(saveFileDialog1.FileName, false);
                    headerWritten = false;
                }
                else cb_export.Checked = false;
            }
            else if (exportFile != null)
            {
                exportFile.Close();
                exportFile = null;
            }
        }

        private void LoggerWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Main keeps this one window and shows it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
