// Stand-in for the device SDK's reading type (the real SDK cannot be had): one blood-pressure
// reading as the device sends it, every value a string.
namespace WatchBPOffice.Decode
{
    public class Data
    {
        public enum MeasureTypesEnum
        {
            None,
            UpperArm,
            Central_LArm,
            Central_RArm,
            LeftAnkleLeftBrachial,
            LeftAnkleRightBrachial,
            RightAnkleRightBrachial,
            RightAnkleLeftBrachial
        }

        /// <summary>
        /// Mode "1" screening, "2" central/routine, "3" ABI; MeasureTimes the reading's place in
        /// its series from "1"; Afib "1" when the reading is flagged.
        /// </summary>
        public class DataIndex
        {
            public string Mode;
            public string MeasureTimes;
            public string Afib;
        }

        public DataIndex Index = new DataIndex();
        public DataIndex AvgIndex = new DataIndex();
        public MeasureTypesEnum MeasureType;
        public string Tag;
        public string ID;
        public string Date;

        public string L_Sys, L_Dia, L_MAP, L_PP, L_CBP, L_cDia, L_CPP;
        public string R_Sys, R_Dia, R_MAP, R_PP, R_CBP, R_cDia, R_CPP;
        public string Pulse, ABI, sIAD, dIAD;

        public string Avg_L_Sys, Avg_L_Dia, Avg_L_MAP, Avg_L_PP, Avg_L_CBP, Avg_L_cDia, Avg_L_CPP;
        public string Avg_R_Sys, Avg_R_Dia, Avg_R_MAP, Avg_R_PP, Avg_R_CBP, Avg_R_cDia, Avg_R_CPP;
        public string Avg_Pulse, Avg_ABI, Avg_sIAD, Avg_dIAD;
    }
}
