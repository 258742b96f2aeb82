using System;
using System.Collections.Generic;

namespace MediaMix {

    /// <summary>
    /// The media every mix plans for, with their default GRP prices and efficiencies. Media names
    /// contain no dots, because menu item names are split on '.'.
    /// </summary>
    public class Config {

        private static Config instance;

        public readonly String[] MEDIA = { "TV", "Radio", "Print", "Internet" };

        public readonly Dictionary<String, float> defaultGrpPrice = new Dictionary<String, float>();
        public readonly Dictionary<String, float> defaultGrpEfficiency = new Dictionary<String, float>();

        private Config() {
            defaultGrpPrice.Add("TV", 1000);
            defaultGrpPrice.Add("Radio", 200);
            defaultGrpPrice.Add("Print", 400);
            defaultGrpPrice.Add("Internet", 100);
            foreach (var medium in MEDIA)
                defaultGrpEfficiency.Add(medium, 1);
        }

        public static Config getInstance() {
            if (instance == null)
                instance = new Config();
            return instance;
        }
    }
}
