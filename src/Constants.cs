/*
 * Shared enumerations and lookup tables for the settings form, the optimizer tab and the charts;
 * the arrays are indexed in step with Config.MEDIA or with frequency.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace MediaMix {

    public static class Constants {

        public enum WEIGHT_ALLOCATION { BALANCED, SHARE_BASED, MANUAL }

        // one marker per medium, in the order of Config.MEDIA
        public static readonly MarkerStyle[] MEDIA_STYLES = { MarkerStyle.Circle, MarkerStyle.Square, MarkerStyle.Diamond, MarkerStyle.Triangle };

        // one colour per frequency 1+ .. Project.maxfreq+
        public static readonly Color[] FREQUENCY_COLOR = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple,
            Color.Brown, Color.DeepPink, Color.Teal, Color.Olive, Color.Black };

        /// <summary>
        /// Index 0 is the workday entry; SettingsForm maps that name to the workday media and any
        /// other name to the weekend media.
        /// </summary>
        public static readonly String[] DAY_TYPE = { "Workday", "Weekend" };
    }
}
