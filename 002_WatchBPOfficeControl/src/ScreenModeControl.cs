/*
 * Shows screen-mode blood-pressure results in a list view, one row per measurement plus a
 * highlighted average row, and keeps three shared settings on the static AppManager. The
 * measure-times combo box sets AppManager.ScreenMeasureTimes. The hide checkbox writes
 * AppManager.programSetting.isHideData and then raises HidePropertyChanged. Checking the Screen
 * radio button switches AppManager.CurrentMeasureMode to UpperArm and raises ScreenModeChecked.
 * The host fills the list through LoadScreenDataToListView, trims or clears it with
 * ListViewAfterStop and ClearListView, and enables or disables the controls through
 * UpdateModeFunction.
 */
using System;
using System.Windows.Forms;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;
using WatchBPOffice.Decode;
using System.Collections.Generic;

namespace WatchBPOfficeControl
{
    public partial class ScreenModeControl : UserControl
    {
        /// <summary>
        /// Counts every row, the average row included, so a finished run of 3 measurements plus its
        /// average gives 4.
        /// </summary>
        public int DataCount { get { return listView_screen.Items.Count; } }
        public bool IsScreenMode { get { return isScreenMode; } }

        #region Field
        /// <summary>
        /// Mirrors rb_screen.Checked and is written only in rb_screen_CheckedChanged, so it changes
        /// only through the radio button's event.
        /// </summary>
        bool isScreenMode = false;
        #endregion

        #region Event/Delegate
        /// <summary>
        /// Hide data property change event
        /// </summary>
        public event EventHandler<HideEventArgs> HidePropertyChanged;
        /// <summary>
        /// Hide data property change event executed
        /// </summary>
        /// <param name="e">The arguments information</param>
        protected void OnHidePropertyChanged(HideEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot turn the call into a null dereference.
            var handler = HidePropertyChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Screen mode checked change event
        /// </summary>
        public event EventHandler ScreenModeChecked;

        /// <summary>
        /// Screen mode checked change event executed
        /// </summary>
        /// <param name="e">The arguments information</param>
        protected void OnScreenModeChecked(EventArgs e)
        {
            var handler = ScreenModeChecked;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Class

        /// <summary>
        /// Hide data event arguments
        /// </summary>
        public class HideEventArgs : EventArgs
        {
            /// <summary>
            /// Hide status
            /// </summary>
            public bool isHide { get; private set; }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="isHide">Hide status</param>
            public HideEventArgs(bool isHide)
            {
                // The setter is private, so the hide state is fixed once the arguments are built.
                this.isHide = isHide;
            }
        }
        #endregion
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ScreenModeControl()
        {
            // The designer wires SelectedIndexChanged here, so the default "3" selected below also
            // runs cb_screenTimes_SelectedIndexChanged and sets AppManager.ScreenMeasureTimes to
            // 3.
            InitializeComponent();
            /*
             * Set default measured time to 3
             * */
            this.cb_screenTimes.Text = "3";
        }

        /// <summary>
        /// Clear all data in listview
        /// </summary>
        public void ClearListView()
        {
            this.listView_screen.Items.Clear();
        }
        /// <summary>
        /// Unchecked screen mode
        /// </summary>
        public void UnCheckedScreenMode()
        {
            // Unchecking raises rb_screen_CheckedChanged, which clears isScreenMode but raises no
            // ScreenModeChecked event.
            this.rb_screen.Checked = false;
        }
        /// <summary>
        /// Checked the hide data status
        /// </summary>
        /// <param name="isHide">Hide status</param>
        public void ChangeHideStatus(bool isHide)
        {
            // CheckedChanged fires only when the value really changes, so passing the current
            // state neither rewrites the setting nor raises HidePropertyChanged.
            this.checkBox_hide.Checked = isHide;
        }
        /// <summary>
        /// Update screen mode button, measure times and hide data checkbox function
        /// </summary>
        /// <param name="status">The control be able to operate</param>
        public void UpdateModeFunction(bool status)
        {
            // All three controls follow status first, and the check below may then re-enable the
            // checkbox.
            this.rb_screen.Enabled = status;
            this.cb_screenTimes.Enabled = status;
            this.checkBox_hide.Enabled = status;
            /*
             * In screen mode and read realtime is still running, the hide data checkbox still keep enable
             * */
            if (this.rb_screen.Checked)
            {
                // With screen mode checked and status false, for example {Checked = true, status =
                // false}, the radio button and combo box are disabled but the hide checkbox stays
                // usable.
                if (status == false)
                    this.checkBox_hide.Enabled = true;
            }
        }
        /// <summary>
        /// Remove last item in listview
        /// </summary>
        public void ListViewAfterStop()
        {
            // An empty list is left alone, so calling this with no rows does nothing.
            if (listView_screen.Items.Count > 0)
                this.listView_screen.Items.RemoveAt(listView_screen.Items.Count - 1);
        }
        /// <summary>
        /// Resize the listview column width
        /// </summary>
        public void ResizeListViewColumn()
        {
            // Splits the list width into 45 units, with a floor of 1 so narrow widths never give
            // zero-width columns. Example: width 928 gives 928 / 45 = 20, so Item is 40, Pulse is
            // 80, and each other column is 60, for a total of 900. The weights sum to 2 + 13×3 + 4
            // = 45, and the indices must match the designer's column order.
            int column_width = this.listView_screen.Width / 45 == 0 ? 1 : this.listView_screen.Width / 45;
            this.listView_screen.Columns[0].Width = column_width * 2;
            this.listView_screen.Columns[1].Width = column_width * 3;
            this.listView_screen.Columns[2].Width = column_width * 3;
            this.listView_screen.Columns[3].Width = column_width * 3;
            this.listView_screen.Columns[4].Width = column_width * 3;
            this.listView_screen.Columns[5].Width = column_width * 3;
            this.listView_screen.Columns[6].Width = column_width * 3;
            this.listView_screen.Columns[7].Width = column_width * 3;
            this.listView_screen.Columns[8].Width = column_width * 3;
            this.listView_screen.Columns[9].Width = column_width * 3;
            this.listView_screen.Columns[10].Width = column_width * 3;
            // Pulse is the only column given 4 units.
            this.listView_screen.Columns[11].Width = column_width * 4;
            this.listView_screen.Columns[12].Width = column_width * 3;
            this.listView_screen.Columns[13].Width = column_width * 3;
            this.listView_screen.Columns[14].Width = column_width * 3;
        }

        /// <summary>
        /// Update the UI label text
        /// </summary>
        public void ChangeUILang()
        {
            // Every label is looked up again from the current language, so this must run after
            // that language changes to refresh the text.
            lb_screenTimes.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Times);
            //ListView
            this.cH_sceenItem.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Item);
            this.cH_sceenLeft.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Left);
            this.cH_sceenLSys.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Sys);
            this.cH_sceenLDia.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Dia);
            this.cH_sceenLMAP.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MAP);
            this.cH_sceenLPP.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.PP);
            this.cH_sceenRight.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Right);
            // The right-side columns reuse the same title keys as the left ones.
            this.cH_sceenRSys.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Sys);
            this.cH_sceenRDia.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Dia);
            this.cH_sceenRMAP.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.MAP);
            this.cH_sceenRPP.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.PP);
            this.cH_sceenPulse.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Pulse);
            this.cH_sIAD.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.sIAD);
            this.cH_dIAD.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.dIAD);
            this.cH_Afib.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Afib);

            // TZ02 devices get the Hide2 wording, and every other device version gets Hide.
            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.TZ02) this.checkBox_hide.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Hide2);
            else this.checkBox_hide.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.Hide);
            //Screen Mode
            this.rb_screen.Text = AppManager.programSetting.language.GetString(LanguageManager.UITitle.ScreenMode);
        }

        /// <summary>
        /// Load measure result to listview
        /// </summary>
        /// <param name="isAvg">The instance item is average</param>
        /// <param name="data">The result of measure record</param>
        public void LoadScreenDataToListView(bool isAvg, Data data)
        {
            // Pairs with EndUpdate at the end so adding the row and its subitems triggers one
            // redraw instead of several.
            listView_screen.BeginUpdate();

            if (isAvg)
            {
                // Subitem layout for both row kinds: 0 is the row label, 1 is the left-arm marker,
                // 2–5 are the left values, 6 is the right-arm marker, 7–10 are the right values,
                // 11 is Pulse, 12 is sIAD, 13 is dIAD and 14 is Afib. The highlight indices below
                // depend on this order.
                ListViewItem i = new ListViewItem(AppManager.programSetting.language.GetString(LanguageManager.UITitle.Avg));
                i.SubItems.AddRange(new string[]
                {
                    AppManager.programSetting.language.GetString(LanguageManager.UITitle.SInLine),
                    data.Avg_L_Sys,
                    data.Avg_L_Dia,
                    data.Avg_L_MAP,
                    data.Avg_L_PP,
                    AppManager.programSetting.language.GetString(LanguageManager.UITitle.RInLine),
                    data.Avg_R_Sys,
                    data.Avg_R_Dia,
                    data.Avg_R_MAP,
                    data.Avg_R_PP,
                    data.Avg_Pulse,
                    data.Avg_sIAD,
                    data.Avg_dIAD
                });
                // Only the exact string "1" shows the dot, and any other value adds an empty cell
                // so the row still fills all 15 columns.
                if (data.AvgIndex.Afib == "1") i.SubItems.Add("●");
                else i.SubItems.Add("");


                /*
                 * Update highlight information
                 * */
                if (Convert.ToInt32(data.Avg_sIAD) > 20 && Convert.ToInt32(data.Avg_dIAD) > 10)
                {
                    // The highlight needs sIAD > 20 and dIAD > 10, so sIAD 22 with dIAD 12 is
                    // coloured but sIAD 22 with dIAD 10 is not. Convert.ToInt32 throws
                    // FormatException on non-numeric text. Turning off UseItemStyleForSubItems is
                    // required, or the per-subitem ForeColor values would be ignored.
                    i.UseItemStyleForSubItems = false;
                    i.SubItems[12].ForeColor = System.Drawing.Color.Red;
                    i.SubItems[13].ForeColor = System.Drawing.Color.Red;
                    // The arm with the higher systolic is coloured, for example left 150 against
                    // right 130 colours the left group 1–5. Equal values fall to the else branch
                    // and colour the right group 6–10.
                    if (Convert.ToInt32(data.Avg_L_Sys) > Convert.ToInt32(data.Avg_R_Sys))
                    {
                        for (int Index = 1; Index <= 5; Index++)
                        {
                            i.SubItems[Index].ForeColor = System.Drawing.Color.Red;
                        }
                    }
                    else
                    {
                        for (int Index = 6; Index <= 10; Index++)
                        {
                            i.SubItems[Index].ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
                listView_screen.Items.Add(i);
            }
            else
            {
                // Individual measurement rows are labelled with the record's measure-times value
                // and never receive highlight colours.
                ListViewItem i = new ListViewItem(data.Index.MeasureTimes);
                i.SubItems.AddRange(new string[]
                {
                    AppManager.programSetting.language.GetString(LanguageManager.UITitle.SInLine),
                    data.L_Sys,
                    data.L_Dia,
                    data.L_MAP,
                    data.L_PP,
                    AppManager.programSetting.language.GetString(LanguageManager.UITitle.RInLine),
                    data.R_Sys,
                    data.R_Dia,
                    data.R_MAP,
                    data.R_PP,
                    data.Pulse,
                    data.sIAD,
                    data.dIAD
                });
                // Afib is read from the record's own index here, not from AvgIndex as in the
                // average row.
                if (data.Index.Afib == "1") i.SubItems.Add("●");
                else i.SubItems.Add("");

                listView_screen.Items.Add(i);
            }

            listView_screen.EndUpdate();
        }
        /// <summary>
        /// Check measure times combobox selected index
        /// </summary>
        /// <param name="sender">Event trigger</param>
        /// <param name="e">The arguments information</param>
        private void cb_screenTimes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are only "1", "2" and "3", and any other text leaves
            // AppManager.ScreenMeasureTimes unchanged.
            switch (cb_screenTimes.Text)
            {
                case "3":
                    AppManager.ScreenMeasureTimes = 3;
                    break;
                case "2":
                    AppManager.ScreenMeasureTimes = 2;
                    break;
                case "1":
                    AppManager.ScreenMeasureTimes = 1;
                    break;
            }
        }
        /// <summary>
        /// Check hide data checkbox change event
        /// </summary>
        /// <param name="sender">Event trigger</param>
        /// <param name="e">The arguments information</param>
        private void checkBox_hide_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written before the event is raised, so handlers that read isHideData
            // see the new value.
            AppManager.programSetting.isHideData = checkBox_hide.Checked;

            OnHidePropertyChanged(new HideEventArgs(checkBox_hide.Checked));
        }
        /// <summary>
        /// Check screen mode radio button change event
        /// </summary>
        /// <param name="sender">Event trigger</param>
        /// <param name="e">The arguments information</param>
        private void rb_screen_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_screen.Checked)
            {
                // The mode and flag are set before ScreenModeChecked is raised, so subscribers
                // already see UpperArm mode and IsScreenMode true.
                AppManager.CurrentMeasureMode = Data.MeasureTypesEnum.UpperArm;
                isScreenMode = true;

                OnScreenModeChecked(new EventArgs());
            }
            else
            {
                // Leaving screen mode raises no event, so hosts learn of it only through
                // IsScreenMode.
                isScreenMode = false;
            }
        }
    }
}
