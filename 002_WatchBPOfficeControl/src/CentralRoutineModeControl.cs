/*
 * Provides a user control for turning central measurement mode on and off, choosing the arm and
 * the number of measurements, and listing the readings as rows. The radio button handlers write
 * the choices into shared AppManager state (CurrentMeasureMode, CentralMeasureTimes,
 * isCentral2plus1), which other code reads, and checking Central also raises CentralModeChecked.
 * The device version picks the layout: Central_Recoder gets nine columns with central pressure
 * values and only the 1 and 2 measurement options, while other versions except BP_9800A_HAC get
 * seven columns ending in an Afib marker. LoadCentralDataToListView fills cells in the order that
 * ChangeCentralColumnHeader builds the columns, and it picks left or right arm fields from
 * AppManager.CurrentMeasureMode, so the headers and the arm have to be set before rows are added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using WatchBPOffice.Decode;

namespace WatchBPOfficeControl
{
    public partial class CentralRoutineModeControl : UserControl
    {
        /// <summary>
        /// Raised only when Central becomes checked, after AppManager.CurrentMeasureMode has been
        /// set. Unchecking does not raise it.
        /// </summary>
        public event EventHandler CentralModeChecked;

        /// <summary>
        /// Written only by rb_central_CheckedChanged, so it follows the Central radio button and
        /// cannot be set directly from outside.
        /// </summary>
        bool isCentralMode = false;

        public bool IsCentralMode
        {
            get { return isCentralMode; }
        }

        /// <summary>
        /// Counts every row, including average rows, so it is not the number of single
        /// measurements.
        /// </summary>
        public int DataCount
        {
            get { return listView_central.Items.Count; }
        }

        /// <summary>
        /// The null-conditional call means raising the event with no subscribers does nothing.
        /// </summary>
        protected void OnCentralModeChecked(EventArgs e)
        {
            CentralModeChecked?.Invoke(this, e);
        }

        /// <summary>
        /// InitializeComponent checks the 2 measurements button before it attaches
        /// rb_centralTimes_CheckedChanged, so building the control does not write
        /// CentralMeasureTimes or isCentral2plus1 to AppManager.
        /// </summary>
        public CentralRoutineModeControl()
        {
            InitializeComponent();
        }

        private void rb_central_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_central.Checked)
            {
                isCentralMode = true;

                rb_centralLeft.Enabled = true;
                // Checking Left here fires rb_arm_CheckedChanged, so turning central mode on
                // always resets the arm to Left and writes Central_LArm to AppManager before the
                // test below runs.
                rb_centralLeft.Checked = true;
                rb_centralRight.Enabled = true;

                if (rb_centralLeft.Checked)
                    AppManager.CurrentMeasureMode = WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_LArm;
                else
                    AppManager.CurrentMeasureMode = WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_RArm;

                // Raised last, so subscribers see central mode on, the arm buttons enabled and the
                // measure mode already written.
                OnCentralModeChecked(new EventArgs());
            }
            else
            {
                // Turning central mode off does not reset AppManager.CurrentMeasureMode, which
                // keeps the last central arm value.
                isCentralMode = false;

                rb_centralLeft.Enabled = false;
                rb_centralRight.Enabled = false;
            }
        }

        /// <summary>
        /// Shared by the Left and Right buttons. Each button's Checked change runs it, and the
        /// check below skips the button that was just cleared, so AppManager is written once per
        /// switch.
        /// </summary>
        private void rb_arm_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                // The match is on the control's Name string, so a renamed button falls into
                // default and leaves the measure mode unchanged.
                switch (rb.Name)
                {
                    case "rb_centralLeft":
                        AppManager.CurrentMeasureMode = WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_LArm;
                        break;
                    case "rb_centralRight":
                        AppManager.CurrentMeasureMode = WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_RArm;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shared by all four count buttons. Only the newly checked button writes, so the cleared
        /// one cannot overwrite the new values.
        /// </summary>
        private void rb_centralTimes_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                switch (rb.Name)
                {
                    case "rb_central1Times":
                        AppManager.CentralMeasureTimes = 1;
                        AppManager.isCentral2plus1 = false;
                        break;
                    case "rb_central2Times":
                        AppManager.CentralMeasureTimes = 2;
                        AppManager.isCentral2plus1 = false;
                        break;
                    // 2+1 stores the same count as 2 measurements, and only isCentral2plus1 tells
                    // them apart.
                    case "rb_central2Plus1":
                        AppManager.CentralMeasureTimes = 2;
                        AppManager.isCentral2plus1 = true;
                        break;
                    case "rb_central3Times":
                        AppManager.CentralMeasureTimes = 3;
                        AppManager.isCentral2plus1 = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Drops the most recently added row. An empty list is left as it is.
        /// </summary>
        public void ListViewAfterStop()
        {
            if (listView_central.Items.Count > 0)
                listView_central.Items.RemoveAt(listView_central.Items.Count - 1);
        }

        /// <summary>
        /// Spreads the list's width evenly over nine columns for Central_Recoder or seven for other
        /// versions. For BP_9800A_HAC the widths are left unchanged. The version comes from the
        /// stored setting, not from an argument as in ChangeCentralColumnHeader.
        /// </summary>
        public void ResizeListViewColumn()
        {
            int width = 0;

            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
            {
                // Integer division with a floor of 1. For example, a width of 545 gives 545 / 9 =
                // 60 pixels per column, and a width of 5 gives 0, which becomes 1.
                width = listView_central.Width / 9 == 0 ? 1 : listView_central.Width / 9;
                foreach (ColumnHeader ch in listView_central.Columns)
                {
                    ch.Width = width;
                }
            }
            else if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.BP_9800A_HAC)
            {
                // Seven columns match the layout with the Afib column. For example, 545 / 7 = 77
                // pixels each.
                width = listView_central.Width / 7 == 0 ? 1 : listView_central.Width / 7;
                foreach (ColumnHeader ch in listView_central.Columns)
                {
                    ch.Width = width;
                }
            }
        }

        /// <summary>
        /// Reloads the captions from the current language. Column headers are not touched here,
        /// because ChangeCentralColumnHeader rebuilds them from the language itself.
        /// </summary>
        public void ChangeUILang()
        {
            lb_central2plus1.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.lb_central2plus1);

            // For BP_9800A_HAC the Central caption keeps whatever text it already had.
            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                rb_central.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central);
            else if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.BP_9800A_HAC)
                rb_central.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central_HAC);

            rb_centralLeft.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_centralLeft);
            rb_centralRight.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_centralRight);
            rb_central2Times.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central2Times);
            rb_central1Times.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central1Times);
            rb_central2Plus1.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central2Plus1);
            rb_central3Times.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central3Times);
            gb_selectNoMeasure.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.gb_selectNoMeasure);
        }

        public void ChangeCentralColumnHeader(ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            // Columns are rebuilt when the argument is Central_Recoder, or when the stored device version
            // is not BP_9800A_HAC. Otherwise the existing headers are left in place.
            if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
            {
                // This order has to match the SubItems order in LoadCentralDataToListView: row
                // label, five arm values, then central systolic, diastolic and pulse pressure.
                List<String> list_columnHeaderString = new List<string>
                    {
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.Item),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanSys),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanDia),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanMAP),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanPP),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanPulse),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_cSys),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_cDia),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_cPP)
                    };

                // Clearing removes the designer's headers, so Item is added again for the row
                // label. Nine headers match nine cells per row: label, five arm values and three
                // central values.
                listView_central.Columns.Clear();
                list_columnHeaderString.ForEach(name => listView_central.Columns.Add(name));

                // Each header's Name is set to the matching UITitle member name, so columns can be
                // looked up by key. The array has to stay the same length and order as the header
                // list, or the index runs past its end.
                string[] array_name = new string[] {
                                LanguageManager.UITitle.Item.ToString(),
                                LanguageManager.UITitle.cH_meanSys.ToString(),
                                LanguageManager.UITitle.cH_meanDia.ToString(),
                                LanguageManager.UITitle.cH_meanMAP.ToString(),
                                LanguageManager.UITitle.cH_meanPP.ToString(),
                                LanguageManager.UITitle.cH_meanPulse.ToString(),
                                LanguageManager.UITitle.cH_cSys.ToString(),
                                LanguageManager.UITitle.cH_cDia.ToString(),
                                LanguageManager.UITitle.cH_cPP.ToString()
                        };

                int i = 0;
                foreach (ColumnHeader ch in listView_central.Columns)
                {
                    // A fixed starting width. ResizeListViewColumn can later spread the columns to
                    // fit the list.
                    ch.Width = 53;
                    ch.Name = array_name[i];
                    i++;
                }
            }
            else if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.BP_9800A_HAC)
            {
                // Seven headers: label, five arm values and the Afib marker column, which are the
                // cells written for versions other than Central_Recoder.
                List<String> list_columnHeaderString = new List<string>
                    {
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.Item),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanSys),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanDia),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanMAP),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanPP),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_meanPulse),
                        AppManager.programSetting.language.GetString(LanguageManager.UITitle.cH_Afib)
                    };

                listView_central.Columns.Clear();
                list_columnHeaderString.ForEach(name => listView_central.Columns.Add(name));

                string[] array_name = new string[] {
                                LanguageManager.UITitle.Item.ToString(),
                                LanguageManager.UITitle.cH_meanSys.ToString(),
                                LanguageManager.UITitle.cH_meanDia.ToString(),
                                LanguageManager.UITitle.cH_meanMAP.ToString(),
                                LanguageManager.UITitle.cH_meanPP.ToString(),
                                LanguageManager.UITitle.cH_meanPulse.ToString(),
                                LanguageManager.UITitle.cH_Afib.ToString()
                        };

                int i = 0;
                foreach (ColumnHeader ch in listView_central.Columns)
                {
                    // Wider than the nine-column layout because there are fewer columns to share
                    // the space.
                    ch.Width = 69;
                    ch.Name = array_name[i];
                    i++;
                }
            }
        }

        /// <summary>
        /// Appends one row. When isAvg is true it uses the average fields under the localized
        /// average label, otherwise the first cell is data.Index.MeasureTimes. The passed data
        /// object is changed in place: Index.Mode is set to "4" for versions other than
        /// Central_Recoder, and central fields that report an error are overwritten with "Err".
        /// </summary>
        public void LoadCentralDataToListView(bool isAvg, Data data)
        {
            listView_central.BeginUpdate();

            ListViewItem lvi;
            if (isAvg)
            {
                lvi = new ListViewItem(AppManager.programSetting.language.GetString(LanguageManager.UITitle.lv_average));

                // Any mode other than the two central arms adds a row that holds only its label
                // cell.
                switch (AppManager.CurrentMeasureMode)
                {
                    case WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_LArm:
                        lvi.SubItems.AddRange(new string[] { data.Avg_L_Sys, data.Avg_L_Dia, data.Avg_L_MAP, data.Avg_L_PP, data.Avg_Pulse });
                        if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                            lvi.SubItems.AddRange(new string[] { data.Avg_L_CBP, data.Avg_L_cDia, data.Avg_L_CPP });
                        else
                        {
                            data.Index.Mode = "4";
                            // The average row reads AvgIndex.Afib while single rows read
                            // Index.Afib. A value of "1" shows a dot, and any other value leaves
                            // the cell blank so the column count still matches.
                            if (data.AvgIndex.Afib == "1")
                                lvi.SubItems.Add("●");
                            else
                                lvi.SubItems.Add("");
                        }
                        break;
                    case WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_RArm:
                        lvi.SubItems.AddRange(new string[] { data.Avg_R_Sys, data.Avg_R_Dia, data.Avg_R_MAP, data.Avg_R_PP, data.Avg_Pulse });
                        if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                            lvi.SubItems.AddRange(new string[] { data.Avg_R_CBP, data.Avg_R_cDia, data.Avg_R_CPP });
                        else
                        {
                            data.Index.Mode = "4";
                            if (data.AvgIndex.Afib == "1")
                                lvi.SubItems.Add("●");
                            else
                                lvi.SubItems.Add("");
                        }
                        break;
                    default:
                        break;
                }

                listView_central.Items.Add(lvi);
            }
            else
            {
                // The measurement number becomes the row label, so the row reads as the Nth
                // reading of the sequence.
                lvi = new ListViewItem(data.Index.MeasureTimes);

                switch (AppManager.CurrentMeasureMode)
                {
                    case WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_LArm:
                        lvi.SubItems.AddRange(new string[] { data.L_Sys, data.L_Dia, data.L_MAP, data.L_PP, data.Pulse });

                        if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                        {
                            // Any central systolic value that contains "Er", such as "Err", counts
                            // as a failed reading. The row shows the localized failure text in all
                            // three central cells, while the data object gets "Err" in all three
                            // fields for later use.
                            if (data.L_CBP.IndexOf("Er") != -1)
                            {
                                data.L_CBP = "Err";
                                data.L_cDia = "Err";
                                data.L_CPP = "Err";
                                lvi.SubItems.AddRange(new string[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed),
                                                                 AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed),
                                                                 AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed)
                                                               });
                            }
                            else
                                lvi.SubItems.AddRange(new string[] { data.L_CBP, data.L_cDia, data.L_CPP });
                        }
                        else
                        {
                            data.Index.Mode = "4";
                            if (data.Index.Afib == "1")
                                lvi.SubItems.Add("●");
                            else
                                lvi.SubItems.Add("");
                        }
                        break;
                    case WatchBPOffice.Decode.Data.MeasureTypesEnum.Central_RArm:
                        lvi.SubItems.AddRange(new string[] { data.R_Sys, data.R_Dia, data.R_MAP, data.R_PP, data.Pulse });

                        if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
                        {
                            // The same failure handling as the left arm, applied to the right arm
                            // fields.
                            if (data.R_CBP.IndexOf("Er") != -1)
                            {
                                data.R_CBP = "Err";
                                data.R_cDia = "Err";
                                data.R_CPP = "Err";
                                lvi.SubItems.AddRange(new string[] { AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed),
                                                                 AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed),
                                                                 AppManager.programSetting.language.GetString(LanguageManager.UITitle.MeasureFailed)
                                                               });
                            }
                            else
                                lvi.SubItems.AddRange(new string[] { data.R_CBP, data.R_cDia, data.R_CPP });
                        }
                        else
                        {
                            data.Index.Mode = "4";
                            if (data.Index.Afib == "1")
                                lvi.SubItems.Add("●");
                            else
                                lvi.SubItems.Add("");
                        }
                        break;
                    default:
                        break;
                }


                listView_central.Items.Add(lvi);
            }
            listView_central.EndUpdate();
        }

        /// <summary>
        /// Enables or disables the whole panel, for example while a measurement is running.
        /// </summary>
        public void UpdateModeFunction(bool status)
        {
            rb_central.Enabled = status;
            rb_central1Times.Enabled = status;
            rb_central2Times.Enabled = status;
            // For Central_Recoder, 2+1 and 3 times are left as ChangeCentralRoutineModeByVer set them, so
            // enabling the panel does not re-enable them.
            if (AppManager.programSetting.DeviceVer != ProgramSetting.DeviceVerEnum.Central_Recoder)
            {
                rb_central2Plus1.Enabled = status;
                lb_central2plus1.Enabled = status;
                rb_central3Times.Enabled = status;
            }
            // The arm buttons follow status only while central mode is checked.
            rb_centralLeft.Enabled = status && rb_central.Checked;
            rb_centralRight.Enabled = status && rb_central.Checked;
        }

        /// <summary>
        /// Sets the options for the device given as the argument. For Central_Recoder it disables
        /// 2+1 and 3 measurements and checks 2 measurements. If 2+1 was selected before, that
        /// change writes CentralMeasureTimes = 2 and isCentral2plus1 = false to AppManager.
        /// </summary>
        public void ChangeCentralRoutineModeByVer(ProgramSetting.DeviceVerEnum currentDeviceName)
        {
            if (currentDeviceName == ProgramSetting.DeviceVerEnum.Central_Recoder)
            {
                rb_central.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central);
                rb_central2Plus1.Enabled = false;
                rb_central3Times.Enabled = false;
                rb_central2Times.Checked = true;
                // The label is grayed by colour, not disabled, so UpdateModeFunction does not
                // re-enable it for Central_Recoder.
                lb_central2plus1.ForeColor = Color.Gray;
            }
            else
            {
                rb_central.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.rb_central_HAC);
                // For other devices the options are enabled again, but the current count selection
                // is kept.
                rb_central2Plus1.Enabled = true;
                rb_central3Times.Enabled = true;
                // Restores the label colour that the Central_Recoder branch set to gray.
                lb_central2plus1.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The Central button is the only radio button in its own panel, so code is needed to
        /// uncheck it. The change goes through rb_central_CheckedChanged, which disables the arm
        /// buttons.
        /// </summary>
        public void UnCheckedCentralMode()
        {
            rb_central.Checked = false;
        }

        /// <summary>
        /// Runs the same path as a user click, so the arm is reset to Left and CentralModeChecked
        /// is raised.
        /// </summary>
        public void CheckedCentralMode()
        {
            rb_central.Checked = true;
        }

        /// <summary>
        /// Removes only the rows. The columns and their widths stay as they are.
        /// </summary>
        public void ClearListView()
        {
            listView_central.Items.Clear();
        }
    }
}
