/*
 * Checks that loading an absent setting file yields a fresh setting, and that every culture has
 * usable text for every UI title, including the format strings.
 */
using System;
using WatchBPOfficeLibrary.Setting;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class SettingTests : TestFolder
    {
        [Fact]
        public void MissingSettingFileGivesANewSetting()
        {
            // No setting file has been saved in this test, so the loaded setting must keep its
            // defaults: no device detected and not used before.
            ProgramSetting loaded = ProgramSetting.LoadSettingConfig("c:\\Vallerix\\WatchBPOffice\\setting.config");
            Assert.Equal(ProgramSetting.DeviceVerEnum.Not_Detect, loaded.DeviceVer);
            Assert.False(loaded.UsedBefore);
        }

        [Fact]
        public void EveryTitleHasAStringInEachLanguage()
        {
            LanguageManager language = new LanguageManager();
            foreach (LanguageManager.CultureEnum culture in Enum.GetValues(typeof(LanguageManager.CultureEnum)))
            {
                language.SetCulture(culture);
                foreach (LanguageManager.UITitle title in Enum.GetValues(typeof(LanguageManager.UITitle)))
                    Assert.False(string.IsNullOrWhiteSpace(language.GetString(title)), culture + " " + title);
                // string.Format throws when a text names a placeholder beyond the arguments given,
                // so these calls also check placeholders: five arguments for the save message, one
                // for the others.
                string saved = string.Format(language.GetString(LanguageManager.UITitle.SaveCompleteMsg), "\n", "a.pdf", "\n", "b.csv", "\n");
                Assert.True(saved.Contains("a.pdf") && saved.Contains("b.csv"), culture.ToString());
                Assert.Contains("P7", string.Format(language.GetString(LanguageManager.UITitle.UserExist) + " " + language.GetString(LanguageManager.UITitle.RemoveOldData), "P7"));
                Assert.Contains("P7", string.Format(language.GetString(LanguageManager.UITitle.DB_IDRepeat), "P7"));
            }
        }
    }
}
