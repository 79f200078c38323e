using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PoEUnit;
using Xunit;

// Mono's Windows Forms wants one UI thread: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PoE_Con.Tests
{
    /// <summary>
    /// A test's own start folder with the shipped settings files and Log, and stand-in units on
    /// loopback for the units of the shipped Device.xml.
    /// </summary>
    public sealed class UnitFixture : IDisposable
    {
        readonly string startFolder = Environment.CurrentDirectory;

        public readonly DeviceCommon devCmn;
        public readonly List<Device> 機器設定;

        public UnitFixture()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Log"));
            foreach (var file in new[] { XMLctrl.共通設定ファイル, XMLctrl.機器設定ファイル })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            }
            Environment.CurrentDirectory = folder;

            devCmn = XMLctrl.Load<DeviceCommon>(XMLctrl.共通設定ファイル);
            機器設定 = XMLctrl.Load<List<Device>>(XMLctrl.機器設定ファイル);
        }

        /// <summary>
        /// Starts a stand-in for dev on a free loopback port, with dev's password unless another
        /// is given, and points dev at it.
        /// </summary>
        public Unit StartUnit(Device dev, string password = null)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var unit = new Unit(port, password ?? dev.接続先パスワード);
            // It stays up after the test: requests of the test's views still under way must not
            // fail into the program's message box.
            unit.Start();

            // One request first: a listener's first answer can miss the status poll's 0.2 s, and
            // under Mono such a timed-out poll may hold the UI thread for many seconds.
            try
            {
                new WebClient().DownloadString("http://127.0.0.1:" + port + "/");
            }
            catch (WebException)
            {
            }
            dev.接続先IPアドレス = "127.0.0.1:" + port;
            return unit;
        }

        /// <summary>Writes the settings, for a window that reads the files.</summary>
        public void SaveSettings()
        {
            XMLctrl.Save(XMLctrl.共通設定ファイル, devCmn);
            XMLctrl.Save(XMLctrl.機器設定ファイル, 機器設定);
        }

        public DeviceStatusView Show(Device dev, DateTime? PreviousDate = null)
        {
            var view = new DeviceStatusView(dev, devCmn, PreviousDate ?? new DateTime(2000, 1, 1));
            view.Show();
            return view;
        }

        /// <summary>
        /// Shows a view and waits for its first poll, as a user waits for it before pressing a
        /// button (a press counts once a tick).
        /// </summary>
        public DeviceStatusView ShowPolled(Device dev, DateTime? PreviousDate = null)
        {
            var view = Show(dev, PreviousDate);
            Assert.True(WaitFor(() => view.iStatusErrCnt > 0 || Find<Label>(view, "lbn1").BackColor == Color.LightGreen, 30));
            return view;
        }

        public string LogText(string folder)
        {
            var path = folder.Replace('\\', Path.DirectorySeparatorChar) + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>This minute as HH:mm, waiting for the next one when few seconds are left.</summary>
        public static string ThisMinute()
        {
            if (DateTime.Now.Second >= 40)
            {
                Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            }
            return DateTime.Now.ToString("HH:mm");
        }

        /// <summary>Runs the message loop until condition holds or the seconds pass.</summary>
        public static bool WaitFor(Func<bool> condition, double seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return condition();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Dispose, not Close: closing a view would save its date into the user settings.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Environment.CurrentDirectory = startFolder;
        }
    }
}
