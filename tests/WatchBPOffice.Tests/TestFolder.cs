/*
 * Gives each test its own temporary working folder and resets the static AppManager state, and on
 * Dispose it restores the previous folder and deletes the new one. Because that state and the
 * current directory are process-wide, the assembly runs tests one at a time. Helpers build a
 * sample patient and device-like readings, reach private methods and fields by reflection, and
 * answer message boxes opened by the code under test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WatchBPOffice.Decode;
using WatchBPOfficeLibrary;
using WatchBPOfficeLibrary.Patient;
using WatchBPOfficeLibrary.Setting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WatchBPOffice.Tests
{
    /// <summary>
    /// Each test runs in a fresh working folder, where the code's c:\Vallerix\... names become
    /// files, with the AppManager state the program sets up at start.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "watchbp-" + Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Directory.CreateDirectory("c:\\Vallerix\\WatchBPOffice\\");
            AppManager.programSetting = new ProgramSetting();
            // Both managers are given the same AppManager.currentDB.
            AppManager.infoManager = new InfoManager(AppManager.currentDB);
            AppManager.dataManager = new DataManager(AppManager.currentDB);
            AppManager.currentData.Clear();
            // Measure counts and the 2+1 flag are set explicitly, so no test depends on values
            // left by another.
            AppManager.CentralMeasureTimes = 2;
            AppManager.ScreenMeasureTimes = 3;
            AppManager.isCentral2plus1 = false;
        }

        public virtual void Dispose()
        {
            // The working folder is restored before the delete, since Windows cannot remove a
            // process's current directory; a failed delete is ignored so cleanup never fails a
            // test.
            Environment.CurrentDirectory = previous;
            try { Directory.Delete(folder, true); } catch (Exception) { }
        }

        protected static Info NewPatient(string id, string physicianId = "D1")
        {
            Info info = new Info { Id = id, Name = "Anna", Surname = "Nowak", Sex = "female", DOB = "05/07/1980" };
            info.Physician = new Physician { Id = physicianId, Name = "Jan", Surname = "Kowalski" };
            return info;
        }

        /// <summary>
        /// Runs the action and answers each message box it opens, returning their texts.
        /// </summary>
        protected static List<string> Answer(DialogResult answer, Action action)
        {
            return Answer(text => answer, action);
        }

        /// <summary>
        /// The same, answering each message box by its text.
        /// </summary>
        protected static List<string> Answer(Func<string, DialogResult> answer, Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the message loop that a modal message box keeps
            // running, so the handler can close each box while action is blocked in it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The forms are copied to a list first, because setting DialogResult closes a
                // modal box and changes Application.OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    texts.Add(text);
                    box.DialogResult = answer(text);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Calls a private member of a form or control, as its event would.
        /// </summary>
        protected static object Call(object target, string method, params object[] args)
        {
            // GetMethod throws if the name is overloaded and returns null if it is absent;
            // exceptions from the method arrive wrapped in TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        protected static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// A reading as the device sends it, stamped as mainFrm stamps it.
        /// </summary>
        protected static Data Reading(string id, Data.MeasureTypesEnum type, string mode, int times, int lSys, int lDia, int rSys, int rDia, string date)
        {
            Data data = new Data { ID = id, MeasureType = type, Date = date, Pulse = "70" };
            data.Index.Mode = mode;
            data.Index.MeasureTimes = times.ToString();
            data.Index.Afib = "0";
            // MAP is (sys + 2·dia) / 3 in integer division and PP is sys − dia: 142/90 gives MAP
            // 107 and PP 52.
            data.L_Sys = lSys.ToString(); data.L_Dia = lDia.ToString(); data.L_MAP = ((lSys + 2 * lDia) / 3).ToString(); data.L_PP = (lSys - lDia).ToString();
            data.R_Sys = rSys.ToString(); data.R_Dia = rDia.ToString(); data.R_MAP = ((rSys + 2 * rDia) / 3).ToString(); data.R_PP = (rSys - rDia).ToString();
            // Central values for both arms come from the left arm: systolic lSys − 10, diastolic
            // lDia, and pulse pressure their difference, so 142/90 gives 132, 90 and 42.
            data.L_CBP = data.R_CBP = (lSys - 10).ToString(); data.L_cDia = data.R_cDia = lDia.ToString(); data.L_CPP = data.R_CPP = (lSys - 10 - lDia).ToString();
            return data;
        }
    }
}
