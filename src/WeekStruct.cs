using System;

namespace MediaMix {

    /// <summary>
    /// Budget and media weights of one campaign week. Each weight array holds the workday media
    /// first, then the weekend media, in the order of Config.MEDIA.
    /// </summary>
    [Serializable()]
    public class WeekStruct {

        public float budget;
        public float[] weight;
        public float[] minWeight;
        public float[] maxWeight;

        public WeekStruct() {
            var n = Config.getInstance().MEDIA.Length * 2;
            weight = new float[n];
            minWeight = new float[n];
            maxWeight = new float[n];
            for (var i = 0; i < n; i++)
                maxWeight[i] = 1;
        }
    }
}
