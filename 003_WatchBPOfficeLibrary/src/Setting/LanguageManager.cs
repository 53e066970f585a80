/*
 * Keeps the chosen UI culture and looks up display strings for it from resources embedded in this
 * assembly. SetCulture stores the culture and drops the cached ResourceManager. GetString then
 * builds a new manager for the current culture on its next call and uses the UITitle member's name
 * as the key. The manager field is marked NonSerialized, so a serialized copy keeps only the
 * culture, and a deserialized instance builds its manager again on its first lookup.
 */
using System;
using System.Resources;

namespace WatchBPOfficeLibrary.Setting
{
    /// <summary>
    /// The UI language and its strings. Each culture has its resource file Language_{culture}.resx
    /// in this folder, with one entry per UITitle name.
    /// </summary>
    [Serializable]
    public class LanguageManager
    {
        #region Enum
        /// <summary>
        /// Each member name is joined to the resource base name, so it must match the resource's
        /// suffix exactly: pl_PL gives Language_pl_PL and En gives Language_En. A new member needs
        /// an embedded resource under the matching name.
        /// </summary>
        public enum CultureEnum
        {
            En,
            pl_PL,
            it_IT
        }

        /// <summary>
        /// GetString uses only each member's name, as a case-sensitive resource key. Renaming a
        /// member changes the key it looks up, while the order of the members does not matter to
        /// the lookup.
        /// </summary>
        public enum UITitle
        {
            ABILeftArm,
            ABILeftLeg,
            ABILeftLegByLeftArm,
            ABIRightArm,
            ABIRightLeg,
            ABIRightLegByLeftArm,
            AddLogoFail,
            AddLogoOk,
            Afib,
            Ankle,
            AskNotSaveMsg,
            AskSaveMsg,
            Avg,
            Brachial,
            BtnTextAddLogo,
            BtnTextClose,
            BtnTextMeasure,
            BtnTextOpenFiles,
            BtnTextSave,
            BtnTextStop,
            CentralLeftArm,
            CentralRightArm,
            DB_IDRepeat,
            DB_SaveToDatabaseFailed,
            DB_UpdateToDatabaseSuccess,
            DeviceStopMsg,
            DeviceTimeoutMsg,
            Dia,
            ErrorMsg,
            ExportFilesErrorMsg,
            ExportedFilesMsg,
            FontNotFindMsg,
            FormTitle,
            Hide,
            Hide2,
            ImportXmlErrorMsg,
            ImportXmlSuccessMsg,
            InvalidFilePath,
            Item,
            LINE_female,
            LINE_male,
            Left,
            Left_Ankle_Left_Brachial,
            Left_Ankle_Right_Brachial,
            MAP,
            MeasureFailed,
            MenuItemExport,
            MenuItemFile,
            MenuItemImport,
            MenuItemLanguage,
            NotifyMsg,
            OpenFilesMsg,
            PP,
            Pulse,
            RInLine,
            RemoveOldData,
            Right,
            Right_Ankle_Left_Brachial,
            Right_Ankle_Right_Brachial,
            SInLine,
            SaveCompleteMsg,
            SaveErrorMsg,
            SaveFilesMsg,
            ScreenMode,
            ScreenMsg,
            ShowDeviceNotFindMsg,
            Status,
            StatusDisconnect,
            Sys,
            TITLE_ask_warning,
            TITLE_dob,
            TITLE_name,
            TITLE_patientId,
            TITLE_patientId_physicianId_name_eMailNull_check,
            TITLE_patient_panel,
            TITLE_physician,
            TITLE_physicianId,
            TITLE_physicianName,
            TITLE_physicianSurname,
            TITLE_physician_panel,
            TITLE_saveBtn,
            TITLE_sex,
            TITLE_surname,
            TITLE_updateBtn,
            Times,
            UserExist,
            VersionNotDetectMsg,
            abiAnkleDia,
            abiAnkleMAP,
            abiAnklePP,
            abiAnkleSys,
            abiDia,
            abiIndex,
            abiMAP,
            abiPP,
            abiPulse,
            abiSys,
            cH_Afib,
            cH_cDia,
            cH_cPP,
            cH_cSys,
            cH_meanDia,
            cH_meanMAP,
            cH_meanPP,
            cH_meanPulse,
            cH_meanSys,
            csv_LDia,
            csv_LMAP,
            csv_LPP,
            csv_LSys,
            csv_RDia,
            csv_RMAP,
            csv_RPP,
            csv_RSys,
            csv_RightAnkleLeftBrachial,
            csv_RightAnkleRightBrachial,
            csv_abiIndex,
            csv_abiMode,
            csv_cDia,
            csv_cPP,
            csv_cSys,
            csv_centralMode,
            csv_dIAD,
            csv_date,
            csv_item,
            csv_leftAnkleLeftBrachial,
            csv_leftAnkleRightBrachial,
            csv_pulse,
            csv_remark,
            csv_routineMode,
            csv_sIAD,
            csv_screenMode,
            csv_type,
            dIAD,
            data_avg,
            data_err,
            gb_selectNoMeasure,
            lb_IDTitle,
            lb_central2plus1,
            lb_officeBP,
            lv_average,
            pdf_Afib,
            pdf_DOB,
            pdf_LDia,
            pdf_LMAP,
            pdf_LPP,
            pdf_LSys,
            pdf_MAP,
            pdf_Name,
            pdf_PP,
            pdf_Physician,
            pdf_Pulse,
            pdf_RDia,
            pdf_RMAP,
            pdf_RPP,
            pdf_RSys,
            pdf_abi,
            pdf_age,
            pdf_average,
            pdf_cDia,
            pdf_cPP,
            pdf_cSys,
            pdf_centralMode,
            pdf_dIAD,
            pdf_dia,
            pdf_female,
            pdf_leftABI,
            pdf_leftAnkle,
            pdf_leftBrachial,
            pdf_male,
            pdf_measurement,
            pdf_measurementDateTime,
            pdf_measurementDay,
            pdf_rightABI,
            pdf_rightAnkle,
            pdf_rightBrachial,
            pdf_routineMode,
            pdf_sIAD,
            pdf_screenMode,
            pdf_sex,
            pdf_sys,
            pdf_title,
            rb_central,
            rb_central1Times,
            rb_central2Plus1,
            rb_central2Times,
            rb_central3Times,
            rb_centralLeft,
            rb_centralRight,
            rb_central_HAC,
            sIAD,
            AskDeleteMsg,
            BtnTextAdd,
            BtnTextDelete,
            BtnTextEdit,
            StartupMsg
        }
        #endregion

        #region Property
        /// <summary>
        /// Defaults to En, so an instance whose culture is never set reads Language_En.
        /// </summary>
        private CultureEnum cul = CultureEnum.En;

        [NonSerialized]
        private ResourceManager resourceManager;

        public CultureEnum Cul
        {
            get { return cul; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Clearing the cached manager is what makes the change take effect. Without it, GetString
        /// would keep reading the previous culture's resources. The value is not checked: an
        /// undefined value cast from an int turns into a numeric name, and that fails on the next
        /// lookup.
        /// </summary>
        public void SetCulture(CultureEnum culture)
        {
            cul = culture;
            resourceManager = null;
        }

        public string GetString(UITitle title)
        {
            // The culture is chosen through the base name rather than through a CultureInfo, so
            // each culture is a separate resource set. The manager is built only here and is
            // reused until SetCulture clears it.
            if (resourceManager == null)
                resourceManager = new ResourceManager("WatchBPOfficeLibrary.Setting.Language_" + cul, typeof(LanguageManager).Assembly);
            // For example, UITitle.BtnTextSave with it_IT looks up the key "BtnTextSave" in
            // Language_it_IT. A key missing from the resources gives null, and a base name with no
            // embedded resource throws MissingManifestResourceException here.
            return resourceManager.GetString(title.ToString());
        }
        #endregion
    }
}
