/*
 * A fixed-size modal dialog with a prompt label, one text box and OK and Cancel buttons, shown
 * through a static call that disposes it afterwards and hands back what was typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaMix {

    /// <summary>
    /// Modal input box. Inside MediaMix it stands in for the Windows Forms MessageBox.
    /// </summary>
    public class MessageBox : Form {

        private TextBox textBox;

        private MessageBox(String text, String caption) {
            var label = new Label();
            label.Text = text;
            label.SetBounds(10, 10, 320, 20);
            textBox = new TextBox();
            textBox.Name = "textBox";
            textBox.SetBounds(10, 35, 320, 24);
            var ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(170, 70, 75, 26);
            var cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(255, 70, 75, 26);
            this.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
            // Enter and Esc close the dialog through these buttons, and their DialogResult values
            // become the result that ShowDialog returns.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Text = caption;
            this.ClientSize = new Size(340, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Returns the typed text, or "" on Cancel.
        /// </summary>
        public static String ShowDialog(String text, String caption, IWin32Window owner) {
            // The text box is read inside the using block, before the form is disposed. Any result
            // other than OK gives an empty string, which callers cannot tell apart from OK with
            // nothing typed.
            using (var box = new MessageBox(text, caption))
                return box.ShowDialog(owner) == DialogResult.OK ? box.textBox.Text : "";
        }
    }
}
