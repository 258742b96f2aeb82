/*
 * Shows a fixed-size modal dialog with two numeric boxes and turns the chosen bounds into a
 * DataTable filter expression with a {this} placeholder. Both boxes are limited to the range [min,
 * max]; the lower box starts at min and the upper box at max. ShowMessage builds the dialog, waits
 * for it to close and reads both boxes before the form is disposed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MediaMix {

    /// <summary>
    /// Modal box asking for the lower and upper bound of a non-binary target field.
    /// </summary>
    public class TargetExpressionBox : Form {

        private NumericUpDown lower;
        private NumericUpDown upper;

        private TargetExpressionBox(String text, String caption, float min, float max) {
            var label = new Label();
            label.Text = text;
            label.SetBounds(10, 10, 280, 20);
            // Both boxes sit on one row, the lower one at x 10 and the upper one at x 150.
            lower = bound("lower", 10, min, max, min);
            upper = bound("upper", 150, min, max, max);
            var ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(215, 70, 75, 26);
            this.Controls.AddRange(new Control[] { label, lower, upper, ok });
            this.AcceptButton = ok;
            this.Text = caption;
            this.ClientSize = new Size(300, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private static NumericUpDown bound(String name, int x, float min, float max, float value) {
            var box = new NumericUpDown();
            box.Name = name;
            box.DecimalPlaces = 2;
            box.Minimum = (decimal)min;
            box.Maximum = (decimal)max;
            // Value is set after the range, so the start value (min or max) already lies inside
            // it.
            box.Value = (decimal)value;
            box.SetBounds(x, 35, 140, 24);
            return box;
        }

        // DataTable filters read numbers in invariant culture
        public static String getRangeExpression(float low, float high) {
            // Doubled braces give literal braces, so low 1.5 and high 3 yield {this}>=1.5 AND
            // {this}<=3.
            return String.Format(CultureInfo.InvariantCulture, "{{this}}>={0} AND {{this}}<={1}", low, high);
        }

        public static String ShowMessage(String text, String caption, float min, float max) {
            using (var box = new TargetExpressionBox(text, caption, min, max)) {
                box.ShowDialog();
                // Read inside the using block, before Dispose. The decimal values are cast back to
                // float.
                return getRangeExpression((float)box.lower.Value, (float)box.upper.Value);
            }
        }
    }
}
