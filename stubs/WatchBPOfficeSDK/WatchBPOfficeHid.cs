// Stand-in for the device's vendor HID SDK (the device and its SDK cannot be had). The device is
// simulated by a plain text file named by the environment variable WATCHBP_DEVICE_FILE: the file
// present means the device is plugged in, the file gone means it was removed. The file's first
// "version" line answers getVersion; its other lines are played as readings, one a second, after
// a measure command and GetData. README.md shows the format. The hide and unHide commands are
// accepted and have no effect here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WatchBPOffice.Decode;

namespace WatchBPOffice
{
    public enum DeviceNameEnum
    {
        Empty
    }

    public delegate void MsgEventHandler(object sender, MsgEventArgs e);
    public delegate void FullDataEventHandler(object sender, FullDataEventArgs e);

    public class MsgEventArgs : EventArgs
    {
        public string Msg;
        public byte[] rawData;
    }

    public class FullDataEventArgs : EventArgs
    {
        public Data data;
    }

    /// <summary>
    /// The transfer handler mainFrm picks for the device version.
    /// </summary>
    public abstract class DataTransferHid
    {
    }

    public class DataCommCentralHid : DataTransferHid
    {
        public DataCommCentralHid(WatchBPOfficeHid hid) { }
    }

    public class DataCommABIAfibHid : DataTransferHid
    {
        public DataCommABIAfibHid(WatchBPOfficeHid hid) { }
    }

    public class WatchBPOfficeHid
    {
        public enum CmdEnum
        {
            getVersion,
            measureLeftArm,
            measureRightArm,
            measurePortableMode,
            measureABIMode,
            GetData,
            stopMeasure,
            hide,
            unHide
        }

        public enum MsgTypeEnum
        {
            Version,
            Error
        }

        public const string DeviceFileVariable = "WATCHBP_DEVICE_FILE";
        private const int PollInterval = 500;
        private const int ReadingInterval = 1000;

        public event EventHandler SpecifiedDeviceArrived;
        public event EventHandler SpecifiedDeviceRemoved;
        public event EventHandler<MsgEventArgs> MsgReceived;
        public event EventHandler<FullDataEventArgs> FullDataReceived;

        public DataTransferHid dataTransferHid;
        public MsgTypeEnum MsgType { get; private set; }
        public bool CanCommunication { get { return isPlugged && dataTransferHid != null; } }

        private SynchronizationContext context;
        private IntPtr window;
        private System.Threading.Timer pollTimer;
        private System.Threading.Timer readingTimer;
        private readonly object sync = new object();
        private bool isPlugged;
        private CmdEnum? measureCmd;
        private int lineIndex;
        private int readingCount;

        public void InitWatchBPSDK(string key)
        {
        }

        /// <summary>
        /// Events reach the form through the synchronization context of the thread that registers
        /// its handle. A device already attached is reported by the first check.
        /// </summary>
        public void RegisterHandle(IntPtr handle)
        {
            context = SynchronizationContext.Current;
            window = handle;
            if (pollTimer == null)
            {
                pollTimer = new System.Threading.Timer(state => CheckDevice(), null, 0, PollInterval);
            }
        }

        public void ParseMessages(ref Message m)
        {
        }

        public void WriteCmd(CmdEnum cmd)
        {
            lock (sync)
            {
                if (!isPlugged)
                    return;
                switch (cmd)
                {
                    case CmdEnum.getVersion:
                        string version = ReadLines().Where(l => l.StartsWith("version ")).Select(l => l.Substring(8).Trim()).FirstOrDefault() ?? string.Empty;
                        Post(() => RaiseMsg(MsgTypeEnum.Version, version, System.Text.Encoding.ASCII.GetBytes(version)));
                        break;
                    case CmdEnum.measureLeftArm:
                    case CmdEnum.measureRightArm:
                    case CmdEnum.measurePortableMode:
                    case CmdEnum.measureABIMode:
                        StopSeries();
                        measureCmd = cmd;
                        break;
                    case CmdEnum.GetData:
                        if (measureCmd != null && readingTimer == null)
                        {
                            readingCount = 0;
                            readingTimer = new System.Threading.Timer(state => NextLine(), null, ReadingInterval, ReadingInterval);
                        }
                        break;
                    case CmdEnum.stopMeasure:
                        StopSeries();
                        break;
                }
            }
        }

        private void CheckDevice()
        {
            string file = Environment.GetEnvironmentVariable(DeviceFileVariable);
            bool present = !string.IsNullOrEmpty(file) && File.Exists(file);
            lock (sync)
            {
                if (present == isPlugged)
                    return;
                isPlugged = present;
                if (!present)
                {
                    StopSeries();
                    dataTransferHid = null;
                }
            }
            EventHandler handler = present ? SpecifiedDeviceArrived : SpecifiedDeviceRemoved;
            Post(() => handler?.Invoke(this, EventArgs.Empty));
        }

        private List<string> ReadLines()
        {
            try
            {
                return File.ReadAllLines(Environment.GetEnvironmentVariable(DeviceFileVariable))
                    .Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        private void StopSeries()
        {
            measureCmd = null;
            if (readingTimer != null)
            {
                readingTimer.Dispose();
                readingTimer = null;
            }
        }

        /// <summary>
        /// Plays the next reading or error line of the file; the lines wrap around. A series ends
        /// after three readings (one in ABI mode) or on stopMeasure.
        /// </summary>
        private void NextLine()
        {
            lock (sync)
            {
                if (measureCmd == null)
                    return;
                List<string> lines = ReadLines().Where(l => !l.StartsWith("version ")).ToList();
                if (lines.Count == 0)
                    return;
                string line = lines[lineIndex % lines.Count];
                lineIndex++;
                if (line.StartsWith("error"))
                {
                    string code = (line.Substring(5).Trim() + "00").Substring(0, 2);
                    byte[] frame = new byte[] { 0x02, (byte)'E', (byte)'r', (byte)':', (byte)code[0], (byte)code[1], 0x03 };
                    Post(() => RaiseMsg(MsgTypeEnum.Error, "Er" + code, frame));
                    return;
                }
                readingCount++;
                Data data = ParseReading(line, measureCmd.Value, readingCount);
                if (measureCmd == CmdEnum.measureABIMode || readingCount == 3)
                    StopSeries();
                Post(() => FullDataReceived?.Invoke(this, new FullDataEventArgs() { data = data }));
            }
        }

        /// <summary>
        /// A reading line holds one or two pressures "sys/dia", the pulse, optionally the central
        /// pressure "csys/dia" (or "cEr" when the device could not derive it) and the word afib.
        /// </summary>
        private static Data ParseReading(string line, CmdEnum cmd, int measureTimes)
        {
            string[] tokens = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            List<int[]> pressures = tokens.Where(t => char.IsDigit(t[0]) && t.Contains("/")).Select(Pair).ToList();
            string central = tokens.FirstOrDefault(t => t.StartsWith("c"));
            Data data = new Data();
            data.Index.MeasureTimes = measureTimes.ToString();
            data.Index.Afib = tokens.Contains("afib") ? "1" : "0";
            data.Index.Mode = cmd == CmdEnum.measurePortableMode ? "1" : cmd == CmdEnum.measureABIMode ? "3" : "2";
            data.Pulse = tokens.FirstOrDefault(t => t.All(char.IsDigit)) ?? "0";

            int[] first = pressures.Count > 0 ? pressures[0] : new[] { 0, 0 };
            int[] second = pressures.Count > 1 ? pressures[1] : first;
            bool left = cmd != CmdEnum.measureRightArm;
            bool right = cmd != CmdEnum.measureLeftArm;
            int[] rightPressure = cmd == CmdEnum.measureRightArm ? first : second;
            if (left)
            {
                data.L_Sys = first[0].ToString();
                data.L_Dia = first[1].ToString();
                data.L_MAP = Map(first).ToString();
                data.L_PP = (first[0] - first[1]).ToString();
            }
            if (right)
            {
                data.R_Sys = rightPressure[0].ToString();
                data.R_Dia = rightPressure[1].ToString();
                data.R_MAP = Map(rightPressure).ToString();
                data.R_PP = (rightPressure[0] - rightPressure[1]).ToString();
            }
            if (cmd == CmdEnum.measurePortableMode)
            {
                data.sIAD = Math.Abs(first[0] - second[0]).ToString();
                data.dIAD = Math.Abs(first[1] - second[1]).ToString();
            }
            if (cmd == CmdEnum.measureABIMode)
                data.ABI = (first[0] == 0 ? 0 : (double)second[0] / first[0]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

            if (cmd == CmdEnum.measureLeftArm || cmd == CmdEnum.measureRightArm)
            {
                string cSys = "Er", cDia = "Er", cPP = "Er";
                if (central != null && central != "cEr")
                {
                    int[] c = Pair(central.Substring(1));
                    cSys = c[0].ToString();
                    cDia = c[1].ToString();
                    cPP = (c[0] - c[1]).ToString();
                }
                if (left)
                {
                    data.L_CBP = cSys;
                    data.L_cDia = cDia;
                    data.L_CPP = cPP;
                }
                else
                {
                    data.R_CBP = cSys;
                    data.R_cDia = cDia;
                    data.R_CPP = cPP;
                }
            }
            return data;
        }

        private static int[] Pair(string text)
        {
            string[] parts = text.Split('/');
            return new[] { int.Parse(parts[0]), int.Parse(parts[1]) };
        }

        private static int Map(int[] pressure)
        {
            return (int)Math.Round(pressure[1] + (pressure[0] - pressure[1]) / 3.0);
        }

        private void RaiseMsg(MsgTypeEnum type, string msg, byte[] raw)
        {
            MsgType = type;
            MsgReceived?.Invoke(this, new MsgEventArgs() { Msg = msg, rawData = raw });
        }

        /// <summary>
        /// Like a window message, an event for a window that is gone is dropped.
        /// </summary>
        private void Post(Action action)
        {
            try
            {
                if (context != null)
                    context.Post(state => { if (Control.FromHandle(window) != null) action(); }, null);
                else
                    ThreadPool.QueueUserWorkItem(state => action());
            }
            catch (InvalidOperationException) { }
        }
    }
}
