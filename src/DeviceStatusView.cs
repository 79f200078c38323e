/*
 * Shows one PoE controller unit in a small borderless form and drives its washer (out1) and wiper
 * (out2) outputs over HTTP. Timer1 polls status.xml once a second through Pic_command, which sets
 * the connection label, the button colours and the Btn0Flg, Btn1Flg, getCH3 and getCH4 fields that
 * the rest of each tick reads. From that state the tick opens and closes the scheduled washer
 * window (TmWasherInt) and debounces the rain input to start or stop TmWiperRain. It also runs the
 * periodic wiper timer TmWiperInt, which it keeps only on units with no rain sensor. Button clicks
 * and the public ...ExecAll methods send pinonoff.cgi or pinout.cgi requests through
 * GetWebCgiAsync, whose tasks are never awaited, so each request runs on its own. On closing, the
 * day of the last washer window is written to the application settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.Xml;



namespace PoE_Con
{
    public partial class DeviceStatusView : Form
    {
        DeviceStatusView[] devview = new DeviceStatusView[16];

        /// <summary>
        /// Per-unit settings read on every tick: IP address, password, contact names, schedule
        /// values and the automation switches, which are compared as the strings "True" and
        /// "False".
        /// </summary>
        public Device dev;
        /// <summary>
        /// Settings shared by all units: the global Auto, WasherAll and WiperAll switches, pulse
        /// lengths in seconds, the debounce count RainStop, the failure limit and the log folders.
        /// </summary>
        public DeviceCommon devCmn;

        /// <summary>
        /// Counts every view constructed; nothing in this class decreases it.
        /// </summary>
        public static int ViewNum = 0;

        /// <summary>
        /// Double-press guard used by WasherExec; static, so shared by every view and cleared by
        /// any view's Timer1 tick, which means a second washer press is ignored until some view's
        /// next tick.
        /// </summary>
        public static short btn1ChatFlg = 0;
        /// <summary>
        /// The same guard for WiperExec, with the same shared lifetime.
        /// </summary>
        public static short btn2ChatFlg = 0;
        /// <summary>
        /// 1 when the washer window was already started in the current minute, that is when
        /// strWasherTime equals the current "HH:mm"; recomputed on each tick before the start
        /// checks.
        /// </summary>
        int iWasherFlg = 0;

        /// <summary>
        /// Start of the current automatic wiper run and the base for the 最大継続時間 limit; null means
        /// no run is being timed.
        /// </summary>
        DateTime? AutoWiperStartTime;

        /// <summary>
        /// Mirrors out1 from the last readable poll; while true, Timer1 skips the whole scheduled
        /// washer logic. A failed poll leaves the old value.
        /// </summary>
        bool Btn0Flg;
        /// <summary>
        /// Mirrors out2 likewise; while true, Timer1 skips the rain and periodic wiper logic,
        /// counters included, and WasherExec switches out2 off before washing.
        /// </summary>
        bool Btn1Flg;

        ///ウォッシャー自動処理用
        string strWasherTime = "";

        /// <summary>
        /// End of the current washer window; it is recomputed only while TmWasherInt is off, so a
        /// running window keeps its end.
        /// </summary>
        public DateTime endTime;
        /// <summary>
        /// Day, as "yyyy/MM/dd", on which the current washer window began; copied into PreviousDate
        /// when the window ends and then emptied.
        /// </summary>
        public string StartDay = "";

        //降雨センサー用
        static bool MsgFlg = false;   //メッセージボックス(ループ表示防止) true:表示中 false:表示してる訳では無い

        /// <summary>
        /// Rain reading of the current tick, from GetRainFlg.
        /// </summary>
        public bool RainFlg;
        /// <summary>
        /// Rain state as last accepted by the debounce; a difference from RainFlg is what drives
        /// the stop counter.
        /// </summary>
        public bool RainBeforeFlg;
        /// <summary>
        /// Consecutive rainy ticks seen while waiting to start a rain run.
        /// </summary>
        public int iRainStartCnt;
        /// <summary>
        /// Consecutive dry ticks seen while waiting to stop a rain run; compared with the same
        /// devCmn.RainStop.
        /// </summary>
        public int iRainStopCnt;

        /// <summary>
        /// Consecutive failed polls; see Pic_command for how it turns the unit to Disconnect.
        /// </summary>
        public int iStatusErrCnt = 0;

        /// <summary>
        /// True while a rain-triggered TmWiperRain run is active; its max-duration check runs
        /// instead of the start debounce.
        /// </summary>
        public bool RainExeFlg = false;
        /// <summary>
        /// Set by GetRainFlg when temp0 exceeds the CH4 threshold and cleared only at the end of
        /// RainExec; while set together with RainBeforeFlg, GetRainFlg reports rain without reading
        /// temp0.
        /// </summary>
        public bool RainExeFlg_ch4 = false;


        /// <summary>
        /// True once the periodic wiper timer has been started, so Timer1 does not start it again;
        /// only WiperExecAll clears it.
        /// </summary>
        public bool NoRainExeFlg = false;


        /// <summary>
        /// Raw in1 text from the last readable poll; "0" means rain when the sensor selection is 3.
        /// </summary>
        public string getCH3 = "";
        /// <summary>
        /// Raw temp0 text from the last readable poll, compared with the CH4 threshold when the
        /// sensor selection is 4.
        /// </summary>
        public string getCH4 = "";

        /// <summary>
        /// Takes the unit, the shared settings and the saved day of its last washer window, or null
        /// if none; dev.Number must parse as an integer, since int.Parse throws otherwise.
        /// </summary>
        public DeviceStatusView(Device dev1, DeviceCommon devCmn1, DateTime? PreviousDate1)
        {
            // Must run first: the following lines write to the labels and buttons it creates.
            InitializeComponent();

            this.dev = dev1;
            this.devCmn = devCmn1;

            PreviousDate = PreviousDate1;

            ViewNum++;

            int iNum = int.Parse(dev.Number);

            Console.WriteLine("ステータス画面初期化: {0} ", dev.Number);

            // An empty unit name falls back to showing the IP address.
            if (dev.機器名称 == "")
            {
                this.lbn0.Text = dev.接続先IPアドレス;
            }
            else
            {
                this.lbn0.Text = dev.機器名称;
            }

            // Both buttons start grey with their contact names until the first readable poll
            // colours them.
            this.btn0.Text = dev.接点1名称;
            this.btn0.BackColor = Color.LightGray;
            this.btn0.ForeColor = Color.DimGray;

            this.btn1.Text = dev.接点2名称;
            this.btn1.BackColor = Color.LightGray;
            this.btn1.ForeColor = Color.DimGray;
        }


        /// <summary>
        /// Day the last washer window began; null makes the schedule count from
        /// devCmn.IntroductionDate.
        /// </summary>
        DateTime? PreviousDate;
        /// <summary>
        /// Tick counter cycling 0 to 9, used to poll a disconnected unit only on every tenth tick.
        /// </summary>
        int StatReqCnt = 0;
        /// <summary>
        /// Runs once a second: poll, indicators, washer schedule, then rain and wiper automation.
        /// Everything after the poll runs only when this tick got a readable reply, so a failed
        /// poll leaves all automation state as it was for that tick.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Stopped for the whole handler and restarted at its end, so the one-second gap counts
            // from the end of the work, including the blocking poll.
            Timer1.Stop();

            btn1ChatFlg = 0;        //ボタン操作でウォッシャーとワイパーが平行に動くようになったので、フラグの初期化
            btn2ChatFlg = 0;

            bool PicFlg = false;

            // One clock reading serves every day, minute and duration check in this tick.
            DateTime dt = DateTime.Now;


            //Ａｌｉｖｅの代替
            if (this.lbn1.Text == "Connect")
            {
                PicFlg = Pic_command(dev);                  //命令ＸＭＬ→Ｓｔａｔｕｓ取ってくる
            }
            else if (this.lbn1.Text == "Disconnect")
            {
                //200msのTimerで行ってたが、切断になると表示に時間がかかるのでステータスを取りに行く間隔を変えた
                if (StatReqCnt == 0)
                {
                    // While disconnected, a poll is sent only when StatReqCnt is 0, that is once
                    // every ten ticks.
                    PicFlg = Pic_command(dev);
                }
            }
            else //Reconect
            {
                PicFlg = Pic_command(dev);                  //命令ＸＭＬ→Ｓｔａｔｕｓ取ってくる
            }
            StatReqCnt++;
            if (StatReqCnt >= 10)
            {
                StatReqCnt = 0;
            }

            // Runs on every tick, readable or not, so lbn2 follows the sensor setting even while
            // disconnected.
            Setting_lbn2();

            //Ｓｔａｔｕｓ反映
            if (PicFlg)
            {
                //自動処理状態表示 ウォッシャー
                lbAuto.Visible = true;
                pbAuto.Visible = true;

                // A fresh bitmap is drawn on each readable tick: a circle filled lime green when
                // washer automation is "True", light grey otherwise, with a dim grey outline.
                Bitmap newImage = new Bitmap(pbAuto.Width, pbAuto.Height);

                Graphics g = Graphics.FromImage(newImage);

                if (dev.ウォッシャー自動化 == "True")
                {
                    g.FillEllipse(Brushes.LimeGreen, 2, 1, 14, 14);
                }
                else
                {
                    g.FillEllipse(Brushes.LightGray, 2, 1, 14, 14);
                }

                // One pen outlines both circles and is disposed after the second.
                Pen blackPen = new Pen(Color.DimGray, 1);
                g.DrawEllipse(blackPen, 2, 1, 14, 14);

                g.Dispose();

                // The previous bitmap is disposed before it is replaced, so one new bitmap per
                // second does not pile up.
                this.pbAuto.Image?.Dispose();
                this.pbAuto.Image = newImage;

                //自動処理状態表示 ワイパー

                lbAuto2.Visible = true;
                pbAuto2.Visible = true;

                Bitmap newImage2 = new Bitmap(pbAuto2.Width, pbAuto2.Height);

                Graphics g2 = Graphics.FromImage(newImage2);


                if (dev.ワイパー自動化 == "True")
                {
                    g2.FillEllipse(Brushes.LimeGreen, 2, 1, 14, 14);
                }
                else
                {
                    g2.FillEllipse(Brushes.LightGray, 2, 1, 14, 14);
                }

                g2.DrawEllipse(blackPen, 2, 1, 14, 14);

                g2.Dispose();
                blackPen.Dispose();

                this.pbAuto2.Image?.Dispose();
                this.pbAuto2.Image = newImage2;


                //ウォッシャー自動処理用

                if (Btn0Flg)
                {
                    Console.WriteLine("Washer自動処理スキップ");
                }
                else
                {
                    //ウォッシャー自動処理開始

                    if ((devCmn.Auto) && (dev.ウォッシャー自動化 == "True") && (devCmn.WasherAll))
                    {
                        DateTime dtPreviousDate;
                        if (PreviousDate == null)
                        {
                            // A unit that has never finished a window counts from the introduction
                            // date.
                            dtPreviousDate = devCmn.IntroductionDate;
                        }
                        else
                        {
                            dtPreviousDate = (DateTime)PreviousDate;
                        }

                        // Next due day is the last window's day plus クリーニング実施間隔 days; a window
                        // begun on day 1 with an interval of 7 makes day 8 due.
                        DateTime dtNextDate = dtPreviousDate.AddDays(dev.クリーニング実施間隔);

                        // Formatting to strings and parsing back drops the time of day and the
                        // seconds, so the comparisons below work on whole days and whole minutes.
                        string strDate = dt.ToString("yyyy/MM/dd");
                        string strNextDate = dtNextDate.ToString("yyyy/MM/dd");
                        string strTime = dt.ToString("HH:mm");
                        string strNow= strDate + " " + strTime;

                        // Due when the next day is today or already past; since PreviousDate
                        // changes only when a window ends, a missed day stays due on every later
                        // day until a window runs.
                        if (DateTime.Parse(strNextDate) <= DateTime.Parse(strDate))
                        {
                            string StartTime = dev.クリーニング開始時間;            //一斉クリーニング全体の開始時間
                            string FinishTime = dev.クリーニング終了時間;           //一斉クリーニング全体の終了時間

                            // The start time on today's date; moved back one day below when a
                            // window that crosses midnight is still open.
                            string StartTime2 = strDate + " " + dev.クリーニング開始時間;

                            //２重処理防止 クリーニング全体の開始分ではフラグ立って無いので
                            if (strWasherTime != strTime)
                            {
                                iWasherFlg = 0;
                            }
                            else
                            {
                                iWasherFlg = 1;
                            }

                            if (!TmWasherInt.Enabled)
                            {
                                //終了時間が書き換わるのを防ぐ＆終了日時の計算用に日付を付ける
                                DateTime EndDateTime = DateTime.Parse(strDate + " " + dev.クリーニング終了時間);

                                //FinishTimeの方が小さい時→日に跨るとき
                                if (DateTime.Parse(dev.クリーニング終了時間) <= DateTime.Parse(dev.クリーニング開始時間))
                                {
                                    //一斉クリーニングが継続中
                                    if (DateTime.Parse(strTime) < DateTime.Parse(dev.クリーニング終了時間))
                                    {
                                        // Example: start 22:00, end 02:00, now 01:30. The window
                                        // opened yesterday, so it ends today at 02:00, StartTime2
                                        // becomes yesterday 22:00 and StartDay yesterday.
                                        endTime = EndDateTime;

                                        TimeSpan ts = new TimeSpan(24, 0, 0);
                                        DateTime dtStart;
                                        dtStart = DateTime.Parse(StartTime2);
                                        dtStart -= ts;
                                        StartTime2 = dtStart.ToString();

                                        DateTime dtStartDay;
                                        dtStartDay = DateTime.Parse(strDate);
                                        dtStartDay = dtStartDay.AddDays(-1);
                                        StartDay = dtStartDay.ToString("yyyy/MM/dd");
                                    }
                                    else
                                    {
                                        // Same window at 23:00: today's 02:00 has passed, so the
                                        // window ends tomorrow at 02:00.
                                        TimeSpan ts = new TimeSpan(24, 0, 0);
                                        endTime = EndDateTime + ts;     //表示時と日時を合わせるためDateTime.ParseしてからTimeSpanで足す
                                    }
                                }
                                else
                                {
                                    // Same-day window: it ends today at the end time.
                                    endTime = EndDateTime;
                                }

                                // Keeps a StartDay already set for an open window; otherwise the
                                // window belongs to today.
                                if (string.IsNullOrEmpty(StartDay))
                                {
                                    StartDay = strDate;
                                }
                            }

                            // An exact match of "HH:mm" strings, so this branch fires only in the
                            // start minute and only if クリーニング開始時間 is stored in that form; it
                            // washes at once and then every 連続クリーニング間隔.
                            if ((StartTime.Equals(strTime))
                                && (!TmWasherInt.Enabled) && (iWasherFlg == 0))
                            {
                                iWasherFlg = 1;

                                strWasherTime = strTime;

                                Log.LogSet("[Timer1_Tick]一斉クリーニング終了日時設定は(1)：" + endTime + " " + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);

                                // An async void call that returns at its first await, so the tick
                                // carries on while the sequence runs.
                                WasherExecAuto();

                                // 連続クリーニング間隔 is parsed as a TimeSpan and only whole minutes are
                                // kept: "00:30" gives 30 × 60 × 1000 = 1,800,000 ms, and "01:30"
                                // gives 5,400,000 ms.
                                TimeSpan ts = TimeSpan.Parse(dev.連続クリーニング間隔);
                                double dInterval = ts.TotalMinutes;
                                TmWasherInt.Interval = (int)(dInterval) * 60 * 1000;        //60,000msで1分

                                TmWasherInt.Enabled = true;
                                Log.LogSet("[Timer1_Tick(TmWasherInt)ウォッシャー自動処理始動(1)]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                                Console.WriteLine("[Timer1_Tickウォッシャー自動処理始動]：" + lbn0.Text);
                            }

                            //FinishTimeの方が大きい時
                            else if ((DateTime.Parse(StartTime) < DateTime.Parse(strTime))
                                && (DateTime.Parse(strTime) < DateTime.Parse(FinishTime))
                                && (!TmWasherInt.Enabled) && (iWasherFlg == 0))
                            {
                                // Reached when the program is already inside a same-day window,
                                // e.g. start 08:00, end 17:00, now 10:15; the timer is armed, but
                                // nothing is washed until its first tick.
                                iWasherFlg = 1;

                                strWasherTime = strTime;
                                

                                TimeSpan ts = TimeSpan.Parse(dev.連続クリーニング間隔);
                                double dInterval = ts.TotalMinutes;
                                TmWasherInt.Interval = (int)(dInterval) * 60 * 1000;        //60,000msで1分

                                TmWasherInt.Enabled = true;
                                Log.LogSet("[Timer1_Tick(TmWasherInt)ウォッシャー自動処理始動(2)]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                                Console.WriteLine("[Timer1_Tickウォッシャー自動処理始動]：" + lbn0.Text);
                            }
                            //日付見て0時をまたがる時、※※TmWasherInt.Enabledを満たさないかも
                            else if ((DateTime.Parse(FinishTime) < DateTime.Parse(StartTime))
                                && (!TmWasherInt.Enabled) && (iWasherFlg == 0)
                                && (DateTime.Parse(strNow) < endTime)
                                && (DateTime.Parse(StartTime2) < DateTime.Parse(strNow)))
                            {
                                // Reached inside a window that crosses midnight, between
                                // StartTime2 and endTime; here too the first wash waits for the
                                // first timer tick.
                                iWasherFlg = 1;

                                strWasherTime = strTime;


                                TimeSpan ts = TimeSpan.Parse(dev.連続クリーニング間隔);
                                double dInterval = ts.TotalMinutes;
                                TmWasherInt.Interval = (int)(dInterval) * 60 * 1000;        //60,000msで1分

                                TmWasherInt.Enabled = true;
                                Log.LogSet("[Timer1_Tick(TmWasherInt)ウォッシャー自動処理始動(3)]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                                Console.WriteLine("[Timer1_Tickウォッシャー自動処理始動]：" + lbn0.Text);
                            }

                            //一斉クリーニングの終了条件
                            if ( ( endTime <= DateTime.Parse(strNow)) && TmWasherInt.Enabled)
                            {
                                // The window's start day is recorded, not today, so for a window
                                // that crosses midnight the next due day counts from the evening
                                // it began.
                                PreviousDate = DateTime.Parse(StartDay);
                                TmWasherInt.Enabled = false;

                                strWasherTime = "";


                                StartDay = "";
                                Log.LogSet("[Timer1_Tick(TmWasherInt)一斉クリーニング処理終了]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                                Console.WriteLine("[Timer1_Tick一斉クリーニング処理終了]：" + lbn0.Text);
                            }

                        }
                    }
                }

                // lbn2 is shown for any sensor selection other than 0.
                if (dev.降雨センサー選択 != 0)
                {
                    this.lbn2.Visible = true;
                }

                RainFlg = GetRainFlg();

                //ワイパー定期処理を止める
                if ((dev.降雨センサー選択 != 0) && TmWiperInt.Enabled)
                {
                    // The periodic wiper timer is kept only on units without a rain sensor; one
                    // started for such a unit, for example through WiperExecAll, is stopped here.
                    TmWiperInt.Enabled = false;
                    Log.LogSet("[TmWiperInt停止(4)]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                }

                //全体自動処理と個別自動処理のタイマーがConnect中にエラーで切れるのを防ぐために、
                //グリッド設定で判定を入れて、チェックがフォームクローズ時に入っていなくても起動途中に入った時には停止する

                if (!devCmn.WasherAll)
                {
                    // Clearing WasherAll ends a running washer window on the next readable tick
                    // without updating PreviousDate.
                    TmWasherInt.Enabled = false;
                }

                if (!devCmn.Auto)
                {
                    // With global automation off, all three timers stop and the window state is
                    // emptied, so it is worked out afresh when automation returns.
                    TmWiperInt.Enabled = false;
                    TmWiperRain.Enabled = false;
                    TmWasherInt.Enabled = false;

                    RainExeFlg = false;

                    strWasherTime = "";

                    StartDay = "";

                    this.lbn2.BackColor = Color.LightGray;

                }
                //ワイパー自動処理
                else if ((!devCmn.WiperAll) || (dev.ワイパー自動化 == "False"))
                {
                    // Wiper automation off, globally or for this unit: rain and periodic wiper
                    // runs stop, while the washer schedule is left alone.
                    TmWiperInt.Enabled = false;
                    TmWiperRain.Enabled = false;

                    RainExeFlg = false;

                    this.lbn2.BackColor = Color.LightGray;
                }
                else
                {
                    if (RainFlg)
                    {
                        this.lbn2.BackColor = Color.Aqua;
                    }
                    else
                    {
                        this.lbn2.BackColor = Color.LightGray;
                        // A dry tick resets the start debounce, so rain must be seen on
                        // consecutive readable ticks.
                        iRainStartCnt = 0;
                    }

                    if (Btn1Flg)
                    {
                        Console.WriteLine("Wiper自動処理スキップ");
                    }
                    else
                    {
                        

                        //ワイパー自動処理開始
                        //降雨センサー反応あり　or CH4反応中
                        if (RainFlg && this.lbn2.Visible)
                        {
                            // Set true here, then put back to false while the start debounce is
                            // still counting.
                            RainBeforeFlg = RainFlg;

                            //降雨センサー有効処理
                            //降雨開始から何秒後か
                            if(!RainExeFlg)
                            {
                                //デジタル
                                if (iRainStartCnt < devCmn.RainStop)
                                {
                                    // With RainStop 3 the count goes 1, 2, 3 on three rainy ticks
                                    // and the run starts on the fourth. RainBeforeFlg stays false
                                    // meanwhile, so a dry tick during the wait does not start a
                                    // stop sequence.
                                    iRainStartCnt++;

                                    RainBeforeFlg = false;
                                }
                                else
                                {
                                    iRainStartCnt = 0;

                                    this.lbn2.BackColor = Color.Aqua;

                                    if (TmWiperInt.Enabled)
                                    {
                                        TmWiperInt.Enabled = false;
                                        Log.LogSet("[TmWiperInt停止(3)]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);
                                    }

                                    // CH4 not set: TmWiperRain is armed, and the first wipe comes
                                    // one cycle later; a cycle of 10 minutes gives 600,000 ms.
                                    if (!RainExeFlg_ch4)
                                    {                                        
                                        TmWiperRain.Interval = dev.ワイパー起動サイクル * 60 * 1000;        //60,000msで1分

                                        TmWiperRain.Enabled = true;

                                        if (AutoWiperStartTime == null)
                                        {
                                            // An earlier start time is kept, so the maximum
                                            // duration counts from the first start.
                                            AutoWiperStartTime = DateTime.Now;
                                        }

                                        RainExeFlg = true;
                                        Log.LogSet("[TmWiperRain開始]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);

                                    }
                                    //スクリプトによる CH4起動直接実行
                                    else
                                    {
                                        // A set CH4 flag runs one RainExec now instead of a timed
                                        // run; RainExeFlg stays false, so the next rainy tick goes
                                        // through the debounce again.
                                        RainExec();

                                        TmWiperRain.Enabled = false;

                                        RainExeFlg = false;
                                    }
                                }
                            }
                            else
                            {
                                //最大継続時間チェック
                                //何秒以上降雨の有無を見ない
                                {
                                    // 最大継続時間 is in hours: a run started at 10:00 with 3 hours ends
                                    // at the first readable tick from 13:00, with one last wipe
                                    // unless the sensor selection is 4.
                                    TimeSpan ts = new TimeSpan(dev.最大継続時間, 0, 0);

                                    // A null AutoWiperStartTime makes this sum null, and the
                                    // comparison below is then false, so the run is not ended by
                                    // time.
                                    DateTime? tmpDtStart = AutoWiperStartTime + ts;

                                    if (dt >= tmpDtStart)
                                    {
                                        AutoWiperStartTime = null;

                                        TmWiperRain.Enabled = false;

                                        Log.LogSet("[Timer1_Tick（TmWiperRain）最大継続時間経過につきワイパー自動処理終了]：" + lbn0.Text, " ", devCmn.LogFolder, devCmn.LogFlg);

                                        RainExeFlg = false;

                                        if (dev.降雨センサー選択 != 4)
                                        {
                                            WiperSingleExec();
                                        }
                                    }
                                }
                            }
                        }
                        //降雨センサー反応なし　or CH4反応停止
                        else
                        {
                            // Equal flags mean the accepted state already matches the reading, so
                            // no stop is pending.
                            if (RainFlg.Equals(RainBeforeFlg))
                            {
                                iRainStopCnt = 0;
                            }
                            else
                            {
                                //デジタル
                                if ((iRainStopCnt < devCmn.RainStop) && (!RainExeFlg_ch4))
                                {
                                    // Stop debounce: RainBeforeFlg is held true so the mismatch,
                                    // and the count, carry on; with RainStop 3 the run stops on
                                    // the fourth dry tick.
                                    iRainStopCnt++;

                                    RainBeforeFlg = true;

                                }
                                //スクリプトによるCH4起動
                                else if (RainExeFlg_ch4)
                                {
                                    // While the CH4 flag is set the stop is held off; RainExec
                                    // clears the flag when its sequence ends.
                                    RainBeforeFlg = true;
                                }
                                else
                                {
                                    RainBeforeFlg = false;
                                    iRainStopCnt = 0;
                                    AutoWiperStartTime = null;

                                    TmWiperRain.Enabled = false;

                                    RainExeFlg = false;
                                    Log.LogSet("[TmWiperRain停止]：" + lbn0.Text, "", devCmn.LogFolder, devCmn.LogFlg);

                                    this.lbn2.BackColor = Color.LightGray;


                                    if (dev.降雨センサー選択 != 4)
                                    {
                                        // One wipe after the run ends, skipped for units with
                                        // sensor selection 4.
                                        WiperSingleExec();
                                    }
                                }
                            }

                            //定期処理用
                            //5.0.2系 NoRainExeFlg　エラー発生時停止してしまうのを防ぐ 今回Release版に採用
                            if (TmWiperInt.Enabled)
                            {
                                //設定時間たったら定期処理停止
                                TimeSpan ts = new TimeSpan(dev.最大継続時間, 0, 0);

                                // The same hours limit for the periodic run, counted from
                                // AutoWiperStartTime.
                                DateTime? tmpDtStart = AutoWiperStartTime + ts;

                                if (dt >= tmpDtStart)
                                {
                                    AutoWiperStartTime = null;

                                    // Stopping leaves NoRainExeFlg true, so the branch below does
                                    // not restart the timer until WiperExecAll clears the flag.
                                    TmWiperInt.Enabled = false;

                                    Log.LogSet("[Timer1_Tick(TmWiperInt)ワイパー自動処理終了]：" + lbn0.Text, "は最大継続時間に達しました", devCmn.LogFolder, devCmn.LogFlg);

                                    WiperSingleExec();
                                }
                            }
                            else if((dev.ワイパー自動化 == "True") && (dev.降雨センサー選択 == 0) && (!TmWiperInt.Enabled) && (!NoRainExeFlg))
                            {
                                // Sensorless unit with wiper automation on: the periodic run is
                                // timed from now, and the first wipe comes one cycle later.
                                AutoWiperStartTime = DateTime.Now;

                                TmWiperInt.Interval = dev.ワイパー起動サイクル * 1000 * 60;        //60,000msで1分

                                TmWiperInt.Enabled = true;

                                NoRainExeFlg = true;
                                Log.LogSet("[WiperExecAll(3)]：", "TmWiperInt開始" + lbn0.Text, devCmn.LogFolder, devCmn.LogFlg);
                            }
                        }
                    }
                }

            }
            //切断

            if (this.lbn1.Text == "Disconnect")
            {
                // The indicators are hidden whenever the unit is disconnected, including on a tick
                // whose poll has just failed.
                pbAuto.Visible = false;
                pbAuto2.Visible = false;
                this.lbAuto.Visible = false;
                this.lbAuto2.Visible = false;
            }

            Log.LogSet("[Timer1_Tick(iRainStartCnt(降雨検知回数))]：" + iRainStartCnt, "", devCmn.LogFolder, devCmn.LogFlg);

            Timer1.Start();

        }

        /// <summary>
        /// Shows lbn2 for any sensor selection other than 0; with selection 0, RainFlg is forced
        /// false so the rain path stays idle.
        /// </summary>
        private void Setting_lbn2()
        {
            if (dev.降雨センサー選択 == 0)
            {
                RainFlg = false;
                this.lbn2.Visible = false;
            }
            //センサー設定
            else
            {
                this.lbn2.Visible = true;
            }
        }

        /// <summary>
        /// Works out this tick's rain state from the in1 or temp0 text of the last readable poll,
        /// according to the sensor selection.
        /// </summary>
        private bool GetRainFlg()
        {
            bool flg = false;

            Console.WriteLine("[GetRainFlg]" + RainExeFlg_ch4.ToString());
            // A set CH4 flag reports rain while the debounce has accepted rain, without reading
            // temp0, until RainExec clears the flag.
            if (RainExeFlg_ch4 && RainBeforeFlg)
            {
                    return true;
            }

            // Only the exact string "False" returns early; any other value goes on to read the
            // sensor.
            if (dev.ワイパー自動化 == "False")
            {
                return flg;
            }
            else
            {
                {
                    //CH3
                    if (dev.降雨センサー選択 == 3)
                    {
                        // in1 "0" counts as rain; any other text, empty included, counts as dry.
                        if (getCH3 == "0")
                        {
                            flg = true;
                        }
                        else
                        {
                            flg = false;
                        }
                    }
                    //CH4
                    //でも、降雨センサーを降雨無しを検知して止めると、100°まで上昇して自動処理が作動して止まらなくなる
                    else if (dev.降雨センサー選択 == 4)
                    {
                        // temp0 counts only as an integer string; anything else reads as no
                        // rain.
                        if (int.TryParse(getCH4, out int temp0) && temp0 > dev.CH4しきい値)
                        {
                            flg = true;
                            RainExeFlg_ch4 = true;
                        }
                        else
                        {
                            flg = false;
                        }
                    }
                    else
                    {
                        // Selections other than 3 and 4 never report rain here.
                        flg = false;
                    }
                }
                
            }

            // Only this path is logged; the early returns above are not.
            Log.LogSet("[GetRainFlg]：", flg.ToString() + ", Temp0=" + getCH4 + "RainExeFlg_ch4=" + RainExeFlg_ch4.ToString(), devCmn.LogFolder, devCmn.LogFlg);

            return flg;
        }

        /// <summary>
        /// Polls status.xml and applies it to the buttons and to lbn1. It returns true only for a
        /// readable reply in this call. An empty IP address returns false and never changes lbn1.
        /// </summary>
        private bool Pic_command(Device dev)
        {
            bool RetPic = false;

            int iIndex = int.Parse(dev.Number);

            if (dev.接続先IPアドレス.Length != 0)
            {
                //PoEControllerのステータス取得命令を由来とする
                var task = GetWebPageStatus(devCmn, dev);
                // Wait blocks the UI thread for at most the 0.2 s client timeout; it does not
                // deadlock, because GetWebPageStatus uses ConfigureAwait(false) and never needs
                // the UI thread to finish.
                task.Wait();
                var result = task.Result;

                if (result != null)
                {
                    /*
                    out1      - schedule output 0:Off 1:On
                    out2      - rhrmote status  0:off 1:On Remote servo out
                    out3      - 終端表0:off 1:On S100P用
                    in1       - input port  0:L 1:H input port
                    temp0     - 内部温調
                    temp1     - 外部温調
                    timer1    - 内部秒
                    ipaddress - 機器自身のIPアドレス
                    */
                    try
                    {
                        XmlDocument doc1 = new XmlDocument();
                        // With no resolver, the parser does not fetch external DTDs or entities
                        // named in the reply.
                        doc1.XmlResolver = null;

                        doc1.Load(new System.IO.StringReader(result));
                        XmlNode xmlnode = doc1.DocumentElement;

                        // SelectSingleNode returns null for a missing element, so a reply without
                        // in1, temp0, out1 or out2 throws here and is counted below as a failure.
                        getCH3 = xmlnode.SelectSingleNode("in1").InnerText;

                        getCH4 = xmlnode.SelectSingleNode("temp0").InnerText;

                        // Any out1 text other than "0" counts as on.
                        if (xmlnode.SelectSingleNode("out1").InnerText != "0")
                        {
                            this.btn0.Text = dev.接点1名称;                       
                            this.btn0.BackColor = Color.LightGreen;
                            this.btn0.ForeColor = Color.Black;

                            Btn0Flg = true;
                        }
                        else
                        {
                            this.btn0.Text = dev.接点1名称;
                            this.btn0.BackColor = Color.LightGray;
                            this.btn0.ForeColor = Color.DimGray;

                            Btn0Flg = false;
                        }

                        //連続クリーニング動作中（ワイパー）
                        if (xmlnode.SelectSingleNode("out2").InnerText != "0")
                        {
                            this.btn1.BackColor = Color.LightGreen;
                            this.btn1.ForeColor = Color.Black;
                            this.btn1.Text = dev.接点2名称;

                            Btn1Flg = true;
                        }
                        else
                        {
                            this.btn1.BackColor = Color.LightGray;
                            this.btn1.ForeColor = Color.DimGray;
                            this.btn1.Text = dev.接点2名称;

                            Btn1Flg = false;
                        }


                        // A readable reply clears the failure count and marks the unit connected
                        // at once.
                        iStatusErrCnt = 0;

                        this.lbn1.Text = "Connect";
                        this.lbn1.BackColor = Color.LightGreen;
                        RetPic = true;
                    }
                    // 読めない応答・要素の無い応答は応答無しと同じく数える
                    catch (Exception ex) when (ex is XmlException || ex is NullReferenceException)
                    {
                        result = null;
                    }
                }
                //Web Error
                if (result == null)
                {
                    // With StatusXmlErrCnt 3, counts 1 and 2 leave the label alone and the third
                    // sets Disconnect. The count then drops back to 2, so each further failure
                    // reaches 3 again and logs, and one readable reply resets it to 0.
                    iStatusErrCnt++;

                    if (iStatusErrCnt >= devCmn.StatusXmlErrCnt)
                    {
                        this.lbn1.Text = "Disconnect";
                        this.lbn1.BackColor = Color.Red;
                        RetPic = false;

                        Log.LogSet("[Pic_command]：", "[機器NO：" + dev.Number + "]StatusErrCntが規定値に達し、切断されました。" + iStatusErrCnt, devCmn.LogFolder, devCmn.LogFlg);

                        iStatusErrCnt--;
                    }
                }

                Log.LogSet("[Pic_command]：", "[機器NO：" + dev.Number + "]iStatusErrCnt：" + iStatusErrCnt, devCmn.LogFolder, devCmn.LogFlg);

            }//Empty IP


            return RetPic;
        }

        /// <summary>
        /// Fetches status.xml with Basic authentication as user admin and the unit's password,
        /// using a new HttpClient for each call. It returns the body, or null after an HTTP error,
        /// which is logged with every inner exception, or after a timeout.
        /// </summary>
        private static async Task<string> GetWebPageStatus(DeviceCommon devCmn,Device dev)
        {
            Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/status.xml");

            using (HttpClient client = new HttpClient())
            {
                // 0.2 s keeps the blocking wait in Pic_command short; a slower unit counts as a
                // failed poll.
                client.Timeout = TimeSpan.FromSeconds(0.2);

                // Basic credentials are "admin:" plus the password, encoded as ASCII and then as
                // Base64.
                var encoded = Encoding.ASCII.GetBytes(string.Format("{0}:{1}", "admin", dev.接続先パスワード));
                // authorizationヘッダに設定
                client.DefaultRequestHeaders.Authorization =
                            new AuthenticationHeaderValue("Basic",
                                                          Convert.ToBase64String(encoded));
                try
                {
                    // ConfigureAwait(false) lets the rest of the method run off the UI thread,
                    // which Pic_command's blocking Wait relies on.
                    return await client.GetStringAsync(uri).ConfigureAwait(false);
                }
                catch (HttpRequestException e)
                {
                    String message;

                    Console.WriteLine("\n例外発生!");
                    for (Exception ex = e; ex != null; ex = ex.InnerException)
                    {
                        message = ex.ToString();
                        Log.LogSet("[GetWebPageStatus例外1]：[機器NO：" + dev.Number + "]",message , devCmn.ErrLogFolder, devCmn.LogFlg);

                        Console.WriteLine("例外メッセージ: {0} ", ex.Message);
                    }

                }
                catch (TaskCanceledException e)
                {
                    // HttpClient reports its timeout as a TaskCanceledException; it is written
                    // only to the console, not logged.
                    Console.WriteLine("\nタイムアウト!");
                    Console.WriteLine("例外メッセージ: {0} ", e.Message);
                }

                // Reached only from the two catch blocks.
                return null;
            }

        }





        /// <summary>
        /// Sends the command without waiting for status; the button colour changes on a later poll.
        /// </summary>
        private void btn0_Click(object sender, EventArgs e)
        {
            WasherExec();
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            WiperExec();
        }

        /// <summary>
        /// Manual washer press, guarded by btn1ChatFlg so that only the first press between Timer1
        /// ticks acts.
        /// </summary>
        private async void WasherExec()
        {
            string strUrl = "";
            if (btn1ChatFlg == 1)       //ダブル操作防止
            {
                return;
            }
            btn1ChatFlg = 1;


            // With the wiper on, out2 is switched off first and the washer starts 500 ms later;
            // the off request is not awaited, so the delay counts from sending it.
            if (Btn1Flg)
            {
                strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=off";
                Uri uri1 = new Uri(strUrl);

                GetWebCgiAsync(uri1, devCmn, dev);

                Log.LogSet("[WasherExec]：", "ウォッシャー実行[機器NO：" + dev.Number + "]" + uri1, devCmn.LogFolder, devCmn.LogFlg);

                await Task.Delay(500);
            }

            // OffMode sends a timed pulse, with WasherAutoOff seconds given as milliseconds (5
            // gives time=5000); otherwise pinout.cgi with out=1 and no time is sent.
            if (devCmn.OffMode)
            {
                strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out1=on&time=" + devCmn.WasherAutoOff * 1000;
            }
            else
            {
                strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinout.cgi?out=1";
            }

            Uri uri = new Uri(strUrl);

            // Not awaited: the handler returns at once, and failures are handled inside
            // GetWebCgiAsync.
            GetWebCgiAsync(uri, devCmn,dev);

            Log.LogSet("[WasherExec]：", "ウォッシャー実行[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);
        }

        /// <summary>
        /// Scheduled sequence: 定期クリーニングウォッシャー回数 washer pulses followed by 定期クリーニングワイパー回数 wiper
        /// pulses. With 2 washes, 1 wipe and WasherAutoOff 5 it runs: wash, 5.5 s, wash, 0.5 s,
        /// wipe. The waits count from sending, since the requests are not awaited, and a count of
        /// zero or less skips its loop.
        /// </summary>
        private async void WasherExecAuto()
        {
            int ii = 0;
            while (ii < dev.定期クリーニングウォッシャー回数)
            {
                Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out1=on&time=" + devCmn.WasherAutoOff * 1000);
                //"?out1=on&time=" の前の"?"の文字がかかっているのでPinControlを使えない

                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[WasherExecAuto]：", "定期クリーニングによるウォッシャー起動" + (ii + 1) + "/" + dev.定期クリーニングウォッシャー回数 + "回目[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);

                //定期クリーニングで複数回行う場合
                if (ii + 1 < dev.定期クリーニングウォッシャー回数)
                {
                    await Task.Delay(devCmn.WasherAutoOff * 1000 + 500); //0.5秒余分に待つ;
                }
                else
                {
                    //最終ワイパー起動の場合
                    //ブレーカーでコントローラー停電したらワイパーで失敗するので対応
                    await Task.Delay(500); //0.5秒待つ;
                }

                ii++;
            }

            ii = 0;
            while (ii < dev.定期クリーニングワイパー回数)
            {
                Console.WriteLine("[" + dev.Number + "]定期クリーニングによるワイパー回数：" + (ii + 1) + "回目");
                Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[WasherExecAuto]：", "定期クリーニングよるワイパー起動：" + (ii + 1) + "/" + dev.定期クリーニングワイパー回数 + "回目[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);

                // No wait follows the last wipe; between wipes the wait is WiperAutoOff plus 2
                // seconds.
                if (ii + 1 < dev.定期クリーニングワイパー回数)
                {
                    await Task.Delay((devCmn.WiperAutoOff + 2) * 1000); //2秒余分に待つ;
                }

                ii++;
            }
        }

        /// <summary>
        /// Each tick of the window timer starts a full sequence; the timer keeps running, and
        /// WasherExecAuto returns at its first await.
        /// </summary>
        private void TmWasherInt_Tick(object sender, EventArgs e)
        {
            WasherExecAuto();

            Console.WriteLine("クリーニング実施 ");
        }

        /// <summary>
        /// Manual wiper press: the same guard and OffMode choice as WasherExec, on out2, and
        /// without touching out1.
        /// </summary>
        private void WiperExec()
        {
            string strUrl = "";
            if (btn2ChatFlg == 1)       //ダブル操作防止
            {
                return;
            }
            btn2ChatFlg = 1;

            if (devCmn.OffMode)
            {
                strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + devCmn.WiperAutoOff * 1000;
            }
            else
            {
                strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinout.cgi?out=2";
            }

            Uri uri = new Uri(strUrl);
            GetWebCgiAsync(uri, devCmn, dev);

            Log.LogSet("[WiperExec]：", "ワイパー実行[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);
        }

        /// <summary>
        /// Sends クリーニング時のワイパー回数 wiper pulses, waiting WiperAutoOff plus 3 s after each one, the
        /// last included; zero or less sends nothing.
        /// </summary>
        private async void WiperExecAuto()
        {
            int ii = 0;
            while (ii < dev.クリーニング時のワイパー回数)
            {
                Console.WriteLine("[" + dev.Number + "]ワイパー起動：" + ii);
                Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + devCmn.WiperAutoOff * 1000);
                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[WiperExecAuto]：", "ワイパー実行（自動処理用）" + (ii + 1) + "回目/" + dev.クリーニング時のワイパー回数 + "[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);

                await Task.Delay(devCmn.WiperAutoOff * 1000 + 3000); //3秒余分に待つ;

                ii++;
            }
        }

        /// <summary>
        /// Sends one control request with Basic authentication and a 3 s timeout, returning the
        /// body, or null after an HTTP error or a timeout; every caller discards the task.
        /// </summary>
        private static async Task<string> GetWebCgiAsync(Uri uri,DeviceCommon devCmn,Device dev)
        {
            using (HttpClient clientCgi = new HttpClient())
            {
                //Add Timeout 2020/12/24
                clientCgi.Timeout = TimeSpan.FromSeconds(3);    //cgiで3秒

                var encoded = Encoding.ASCII.GetBytes(string.Format("{0}:{1}", "admin", dev.接続先パスワード));
                // authorizationヘッダに設定
                clientCgi.DefaultRequestHeaders.Authorization =
                            new AuthenticationHeaderValue("Basic",
                                                          Convert.ToBase64String(encoded));

                try
                {
                    return await clientCgi.GetStringAsync(uri).ConfigureAwait(false);
                }
                catch (HttpRequestException e)
                {
                    ///200628 ポートミスったときに落ちるので

                    string message;

                    Console.WriteLine("\n例外発生!");
                    for (Exception ex = e; ex != null; ex = ex.InnerException)
                    {
                        message = ex.ToString();
                        Log.LogSet("[GetWebCgiAsync例外1]：[機器NO：" + dev.Number + "]", message, devCmn.ErrLogFolder, devCmn.LogFlg);

                        Console.WriteLine("例外メッセージ: {0} ", ex.Message);
                    }

                    // ダイアログがOPENされていなかったら
                    if (!MsgFlg)
                    {
                        // ダイアログをOPENしているフラグにセット
                        MsgFlg = true;

                        // MsgFlg is static, so while one box is open further HTTP errors from any
                        // view are only logged. The box has only an OK button, so closing it
                        // clears the flag.
                        if (MessageBox.Show("The device IP address or password is incorrect.\nPlease try again.",
                                "PoE Control:Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            // ダイアログがCLOSEされたらフラグをクリア
                            MsgFlg = false;
                        }
                    }
                }
                catch (TaskCanceledException e)
                {
                    // Timeouts are logged to the error folder but raise no box.
                    String message = e.ToString();
                    Log.LogSet("[GetWebCgiAsync例外2]：[機器NO：" + dev.Number + "]", message, devCmn.ErrLogFolder, devCmn.LogFlg);
                    Console.WriteLine("\nタイムアウト!");
                    Console.WriteLine("例外メッセージ: {0} ", e.Message);
                }

                return null;
            }
        }





        /// <summary>
        /// Public washer entry for this unit; it does nothing unless the unit is connected and
        /// washer automation is not "False". iOut 0 pulses the washer and, 500 ms later, the wiper
        /// once; any other value switches out1 off.
        /// </summary>
        public async void WasherExecAll(int iOut)
        {
            if (this.lbn1.Text != "Connect")
            {
                return;
            }

            if (dev.ウォッシャー自動化 == "False")
            {
                return;
            }

            if (iOut == 0)
            {
                Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out1=on&time=" + devCmn.WasherAutoOff * 1000);
                //"?out1=on&time=" の前の"?"の文字がかかっているのでPinControlを使えない

                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[WasherExecAll]：", "ウォッシャー実行（自動処理）"
                                                + "[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);

                await Task.Delay(500); //0.5秒余分に待つ;

                //ウォッシャーと同時にワイパー単発起動
                Console.WriteLine("[" + dev.Number + "]ウォッシャー連動によるワイパー単発起動：");
                Uri uri2 = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
                GetWebCgiAsync(uri2, devCmn, dev);
                Log.LogSet("[WasherExecAll]：", "ウォッシャー連動によるワイパー単発起動[機器NO：" + dev.Number + "]" + uri2, devCmn.LogFolder, devCmn.LogFlg);
            }
            else
            {
                String strUrl = "http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out1=off";

                Uri uri = new Uri(strUrl);

                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[WasherExecAll]：", "ウォッシャー（OFF）[機器NO：" + dev.Number + "]" + uri.ToString(), devCmn.LogFolder, devCmn.LogFlg);
            }
        }

        /// <summary>
        /// Public wiper entry. iOut 0 with AutoFlg starts a periodic run with one sequence now, and
        /// iOut 0 otherwise wipes once. Any other iOut ends a rain run with one last wipe, or else
        /// stops the periodic timer.
        /// </summary>
        public void WiperExecAll(int iOut,bool AutoFlg)
        {
            // Cleared before the early returns, so even a rejected call lets Timer1 start the
            // periodic timer by itself on a sensorless unit.
            NoRainExeFlg = false;

            if (this.lbn1.Text != "Connect")
            {
                return;
            }

            if (dev.ワイパー自動化 == "False")
            {
                return;
            }

            //ワイパー起動
            if (iOut == 0)
            {
                if (AutoFlg && (dev.ワイパー自動化 == "True"))
                {
                    // An earlier start time is kept, so the maximum duration counts from the first
                    // start.
                    if (AutoWiperStartTime == null)
                    {
                        AutoWiperStartTime = DateTime.Now;
                    }

                    WiperExecAuto();

                    TmWiperInt.Interval = dev.ワイパー起動サイクル * 1000 * 60;        //60,000msで1分

                    TmWiperInt.Enabled = true;

                    NoRainExeFlg = true;
                    Log.LogSet("[WiperExecAll(1)]：", "TmWiperInt開始" + lbn0.Text, devCmn.LogFolder, devCmn.LogFlg);
                }
                else
                {
                    WiperSingleExec();
                }
            }
            //ワイパー停止
            else
            {
                //降雨センサー自動処理起動中にワイパー停止をグリッドで押されたら、もう終了する
                if (RainExeFlg)
                {
                    TmWiperRain.Enabled = false;

                    RainExeFlg = false;

                    Console.WriteLine("ワイパー自動処理停止");

                    Log.LogSet("[WiperExecAll]：", "TmWiperRain停止" + "[機器NO：" + dev.Number + "] ", devCmn.LogFolder, devCmn.LogFlg);

                    WiperSingleExec();

                    AutoWiperStartTime = null;
                }
                else
                {
                    // The start time is cleared so that a later start is timed afresh.
                    AutoWiperStartTime = null;
                    TmWiperInt.Enabled = false;
                    Console.WriteLine("ワイパー自動処理停止");
                    Log.LogSet("[WiperExecAll]：", "TmWiperInt停止(1)" + "[機器NO：" + dev.Number + "] ", devCmn.LogFolder, devCmn.LogFlg);
                }
            }

        }

        /// <summary>
        /// Public single wipe for this unit, sent whether or not it is connected.
        /// </summary>
        public void WiperExecAllSingle()
        {
            WiperSingleExec();
        }

        /// <summary>
        /// Like WiperExecAll, but it neither checks washer automation nor touches NoRainExeFlg. A
        /// start sends nothing now, since the first wipe comes one cycle later, and iOut 0 without
        /// AutoFlg does nothing. A stop sends no last wipe and stops the periodic timer only when
        /// wiper automation is "True".
        /// </summary>
        public void NewWiperExecAll(int iOut, bool AutoFlg)
        {
            if (this.lbn1.Text != "Connect")
            {
                return;
            }

            //ワイパー起動
            if (iOut == 0)
            {
                if (AutoFlg && (dev.ワイパー自動化 == "True"))
                {
                    if (AutoWiperStartTime == null)
                    {
                        AutoWiperStartTime = DateTime.Now;
                    }

                    TmWiperInt.Interval = dev.ワイパー起動サイクル * 1000 * 60;        //60,000msで1分
                    TmWiperInt.Enabled = true;
                    Log.LogSet("[WiperExecAll(2)]：", "TmWiperInt開始" + lbn0.Text, devCmn.LogFolder, devCmn.LogFlg);

                }
            }
            //ワイパー停止
            else
            {
                //降雨センサー自動処理起動中にワイパー停止をグリッドで押されたら、もう終了する
                if (RainExeFlg)
                {
                    TmWiperRain.Enabled = false;

                    RainExeFlg = false;

                    Console.WriteLine("ワイパー自動処理停止");

                    Log.LogSet("[WiperExecAll]：", "TmWiperRain停止" + "[機器NO：" + dev.Number + "] ", devCmn.LogFolder, devCmn.LogFlg);

                    AutoWiperStartTime = null;
                }
                else
                {
                    if (dev.ワイパー自動化 == "True")
                    {
                        AutoWiperStartTime = null;
                        TmWiperInt.Enabled = false;
                        Console.WriteLine("ワイパー自動処理停止");
                        Log.LogSet("[WiperExecAll]：", "TmWiperInt停止(2)" + "[機器NO：" + dev.Number + "] ", devCmn.LogFolder, devCmn.LogFlg);
                    }
                }
            }

        }
        /// <summary>
        /// One washer pulse of WasherAutoOff seconds and, 500 ms later, one wiper pulse of
        /// WiperAutoOff seconds.
        /// </summary>
        private async void WasherSingleExec()
        {

            Console.WriteLine("[" + dev.Number + "]ウォッシャー単発起動：");
            Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out1=on&time=" + devCmn.WasherAutoOff * 1000);
            //"?out1=on&time=" の前の"?"の文字がかかっているのでPinControlを使えない

            GetWebCgiAsync(uri, devCmn, dev);
            Log.LogSet("[WasherSingleExec]：", "ウォッシャー単発起動[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);
                                                                                                       
            await Task.Delay(500); //0.5秒余分に待つ;

            //ウォッシャーと同時にワイパー単発起動
            Console.WriteLine("[" + dev.Number + "]ウォッシャー連動によるワイパー単発起動：");
            Uri uri2 = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
            GetWebCgiAsync(uri2, devCmn, dev);
            Log.LogSet("[WasherSingleExec]：", "ウォッシャー連動によるワイパー単発起動[機器NO：" + dev.Number + "]" + uri2, devCmn.LogFolder, devCmn.LogFlg);
        }
        

        /// <summary>
        /// One out2 pulse of WiperAutoOff seconds, sent after a rain or periodic run ends and for
        /// single-wipe requests.
        /// </summary>
        private void WiperSingleExec()
        {
            Console.WriteLine("[" + dev.Number + "]ワイパー単発起動：");
            Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
            GetWebCgiAsync(uri, devCmn, dev);
            Log.LogSet("[WiperSingleExec]：", "ワイパー単発起動[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);
        }

        /// <summary>
        /// Rain-run sequence started by TmWiperRain ticks or directly by Timer1 for a set CH4 flag;
        /// the flag is cleared only at its end.
        /// </summary>
        private async void RainExec()
        {
            Console.WriteLine("[" + dev.Number + "](RainExec)降雨センサーによる自動処理セット開始：");
            Log.LogSet("[RainExec]：", "降雨センサーによる自動処理セット開始", devCmn.LogFolder, devCmn.LogFlg);

            //RainExeSetting == true は閾値を満たしたら何度でも起動できるようにする。ワイパー定期のしきい値開始時刻と終了時刻を分けるため
            if( RainExeFlg_ch4 && (devCmn.RainExeSetting == true)) //ch4は継続連続クリーニング回数数ではなくワイパー1でよい
            {
                // CH4 flag set with RainExeSetting on: a single wipe followed by a wait of
                // WiperAutoOff plus 5 s.
                Console.WriteLine("[" + dev.Number + "]降雨センサーONワイパー起動：");
                Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
                GetWebCgiAsync(uri, devCmn, dev);
                Log.LogSet("[RainExec]：", "降雨センサーによる自動処理（Ch4)" + uri, devCmn.LogFolder, devCmn.LogFlg);

                await Task.Delay(devCmn.WiperAutoOff * 1000 + 5000); //5秒余分に待つ;
            }
            else
            {
                // Otherwise クリーニング時のワイパー回数 wipes, each followed by WiperAutoOff plus 5 s; 3 wipes
                // of 4 s take 27 s before the flag is cleared.
                int ii = 0;
                while (ii < dev.クリーニング時のワイパー回数)
                {
                    Console.WriteLine("[" + dev.Number + "]降雨センサーONワイパー起動：");
                    Uri uri = new Uri("http://" + dev.接続先IPアドレス + "/protect/pinonoff.cgi?out2=on&time=" + (devCmn.WiperAutoOff) * 1000);
                    GetWebCgiAsync(uri, devCmn, dev);
                    Log.LogSet("[RainExec]：", "降雨センサーによる自動処理" + (ii + 1) + "回目/" + dev.クリーニング時のワイパー回数 + "[機器NO：" + dev.Number + "]" + uri, devCmn.LogFolder, devCmn.LogFlg);

                    await Task.Delay(devCmn.WiperAutoOff * 1000 + 5000); //5秒余分に待つ;

                    ii++;
                }
            }

            // Cleared only after all waits, so while RainBeforeFlg is set GetRainFlg reports rain
            // for the whole sequence; the following polls decide from temp0 again.
            if (RainExeFlg_ch4)
            {
                RainExeFlg_ch4 = false;

                Log.LogSet("[RainExec]：", "降雨センサーによる自動処理終了（RainExeFlg_ch4 = false)", devCmn.LogFolder, devCmn.LogFlg);
            }

            Console.WriteLine("[" + dev.Number + "](RainExec)降雨センサーによる自動処理セット終了：");
            Log.LogSet("[RainExec]：", "降雨センサーによる自動処理セット終了", devCmn.LogFolder, devCmn.LogFlg);           
        }

        /// <summary>
        /// Stop and Start restart the countdown; WiperExecAuto returns at its first await, so the
        /// next tick comes one cycle after this one, not after the sequence ends.
        /// </summary>
        private void TmWiperInt_Tick(object sender, EventArgs e)
        {
            TmWiperInt.Stop();

            WiperExecAuto();

            TmWiperInt.Start();
        }

        /// <summary>
        /// Same pattern for the rain timer: RainExec returns at its first await, so ticks stay one
        /// cycle apart.
        /// </summary>
        private void TmWiperRain_Tick(object sender, EventArgs e)
        {
            TmWiperRain.Stop();

            RainExec();

            TmWiperRain.Start();
        }

        /// <summary>
        /// Saves the last run date for this unit, or without one the introduction date that the
        /// schedule counts from. Only numbers "0" to "15" have a setting; any other number saves
        /// nothing.
        /// </summary>
        private void DeviceStatusView_FormClosing(object sender, FormClosingEventArgs e)
        {
            DateTime default1 = PreviousDate ?? devCmn.IntroductionDate;
            switch (dev.Number)
            {
                case "0":
                    Properties.Settings.Default.PreviousDate0 = default1;
                    break;
                case "1":
                    Properties.Settings.Default.PreviousDate1 = default1;
                    break;
                case "2":
                    Properties.Settings.Default.PreviousDate2 = default1;
                    break;
                case "3":
                    Properties.Settings.Default.PreviousDate3 = default1;
                    break;
                case "4":
                    Properties.Settings.Default.PreviousDate4 = default1;
                    break;
                case "5":
                    Properties.Settings.Default.PreviousDate5 = default1;
                    break;
                case "6":
                    Properties.Settings.Default.PreviousDate6 = default1;
                    break;
                case "7":
                    Properties.Settings.Default.PreviousDate7 = default1;
                    break;
                case "8":
                    Properties.Settings.Default.PreviousDate8 = default1;
                    break;
                case "9":
                    Properties.Settings.Default.PreviousDate9 = default1;
                    break;
                case "10":
                    Properties.Settings.Default.PreviousDate10 = default1;
                    break;
                case "11":
                    Properties.Settings.Default.PreviousDate11 = default1;
                    break;
                case "12":
                    Properties.Settings.Default.PreviousDate12 = default1;
                    break;
                case "13":
                    Properties.Settings.Default.PreviousDate13 = default1;
                    break;
                case "14":
                    Properties.Settings.Default.PreviousDate14 = default1;
                    break;
                case "15":
                    Properties.Settings.Default.PreviousDate15 = default1;
                    break;
            }
            // Save runs whatever the number, so it also writes any other setting changed in
            // memory.
            Properties.Settings.Default.Save();
        }

        private void DeviceStatusView_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
    }
}
