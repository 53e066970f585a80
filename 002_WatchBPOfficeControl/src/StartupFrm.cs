using System;
using System.Windows.Forms;
using WatchBPOfficeLibrary.Setting;

namespace WatchBPOfficeControl
{
    /// <summary>
    /// Shown at start when no device is attached: the user picks the device version to work with.
    /// Closing it without a pick leaves Not_Detect.
    /// </summary>
    public partial class StartupFrm : Form
    {
        public ProgramSetting.DeviceVerEnum currentDeviceName = ProgramSetting.DeviceVerEnum.Not_Detect;

        public StartupFrm(ProgramSetting programSetting)
        {
            InitializeComponent();
            Text = programSetting.language.GetString(LanguageManager.UITitle.FormTitle);
            lb_chooseDevice.Text = programSetting.language.GetString(LanguageManager.UITitle.StartupMsg);
        }

        private void btn_device_Click(object sender, EventArgs e)
        {
            if (sender == btn_central)
                currentDeviceName = ProgramSetting.DeviceVerEnum.Central_Recoder;
            else if (sender == btn_abi)
                currentDeviceName = ProgramSetting.DeviceVerEnum.ABI_V2;
            else
                currentDeviceName = ProgramSetting.DeviceVerEnum.Afib;
            Close();
        }
    }
}
