/*
 * Holds two on/off autofocus settings and moves them between memory and the settings store through
 * RegistryMgr, where each is kept as an integer. The constructor calls Clear, so a new instance
 * holds the defaults before any Read. Read passes the same defaults to GetValue as the fallback
 * for a value that is absent. Write turns each flag back into 1 or 0.
 */
using System.Xml.Serialization;

namespace ObveDex.Mobile.App
{
    public class AutoFocusPrmIO
    {
        private readonly string KeyReg = @"Settings\AutoFocus";
        private readonly string TraverseAFReg = "TraverseAF";
        private readonly string StakeoutAFReg = "StakeoutAF";

        public AutoFocusPrmIO()
        {
            Clear();
        }

        public bool TraverseAF { get; set; }
        public bool StakeoutAF { get; set; }

        private static class DefaultValue
        {
            public static int TraverseAF = 1;
            public static int StakeoutAF = 1;
        }

        public void Read()
        {
            TraverseAF = IntToBool((int)Common.RegistryMgr.GetValue(KeyReg, TraverseAFReg, DefaultValue.TraverseAF));
            StakeoutAF = IntToBool((int)Common.RegistryMgr.GetValue(KeyReg, StakeoutAFReg, DefaultValue.StakeoutAF));
        }

        public void Write()
        {
            Common.RegistryMgr.SetValue(KeyReg, TraverseAFReg, BoolToInt(TraverseAF));
            Common.RegistryMgr.SetValue(KeyReg, StakeoutAFReg, BoolToInt(StakeoutAF));
        }

        public void Clear()
        {
            TraverseAF = IntToBool(DefaultValue.TraverseAF);
            StakeoutAF = IntToBool(DefaultValue.StakeoutAF);
        }

        public static bool IntToBool(int input)
        {
            // Any nonzero stored value counts as on, so a stored 2 reads as true and is written
            // back as 1 by the next Write.
            return (input == 0) ? false : true;
        }

        public static int BoolToInt(bool input)
        {
            return input ? 1 : 0;
        }
    }
}
