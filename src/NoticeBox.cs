/*
 * A modal notice window with centred text filling the form above a full-width OK button, created,
 * shown and disposed in one static call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaMix {

    /// <summary>
    /// Modal message with an OK button.
    /// </summary>
    public class NoticeBox : Form {

        private NoticeBox(String text, String caption) {
            var label = new Label();
            label.Text = text;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(10);
            label.TextAlign = ContentAlignment.MiddleCenter;
            var ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            // The label is added before the bottom-docked button, so layout places the button in
            // the bottom strip first and the label fills what is left.
            this.Controls.Add(label);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
            this.Text = caption;
            this.ClientSize = new Size(360, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public static void ShowMessage(String text, String caption) {
            // With no owner passed, the dialog is modal to the application's active window.
            using (var box = new NoticeBox(text, caption))
                box.ShowDialog();
        }
    }
}
