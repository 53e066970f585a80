/*
 * Lets the user pick one of four ankle/brachial measurement pairings and shows the resulting
 * readings in a list view. When a radio button becomes checked, rb_CheckedChanged writes the
 * matching mode to the shared AppManager.CurrentMeasureMode, sets isABIMode and raises
 * ABIModeChecked. Clicking a button that is checked also opens a modal picture of that pairing.
 * The host appends rows with LoadABIDataInListView and calls the other public methods to clear
 * rows, rescale columns, relabel text and enable or disable the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeControl
{
    public partial class ABIModeControl : UserControl
    {
        /// <summary>
        /// Set only by rb_CheckedChanged: true when one of the four buttons reports checked, false
        /// when one reports unchecked.
        /// </summary>
        private bool isABIMode = false;
        public bool IsABIMode
        {
            get
            {
                return isABIMode;
            }
        }
        
        public ABIModeControl()
        {
            InitializeComponent();
        }

        #region 事件
        //自訂事件
        public event EventHandler ABIModeChecked;
        /// <summary>
        /// The null-conditional call means raising the event with no subscribers does nothing.
        /// </summary>
        protected void OnABIModeChecked(EventArgs e)
        {
            ABIModeChecked?.Invoke(this, e);
        }
        #endregion

        #region 介面動作
        /// <summary>
        /// ABIMode的rb被按到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Only the four designer radio buttons are wired to this handler, so the sender is one
            // of them.
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                isABIMode = true;
                //根據所選的rb模式，修改測量模式
                switch (rb.Name)
                {
                    // Cases match the designer Name strings; a button whose Name matches no case
                    // still sets isABIMode and raises the event but leaves CurrentMeasureMode as
                    // it was.
                    case "rb_LeftAnkleLeftBrachial":
                        AppManager.CurrentMeasureMode = Data.MeasureTypesEnum.LeftAnkleLeftBrachial;
                        break;
                    case "rb_LeftAnkleRightBrachial":
                        AppManager.CurrentMeasureMode = Data.MeasureTypesEnum.LeftAnkleRightBrachial;
                        break;
                    case "rb_RightAnkleRightBrachial":
                        AppManager.CurrentMeasureMode = Data.MeasureTypesEnum.RightAnkleRightBrachial;
                        break;
                    case "rb_RightAnkleLeftBrachial":
                        AppManager.CurrentMeasureMode = Data.MeasureTypesEnum.RightAnkleLeftBrachial;
                        break;
                }
                //觸發事件
                OnABIModeChecked(new EventArgs());
            }
            else isABIMode = false;
        }
        private void rb_MouseClick(object sender, MouseEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // MouseClick fires after the click has checked the button, so the first click on a
            // button shows the picture too; choosing a button by keyboard shows nothing.
            if (rb.Checked)
            {
                // Stays null if the Name matches no case, and then the Dispose below is skipped.
                ModePhoto photoForm = null;
                switch (rb.Name)
                {
                    case "rb_LeftAnkleLeftBrachial":
                        photoForm = new ModePhoto(WatchBPOfficeLibrary.Properties.Resources.Left_Ankle_Left_Brachial);
                        photoForm.ShowDialog();
                        break;
                    case "rb_LeftAnkleRightBrachial":
                        photoForm = new ModePhoto(WatchBPOfficeLibrary.Properties.Resources.Left_Ankle_Right_Brachial);
                        photoForm.ShowDialog();
                        break;
                    case "rb_RightAnkleRightBrachial":
                        photoForm = new ModePhoto(WatchBPOfficeLibrary.Properties.Resources.Right_Ankle_Right_Brachial);
                        photoForm.ShowDialog();
                        break;
                    case "rb_RightAnkleLeftBrachial":
                        photoForm = new ModePhoto(WatchBPOfficeLibrary.Properties.Resources.Right_Ankle_Left_Brachial);
                        photoForm.ShowDialog();
                        break;
                }
                // A dialog is not disposed when it closes, so its window is released here.
                photoForm?.Dispose();
            }
        }
        /// <summary>
        /// 勾選abi模式
        /// </summary>
        public void CheckAbiMode()
        {
            // Raises rb_CheckedChanged only if this button was not already checked, which then
            // selects RightAnkleRightBrachial and raises ABIModeChecked.
            rb_RightAnkleRightBrachial.Checked = true;
        }
        /// <summary>
        /// 將讀取到的Data放到列表上
        /// </summary>
        /// <param name="CurrentMeasureMode"></param>
        /// <param name="data"></param>
        public void LoadABIDataInListView(Data.MeasureTypesEnum CurrentMeasureMode, Data data)
        {
            // Each call appends one row with the fixed text "1" and never replaces earlier rows.
            // The 13 values fill the 13 columns in order: the L_ fields go under the brachial
            // columns and the R_ fields under the ankle columns.
            listView_abi.BeginUpdate();
            ListViewItem item = new ListViewItem("1");
            item.SubItems.AddRange(new string[] { "Brachial", data.L_Sys, data.L_Dia, data.L_MAP, data.L_PP, "Ankle", data.R_Sys, data.R_Dia, data.R_MAP, data.R_PP, data.Pulse, data.ABI });
            listView_abi.Items.Add(item);
            listView_abi.EndUpdate();
        }

        /// <summary>
        /// 更改abi mode 的相關按鈕狀態
        /// </summary>
        /// <param name="status"></param>
        public void ChangeABIModeFunction(bool status)
        {
            // Unlike UpdateModeFunction, this changes the list view as well as all four buttons,
            // whatever the device version.
            listView_abi.Enabled = status;
            rb_LeftAnkleLeftBrachial.Enabled = status;
            rb_LeftAnkleRightBrachial.Enabled = status;
            rb_RightAnkleLeftBrachial.Enabled = status;
            rb_RightAnkleRightBrachial.Enabled = status;
        }
        /// <summary>
        /// 改變語系
        /// </summary>
        /// <param name="programSetting"></param>
        public void ChangeUILang(ProgramSetting programSetting)
        {
            #region ABI listView
            // Each header text comes from programSetting.language, so that must be set before this
            // is called.
            cH_abiItem.Text = programSetting.language.GetString(LanguageManager.UITitle.Item);
            cH_abiBrachial.Text = programSetting.language.GetString(LanguageManager.UITitle.Brachial);
            cH_abiSys.Text = programSetting.language.GetString(LanguageManager.UITitle.abiSys);
            cH_abiDia.Text = programSetting.language.GetString(LanguageManager.UITitle.abiDia);
            cH_abiMAP.Text = programSetting.language.GetString(LanguageManager.UITitle.abiMAP);
            cH_abiPP.Text = programSetting.language.GetString(LanguageManager.UITitle.abiPP);
            cH_abiAnkle.Text = programSetting.language.GetString(LanguageManager.UITitle.Ankle);
            cH_abiAnkleSys.Text = programSetting.language.GetString(LanguageManager.UITitle.abiAnkleSys);
            cH_abiAnkleDia.Text = programSetting.language.GetString(LanguageManager.UITitle.abiAnkleDia);
            cH_abiAnkleMAP.Text = programSetting.language.GetString(LanguageManager.UITitle.abiAnkleMAP);
            cH_abiAnklePP.Text = programSetting.language.GetString(LanguageManager.UITitle.abiAnklePP);
            cH_abiPulse.Text = programSetting.language.GetString(LanguageManager.UITitle.abiPulse);
            cH_abiIndex.Text = programSetting.language.GetString(LanguageManager.UITitle.abiIndex);
            #endregion

            // Replaces the designer captions of the four buttons with their translated text.
            rb_RightAnkleRightBrachial.Text = programSetting.language.GetString(LanguageManager.UITitle.Right_Ankle_Right_Brachial);
            rb_LeftAnkleRightBrachial.Text = programSetting.language.GetString(LanguageManager.UITitle.Left_Ankle_Right_Brachial);
            rb_LeftAnkleLeftBrachial.Text = programSetting.language.GetString(LanguageManager.UITitle.Left_Ankle_Left_Brachial);
            rb_RightAnkleLeftBrachial.Text = programSetting.language.GetString(LanguageManager.UITitle.Right_Ankle_Left_Brachial);
        }
        /// <summary>
        /// 清除資料
        /// </summary>
        public void ClearListView()
        {
            // Removes the rows only; the columns and their widths stay.
            listView_abi.Items.Clear();
        }
        /// <summary>
        /// 更新listview長度
        /// </summary>
        public void ResizeListViewColumn()
        {
            // The width is split into 45 units, and the multipliers below add up to 45. Example: a
            // width of 980 gives 980/45 = 21 per unit, so the columns total 945. Widths under 45
            // give a unit of 1, so the columns total 45. Columns are set by index, so their order
            // must match the designer's AddRange.
            int WidthValue = (listView_abi.Width / 45) == 0 ? 1 : (listView_abi.Width / 45);
            listView_abi.Columns[0].Width = WidthValue * 3; 
            listView_abi.Columns[1].Width = WidthValue * 4; 
            listView_abi.Columns[2].Width = WidthValue * 3; 
            listView_abi.Columns[3].Width = WidthValue * 3; 
            listView_abi.Columns[4].Width = WidthValue * 4; 
            listView_abi.Columns[5].Width = WidthValue * 3; 
            listView_abi.Columns[6].Width = WidthValue * 4; 
            listView_abi.Columns[7].Width = WidthValue * 3;
            listView_abi.Columns[8].Width = WidthValue * 3;
            listView_abi.Columns[9].Width = WidthValue * 4;
            listView_abi.Columns[10].Width = WidthValue * 3;
            listView_abi.Columns[11].Width = WidthValue * 5;
            listView_abi.Columns[12].Width = WidthValue * 3;
        }
        /// <summary>
        /// 取消所有ABI模式的radiobutton
        /// </summary>
        public void UnCheckedABIMode()
        {
            // Unchecking the checked button raises CheckedChanged with Checked false, which sets
            // isABIMode false. It does not raise ABIModeChecked and leaves CurrentMeasureMode
            // unchanged.
            rb_LeftAnkleLeftBrachial.Checked = false;
            rb_LeftAnkleRightBrachial.Checked = false;
            rb_RightAnkleLeftBrachial.Checked = false;
            rb_RightAnkleRightBrachial.Checked = false;
        }
        /// <summary>
        /// Enables or disables only the four buttons; the list view is left as it is.
        /// </summary>
        public void UpdateModeFunction(bool status)
        {
            // Only ABI_V2 and Central_Recoder devices change the buttons here; other versions leave Enabled as
            // it was.
            if (AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.ABI_V2 || AppManager.programSetting.DeviceVer == ProgramSetting.DeviceVerEnum.Central_Recoder)
            {
                rb_LeftAnkleLeftBrachial.Enabled = status;
                rb_LeftAnkleRightBrachial.Enabled = status;
                rb_RightAnkleLeftBrachial.Enabled = status;
                rb_RightAnkleRightBrachial.Enabled = status;
            }
        }
        #endregion
    }

}
