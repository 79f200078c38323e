using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static PoE_Con.Tests.UnitFixture;

namespace PoE_Con.Tests
{
    public sealed class DeviceStatusViewTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with a fresh fixture,
        /// and Dispose tears it down afterwards.
        /// </summary>
        readonly UnitFixture env = new UnitFixture();

        public void Dispose()
        {
            env.Dispose();
        }

        [Fact]
        public void StatusPoll_ShowsConnect_AndWasherGreenWhileOut1On()
        {
            var dev = env.機器設定[0];
            var unit = env.StartUnit(dev);
            unit.State["out1"] = "1";
            var view = env.Show(dev);

            Assert.True(WaitFor(() => Find<Label>(view, "lbn1").BackColor == Color.LightGreen, 30));
            Assert.Equal("Connect", Find<Label>(view, "lbn1").Text);
            Assert.Equal(Color.LightGreen, Find<Button>(view, "btn0").BackColor);
            Assert.Equal(Color.LightGray, Find<Button>(view, "btn1").BackColor);
        }

        [Theory]
        [InlineData("out2", null)]
        [InlineData("temp0", "20.5")]
        public void StatusPoll_GoesOn_AfterAReplyWithoutAnElementOrWithANonIntegerTemperature(string name, string value)
        {
            var dev = env.機器設定[0];
            dev.降雨センサー選択 = 4;
            var unit = env.StartUnit(dev);
            var good = unit.State[name];
            lock (unit.State)
            {
                unit.State.Remove(name);
                if (value != null)
                    unit.State[name] = value;
            }
            var view = env.Show(dev);
            // Only waits the full time, so the view polls the faulty replies for a while before
            // the assertion.
            WaitFor(() => false, 3);

            lock (unit.State)
            {
                unit.State[name] = good;
                unit.State["out1"] = "1";
            }
            // The washer turning green shows that polling went on after the bad replies.
            Assert.True(WaitFor(() => Find<Button>(view, "btn0").BackColor == Color.LightGreen, 30));
        }

        [Fact]
        public void StatusPoll_WrongPassword_DisconnectAfterStatusXmlErrCntFailures()
        {
            var dev = env.機器設定[0];
            env.StartUnit(dev, "other");
            var view = env.Show(dev);

            Assert.True(WaitFor(() => Find<Label>(view, "lbn1").Text == "Disconnect", 10));
            Assert.Equal(Color.Red, Find<Label>(view, "lbn1").BackColor);
            Assert.Contains("切断されました。" + env.devCmn.StatusXmlErrCnt, env.LogText(env.devCmn.LogFolder));
        }

        [Fact]
        public void ManualButtons_OffMode_TimedPulses()
        {
            var dev = env.機器設定[0];
            var unit = env.StartUnit(dev);
            var view = env.ShowPolled(dev);

            Click(view, "btn0");
            Click(view, "btn1");

            Assert.True(WaitFor(() => unit.State["out1"] == "1" && unit.State["out2"] == "1", 3));
            // With OffMode on, each press sends a timed pulse, so both outputs drop back on their
            // own within the washer's automatic off time.
            Assert.True(WaitFor(() => unit.State["out1"] == "0" && unit.State["out2"] == "0", env.devCmn.WasherAutoOff + 2));
        }

        [Fact]
        public void ManualButtons_NoOffMode_Toggle_WasherSwitchesWiperOffFirst()
        {
            env.devCmn.OffMode = false;
            var dev = env.機器設定[0];
            var unit = env.StartUnit(dev);
            var view = env.ShowPolled(dev);

            Click(view, "btn0");
            Click(view, "btn1");
            Assert.True(WaitFor(() => Find<Button>(view, "btn1").BackColor == Color.LightGreen, 15));
            Assert.Equal("1", unit.State["out1"]);

            // While the wiper runs, the washer press turns out2 off first and only then out1, as
            // the two waits in order check.
            Click(view, "btn0");
            Assert.True(WaitFor(() => unit.State["out2"] == "0", 2));
            Assert.Equal("1", unit.State["out1"]);
            Assert.True(WaitFor(() => unit.State["out1"] == "0", 2));
        }

        [Fact]
        public void ControlRequest_WrongPassword_LogsAndShowsOneMessage()
        {
            var dev = env.機器設定[0];
            env.StartUnit(dev, "other");
            var view = env.ShowPolled(dev);
            Func<Form[]> boxes = () => Application.OpenForms.Cast<Form>().Where(form => form.Text == "PoE Control:Error").ToArray();
            // The box is modal on the thread that the failed request ends on, at times this one:
            // a timer of this thread presses the second button while the box is open, counts the
            // boxes, and closes them a second later.
            int most = 0;
            // Stays null until the first box is seen, and then records when it opened.
            DateTime? shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var open = boxes();
                most = Math.Max(most, open.Length);
                if (open.Length == 0)
                    return;
                if (shown == null)
                {
                    shown = DateTime.Now;
                    // This second press comes while the first box is still open, and most must
                    // stay at 1.
                    Click(view, "btn1");
                }
                else if (DateTime.Now > shown.Value.AddSeconds(1))
                {
                    // Stopping the timer ends the WaitFor below, which waits for a box to have
                    // been seen and the timer to have stopped.
                    timer.Stop();
                    foreach (var box in open)
                        box.Invoke(new Action(box.Close));
                }
            };
            timer.Start();

            Click(view, "btn0");

            Assert.True(WaitFor(() => shown != null && !timer.Enabled, 10));
            Assert.Equal(1, most);
            Assert.Contains("[GetWebCgiAsync例外1]", env.LogText(env.devCmn.ErrLogFolder));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void ScheduledCleaning_InWindow_WashesThenWipes_WhenDue(int daysShort, bool due)
        {
            var dev = env.機器設定[0];
            dev.クリーニング開始時間 = ThisMinute();
            dev.クリーニング終了時間 = DateTime.Now.AddMinutes(2).ToString("HH:mm");
            var unit = env.StartUnit(dev);
            // The last run date is the interval plus daysShort days before today. With an interval
            // of 7, for example, 0 gives 7 days ago, which is due, and 1 gives 6 days ago, which
            // is not, so neither output may switch on.
            env.Show(dev, DateTime.Today.AddDays(daysShort - dev.クリーニング実施間隔));

            Assert.Equal(due, WaitFor(() => unit.State["out1"] == "1", 8));
            Assert.Equal(due, WaitFor(() => unit.State["out2"] == "1", 2));
        }

        [Fact]
        public void IntervalWiping_NoSensor_WipesAfterEachCycle()
        {
            var dev = env.機器設定[1];
            Assert.Equal(0, dev.降雨センサー選択);
            dev.ウォッシャー自動化 = "False";
            dev.ワイパー起動サイクル = 1;
            var unit = env.StartUnit(dev);
            env.Show(dev);

            // With a cycle of 1, the first wipe must come no sooner than 55 and no later than 75
            // after the view is shown.
            Assert.False(WaitFor(() => unit.State["out2"] == "1", 55));
            Assert.True(WaitFor(() => unit.State["out2"] == "1", 20));
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void RainWiping_Sensor4_WipesAboveThreshold(int aboveThreshold, bool wipes)
        {
            var dev = env.機器設定[0];
            dev.ウォッシャー自動化 = "False";
            dev.降雨センサー選択 = 4;
            var unit = env.StartUnit(dev);
            // Sensor 4 compares temp0 with the threshold: with a threshold of 30, for example, 31
            // must wipe, while 30 must not.
            unit.State["temp0"] = (dev.CH4しきい値 + aboveThreshold).ToString();
            var view = env.Show(dev);

            Assert.Equal(wipes, WaitFor(() => unit.State["out2"] == "1", env.devCmn.RainStop + 8));
            Assert.Equal(wipes ? Color.Aqua : Color.LightGray, Find<Label>(view, "lbn2").BackColor);
        }

        [Fact]
        public void RainWiping_Sensor3_RainThenStop_OneLastWipe()
        {
            var dev = env.機器設定[0];
            Assert.Equal(3, dev.降雨センサー選択);
            dev.ウォッシャー自動化 = "False";
            var unit = env.StartUnit(dev);
            unit.State["in1"] = "0";
            var view = env.Show(dev);

            Assert.True(WaitFor(() => view.RainExeFlg, 15));
            Assert.Equal(Color.Aqua, Find<Label>(view, "lbn2").BackColor);
            // While in1 reads 0, the view only marks rain and does not wipe; the wipe follows once
            // the rain stops.
            Assert.Equal("0", unit.State["out2"]);

            unit.State["in1"] = "1";
            Assert.True(WaitFor(() => unit.State["out2"] == "1", env.devCmn.RainStop + 8));
            Assert.False(view.RainExeFlg);
        }

        [Theory]
        [InlineData("2026-11-02")]
        [InlineData(null)]
        public void Closing_StoresLastRunDate_OrWithoutOneTheIntroductionDate(string date)
        {
            var dev = env.機器設定[1];
            env.StartUnit(dev);
            var given = date == null ? (DateTime?)null : DateTime.Parse(date);
            var view = new DeviceStatusView(dev, env.devCmn, given);
            view.Show();

            view.Close();

            // Reload reads the stored settings again, so the assertion checks what closing the
            // view saved, not a value held in memory.
            Properties.Settings.Default.Reload();
            Assert.Equal(given ?? env.devCmn.IntroductionDate, Properties.Settings.Default.PreviousDate1);
        }
    }
}
