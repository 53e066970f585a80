/*
 * Averages a series of blood-pressure readings into the newest reading, and decides when failed
 * readings have reached the allowed count. CalDataAvg takes the newest reading and the earlier
 * readings in a list, sums each field, divides by the count held in the reading's MeasureTimes and
 * writes rounded strings into the Avg_ fields. In upper-arm mode it then derives left/right
 * differences from those averages. With a central device it also averages the central values,
 * falling back to "---" when any reading carries an error. CalErrCount is a plain comparison. Both
 * methods are static and touch only their arguments.
 */
using System;
using System.Collections.Generic;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeLibrary
{
    public abstract class BPDataOperation
    {
        #region Method

        /// <summary>
        /// Calculate Latest Measuring Data and Save Avg Data
        /// </summary>
        public static void CalDataAvg(Data avgData, List<Data> currentTotalData, int afibCount, Data.MeasureTypesEnum CurrentMeasureMode, ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            // i is the number of readings in the series. The newest one (avgData) counts as one,
            // and the other i-1 come from the front of currentTotalData, so the list must hold at
            // least i-1 earlier readings.
            int i;
            int iLSys, iLDia, iLMAP, iLPP;
            int iRSys, iRDia, iRMAP, iRPP;
            int iPulse;

            // Tag is set before any conversion, so it stays set even if a later conversion throws.
            avgData.Tag = "end";
            i = Convert.ToInt16(avgData.Index.MeasureTimes);

            // Each sum starts from the newest reading's own values. Every field here must convert
            // to an integer, or Convert throws and the method stops part way.
            iLSys = Convert.ToInt32(avgData.L_Sys);
            iLDia = Convert.ToInt32(avgData.L_Dia);
            iLMAP = Convert.ToInt32(avgData.L_MAP);
            iLPP = Convert.ToInt32(avgData.L_PP);

            iRSys = Convert.ToInt32(avgData.R_Sys);
            iRDia = Convert.ToInt32(avgData.R_Dia);
            iRMAP = Convert.ToInt32(avgData.R_MAP);
            iRPP = Convert.ToInt32(avgData.R_PP);

            iPulse = Convert.ToInt32(avgData.Pulse);

            //Calculation average data
            for (int j = 0; j < (i - 1); j++)
            {
                iLDia += Convert.ToInt32(currentTotalData[j].L_Dia);
                iLSys += Convert.ToInt32(currentTotalData[j].L_Sys);
                iLMAP += Convert.ToInt32(currentTotalData[j].L_MAP);
                iLPP += Convert.ToInt32(currentTotalData[j].L_PP);
                iRDia += Convert.ToInt32(currentTotalData[j].R_Dia);
                iRSys += Convert.ToInt32(currentTotalData[j].R_Sys);
                iRMAP += Convert.ToInt32(currentTotalData[j].R_MAP);
                iRPP += Convert.ToInt32(currentTotalData[j].R_PP);
                iPulse += Convert.ToInt32(currentTotalData[j].Pulse);
            }

            // Example: MeasureTimes 3, newest L_Sys 120, earlier 130 and 126: 376 / 3 = 125.33,
            // written as "125". With a count of 0 nothing is divided, and the Avg_ fields keep
            // their previous values.
            if (i != 0)
            {
                avgData.Avg_L_Sys = ((float)iLSys / i).ToString("0");
                avgData.Avg_L_Dia = ((float)iLDia / i).ToString("0");
                avgData.Avg_L_MAP = ((float)iLMAP / i).ToString("0");
                avgData.Avg_L_PP = ((float)iLPP / i).ToString("0");
                avgData.Avg_R_Sys = ((float)iRSys / i).ToString("0");
                avgData.Avg_R_Dia = ((float)iRDia / i).ToString("0");
                avgData.Avg_R_MAP = ((float)iRMAP / i).ToString("0");
                avgData.Avg_R_PP = ((float)iRPP / i).ToString("0");
                avgData.Avg_Pulse = ((float)iPulse / i).ToString("0");
            }

            // The differences use the rounded average strings parsed back, so averages of 125 and
            // 118 give Avg_sIAD "7". The sign is dropped, so which arm was higher is not kept.
            if (CurrentMeasureMode == Data.MeasureTypesEnum.UpperArm)
            {
                avgData.Avg_sIAD = Math.Abs(Convert.ToInt32(avgData.Avg_L_Sys) - Convert.ToInt32(avgData.Avg_R_Sys)).ToString();
                avgData.Avg_dIAD = Math.Abs(Convert.ToInt32(avgData.Avg_L_Dia) - Convert.ToInt32(avgData.Avg_R_Dia)).ToString();
            }

            // Two or more flagged readings are needed. One or none leaves AvgIndex.Afib as it was
            // rather than clearing it.
            if (afibCount > 1)
                avgData.AvgIndex.Afib = "1";

            //加壓式血壓
            if (avgData.MeasureType == Data.MeasureTypesEnum.Central_LArm || avgData.MeasureType == Data.MeasureTypesEnum.Central_RArm)
            {
                // The central averages are computed only when the reading's own MeasureType is
                // the left or right arm and the device is Central. The case chosen then depends on the
                // CurrentMeasureMode argument, so the two must agree.
                if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
                {
                    switch (CurrentMeasureMode)
                    {
                        // The left arm averages the left-arm central values only.
                        case Data.MeasureTypesEnum.Central_LArm:
                            // Any "Er" in the newest left central pressure blanks all three left
                            // central averages. Only L_CBP is checked, so L_cDia and L_CPP must
                            // still be numeric when it has no error.
                            if (!(avgData.L_CBP.IndexOf("Er") == -1))
                            {
                                avgData.Avg_L_CBP = "---";
                                avgData.Avg_L_cDia = "---";
                                avgData.Avg_L_CPP = "---";
                            }
                            else
                            {
                                bool isErrL = false;
                                int iLcbp = Convert.ToInt32(avgData.L_CBP);
                                int iLCdia = Convert.ToInt32(avgData.L_cDia);
                                int iLCpp = Convert.ToInt32(avgData.L_CPP);

                                // An earlier reading containing "Er" stops the loop and the
                                // partial sums are discarded, so one bad reading in the series
                                // blanks the whole left central average.
                                for (int j = 0; j < (i - 1); j++)
                                {
                                    if (!(currentTotalData[j].L_CBP.IndexOf("Er") == -1))
                                    {
                                        isErrL = true;
                                        break;
                                    }

                                    iLcbp += Convert.ToInt32(currentTotalData[j].L_CBP);
                                    iLCdia += Convert.ToInt32(currentTotalData[j].L_cDia);
                                    iLCpp += Convert.ToInt32(currentTotalData[j].L_CPP);
                                }

                                if (!isErrL)
                                {
                                    // These use the same divisor i as the brachial averages, so
                                    // the central averages cover exactly the same readings.
                                    avgData.Avg_L_CBP = ((float)iLcbp / i).ToString("0");
                                    avgData.Avg_L_cDia = ((float)iLCdia / i).ToString("0");
                                    avgData.Avg_L_CPP = ((float)iLCpp / i).ToString("0");
                                }
                                else
                                {
                                    avgData.Avg_L_CBP = "---";
                                    avgData.Avg_L_cDia = "---";
                                    avgData.Avg_L_CPP = "---";
                                }
                            }

                            break;

                        // The right arm averages the right-arm central values only.
                        case Data.MeasureTypesEnum.Central_RArm:
                            // Mirrors the left-arm case on the R_ fields; neither case writes the
                            // other arm's averages.
                            if (!(avgData.R_CBP.IndexOf("Er") == -1))
                            {
                                avgData.Avg_R_CBP = "---";
                                avgData.Avg_R_cDia = "---";
                                avgData.Avg_R_CPP = "---";
                            }
                            else
                            {
                                bool isErrR = false;
                                int iRcbp = Convert.ToInt32(avgData.R_CBP);
                                int iRCdia = Convert.ToInt32(avgData.R_cDia);
                                int iRCpp = Convert.ToInt32(avgData.R_CPP);

                                for (int j = 0; j < (i - 1); j++)
                                {
                                    if (!(currentTotalData[j].R_CBP.IndexOf("Er") == -1))
                                    {
                                        isErrR = true;
                                        break;
                                    }

                                    iRcbp += Convert.ToInt32(currentTotalData[j].R_CBP);
                                    iRCdia += Convert.ToInt32(currentTotalData[j].R_cDia);
                                    iRCpp += Convert.ToInt32(currentTotalData[j].R_CPP);
                                }

                                if (!isErrR)
                                {
                                    avgData.Avg_R_CBP = ((float)iRcbp / i).ToString("0");
                                    avgData.Avg_R_cDia = ((float)iRCdia / i).ToString("0");
                                    avgData.Avg_R_CPP = ((float)iRCpp / i).ToString("0");
                                }
                                else
                                {
                                    avgData.Avg_R_CBP = "---";
                                    avgData.Avg_R_cDia = "---";
                                    avgData.Avg_R_CPP = "---";
                                }
                            }

                            break;
                        // Any other mode leaves every central average unchanged.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when errCount exactly equals the limit for the mode and device, so the
        /// caller must check after every failed reading. Unlisted combinations, including a Not_Detect
        /// device in the first group, always return false.
        /// </summary>
        public static bool CalErrCount(int errCount, Data.MeasureTypesEnum CurrentMeasureMode, ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            // The first group covers the upper-arm mode and both central-arm modes.
            if (CurrentMeasureMode == Data.MeasureTypesEnum.UpperArm || CurrentMeasureMode == Data.MeasureTypesEnum.Central_LArm || CurrentMeasureMode == Data.MeasureTypesEnum.Central_RArm)
            {
                // A central device allows three failures in these modes.
                if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
                {
                    if (errCount == 3)
                        return true;
                }
                else if (!(currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder) && !(currentDeviceName == ProgramSetting.DeviceVerEnum.Not_Detect))
                {
                    if (errCount == 4)
                        return true;
                }
            }
            else
            {
                // For every other mode, a central device stops after one failure and ABI_V2 after
                // four. Other devices never reach a limit here.
                if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
                {
                    if (errCount == 1)
                        return true;
                }
                else if (currentDeviceName == ProgramSetting.DeviceVerEnum.ABI_V2)
                {
                    if (errCount == 4)
                        return true;
                }
            }
            return false;
        }
        #endregion

    }
}
