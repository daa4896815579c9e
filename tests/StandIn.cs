using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaveZa.Tests
{
    /// <summary>Runs the device stand-in (stubs/DeviceStandIn) on /dev/ttyUSB&lt;n&gt;.</summary>
    sealed class StandIn : IDisposable
    {
        readonly Process process;
        public readonly string Port;
        public readonly List<string> Requests = new List<string>();

        public StandIn(int n, string model, string options = "")
        {
            Port = "/dev/ttyUSB" + n;
            string dir = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "QuaveZa.csproj"))) dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe");
            process = Process.Start(new ProcessStartInfo("mono", string.Format("{0} {1} {2} {3}", exe, n, model, options))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            });
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("> ")) lock (Requests) Requests.Add(e.Data.Substring(2));
            };
            process.BeginOutputReadLine();
            Assert.True(Wait(() => File.Exists(Port), 10000), "the stand-in did not start");
        }

        public int Count(string request)
        {
            lock (Requests) return Requests.FindAll(r => r == request).Count;
        }

        public void Send(string line)
        {
            process.StandardInput.WriteLine(line);
        }

        /// <summary>Removes the device, as pulling out its USB plug.</summary>
        public void Unplug()
        {
            if (process.HasExited) return;
            process.StandardInput.WriteLine("unplug");
            process.WaitForExit(5000);
        }

        public void Dispose()
        {
            Unplug();
            if (!process.HasExited) process.Kill();
        }

        /// <summary>Runs the program's message loop until the condition holds or time runs out.</summary>
        public static bool Wait(Func<bool> condition, int ms)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Queues a request with a completion handler and waits until it completes normally.</summary>
        public static void Run(Action<ComminicationCompletedEventHandler> request)
        {
            bool done = false, normal = false;
            request((sender, e) => { done = true; normal = e.AllCommunicationParameter.CompletedNormally; });
            Assert.True(Wait(() => done, 60000), "the request did not complete");
            Assert.True(normal, "the request failed");
        }

        /// <summary>
        /// Runs action while each modal window that opens is answered: a message box with its OK
        /// or Yes button, any other window by answer.
        /// </summary>
        public static void Answering(Action action, Action<Form> answer = null)
        {
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        if (!answered.Add(form)) continue;
                        if (form.GetType().Name == "MessageBoxForm") form.Controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Yes").PerformClick();
                        else answer(form);
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>The control or value an object holds in its private field name.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The value cell of the information row titled title.</summary>
        public static string InfoValue(Class_Infomation info, string title)
        {
            foreach (Class_InfomationRow row in info)
            {
                if (row != null && row.Count > 1 && row[0].Value == title) return row[1].Value;
            }
            return null;
        }
    }
}
