// Stand-in for a USB data logger or an ACL30-CTH wireless master: a console program that opens
// a pseudo-terminal, links its slave end as /dev/ttyUSB<n> and answers the program's serial
// commands there as the device would. Removing the link (on exit, on a signal, or "unplug" on
// standard input) is unplugging the device.
//
//   mono DeviceStandIn.exe <n> <model> [--version 20] [--pdf] [--records N] [--interval-sec S]
//                          [--recording] [--slaves N] [--mute] [--garble]
//
// model: CL500-TH, ACL10-aCTH, ACL10-C, ACL20-CTH, ACL21-CTH, ACL22-C, ACL31-CTH, ACL100-CTH,
// LS3000-aTH, or ACL30-CTH for the master. --version takes the two hex digits the device sends
// (20 = 2.00, 12 = 1.02). --records seeds a stopped recording of N records that ended now
// (--recording keeps it running); for the master, each of --slaves registered slaves holds N.
// --mute never answers. --garble puts a non-hex character into the first record of the first
// download reply, as noise on the line would. Each request received is printed as "> request".
// Standard input takes "temp <C>", "humi <%>", "acm <raw>" (the live readings) and "unplug".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace DeviceStandIn
{
    /// <summary>
    /// Main reads the options into a dictionary, builds either a MasterDevice or a LoggerDevice,
    /// opens a pseudo-terminal and links its slave end at /dev/ttyUSB&lt;n&gt;, then loops reading
    /// the master end, cutting requests at each CR and writing back each non-null reply from
    /// Answer, Shift-JIS encoded with a CR. A console thread changes the live readings and the main
    /// loop calls Answer under the same Lock, so neither sees the other half-done. The signal
    /// thread and the "unplug" command both go through Unplug, which removes the link and ends the
    /// process. Replies to downloads use Recording, which counts records from the start time and
    /// interval, wraps them at MaxPoint and maps each memory position to a record index, from which
    /// Device derives readings offset from the live values.
    /// </summary>
    static class Program
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);

        static string LinkPath;
        static int Master;
        static readonly object Lock = new object();

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: DeviceStandIn.exe <n> <model> [--version 20] [--pdf] [--records N] [--interval-sec S] [--recording] [--slaves N] [--mute] [--garble]");
                return 2;
            }
            var options = new Dictionary<string, string>();
            for (int i = 2; i < args.Length; i++)
            {
                bool flag = args[i] == "--pdf" || args[i] == "--recording" || args[i] == "--mute" || args[i] == "--garble";
                options[args[i]] = flag ? "1" : args[++i];
            }
            Func<string, string, string> opt = (key, def) => options.ContainsKey(key) ? options[key] : def;
            Device device;
            if (args[1] == "ACL30-CTH")
                device = new MasterDevice(int.Parse(opt("--slaves", "0")), int.Parse(opt("--records", "0")), opt("--version", "1A"));
            else
                device = new LoggerDevice(args[1], opt("--version", "20"), options.ContainsKey("--pdf"),
                    int.Parse(opt("--records", "0")), int.Parse(opt("--interval-sec", "60")), options.ContainsKey("--recording"));

            Master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (Master < 0 || grantpt(Master) != 0 || unlockpt(Master) != 0) throw new Exception("no pseudo-terminal");
            string slave = Marshal.PtrToStringAnsi(ptsname(Master));
            // Holding the slave end open in raw mode keeps the master readable while the program
            // has the port closed, and keeps the line free of echo.
            int slave_fd = open(slave, 2 | 0x100);
            var termios = new byte[256];
            tcgetattr(slave_fd, termios);
            cfmakeraw(termios);
            tcsetattr(slave_fd, 0, termios);

            LinkPath = "/dev/ttyUSB" + args[0];
            Syscall.unlink(LinkPath);
            if (Syscall.symlink(slave, LinkPath) != 0) throw new Exception("cannot link " + LinkPath);
            Console.WriteLine("{0} on {1} ({2})", args[1], LinkPath, slave);

            var signals = new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGHUP) };
            new Thread(() => { UnixSignal.WaitAny(signals); Unplug(); }) { IsBackground = true }.Start();
            new Thread(() => Console_Commands(device)) { IsBackground = true }.Start();

            var line = new List<byte>();
            var buf = new byte[4096];
            while (true)
            {
                int n = read(Master, buf, (IntPtr)buf.Length);
                if (n <= 0) { Thread.Sleep(10); continue; }
                for (int i = 0; i < n; i++)
                {
                    if (buf[i] != '\r') { line.Add(buf[i]); continue; }
                    string request = Encoding.ASCII.GetString(line.ToArray());
                    line.Clear();
                    Console.WriteLine("> " + request);
                    if (options.ContainsKey("--mute")) continue;
                    string reply;
                    lock (Lock) reply = device.Answer(request);
                    if (reply == null) continue;
                    if ((reply.StartsWith("21 ") || reply.StartsWith("24 ")) && reply.Length > 3 && options.Remove("--garble"))
                        reply = reply.Substring(0, 3) + "G" + reply.Substring(4);
                    byte[] bytes = Device.SJIS.GetBytes(reply + "\r");
                    write(Master, bytes, (IntPtr)bytes.Length);
                }
            }
        }

        static void Console_Commands(Device device)
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ');
                if (words[0] == "unplug") Unplug();
                if (words.Length < 2) continue;
                double value = double.Parse(words[1], CultureInfo.InvariantCulture);
                lock (Lock)
                {
                    if (words[0] == "temp") device.Temperature = value;
                    if (words[0] == "humi") device.Humidity = value;
                    if (words[0] == "acm") device.ACM = (int)value;
                }
            }
        }

        static void Unplug()
        {
            Syscall.unlink(LinkPath);
            Environment.Exit(0);
        }
    }

    abstract class Device
    {
        public static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");

        public double Temperature = 25.0;
        public double Humidity = 50.0;
        public int ACM = 0x8000;

        /// <summary>The device clock runs at the PC's pace from the time last set.</summary>
        protected TimeSpan ClockOffset = TimeSpan.Zero;
        protected DateTime Now { get { return DateTime.Now + ClockOffset; } }

        /// <summary>The reply line without its CR, or "ERR".</summary>
        public abstract string Answer(string request);

        /// <summary>A reading of record number index (0-based, counted from the start).</summary>
        protected double RecordTemperature(long index) { return Temperature + (index % 20) * 0.1; }
        protected double RecordHumidity(long index) { return Humidity + (index % 10) * 0.5; }
        protected int RecordACM(long index) { return ACM + (int)(index % 16); }

        protected static int SHT3xTemperature(double c) { return (int)Math.Round((c + 45.0) * 65535 / 175.0); }
        protected static int SHT3xHumidity(double rh) { return (int)Math.Round(rh * 65535 / 100.0); }
        protected static string Hex(long value, int digits) { return value.ToString("X" + digits); }
    }

    /// <summary>One recording: its start, interval and the number of records written.</summary>
    class Recording
    {
        public DateTime Start;
        public int IntervalSec = 60;
        public bool Running;
        public long Stopped;          // records written when it stopped
        public int MaxPoint = 60000;
        public bool Loop = true;

        public long Total(DateTime now)
        {
            if (Start == DateTime.MinValue) return 0;
            long total = Running ? (long)Math.Floor((now - Start).TotalSeconds / IntervalSec) + 1 : Stopped;
            if (total < 0) total = 0;
            return Loop ? total : Math.Min(total, MaxPoint);
        }

        public int LoopCount(DateTime now) { long t = Total(now); return t == 0 ? 0 : (int)((t - 1) / MaxPoint); }
        public int EndPoint(DateTime now) { long t = Total(now); return t == 0 ? 0 : (int)((t - 1) % MaxPoint) + 1; }

        /// <summary>The record index held at memory position (1-based).</summary>
        public long IndexAt(int position, DateTime now)
        {
            int loops = LoopCount(now);
            return position <= EndPoint(now) ? (long)loops * MaxPoint + position - 1 : (long)(loops - 1) * MaxPoint + position - 1;
        }

        public void Stop(DateTime now)
        {
            if (!Running) return;
            Stopped = Total(now);
            Running = false;
        }
    }

    class LoggerDevice : Device
    {
        readonly string Model;
        readonly string Version;
        readonly bool Pdf;
        readonly bool SHT1x;
        readonly bool ACL100;
        readonly Recording Rec = new Recording();
        DateTime Reserved = DateTime.MinValue;
        int ReservedIntervalSec = 60;
        byte[] Name = new byte[0];
        int RecMode = 0;             // 43: 0 = cyclic (loop), 1 = one time
        bool DownLoaded;
        int BatteryCount = 0x64;
        int CloudMode = 0;
        int PanId = 0x1234;
        bool WLRegistered = true;
        int MeasureMode = 0;
        readonly int[] ZeroLevel = Enumerable.Repeat(0x8000, 8).ToArray();
        readonly Dictionary<string, string> Stored = new Dictionary<string, string>();

        public LoggerDevice(string model, string version, bool pdf, int records, int interval_sec, bool recording)
        {
            Model = model;
            Version = version;
            Pdf = pdf;
            SHT1x = model == "ACL10-aCTH" || model == "LS3000-aTH";
            ACL100 = model == "ACL100-CTH";
            Name = SJIS.GetBytes("TEST");
            if (records > 0)
            {
                Rec.IntervalSec = interval_sec;
                Rec.Start = DateTime.Now.AddSeconds(-(double)interval_sec * (records - 1)).AddTicks(-(DateTime.Now.Ticks % TimeSpan.TicksPerSecond));
                Rec.Running = recording;
                Rec.Stopped = records;
            }
        }

        static string Clock(DateTime t)
        {
            return Hex(t.Year - 2000, 2) + Hex(t.Month, 2) + Hex(t.Day, 2) + Hex(t.Hour, 2) + Hex(t.Minute, 2) + Hex(t.Second, 2);
        }

        static DateTime ParseClock(string s)
        {
            Func<int, int> f = i => Convert.ToInt32(s.Substring(i * 2, 2), 16);
            return new DateTime(f(0) + 2000, f(1), f(2), f(3), f(4), f(5));
        }

        static string IntervalCode(int sec)
        {
            return sec % 60 == 0 && sec > 0 ? "01" + Hex(sec / 60, 2) : "00" + Hex(sec, 2);
        }

        static int ParseInterval(string s)
        {
            int value = Convert.ToInt32(s.Substring(2, 2), 16);
            return s.Substring(0, 2) == "00" ? value : value * 60;
        }

        void CheckReservation()
        {
            if (Reserved == DateTime.MinValue || Now < Reserved) return;
            Rec.Start = Reserved;
            Rec.IntervalSec = ReservedIntervalSec;
            Rec.Running = true;
            Reserved = DateTime.MinValue;
        }

        string Record(long index, string code)
        {
            double t = RecordTemperature(index), h = RecordHumidity(index);
            if (code == "21") return ACL100 ? string.Concat(Enumerable.Range(0, 8).Select(ch => Hex(RecordACM(index) + ch, 6))) : Hex(RecordACM(index), 4);
            if (SHT1x) return Hex((int)Math.Round((t + 39.7) / 0.01), 4) + Hex(SHT1xHumidityRaw(t, h), 4);
            return Hex(SHT3xTemperature(t), 4) + Hex(SHT3xHumidity(h), 4);
        }

        /// <summary>The 12-bit reading that SHT1x's formulas turn into rh at temperature t.</summary>
        static int SHT1xHumidityRaw(double t, double rh)
        {
            int best = 0;
            double best_err = double.MaxValue;
            for (int so = 0; so < 4096; so++)
            {
                double lin = -2.0468 + 0.0367 * so - 1.5955e-6 * so * so;
                double err = Math.Abs((t - 25) * (0.01 + 0.00008 * so) + lin - rh);
                if (err < best_err) { best_err = err; best = so; }
            }
            return best;
        }

        public override string Answer(string request)
        {
            if (request.Length < 2) return "ERR";
            if (request == "INITALL")
            {
                Rec.Running = false;
                Rec.Start = DateTime.MinValue;
                Name = new byte[0];
                RecMode = 0;
                BatteryCount = 0;
                CloudMode = 0;
                Stored.Clear();
                return "INITALL OK";
            }
            if (request.Length < 3 || request[2] != ' ') return "ERR";
            string code = request.Substring(0, 2);
            string arg = request.Substring(3).Trim();
            CheckReservation();
            DateTime now = Now;
            switch (code)
            {
                case "00": return "00 " + Model + (Pdf ? "(S)" : "") + Version;
                case "01": ClockOffset = ParseClock(arg) - DateTime.Now; return "01";
                case "02": return "02 " + Clock(now);
                case "11":
                    Rec.IntervalSec = ParseInterval(arg);
                    Rec.Start = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
                    Rec.Running = true;
                    Rec.Loop = RecMode == 0;
                    Reserved = DateTime.MinValue;
                    DownLoaded = false;
                    return "11";
                case "12": return "12 " + IntervalCode(Rec.IntervalSec);
                case "13": return "13 " + Clock(Rec.Start == DateTime.MinValue ? now : Rec.Start);
                case "14":
                    {
                        int day = Convert.ToInt32(arg.Substring(0, 2), 16), hour = Convert.ToInt32(arg.Substring(2, 2), 16), min = Convert.ToInt32(arg.Substring(4, 2), 16);
                        DateTime start = new DateTime(now.Year, now.Month, 1, hour, min, 0).AddDays(day - 1);
                        if (start < now) start = start.AddMonths(1);
                        Reserved = start;
                        Rec.Stop(now);
                        return "14";
                    }
                case "15":
                    {
                        DateTime r = Reserved == DateTime.MinValue ? now : Reserved;
                        return "15 " + Hex(r.Day, 2) + Hex(r.Hour, 2) + Hex(r.Minute, 2) + IntervalCode(ReservedIntervalSec);
                    }
                case "16": ReservedIntervalSec = ParseInterval(arg); Rec.Loop = RecMode == 0; DownLoaded = false; return "16";
                case "17": Rec.Stop(now); Reserved = DateTime.MinValue; return "17 00";
                case "18": case "19": Stored[code] = arg; return code;
                case "1A": return "1A " + (Stored.ContainsKey("18") ? Stored["18"] : "0000");
                case "1B": return "1B " + (Stored.ContainsKey("19") ? Stored["19"] : "0000");
                case "21":
                case "24":
                    {
                        int first = Convert.ToInt32(arg.Substring(0, 4), 16), last = Convert.ToInt32(arg.Substring(4, 4), 16);
                        if (first < 1 || last < first || last > Rec.MaxPoint) return "ERR";
                        return code + " " + string.Join(",", Enumerable.Range(first, last - first + 1).Select(p => Record(Rec.IndexAt(p, now), code)));
                    }
                case "23": return "23 " + Hex(Rec.EndPoint(now), 4);
                case "31": return "31 " + (SHT1x ? Hex((int)Math.Round((Temperature + 39.7) / 0.01), 4) : Hex(SHT3xTemperature(Temperature), 4));
                case "32": return "32 " + (SHT1x ? Hex(SHT1xHumidityRaw(Temperature, Humidity), 4) : Hex(SHT3xHumidity(Humidity), 4));
                case "33": return "33 " + (ACL100 ? string.Concat(Enumerable.Range(0, 8).Select(ch => Hex(ACM + ch, 6))) : Hex(ACM, 4));
                case "35": case "39": case "3B": Stored[code] = arg; return code;
                case "3D": case "3E": case "3F": return code + " 0000";
                case "42": return "42 " + Hex(Rec.Running ? 1 : 0, 2);
                case "43": RecMode = Convert.ToInt32(arg, 16); return "43";
                case "44": return "44 " + Hex(RecMode, 2) + Hex(Math.Min(Rec.LoopCount(now), 255), 2);
                case "45": return "45 B000";
                case "46":
                    {
                        var bytes = new List<byte>();
                        for (int i = 0; i + 1 < arg.Length; i += 2) bytes.Add(Convert.ToByte(arg.Substring(i, 2), 16));
                        Name = bytes.ToArray();
                        return "46";
                    }
                case "47": return "47 " + string.Concat(Name.Select(b => Hex(b, 2)));
                case "48": DownLoaded = arg != "00"; return "48";
                case "49": return "49 " + (DownLoaded ? "01" : "00");
                case "4A": return "4A 01F4";
                case "4B": CloudMode = Convert.ToInt32(arg, 16); return "4B";
                case "4C": return "4C " + Hex(CloudMode, 2);
                case "4D": return "4D 010305";
                case "50": return "50 " + Hex(RecMode, 2);
                case "51": BatteryCount = Convert.ToInt32(arg, 16); return "51";
                case "52": return "52 " + Hex(BatteryCount, 4);
                case "53": PanId = Convert.ToInt32(arg, 16); return "53";
                case "54": return "54 " + Hex(PanId, 4);
                case "56": return "56 " + (WLRegistered ? "0001" : "0000");
                case "57": WLRegistered = false; return "57";
                case "7E": MeasureMode = Convert.ToInt32(arg, 16); return "7E";
                case "7F": return "7F " + MeasureMode;
                case "80":
                    // Zero-level correction: the channel's present ACM reading becomes its zero.
                    ZeroLevel[Convert.ToInt32(arg, 16) - 1] = ACM + Convert.ToInt32(arg, 16) - 1;
                    return "80";
            }
            int number;
            if (!int.TryParse(code, NumberStyles.HexNumber, null, out number)) return "ERR";
            // Correction values: even codes write, the next odd code reads (ACL100: per channel).
            bool channel = ACL100 && number >= 0x70 && number <= 0x77;
            if ((number >= 0x60 && number <= 0x63) || (number >= 0x70 && number <= 0x7D))
            {
                int write_code = number & ~1;
                string key = Hex(write_code, 2) + (channel ? arg.Substring(0, 2) : "");
                if (number % 2 == 0)
                {
                    Stored[key] = channel ? arg.Substring(2) : arg;
                    return code;
                }
                return code + " " + (Stored.ContainsKey(key) ? Stored[key] : "03E80000");
            }
            if (ACL100 && number >= 0x82 && number <= 0x88) return code + " " + Hex(ZeroLevel[Convert.ToInt32(arg, 16) - 1], 4);
            return "ERR";
        }
    }

    class MasterDevice : Device
    {
        const int Slots = 20;
        readonly string Version;
        readonly bool[] Registered = new bool[Slots];
        readonly Recording[] Recs = new Recording[Slots];
        readonly string[] Names = new string[Slots];
        int PanId = 0x1234;
        string MasterName = "MASTER";
        bool SKREnabled = true;
        int AlarmHour = 1, AlarmMinute = 5;

        public MasterDevice(int slaves, int records, string version)
        {
            Version = version;
            for (int i = 0; i < Slots; i++)
            {
                Recs[i] = new Recording();
                Names[i] = "S" + (i + 1).ToString("000");
                if (i >= slaves) continue;
                Registered[i] = true;
                if (records <= 0) continue;
                Recs[i].Start = DateTime.Now.AddMinutes(-(records - 1)).AddSeconds(-DateTime.Now.Second).AddMilliseconds(-DateTime.Now.Millisecond);
                Recs[i].Running = true;
            }
        }

        string SlaveInfo(int i, DateTime now)
        {
            if (!Registered[i]) return "CH_" + (i + 1);
            Recording r = Recs[i];
            return string.Join(",", new[]
            {
                "CH_" + (i + 1), "RSSI_3", "VER_12", "RN_" + Names[i],
                "SDT_" + (r.Start == DateTime.MinValue ? now : r.Start).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture),
                "RP_" + Hex(r.EndPoint(now), 4), "LI_" + Hex(r.IntervalSec / 60, 2), "VI_0300", "VM_B000",
                "RC_0", "WC_0", "DC_0", "CVA1_03E80000", "CVA2_03E80000", "CVA3_03E80000", "CVA4_03E80000",
                "CVA5_03E80000", "CVT_03E80000", "CVH_03E80000",
            });
        }

        public override string Answer(string request)
        {
            DateTime now = Now;
            string[] words = request.Split(' ');
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "00": return request == "00" ? "00 ACL30-CTH v" + Convert.ToInt32(Version.Substring(0, 1), 16) + "." + Convert.ToInt32(Version.Substring(1, 1), 16).ToString("00") : "ERR";
                case "GETSLAVEINFO": return "GETSLAVEINFO " + string.Join("\t", Enumerable.Range(0, Slots).Select(i => SlaveInfo(i, now)));
                case "GETREGSTAT": return "GETREGSTAT " + string.Join(" ", Registered.Select(r => r ? "1" : "0"));
                case "GETPANID": return "GETPANID " + Hex(PanId, 4);
                case "SETPANID": PanId = Convert.ToInt32(arg, 16); return request;
                case "GETMASTERNAME": return "GETMASTERNAME " + MasterName;
                case "SETMASTERNAME": MasterName = request.Substring("SETMASTERNAME ".Length); return request;
                case "GETBATT": return "GETBATT 00A0";
                case "GETSKRENABLED": return "GETSKRENABLED " + (SKREnabled ? "01" : "00");
                case "SETSKRENABLED": SKREnabled = arg != "0"; return request;
                case "GETALARM": return "GETALARM " + AlarmHour.ToString("00") + ":" + AlarmMinute.ToString("00");
                case "SETALARM": AlarmHour = int.Parse(arg.Substring(0, 2)); AlarmMinute = int.Parse(arg.Substring(2, 2)); return request;
                case "SETTIME":
                    ClockOffset = DateTime.ParseExact(arg, "yyMMddHHmmss", CultureInfo.InvariantCulture) - DateTime.Now;
                    return request;
                case "REGCLEAR":
                    {
                        int ch = int.Parse(arg) - 1;
                        if (ch < 0 || ch >= Slots) return "ERR";
                        Registered[ch] = false;
                        Recs[ch] = new Recording();
                        return "Cleared " + arg;
                    }
                case "REGALLCLEAR":
                    for (int i = 0; i < Slots; i++) { Registered[i] = false; Recs[i] = new Recording(); }
                    return "All Cleared";
                case "INITALL":
                    PanId = 0x1234; MasterName = "MASTER"; SKREnabled = true; AlarmHour = 1; AlarmMinute = 5;
                    return "Initialization end";
                case "GETRECDATA":
                    {
                        int ch = int.Parse(words[1]) - 1, first = int.Parse(words[2]), last = int.Parse(words[3]);
                        if (ch < 0 || ch >= Slots || first < 1 || last < first) return "ERR";
                        Recording r = Recs[ch];
                        return "GETRECDATA " + string.Join(",", Enumerable.Range(first, last - first + 1).Select(p =>
                        {
                            long index = r.IndexAt(p, now);
                            return Hex(SHT3xTemperature(RecordTemperature(index)), 4) + Hex(SHT3xHumidity(RecordHumidity(index)), 4) + Hex(RecordACM(index), 4);
                        }));
                    }
            }
            return "ERR";
        }
    }
}
