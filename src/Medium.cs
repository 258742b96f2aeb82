/*
 * Derives per-respondent figures for one medium from columns of the owning mix's first target
 * group table: a reach value and its standard deviation, each respondent's share of time across
 * seven time slots, and a weight for each slot. Column names are held as settings. Every setter
 * calls recalculate, which rereads TargetedDataG1 and the mix's WeightAllocation and rebuilds all
 * derived arrays. Mix also calls recalculate on each medium when it reloads a target table or
 * changes the allocation mode, so the getters return values as of the latest such call.
 */
using System;

namespace MediaMix {

    [Serializable()]
    public class Medium {

        private String name;

        /// <summary>
        /// Owning mix. recalculate reads its TargetedDataG1 and WeightAllocation, so it must be set
        /// before the constructors call recalculate.
        /// </summary>
        private Mix mix;

        // stlpec s cielom dosahu
        private String reachField = "";

        // hodnoty příslušných dosahů
        private float[] reachCounts;

        // stlpec so stochastickou odchylkou ciela dosahu
        private String reachFieldStdev = "";

        // hodnoty příslušných Stdev dosahů
        private float[] reachStdevs;

        // Udáva spent v čase pri konkrétnom responodentovi [responodent][čas]
        private float[][] timeSlotSpent;

        // sloupce cílů pro jednotlivé časy
        private String[] timeSlotFields = new String[7];

        // váhy jednotlivých zadané časových slotů
        private float[] timeSlotFieldsWeights = new float[7];
        
        // --------------------------------------

        public Medium(String name, Mix mix) {
            // With no columns assigned and a first-target table present, recalculate gives every
            // respondent zero reach and a 1/7 share in each slot. It also sets all weights to 1/7
            // unless allocation is MANUAL.
            this.name = name;
            this.mix = mix;
            reachField = "";
            reachFieldStdev = "";
            initTimeSettings();
            this.recalculate();
        }

        /// <summary>
        /// Copies the template's column names and slot weights but attaches the new mix. The final
        /// recalculate may overwrite the copied weights: BALANCED and SHARE_BASED recompute them
        /// when any slot column is set, and any non-MANUAL mode resets them to 1/7 when none is.
        /// </summary>
        public Medium(Medium sablon, Mix mix) {
            name = sablon.name;
            this.mix = mix;
            reachField = sablon.reachField;
            reachFieldStdev = sablon.reachFieldStdev;
            initTimeSettings();
            for (var i = 0; i < timeSlotFields.Length; i++) {
                timeSlotFields[i] = sablon.timeSlotFields[i];
            }
            for (var i = 0; i < timeSlotFieldsWeights.Length; i++) {
                timeSlotFieldsWeights[i] = sablon.timeSlotFieldsWeights[i];
            }
            this.recalculate();
        }

        /// <summary>
        /// Seven slots; recalculate and the per-respondent arrays are also fixed at seven, so a
        /// change here must be matched there.
        /// </summary>
        private void initTimeSettings() {
            timeSlotFields = new String[7];
            timeSlotFieldsWeights = new float[7];
            for (var i = 0; i < timeSlotFields.Length; i++) {
                timeSlotFields[i] = "";
                timeSlotFieldsWeights[i] = 0;
            }
        }

        /// <summary>
        /// Does nothing while the mix has no first-target table, leaving the earlier arrays in
        /// place.
        /// </summary>
        public void recalculate() {
            if (mix.TargetedDataG1 != null) {
                // Index i is row i of TargetedDataG1. New arrays replace the old ones, so arrays
                // fetched earlier through ReachCounts or ReachStdevs keep their old values.
                var respondents = mix.TargetedDataG1.Rows.Count;

                reachCounts = new float[respondents];
                reachStdevs = new float[respondents];
                // pro jednodlivé responodenty (v algoritmech běžně označováno "consumer") nastavíme jeho hodnotu dosahu pro médium
                // tím je pro jednotlivé respondenty definím poměr k jeho inklinaci k médiu
                for (var i = 0; i < respondents; i++) {
                    // An empty column name means the medium has no reach column, so reach is zero
                    // and no cell is read.
                    if (reachField == "") {
                        reachCounts[i] = 0;
                    } else {
                        reachCounts[i] = Convert.ToSingle(mix.TargetedDataG1.Rows[i][reachField]);
                    }
                    if (reachFieldStdev == "") {
                        reachStdevs[i] = 0;
                    } else {
                        reachStdevs[i] = Convert.ToSingle(mix.TargetedDataG1.Rows[i][reachFieldStdev]);
                    }
                }

                timeSlotSpent = new float[respondents][];
                for (var respondentId = 0; respondentId < respondents; respondentId++) {
                    timeSlotSpent[respondentId] = new float[7];
                    // Slot values are divided by the respondent's total so each row sums to 1. For
                    // example, columns giving 2 and 6 hours become 0.25 and 0.75, and the other
                    // slots stay 0.
                    var hrsTotal = 0f;
                    for (var timeSlot = 0; timeSlot < 7; timeSlot++) {
                        if (timeSlotFields[timeSlot] == "") {
                            timeSlotSpent[respondentId][timeSlot] = 0f;
                        } else {
                            timeSlotSpent[respondentId][timeSlot] = Convert.ToSingle(mix.TargetedDataG1.Rows[respondentId][timeSlotFields[timeSlot]]);
                        }
                        hrsTotal += timeSlotSpent[respondentId][timeSlot];
                    }
                    for (var timeSlot = 0; timeSlot < 7; timeSlot++) {
                        // A respondent with no time in any slot, or with no slot columns set, gets
                        // an even 1/7 per slot instead of a division by zero.
                        if (hrsTotal == 0) {
                            timeSlotSpent[respondentId][timeSlot] = 1f / 7f;
                        } else {
                            timeSlotSpent[respondentId][timeSlot] /= hrsTotal;
                        }
                    }
                }


                // POCITANIE WEIGHTOV PRE PODIELY
                // pocet fieldov non zero
                var nonZeroFieldsCount = 0;
                for (var i = 0; i < timeSlotFields.Length; i++) {
                    if (timeSlotFields[i] != "") {
                        nonZeroFieldsCount++;
                    }
                }

                // Weights are only computed here for BALANCED and SHARE_BASED; under MANUAL or any
                // other string the stored weights stand.
                if (nonZeroFieldsCount > 0) // ked bola setnuta aspon jedna hodnota pre niektore z fieldov
                {
                    if (mix.WeightAllocation == Constants.WEIGHT_ALLOCATION.BALANCED.ToString()) {
                        // prvotne rozlozenie bude rovnomerne
                        for (var i = 0; i < timeSlotFieldsWeights.Length; i++) {
                            if (timeSlotFields[i] != "") {
                                timeSlotFieldsWeights[i] = 1f / nonZeroFieldsCount;
                            } else {
                                timeSlotFieldsWeights[i] = 0;
                            }
                        }
                    } else if (mix.WeightAllocation == Constants.WEIGHT_ALLOCATION.SHARE_BASED.ToString()) {
                        // rozlozenie podla podielov jednotlivych casov
                        var timeSlotFieldsSums = new float[timeSlotFields.Length]; // sumy pre jednotlive times
                        float totalSum = 0;
                        for (var i = 0; i < timeSlotFields.Length; i++) {
                            if (timeSlotFields[i] == "") {
                                timeSlotFieldsSums[i] = 0;
                            } else {
                                for (var j = 0; j < mix.TargetedDataG1.Rows.Count; j++) {
                                    timeSlotFieldsSums[i] += Convert.ToSingle(mix.TargetedDataG1.Rows[j][timeSlotFields[i]]);
                                }
                                totalSum += timeSlotFieldsSums[i];
                            }
                        }
                        // Each weight is that slot's column total over the sum of all totals;
                        // totals of 30 and 10 give 0.75 and 0.25. If every total is zero, the
                        // previous weights are kept.
                        if (totalSum != 0) {
                            for (var i = 0; i < timeSlotFieldsSums.Length; i++) {
                                timeSlotFieldsWeights[i] = timeSlotFieldsSums[i] / totalSum;
                            }
                        } // v opacnom pripade uz nemame nic menit
                    }

                } else {
                    // With no slot columns set, every mode except MANUAL spreads weight evenly
                    // over the seven slots.
                    if (mix.WeightAllocation != Constants.WEIGHT_ALLOCATION.MANUAL.ToString()) {
                        for (var i = 0; i < timeSlotFieldsWeights.Length; i++) {
                            timeSlotFieldsWeights[i] = 1f / 7f;
                        }
                    }
                    // v ostatnych pripadoch nakolko fieldy nie su zadane, tak sa nestane nic
                }
            }
        }

        // normalizuje hodnoty weight-ov tak, aby ich sucet bol 1
        public void normalizeTimeWeights() {
            // Starting slightly above zero avoids dividing by zero when every weight is 0, which
            // leaves them all 0. As a result the total ends just under 1; two weights of 0.5
            // become about 0.49998.
            var sum = 0.0001f;
            for (var i = 0; i < timeSlotFieldsWeights.Length; i++) { sum += timeSlotFieldsWeights[i]; }
            for (var i = 0; i < timeSlotFieldsWeights.Length; i++) { timeSlotFieldsWeights[i] /= sum; }
        }

        public string ReachField
        {
            get { return reachField; }
            set
            {
                reachField = value;
                recalculate();
            }
        }

        public string ReachFieldStdev
        {
            get { return reachFieldStdev; }
            set
            {
                reachFieldStdev = value;
                recalculate();
            }
        }

        /// <summary>
        /// time is a slot index from 0 to 6, and any other value throws. The new column takes
        /// effect through recalculate, which may also recompute the slot weights.
        /// </summary>
        public void setTimeSlotField(int time, String fieldName) {
            timeSlotFields[time] = fieldName;
            this.recalculate();
        }

        public String getTimeSlotField(int time) {
            return timeSlotFields[time];
        }

        public float[] ReachCounts {
            get { return reachCounts; }
        }

        public float[] ReachStdevs {
            get { return reachStdevs; }
        }
        

        /// <summary>
        /// consumer is a row index into TargetedDataG1 as of the last recalculate; the value is
        /// that respondent's normalized share of time in the slot.
        /// </summary>
        public float getTimeSlotSpent(int consumer, int time) {
            return timeSlotSpent[consumer][time];
        }


        /// <summary>
        /// The stored value survives the following recalculate only when that call leaves weights
        /// alone, as under MANUAL. BALANCED overwrites it whenever a slot column is set, and every
        /// non-MANUAL mode resets it to 1/7 when none is.
        /// </summary>
        public void setTimeSlotFieldWeight(int i, float w) {
            timeSlotFieldsWeights[i] = w;
            this.recalculate();

        }
        public float getTimeSlotFieldWeight(int i) {
            return timeSlotFieldsWeights[i];
        }

    }
}
