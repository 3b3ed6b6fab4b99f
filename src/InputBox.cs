/*
 * Builds a throwaway fixed-size dialog with a label, a text box and OK/Cancel buttons, shows it
 * modally and returns the typed text. The using block disposes the form and its controls once the
 * result has been read.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SSR_Device
{
    /// <summary>
    /// Modal prompt for one line of text.
    /// </summary>
    public static class InputBox
    {
        /// <summary>
        /// Returns the text typed, or an empty string when the dialog is cancelled.
        /// </summary>
        public static string ShowDialog(string prompt, string title, string defaultText)
        {
            using (Form form = new Form())
            {
                Label label = new Label();
                TextBox textBox = new TextBox();
                Button buttonOk = new Button();
                Button buttonCancel = new Button();

                form.Text = title;
                label.Text = prompt;
                label.AutoSize = true;
                label.Location = new Point(10, 12);
                textBox.Text = defaultText;
                textBox.Location = new Point(10, 34);
                textBox.Size = new Size(260, 20);
                buttonOk.Text = "OK";
                // Setting DialogResult on the buttons makes a click close the modal form with that
                // result, so no click handlers are needed.
                buttonOk.DialogResult = DialogResult.OK;
                buttonOk.Location = new Point(114, 64);
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Location = new Point(195, 64);

                form.ClientSize = new Size(280, 98);
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // Enter presses OK and Escape presses Cancel through these two properties.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                // An OK with an empty box returns the same empty string as Cancel, so callers
                // can't tell the two apart.
                return form.ShowDialog() == DialogResult.OK ? textBox.Text : "";
            }
        }
    }
}
