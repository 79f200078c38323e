using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static PoE_Con.Tests.UnitFixture;

namespace PoE_Con.Tests
{
    public sealed class MainTests : IDisposable
    {
        readonly UnitFixture env = new UnitFixture();

        public void Dispose()
        {
            env.Dispose();
        }

        /// <summary>
        /// Returns the status views Main placed in its flow panel, in panel order.
        /// </summary>
        static List<DeviceStatusView> Views(Form main)
        {
            return Find<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls.OfType<DeviceStatusView>().ToList();
        }

        [Fact]
        public void Start_HostsDispNumViewsWithTheirSavedDates_AndDeletesOldLogs()
        {
            // With DispNum 1 only the first device gets a view, though every device has a unit.
            env.devCmn.DispNum = 1;
            env.機器設定.ForEach(dev => env.StartUnit(dev));
            env.SaveSettings();
            var date = new DateTime(2026, 10, 1);
            // Main passes this saved date to the first view; the test reads it back from the
            // view's private field.
            Properties.Settings.Default.PreviousDate0 = date;
            // One day past the DeleteLog limit, so Main's startup must remove this file.
            var oldLog = Path.Combine("Log", "log_" + DateTime.Now.AddDays(-env.devCmn.DeleteLog - 1).ToString("yyyyMMdd") + ".txt");
            File.WriteAllText(oldLog, "");

            var main = new Main();
            main.Show();

            var views = Views(main);
            Assert.Equal(new[] { env.機器設定[0].機器名称 }, views.Select(view => view.Controls["lbn0"].Text));
            Assert.Equal(date, typeof(DeviceStatusView).GetField("PreviousDate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(views[0]));
            Assert.True(views[0].Visible);
            Assert.False(File.Exists(oldLog));
        }

        [Fact]
        public void Commands_WiperStartAndWasherForAll_ReachEveryUnit()
        {
            var units = env.機器設定.Select(dev => env.StartUnit(dev)).ToList();
            env.SaveSettings();
            var main = new Main();
            main.Show();
            // A LightGreen lbn1 means that view's poll reached its unit; buttons are pressed only
            // after that, as the fixture's ShowPolled does.
            Assert.True(WaitFor(() => Views(main).All(view => view.Controls["lbn1"].BackColor == Color.LightGreen), 30));

            Click(main, "btnWiperStart");
            Assert.True(WaitFor(() => units.All(unit => unit.State["out2"] == "1"), 3));
            Click(main, "btnWasherAll");
            Assert.True(WaitFor(() => units.All(unit => unit.State["out1"] == "1"), 3));
        }

        [Fact]
        public void Switch_AutoOff_StopsScheduledCleaning()
        {
            env.devCmn.DispNum = 1;
            var dev = env.機器設定[0];
            // The cleaning window opens this minute and closes two minutes later, so it stays open
            // for the test; ThisMinute skips a minute that is nearly over.
            dev.クリーニング開始時間 = ThisMinute();
            dev.クリーニング終了時間 = DateTime.Now.AddMinutes(2).ToString("HH:mm");
            var unit = env.StartUnit(dev);
            env.SaveSettings();
            Properties.Settings.Default.PreviousDate0 = new DateTime(2000, 1, 1);

            var main = new Main();
            var auto = Find<CheckBox>(main, "chkAuto");
            // Clearing Auto before Show must keep out1 off for 4 seconds; setting it again must
            // let the scheduled cleaning start within 10.
            auto.Checked = false;
            main.Show();

            Assert.False(WaitFor(() => unit.State["out1"] == "1", 4));
            auto.Checked = true;
            Assert.True(WaitFor(() => unit.State["out1"] == "1", 10));
        }

        [Fact]
        public void SettingsWindow_SavesFilesAndDate_AndTheNextMainShowsThem()
        {
            env.機器設定.ForEach(dev => env.StartUnit(dev));
            env.SaveSettings();
            // The settings window and the next Main each replace the context's MainForm, which is
            // how the test finds them.
            Contx.AppliMainFormContext = new ApplicationContext();
            var main = new Main();
            Contx.AppliMainFormContext.MainForm = main;
            main.Show();

            Click(main, "btnSetting");

            var form = (設定変更)Contx.AppliMainFormContext.MainForm;
            var grid = Find<DataGridView>(form, "dataGridView1");
            var date = new DateTime(2026, 12, 1);
            grid.Rows[0].Cells["機器名称"].Value = "Cam1";
            grid.Rows[0].Cells["前回実施日"].Value = date;
            ((DeviceCommon)Find<PropertyGrid>(form, "propertyGrid1").SelectedObject).DeleteLog = 60;
            Click(form, "btnSave");

            Assert.Equal("Cam1", XMLctrl.Load<List<Device>>(XMLctrl.機器設定ファイル)[0].機器名称);
            Assert.Equal(60, XMLctrl.Load<DeviceCommon>(XMLctrl.共通設定ファイル).DeleteLog);
            // Reload rereads the stored user settings, so the assertion proves btnSave persisted
            // the date.
            Properties.Settings.Default.Reload();
            Assert.Equal(date, Properties.Settings.Default.PreviousDate0);
            var next = (Main)Contx.AppliMainFormContext.MainForm;
            Assert.Equal("Cam1", Views(next)[0].Controls["lbn0"].Text);
            // Both earlier windows must be disposed once the new Main takes over.
            Assert.True(main.IsDisposed && form.IsDisposed);
        }
    }
}
