using System;

namespace MediaMix {

    /// <summary>
    /// Contacts, rating points and reach of one medium (or of all together) for each campaign day.
    /// </summary>
    [Serializable()]
    public class ReachPerMediaCurve {

        // cumulated contacts [person, day]
        public float[,] cumPerPerson;
        public float[] grpsAbs;
        public float[] grpsRel;
        // [frequency][day]: people reached at least frequency+1 times
        public float[][] reachAbs;
        public float[][] reachRel;

        public ReachPerMediaCurve(int weeks, int upToFreq, int people) {
            var days = weeks * 7;
            cumPerPerson = new float[people, days];
            grpsAbs = new float[days];
            grpsRel = new float[days];
            reachAbs = new float[upToFreq][];
            reachRel = new float[upToFreq][];
            for (var f = 0; f < upToFreq; f++) {
                reachAbs[f] = new float[days];
                reachRel[f] = new float[days];
            }
        }
    }
}
