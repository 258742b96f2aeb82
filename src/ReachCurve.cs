/*
 * Simulates per-person media contacts over a number of weeks and turns them into reach curves for
 * the whole mix and for each medium. The constructor first fixes, with a Random seeded 0, which
 * people are contacted on each day and time slot of each medium, and stores those picks in
 * selectedConsumers. Every later curve calculation reuses these picks, so repeated runs give the
 * same curves. Curves are then built week by week: each day carries forward the previous day's
 * cumulative contacts and GRPs, adds that day's contacts from the weekly GRP plans, and counts
 * people at or above the current frequency threshold. optFreq is shared state that selects which
 * reach row is written, so methods that loop over frequencies set it and then restore it.
 */
using System;
using System.Collections.Generic;

namespace MediaMix
{
    [Serializable]
    public class ReachCurve
    {

        private Mix mix;
        /// <summary>
        /// Every per-day array below has weeks*7 entries. Day d is day d%7 of week d/7, where days
        /// 0 to 4 are workdays and days 5 and 6 are the weekend.
        /// </summary>
        private int weeks; // Anzahl der Wochen, die berechnet werden

        public float[] w;
        /// <summary>
        /// Keyed by medium name and indexed by week; each value is that week's workday GRPs, which
        /// are split evenly over five days when contacts are computed.
        /// </summary>
        public Dictionary<string, int[]> weeklyWrkGrps;
        /// <summary>
        /// Same layout as weeklyWrkGrps, but the weekend GRPs are split over two days.
        /// </summary>
        public Dictionary<string, int[]> weeklyWkndGrps;
        /// <summary>
        /// Passed unchanged to each ReachPerMediaCurve constructor.
        /// </summary>
        public int upToFreq;
        /// <summary>
        /// Holds a "Total" curve plus one curve per configured medium; the calculation methods find
        /// them by these exact keys.
        /// </summary>
        public Dictionary<String, ReachPerMediaCurve> curvesPerMedia;
        /// <summary>
        /// Relative reach of the "Total" curve on the last computed day, for the frequency index in
        /// optFreq.
        /// </summary>
        public float totalKPlustReach;

        /// <summary>
        /// Indexed [medium][day][person]: a normal draw around the person's reach count, clamped at
        /// zero, used as that person's roulette weight.
        /// </summary>
        private Dictionary<string, float[][]> reachesRV; // Zufallszahlen auf bezug der Erreichbarkeit
        /// <summary>
        /// Indexed [medium][day][time slot][person]: uniform numbers that selectByRoullete uses as
        /// spins for that slot.
        /// </summary>
        private Dictionary<string, float[][][]> randNumbers; // Zufallszahlen für die Bestimmung der Zufälligen Konsumenten
        /// <summary>
        /// Indexed [medium][day]: the person indices picked for that day. Contact j of a day goes
        /// to entry j modulo the person count.
        /// </summary>
        private Dictionary<string, int[][]> selectedConsumers;

        /// <summary>
        /// Frequency index whose reach rows are being written. A person counts as reached when
        /// their cumulative contacts are at least optFreq+1.
        /// </summary>
        private int optFreq;
        /// <summary>
        /// One flag per frequency index; calculateAll() computes the reach rows for each true
        /// entry.
        /// </summary>
        private bool[] selectedFreqs;

        // KONSTRUKTOR
        public ReachCurve(Mix mix, int weeks, Dictionary<string, int[]> weeklyWrkGrps, Dictionary<string, int[]> weeklyWkndGrps, int upToFreq, int optFreq, bool[] selectedFreqs)
        {
            this.mix = mix;
            this.upToFreq = upToFreq;
            this.weeks = weeks;
            this.weeklyWrkGrps = weeklyWrkGrps;
            this.weeklyWkndGrps = weeklyWkndGrps;
            this.optFreq = optFreq;
            this.selectedFreqs = selectedFreqs;

            // Must run before calculateAll, because the curve calculation reads the
            // selectedConsumers built here.
            setStaticSelection();

            // Number of surveyed people, taken from the first medium's workday reach counts; every
            // curve is sized with it, so all media need the same row count.
            int realsCounts = mix.MediaWorkdays[Config.getInstance().MEDIA[0]].ReachCounts.Length;

            curvesPerMedia = new Dictionary<string, ReachPerMediaCurve>();  // Kurves pro Medium

            curvesPerMedia.Add("Total", new ReachPerMediaCurve(weeks, upToFreq, realsCounts));

            for (int i = 0; i < Config.getInstance().MEDIA.Length; i++)
            {
                curvesPerMedia.Add(Config.getInstance().MEDIA[i], new ReachPerMediaCurve(weeks, upToFreq, realsCounts));
            }

            calculateAll();
        }




        // ERSTELLE STATISCHE AUSWAHL - FÜR DIE WOCHEN WIRD FESTGELEGT, WELCHE PERSONEN WIE OFT AN WELCHEN TAGEN GESEHEN WERDEN
        public void setStaticSelection()
        {
            // The fixed seed 0 makes the selection repeat across runs. The order of NextDouble
            // calls below (media, then days, then two per person, then the slot numbers) decides
            // every value, so reordering these loops changes all results.
            Random segmentSelection = new Random(0);

            // The people count comes from the TargetedDataG1 rows and is used to index
            // medium.ReachCounts, so both must have the same length.
            int people = mix.TargetedDataG1.Rows.Count;

            reachesRV = new Dictionary<String, float[][]>();
            randNumbers = new Dictionary<String, float[][][]>();

            for (int mediaCounter = 0; mediaCounter < Config.getInstance().MEDIA.Length; mediaCounter++)
            {
                string currMedia = Config.getInstance().MEDIA[mediaCounter];

                float[][] reachesRVSub = new float[weeks * 7][]; // Bestimme für pro Medium, pro Woche und pro Konsument und Zielgruppe ein Wert aus der Gaussian Distribution

                for (int i = 0; i < weeks * 7; i++)
                {
                    reachesRVSub[i] = new float[people];
                }

                reachesRV.Add(currMedia, reachesRVSub);

                float[][][] randNumbersPerWeek = new float[weeks * 7][][];   // Bestimme die Konsumenten pro Tag nach dem Roullete Verfahren

                for (int i = 0; i < weeks * 7; i++)
                {
                    randNumbersPerWeek[i] = new float[7][];
                    for (int j = 0; j < 7; j++)
                    {
                        randNumbersPerWeek[i][j] = new float[people];
                    }
                }

                randNumbers.Add(currMedia, randNumbersPerWeek);

                // Gehe alle Wochen durch
                for (int i = 0; i < weeks; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {

                        Medium medium;
                        if (j < 5)
                        {   // für die Wochentage das Workdays-Medium
                            medium = mix.MediaWorkdays[currMedia];
                        }
                        else
                        {               // für die Wochenendtage das Weekend-Medium
                            medium = mix.MediaWeekends[currMedia];
                        }

                        for (int k = 0; k < people; k++)
                        {
                            float mean = medium.ReachCounts[k];
                            // The default deviation is a percentage of the mean: for example, 20
                            // percent of a mean of 5 gives 1.
                            float stdev = mix.Project.ActiveMix.DefaultStandardDevPerc / 100f * mean;

                            // If this field is not empty, we have an individual standard deviation per row, specified in the imported file
                            if (medium.ReachFieldStdev != "")
                            {
                                stdev = medium.ReachStdevs[k];
                            }

                            reachesRV[currMedia][i * 7 + j][k] = normrv(mean, stdev, segmentSelection.NextDouble(), segmentSelection.NextDouble()); // Roll die Zufallszahl für Konsument k, im Medium currMedia für Tag j in Woche i

                            // Sorge dafür dass es keine negativen Werte gibt
                            if (reachesRV[currMedia][i * 7 + j][k] < 0)
                            {
                                reachesRV[currMedia][i * 7 + j][k] = 0;
                            }
                        }

                        for (int k = 0; k < 7; k++)     // Bestimme Zufallszahlen wenn Person Durchschnittlich sehr oft sieht und dementsprechend öfter in der Roullete vorkommt als andere sonst hätte der Vierte, der Sechste und eventuell der dreiundzwanzigste Konsument nur genau einmal Kontakt. Könnte man auch durch andere Verfahren erreichen, funktioniert aber auch.
                        {
                            for (int l = 0; l < people; l++)
                            {
                                randNumbers[currMedia][i * 7 + j][k][l] = (float)segmentSelection.NextDouble();
                            }
                        }
                    }
                }
            }

            selectedConsumers = new Dictionary<string, int[][]>();

            foreach (String currMedia in Config.getInstance().MEDIA)
            {
                // rowCounter walks the days in the same order, i*7+j, that was used to fill the
                // arrays above.
                int rowCounter = 0;
                selectedConsumers.Add(currMedia, new int[weeks * 7][]);
                for (int i = 0; i < weeks; i++)     // Mache das für alle Wochen
                {
                    for (int j = 0; j < 7; j++)
                    {
                        
                        List<int> todayWachters = new List<int>();  // Das sind die Personen, die am Tag am Werbemittel Kontakt hatten
                        Medium medium;
                        if (j < 5)
                        {   // Das ist für die Wochentage unter der Woche
                            medium = mix.MediaWorkdays[currMedia];
                        }
                        else
                        {        // Das ist für die Wochenendtage
                            medium = mix.MediaWeekends[currMedia];
                        }

                        medium.normalizeTimeWeights();

                        // Roullete Selection
                        int lastRangeEnd = 0;
                        for (int k = 0; k < 7; k++)
                        {
                            

                            float[] slices = new float[reachesRV[currMedia][rowCounter].Length];    // Roullete Konsumenten Auswahl
                            for (int l = 0; l < people; l++)
                            {
                                // A person's weight in slot k is their drawn reach for the day
                                // times their time spent in that slot.
                                slices[l] = reachesRV[currMedia][rowCounter][l] * medium.getTimeSlotSpent(l, k);   // Die bekannt gewordenen Konsumenten Reaches werden mit dem Zeit-Faktor multipliziert
                            }

                            // The cast truncates, so the quotas of slots 0 to 5 can fall short of
                            // their exact share.
                            int toSelect = (int)(people * medium.getTimeSlotFieldWeight(k));  // Ins Roullete kommen so viele Konsumenten wie fiktiv gerechnet werden muss. 
                                                                            // Die Fiktiven Konsumenten werden dann wegen ihres Zeitfaktor auch wieder passend verteilt, d.h. wenn viel ZDF geguckt werden, dann sind auch viele fiktive Konsumenten im ZDF.

                            if (k == 6)
                            {
                                toSelect = people - lastRangeEnd;
                            }

                            lastRangeEnd += toSelect;
                            // Picks are made with replacement, so one person can appear several
                            // times in a day's list and receives a contact for each appearance.
                            todayWachters.AddRange(selectByRoullete(slices, toSelect, randNumbers[currMedia][rowCounter][k]));
                        }

                        selectedConsumers[currMedia][rowCounter] = todayWachters.ToArray(); // Speichert die Auswahl für diesen Tag
                        rowCounter++;
                    } 
                    
                }
            }
           
            
        }

        /// <summary>
        /// Fitness-proportionate selection: builds cumulative ranges from the slices, then maps
        /// each scaled random number to the first range it does not exceed. For example, slices [2,
        /// 0, 3] give ranges [2, 2, 5]; a number of 0.5 becomes 2.5, passes 2 and 2, stops at 5 and
        /// yields index 2, while the zero-width slice 1 is skipped.
        /// </summary>
        private int[] selectByRoullete(float[] slices, int toSelect, float[] randNumbers)
        {
            float[] rouletteRanges = new float[slices.Length];
            int[] selection = new int[toSelect];

            float sum = 0;

            for (int i = 0; i < slices.Length; i++)
            {
                if (i == 0)
                {
                    rouletteRanges[i] = slices[i];
                }
                else
                {
                    rouletteRanges[i] = rouletteRanges[i - 1] + slices[i];
                }
                sum += slices[i];
            }

            // With no weight at all, the array is left at its default zeros, so every pick is
            // index 0.
            if (sum == 0)
            {
                return selection;
            }

            int selectionCounter = 0;
            int randNumberLenght = slices.Length;

            while (selectionCounter != toSelect)
            {

                // The random numbers are reused cyclically when more picks than slices are
                // requested. Because each number is at most 1, the product is at most the last
                // range, so the scan stops inside the array.
                double currRandNumber = randNumbers[selectionCounter % randNumberLenght] * rouletteRanges[slices.Length - 1];   // we use NextDouble() in [0,1.0) 

                int selectedPos = 0;
                while (currRandNumber > rouletteRanges[selectedPos++]) ;
                selectedPos--;

                if (selectedPos >= 0)
                {
                    selection[selectionCounter] = selectedPos;
                }

                selectionCounter++;
            }

            return selection;
        }

        // Function to get random numbers
        private float normrv(float mean, float stdDev, double u1, double u2)
        {
            double randStdNormal = //random normal(0, 1) 
                Math.Sqrt(-2 * Math.Log(u1)) *
                Math.Sin(2 * Math.PI * u2); //random normal(0, 1) 

            double randNormal = mean + stdDev * randStdNormal;

            return (float)randNormal;
        }

        /// <summary>
        /// Runs the full simulation once for each selected frequency index, with optFreq set to
        /// that index. The cumulative contacts come out the same on every pass; only the reach rows
        /// for that index differ.
        /// </summary>
        private void calculateAll()
        {
            int savedOptFreq = optFreq;

            for (int i = 0; i < selectedFreqs.Length; i++)
            {
                if (selectedFreqs[i])
                {
                    optFreq = i;
                    // Weeks go in ascending order because each day starts from the previous day's
                    // cumulative totals.
                    for (int j = 0; j < weeks; j++)
                    {
                        calculateAll(j);
                    }
                }
            }
            // Restoring optFreq makes totalKPlustReach report the caller's frequency on the last
            // day, weeks*7-1.
            optFreq = savedOptFreq;
            totalKPlustReach = curvesPerMedia["Total"].reachRel[optFreq][weeks * 7 - 1];
        }

        /// <summary>
        /// Marks frequency index f as selected and fills its reach rows for every week, leaving
        /// optFreq and the reported total at the caller's frequency.
        /// </summary>
        public void addForFrequency(int f)
        {
            selectedFreqs[f] = true;
            int savedOptFreq = optFreq;
            optFreq = f;
            for (int k = 0; k < weeks; k++)
            {
                calculateAll(k);
            }
            optFreq = savedOptFreq;
            totalKPlustReach = curvesPerMedia["Total"].reachRel[optFreq][weeks * 7 - 1];
        }

        /// <summary>
        /// Recomputes week i, days i*7 to i*7+6, for all curves at the current optFreq. Day i*7
        /// reads day i*7-1, so week i-1 must already hold current values.
        /// </summary>
        public void calculateAll(int i)
        {
            int currWeek;

            int realsCounts = mix.MediaWorkdays[Config.getInstance().MEDIA[0]].ReachCounts.Length;     // How many Consumers are investigated?

            // Reset the curves per Media at first
            for (int k = 0; k < 7; k++)
            {
                currWeek = i * 7 + k;
                foreach (string currMedia in curvesPerMedia.Keys)
                {
                    for (int j = 0; j < realsCounts; j++)
                    {
                        curvesPerMedia[currMedia].cumPerPerson[j, currWeek] = 0;
                    }
                    curvesPerMedia[currMedia].grpsAbs[currWeek] = 0;
                    curvesPerMedia[currMedia].grpsRel[currWeek] = 0;
                    curvesPerMedia[currMedia].reachAbs[optFreq][currWeek] = 0;
                    curvesPerMedia[currMedia].reachRel[optFreq][currWeek] = 0;
                }
            }


            for (int k = 0; k < 7; k++) // For each day of the week
            {
                currWeek = i * 7 + k;

                Dictionary<string, float> grpsTmp = new Dictionary<string, float>(); // Temporary dictionary for the grps per day, with medium as index

                foreach (string currMedia in curvesPerMedia.Keys) // Start with zero GRPs per medium
                {
                    grpsTmp.Add(currMedia, 0);
                }

                // Day 0 starts from zero, and every later day copies the previous day's totals, so
                // the curves accumulate over the whole period.
                if (currWeek > 0)
                {
                    foreach (string currMedia in curvesPerMedia.Keys)
                    {
                        grpsTmp[currMedia] = curvesPerMedia[currMedia].grpsAbs[currWeek - 1];    // The Grps from the Last Day

                        for (int j = 0; j < realsCounts; j++)
                        {
                            curvesPerMedia[currMedia].cumPerPerson[j, currWeek] = curvesPerMedia[currMedia].cumPerPerson[j, currWeek - 1]; // and their cums for every person
                        }
                    }
                }

                foreach (String currMedia in Config.getInstance().MEDIA)    // Add their Grps for current Week, about the Index i
                {

                    int[] todayWatchers = selectedConsumers[currMedia][currWeek];
                    int todayContacts;

                    // For example, 1000 people and 150 workday GRPs in week i give 30 GRPs per day
                    // and (int)(1000*30*0.01) = 300 contacts. Weekend GRPs are split over two days
                    // instead.
                    if (k < 5)
                    {
                        float dailyGrps = weeklyWrkGrps[currMedia][i] / 5f; // Workdays
                        todayContacts = (int)(realsCounts * dailyGrps * 0.01f);
                    }
                    else
                    {
                        float dailyGrps = weeklyWkndGrps[currMedia][i] / 2f; // Weekends
                        todayContacts = (int)(realsCounts * dailyGrps * 0.01f);
                    }

                    // Jeder Kontakt des Tages erhöht die kumulierten Kontakte der ausgewählten Person
                    for (int j = 0; j < todayContacts; j++)
                    {
                        // Contacts beyond the list length wrap around: 2500 contacts over 1000
                        // listed people give each entry two or three contacts. Each contact adds
                        // the medium's GRP efficiency to the person's value in both the Total
                        // curve and the medium's own curve, while the GRP count rises by one.
                        curvesPerMedia["Total"].cumPerPerson[todayWatchers[j % realsCounts], currWeek] += mix.getGrpEfficiency(currMedia);
                        grpsTmp["Total"] += 1;

                        curvesPerMedia[currMedia].cumPerPerson[todayWatchers[j % realsCounts], currWeek] += mix.getGrpEfficiency(currMedia);
                        grpsTmp[currMedia] += 1;
                    }
                }

                foreach (string currMedia in curvesPerMedia.Keys)
                {
                    curvesPerMedia[currMedia].grpsAbs[currWeek] = grpsTmp[currMedia];
                }

            }

            // Calculate Weekly Reach per Medium
            currWeek = i * 7;
            for (; currWeek < (i + 1) * 7; currWeek++)
            {
                for (int j = 0; j < realsCounts; j++)
                {
                    foreach (string currMedia in curvesPerMedia.Keys)
                    {
                        // Efficiency weights can make the cumulative value fractional: for
                        // example, 2.4 counts for frequency index 1 (threshold 2) but not for
                        // index 2 (threshold 3).
                        if (curvesPerMedia[currMedia].cumPerPerson[j, currWeek] >= (optFreq + 1))
                        {
                            curvesPerMedia[currMedia].reachAbs[optFreq][currWeek]++;
                        }
                    }
                }
            }

            // Calculate Relative Media Reaches
            currWeek = i * 7;
            for (; currWeek < (i + 1) * 7; currWeek++)
            {
                foreach (string currMedia in curvesPerMedia.Keys)
                {
                    // reachRel is a percentage of all people. grpsRel turns the cumulative contact
                    // count into GRPs: for example, 300 contacts over 1000 people give 30.
                    curvesPerMedia[currMedia].reachRel[optFreq][currWeek] = curvesPerMedia[currMedia].reachAbs[optFreq][currWeek] * 100f / realsCounts;
                    curvesPerMedia[currMedia].grpsRel[currWeek] = curvesPerMedia[currMedia].grpsAbs[currWeek] / realsCounts * 100f;
                }
            }

            // After the loop, currWeek is (i+1)*7, so this reads the week's last day.
            totalKPlustReach = curvesPerMedia["Total"].reachRel[optFreq][currWeek - 1];

        }

        // Diese Funktion berechnet die Reichweiten-Kurve - für jede Woche wird durchgegangen, an welchem Tag	
        // wie viele Zufällige / Reale Personen pro Medium gesehen werden, gezählt wird dann all dies im cumPerPerson Array,
        // welches die kumulierten Werte der Kontakte positioniert an Konsument & Woche enthält.
        // Es wird bestimmt, ob diese Person mehr oder weniger Frequency mit ist als die gerade betrachtete
        // abschließend wird die Reichweite pro Medium bestimmt, indem ausgerechnet wird, wie viele der realen, befragten Konsumenten 
        // mehr Kontakte haben als die bevorzugte, gerade betrachtete Frequency
        public void calculateForMedium(int i, string selectedMedium)
        {
            // Works like calculateAll(int) but touches only the selectedMedium curve. "Total" sums
            // contacts from every medium, any other name takes only its own, and all other curves
            // keep their values.
            int currWeek;

            int realsCounts = mix.MediaWorkdays[Config.getInstance().MEDIA[0]].ReachCounts.Length;     // How many Consumers are investigated?

            // Reset the curves per Media at first
            for (int k = 0; k < 7; k++)
            {

                currWeek = i * 7 + k;
                
                for (int j = 0; j < realsCounts; j++)
                {
                    curvesPerMedia[selectedMedium].cumPerPerson[j, currWeek] = 0;
                }
                curvesPerMedia[selectedMedium].grpsAbs[currWeek] = 0;
                curvesPerMedia[selectedMedium].grpsRel[currWeek] = 0;
                curvesPerMedia[selectedMedium].reachAbs[optFreq][currWeek] = 0;
                curvesPerMedia[selectedMedium].reachRel[optFreq][currWeek] = 0;
                
            }

             for (int k = 0; k < 7; k++) // For each day of the week
            {
                currWeek = i * 7 + k;

                float grpsTmp = 0; // Temporary grps per day for the selected medium

                if (currWeek > 0)
                {
                    grpsTmp = curvesPerMedia[selectedMedium].grpsAbs[currWeek - 1];    // The Grps from the Last Day

                    for (int j = 0; j < realsCounts; j++)
                    {
                        curvesPerMedia[selectedMedium].cumPerPerson[j, currWeek] = curvesPerMedia[selectedMedium].cumPerPerson[j, currWeek - 1]; // and their cums for every person
                    }
                }

                foreach (String currMedia in Config.getInstance().MEDIA)    // Add their Grps for current Week, about the Index i
                {
                   if (selectedMedium == "Total" || currMedia== selectedMedium) // Add GRPs if totalMedium OR if actual medium is equal to selected medium
                   {

                       int[] todayWatchers = selectedConsumers[currMedia][currWeek];
                       int todayContacts;

                       if (k < 5)
                       {
                           float dailyGrps = weeklyWrkGrps[currMedia][i] / 5f; // Workdays
                           todayContacts = (int)(realsCounts * dailyGrps * 0.01f);
                       }
                       else
                       {
                           float dailyGrps = weeklyWkndGrps[currMedia][i] / 2f; // Weekends
                           todayContacts = (int)(realsCounts * dailyGrps * 0.01f);
                       }

                       // Jeder Kontakt des Tages erhöht die kumulierten Kontakte der ausgewählten Person
                       for (int j = 0; j < todayContacts; j++)
                       {
                           // The "Total" curve built here receives the same contacts as in
                           // calculateAll(int), since every medium adds its efficiency to it.
                           curvesPerMedia[selectedMedium].cumPerPerson[todayWatchers[j % realsCounts], currWeek] += mix.getGrpEfficiency(currMedia);
                           grpsTmp += 1;
                       }
                   }
                }

                curvesPerMedia[selectedMedium].grpsAbs[currWeek] = grpsTmp;

            }

            // Calculate Weekly Reach per Medium
            currWeek = i * 7;
            for (; currWeek < (i + 1) * 7; currWeek++)
            {
                for (int j = 0; j < realsCounts; j++)
                {
                       if (curvesPerMedia[selectedMedium].cumPerPerson[j, currWeek] >= (optFreq + 1))
                        {
                            curvesPerMedia[selectedMedium].reachAbs[optFreq][currWeek]++;
                        }
                    
                }
            }

            // Calculate Relative Media Reaches
            currWeek = i * 7;
            for (; currWeek < (i + 1) * 7; currWeek++)
            {
                curvesPerMedia[selectedMedium].reachRel[optFreq][currWeek] = curvesPerMedia[selectedMedium].reachAbs[optFreq][currWeek] * 100f / realsCounts;
                curvesPerMedia[selectedMedium].grpsRel[currWeek] = curvesPerMedia[selectedMedium].grpsAbs[currWeek] / realsCounts * 100f;
            }

            // Only the "Total" curve updates the reported reach; a run for a single medium leaves
            // totalKPlustReach unchanged.
            if (selectedMedium == "Total")
            {
                totalKPlustReach = curvesPerMedia[selectedMedium].reachRel[optFreq][currWeek - 1];
            }
        

            
        }

    }
}
