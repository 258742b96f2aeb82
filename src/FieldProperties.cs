using System;
using System.Data;

namespace MediaMix {

    /// <summary>
    /// Targeting settings of one respondent field within a mix, and its average over target
    /// group 1.
    /// </summary>
    [Serializable()]
    public class FieldProperties {

        private String name;

        private Mix mix;

        private Boolean binary;

        // filter of the field in each target group, "{this}" standing for its column
        private String targetingExpressionG1;
        private String targetingExpressionG2;

        private Boolean targetingFieldG1;
        private Boolean targetingFieldG2;

        private float statForFirstTarget;

        public FieldProperties(String name, Mix mix, float min, float max, Boolean binary) {
            this.name = name;
            this.mix = mix;
            this.binary = binary;
            // until the user narrows it, a field targets its whole range
            targetingExpressionG1 = binary ? "{this}=1" : TargetExpressionBox.getRangeExpression(min, max);
            targetingExpressionG2 = targetingExpressionG1;
        }

        public FieldProperties(FieldProperties sablon, Mix mix) {
            name = sablon.name;
            this.mix = mix;
            binary = sablon.binary;
            targetingExpressionG1 = sablon.targetingExpressionG1;
            targetingExpressionG2 = sablon.targetingExpressionG2;
            targetingFieldG1 = sablon.targetingFieldG1;
            targetingFieldG2 = sablon.targetingFieldG2;
            statForFirstTarget = sablon.statForFirstTarget;
        }

        public String Name {
            get { return name; }
        }

        public Boolean Binary {
            get { return binary; }
        }

        public String TargetingExpressionG1 {
            get { return targetingExpressionG1; }
            set { targetingExpressionG1 = value; }
        }

        public String TargetingExpressionG2 {
            get { return targetingExpressionG2; }
            set { targetingExpressionG2 = value; }
        }

        // Adding or removing a criterion rebuilds both target groups, unless their criteria are
        // typed by hand.
        public Boolean TargetingFieldG1 {
            get { return targetingFieldG1; }
            set {
                targetingFieldG1 = value;
                if (!mix.ManualCriteriaSetting)
                    mix.setAutoCriteria();
            }
        }

        public Boolean TargetingFieldG2 {
            get { return targetingFieldG2; }
            set {
                targetingFieldG2 = value;
                if (!mix.ManualCriteriaSetting)
                    mix.setAutoCriteria();
            }
        }

        public float StatForFirstTarget {
            get { return statForFirstTarget; }
        }

        public void recalculateStatForFirstTarget() {
            statForFirstTarget = average(mix.TargetedDataG1, name);
        }

        // mean of a field over a target group, 0 for an empty group
        internal static float average(DataTable group, String field) {
            float sum = 0;
            foreach (DataRow row in group.Rows)
                sum += Convert.ToSingle(row[field]);
            return group.Rows.Count == 0 ? 0 : sum / group.Rows.Count;
        }
    }
}
