using System;

namespace MediaMix {

    /// <summary>
    /// GUI objects that the serialized project must not hold.
    /// </summary>
    public static class StaticNonSerializableGUI {

        public static ProgressBarForm pbar = new ProgressBarForm();
    }
}
