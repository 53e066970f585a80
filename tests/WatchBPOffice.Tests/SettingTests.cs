using System;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class SettingTests : TestFolder
    {
        [Fact]
        public void SavedSettingLoadsBackWithItsValues()
        {
            ProgramSetting setting = new ProgramSetting { LogoPath = "logo.png", UsedBefore = true, isHideData = true, physicianId = "D1", physicianName = "Jan", physicianSurname = "Kowalski" };
            setting.DeviceVer = ProgramSetting.DeviceVerEnum.Afib;
            setting.language.SetCulture(LanguageManager.CultureEnum.it_IT);
            ProgramSetting.DeviceVerEnum changedTo = ProgramSetting.DeviceVerEnum.Not_Detect;
            setting.CurrentDeviceChanged += (sender, e) => changedTo = e.deviceVer;

            ProgramSetting.SaveSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting", setting);
            ProgramSetting loaded = ProgramSetting.LoadSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting.config");

            Assert.Equal(ProgramSetting.DeviceVerEnum.Afib, loaded.DeviceVer);
            Assert.Equal(new object[] { "logo.png", true, true, "D1", "Jan", "Kowalski", LanguageManager.CultureEnum.it_IT },
                new object[] { loaded.LogoPath, loaded.UsedBefore, loaded.isHideData, loaded.physicianId, loaded.physicianName, loaded.physicianSurname, loaded.language.Cul });
            Assert.Equal("Chiudi", loaded.language.GetString(LanguageManager.UITitle.BtnTextClose));
            setting.DeviceVer = ProgramSetting.DeviceVerEnum.ABI_V2;
            Assert.Equal(ProgramSetting.DeviceVerEnum.ABI_V2, changedTo);
        }

        [Fact]
        public void MissingSettingFileGivesANewSetting()
        {
            ProgramSetting loaded = ProgramSetting.LoadSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting.config");
            Assert.Equal(ProgramSetting.DeviceVerEnum.Not_Detect, loaded.DeviceVer);
            Assert.False(loaded.UsedBefore);
        }

        [Fact]
        public void CultureChoosesTheStringsAndEveryTitleHasOneInEachLanguage()
        {
            LanguageManager language = new LanguageManager();
            Assert.Equal("Close", language.GetString(LanguageManager.UITitle.BtnTextClose));
            language.SetCulture(LanguageManager.CultureEnum.pl_PL);
            Assert.Equal("Zamknij", language.GetString(LanguageManager.UITitle.BtnTextClose));

            foreach (LanguageManager.CultureEnum culture in Enum.GetValues(typeof(LanguageManager.CultureEnum)))
            {
                language.SetCulture(culture);
                foreach (LanguageManager.UITitle title in Enum.GetValues(typeof(LanguageManager.UITitle)))
                    Assert.False(string.IsNullOrWhiteSpace(language.GetString(title)), culture + " " + title);
                string saved = string.Format(language.GetString(LanguageManager.UITitle.SaveCompleteMsg), "\n", "a.pdf", "\n", "b.csv", "\n");
                Assert.True(saved.Contains("a.pdf") && saved.Contains("b.csv"), culture.ToString());
                Assert.Contains("P7", string.Format(language.GetString(LanguageManager.UITitle.UserExist) + " " + language.GetString(LanguageManager.UITitle.RemoveOldData), "P7"));
                Assert.Contains("P7", string.Format(language.GetString(LanguageManager.UITitle.DB_IDRepeat), "P7"));
            }
        }
    }
}
