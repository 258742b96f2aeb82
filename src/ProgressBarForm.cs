/*
 * A small tool window with one docked progress bar and no close box. Callers show it, set a
 * maximum, advance the bar with inc or setValue, and hide it. Each change forces a repaint at
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaMix {

    /// <summary>
    /// Small progress window of the reach maximization. The search runs on the UI thread, so the
    /// window repaints itself whenever the progress moves.
    /// </summary>
    public class ProgressBarForm : Form {

        private ProgressBar progressBar;

        public ProgressBarForm() {
            progressBar = new ProgressBar();
            progressBar.Dock = DockStyle.Fill;
            this.Controls.Add(progressBar);
            this.Text = "Optimizing...";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 30);
        }

        public void ShowBar() {
            this.Show();
            this.Refresh();
        }

        public void setValue(int value) {
            // Clamping to Maximum keeps ProgressBar from throwing when a value overshoots.
            progressBar.Value = Math.Min(value, progressBar.Maximum);
            this.Refresh();
        }

        public void setMax(int max) {
            // A maximum below the current value is raised to it, so setMax(50) at value 80 sets 80
            // and leaves the bar full.
            progressBar.Maximum = Math.Max(max, progressBar.Value);
            this.Refresh();
        }

        public void inc() {
            if (progressBar.Value < progressBar.Maximum)
                progressBar.Value++;
            // Only the bar is repainted here, while setValue and setMax refresh the whole form.
            progressBar.Refresh();
        }

        public void hide() {
            this.Hide();
        }
    }
}
