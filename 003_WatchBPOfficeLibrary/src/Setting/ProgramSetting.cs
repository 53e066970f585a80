using System;
using WatchBPOfficeLibrary.Utilities;

namespace WatchBPOfficeLibrary.Setting
{
    /// <summary>
    /// Settings kept between runs in setting.config: the device version, the UI language, the
    /// report logo, the first-use flag, the hide-data choice and the last physician.
    /// </summary>
    [Serializable]
    public class ProgramSetting
    {
        #region Enum
        public enum DeviceVerEnum
        {
            Not_Detect,
            Central_Recoder,
            ABI_V2,
            Afib,
            BP_9800A_HAC,
            TZ02
        }

        public enum Status
        {
            Disconnect,
            Connect,
            Measuring,
            MeasureComplete
        }
        #endregion

        #region Event
        public class DeviceChangedEventArgs : EventArgs
        {
            public DeviceVerEnum deviceVer;

            public DeviceChangedEventArgs(DeviceVerEnum deviceVer)
            {
                this.deviceVer = deviceVer;
            }
        }

        [field: NonSerialized]
        public event EventHandler<DeviceChangedEventArgs> CurrentDeviceChanged;
        #endregion

        #region Property
        private DeviceVerEnum deviceVer = DeviceVerEnum.Not_Detect;

        /// <summary>
        /// Every assignment raises CurrentDeviceChanged with the new version.
        /// </summary>
        public DeviceVerEnum DeviceVer
        {
            get { return deviceVer; }
            set
            {
                deviceVer = value;
                CurrentDeviceChanged?.Invoke(this, new DeviceChangedEventArgs(value));
            }
        }

        public LanguageManager language = new LanguageManager();
        public string LogoPath;
        public bool UsedBefore;
        public bool isHideData;
        public string physicianId;
        public string physicianName;
        public string physicianSurname;
        #endregion

        #region Method
        /// <summary>
        /// A missing or unreadable file gives a new setting.
        /// </summary>
        public static ProgramSetting LoadSettingConfig(string path)
        {
            return FileIO.DeserializeSetting(path);
        }

        /// <summary>
        /// Writes the setting to path + ".config".
        /// </summary>
        public static void SaveSettingConfig(string path, ProgramSetting setting)
        {
            FileIO.SerializeObject(path, setting, ".config");
        }
        #endregion
    }
}
