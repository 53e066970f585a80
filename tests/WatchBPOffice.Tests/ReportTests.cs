/*
 * Saves one patient's readings to the database, then checks what the program writes from them: CSV
 * exports in Polish and Italian, a PDF report for each device version, the age printed on a
 * report, and a user logo. Each series goes through Save, which hands it to
 * BPDataOperation.CalDataAvg before storing it. CSV files are read back as lines. PDF files are
 * either turned into text by the external pdftotext tool, which must be on the path, or scanned
 * raw for image objects.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using WatchBPOfficeLibrary.Utilities;
using Xunit;

namespace WatchBPOffice.Tests
{
    public class ReportTests : TestFolder
    {
        /// <summary>
        /// One patient with an ABI reading, a screening series of two, a central series of two and
        /// a routine series of one flagged Afib.
        /// </summary>
        public ReportTests()
        {
            AppManager.infoManager.SaveRecordToDB(NewPatient("P1"));
            AppManager.infoManager.CurrentPatient = AppManager.infoManager.GetInfo("P1");
            Data abi = Reading("P1", Data.MeasureTypesEnum.LeftAnkleLeftBrachial, "3", 1, 128, 82, 140, 84, "2026/12/01 09:00:00");
            abi.ABI = "1.09";
            Save(abi);
            Save(Reading("P1", Data.MeasureTypesEnum.UpperArm, "1", 1, 142, 90, 131, 85, "2026/12/01 09:10:00"),
                 Reading("P1", Data.MeasureTypesEnum.UpperArm, "1", 2, 138, 88, 127, 83, "2026/12/01 09:10:01"));
            Save(Reading("P1", Data.MeasureTypesEnum.Central_LArm, "2", 1, 128, 82, 0, 0, "2026/12/01 09:20:00"),
                 Reading("P1", Data.MeasureTypesEnum.Central_LArm, "2", 2, 131, 85, 0, 0, "2026/12/01 09:20:01"));
            Data routine = Reading("P1", Data.MeasureTypesEnum.Central_LArm, "4", 1, 150, 95, 0, 0, "2026/12/01 09:30:00");
            routine.Index.Afib = "1";
            Save(routine);
        }

        private static void Save(params Data[] series)
        {
            // The last reading of a series goes to CalDataAvg, with the earlier ones as a list;
            // for a series of one, Take(0) makes that list empty. All readings are then saved in
            // the order given.
            Data last = series.Last();
            BPDataOperation.CalDataAvg(last, series.Take(series.Length - 1).ToList(), 0, last.MeasureType, ProgramSetting.DeviceVerEnum.Central_Recoder);
            foreach (Data data in series)
                AppManager.dataManager.SaveRecordToDB(data);
        }

        private static string[] ExportCsv(ProgramSetting.DeviceVerEnum device)
        {
            CSVFileIO csv = new CSVFileIO(AppManager.programSetting);
            // Export must report success; the file is then read back from FileIO.path under the
            // same name.
            Assert.True(csv.Export("P1.csv", AppManager.dataManager.GetAllDataByIDAndDeivceVer("P1", device), device));
            return File.ReadAllLines(FileIO.path + "\\P1.csv");
        }

        [Fact]
        public void CsvOfEachDeviceNamesColumnsModesLimbsAndAveragesInTheCurrentLanguage()
        {
            // The culture is set on the shared program setting before exporting, so column, mode
            // and limb names are expected in Polish.
            AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.pl_PL);

            string[] central = ExportCsv(ProgramSetting.DeviceVerEnum.Central_Recoder);
            Assert.StartsWith("Tryb,Data,Nr,Lewe SYS,Lewe DIA,Lewe MAP,Lewe PP,Prawe SYS,", central[0]);
            Assert.Contains(central, l => l.StartsWith("Tryb przesiewowy,2026/12/1 9:10,1,142,90,"));
            // The central average row is expected to show 130 and 84: 128/82 and 131/85 average to
            // 129.5 and 83.5, so halves come out rounded up.
            Assert.Contains(central, l => l.StartsWith("Tryb centralny,2026/12/1 9:20,Śr.,130,84,"));
            Assert.Contains(central, l => l.StartsWith("Tryb ABI,2026/12/1 9:00,1,128,82,") && l.Contains(",Lewa kostka - lewe ramię,"));
            Assert.DoesNotContain(central, l => l.StartsWith("Tryb rutynowy"));

            string[] afib = ExportCsv(ProgramSetting.DeviceVerEnum.Afib);
            Assert.Contains("---,---,---", afib[0]);
            Assert.Contains(afib, l => l.StartsWith("Tryb rutynowy,2026/12/1 9:30,1,150,95,") && l.Contains(",Afib,"));

            AppManager.programSetting.language.SetCulture(LanguageManager.CultureEnum.it_IT);
            string[] abi = ExportCsv(ProgramSetting.DeviceVerEnum.ABI_V2);
            Assert.StartsWith("Modalità,Data,N.,SIS sinistro,", abi[0]);
            Assert.Contains(abi, l => l.StartsWith("Modalità ABI,") && l.Contains(",1.09,") && l.Contains(",Caviglia sinistra - braccio sinistro,"));
            // The screening average 140/89 comes from 142/90 and 138/88; both means are exact.
            Assert.Contains(abi, l => l.StartsWith("Modalità screening,2026/12/1 9:10,Media,140,89,"));
        }

        private static string PdfText(string file)
        {
            // The output name "-" makes pdftotext write to standard output; the stream is read in
            // full before WaitForExit, so a full pipe cannot stall the tool.
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Theory]
        [InlineData(ProgramSetting.DeviceVerEnum.Central_Recoder, "131")]
        [InlineData(ProgramSetting.DeviceVerEnum.ABI_V2, "150")]
        [InlineData(ProgramSetting.DeviceVerEnum.Afib, "150")]
        public void ReportOfEachDeviceHoldsThePatientAndTheLatestReadings(ProgramSetting.DeviceVerEnum device, string armSys)
        {
            // Central_Recoder and Afib get their own report classes; any other device version,
            // here ABI_V2, falls to ABIPdfFileIO.
            PdfFileIO pdf = device == ProgramSetting.DeviceVerEnum.Central_Recoder ? new CentralPdfFileIO(AppManager.programSetting)
                : device == ProgramSetting.DeviceVerEnum.Afib ? (PdfFileIO)new AfibPdfFileIO(AppManager.programSetting) : new ABIPdfFileIO(AppManager.programSetting);
            string file = Path.Combine(folder, "report.pdf");

            pdf.CreateReport(file, false, AppManager.dataManager.GetLatestData("P1", device), AppManager.infoManager.CurrentPatient);

            string text = PdfText(file);
            Assert.Contains("Anna", text);
            Assert.Contains("Nowak", text);
            // 142, the first screening systolic, is expected in every report; armSys differs per
            // device, and 1.09 must appear in every report except the Afib one.
            Assert.Contains("142", text);
            Assert.Contains(armSys, text);
            Assert.Equal(device != ProgramSetting.DeviceVerEnum.Afib, text.Contains("1.09"));
        }

        [Fact]
        public void ReportAgeCountsCompletedYearsTheDayBeforeABirthday()
        {
            Info patient = NewPatient("P2");
            // The birth date is tomorrow, 67 years back, so the patient has completed only 66
            // years today; MM/dd/yyyy matches the format NewPatient uses.
            patient.DOB = System.DateTime.Today.AddDays(1).AddYears(-67).ToString("MM/dd/yyyy");
            string file = Path.Combine(folder, "report.pdf");

            new ABIPdfFileIO(AppManager.programSetting).CreateReport(file, false, AppManager.dataManager.GetLatestData("P1", ProgramSetting.DeviceVerEnum.ABI_V2), patient);

            Assert.Contains("Age:\n66\n", PdfText(file));
        }

        private static int Images(string pdf)
        {
            // ISO-8859-1 maps each byte to one character, so the binary PDF can be searched as
            // text; the pattern allows any whitespace between /Subtype and /Image.
            return System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("ISO-8859-1")), "/Subtype\\s*/Image").Count;
        }

        [Fact]
        public void UserLogoIsTakenOnlyFromAPictureAndShowsInTheNextReport()
        {
            PdfFileIO pdf = new ABIPdfFileIO(AppManager.programSetting);
            string picture = Path.Combine(folder, "logo.png");
            new Bitmap(40, 20).Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            string notPicture = Path.Combine(folder, "logo.txt");
            File.WriteAllText(notPicture, "not a picture");

            string report = Path.Combine(folder, "report.pdf");
            pdf.CreateReport(report, false, AppManager.dataManager.GetLatestData("P1", ProgramSetting.DeviceVerEnum.ABI_V2), AppManager.infoManager.CurrentPatient);
            int imagesWithout = Images(report);

            Assert.True(pdf.SetUserLogo(picture));
            // The rejected text file is tried after the accepted picture, and the next report must
            // still hold more images, so a failed SetUserLogo must not drop the logo already set.
            Assert.False(pdf.SetUserLogo(notPicture));
            pdf.CreateReport(report, false, AppManager.dataManager.GetLatestData("P1", ProgramSetting.DeviceVerEnum.ABI_V2), AppManager.infoManager.CurrentPatient);
            Assert.True(Images(report) > imagesWithout);
        }
    }
}
