/*
 * Builds the main window from two XML settings files and shows one embedded status view for each
 * of the first DispNum units. The common settings object is shared with every view, so the three
 * switches change it in place, and it is written back on close. The bulk buttons and the wiper
 * switch only loop over the open views. Changing the settings closes the views, hands the same
 * objects to the settings form, and closes this window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PoE_Con
{
    public partial class Main : Form
    {
        /// <summary>
        /// Common settings, shared by reference with every view and saved again in
        /// Main_FormClosing.
        /// </summary>
        DeviceCommon devCmn;
        /// <summary>
        /// All configured units; the settings form gets the whole list, even units beyond DispNum
        /// that have no view.
        /// </summary>
        List<Device> 機器設定;

        List<DeviceStatusView> devview = new List<DeviceStatusView>();

        /// <summary>
        /// Reads both settings files, deletes old logs and shows one status view for each of the
        /// first DispNum units, with its last run date from the user settings.
        /// </summary>
        public Main()
        {
            InitializeComponent();

            // Both files are read before anything that uses devCmn, including the log cleanup and
            // the switch states below.
            devCmn = XMLctrl.Load<DeviceCommon>(XMLctrl.共通設定ファイル);
            機器設定 = XMLctrl.Load<List<Device>>(XMLctrl.機器設定ファイル);

            Log.DeleteLogFile(devCmn.DeleteLog);

            this.ControlBox = devCmn.ControlBox;

            //ステータス画面が作られる前なので、一斉処理は呼ばれない
            chkAuto.Checked = devCmn.Auto;
            chkWasherAll.Checked = devCmn.WasherAll;
            chkWiperAll.Checked = devCmn.WiperAll;

            // Take shows every unit when DispNum is larger than the list, and none when it is zero
            // or less.
            foreach (var dev in 機器設定.Take(devCmn.DispNum))
            {
                var view = new DeviceStatusView(dev, devCmn, 前回実施日(dev.Number));
                // The view is a form, so it must stop being top-level before the panel can hold it
                // as a child control.
                view.TopLevel = false;
                flowLayoutPanel1.Controls.Add(view);
                view.Show();

                devview.Add(view);
            }
        }

        static DateTime? 前回実施日(string Number)
        {
            // The key is the unit's Number appended to PreviousDate, so Number must match one of
            // PreviousDate0 to PreviousDate15; the cast makes the result never null.
            return (DateTime)Properties.Settings.Default["PreviousDate" + Number];
        }

        /// <summary>
        /// Closes every view, so that each saves its last run date.
        /// </summary>
        private void CloseViews()
        {
            foreach (var view in devview)
            {
                view.Close();
            }
            // Clearing the list makes a second call do nothing, as when the settings button closes
            // the views and the window's closing then calls this again.
            devview.Clear();
        }

        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            devCmn.Auto = chkAuto.Checked;
        }

        private void chkWasherAll_CheckedChanged(object sender, EventArgs e)
        {
            devCmn.WasherAll = chkWasherAll.Checked;
        }

        private void chkWiperAll_CheckedChanged(object sender, EventArgs e)
        {
            // On, each view gets mode 0 with true; off, mode 1 with false.
            devCmn.WiperAll = chkWiperAll.Checked;

            foreach (var view in devview)
            {
                if (chkWiperAll.Checked)
                {
                    view.NewWiperExecAll(0, true);
                }
                else
                {
                    view.NewWiperExecAll(1, false);
                }
            }
        }

        private void btnWasherAll_Click(object sender, EventArgs e)
        {
            foreach (var view in devview)
            {
                view.WasherExecAll(0);
            }
        }

        private void btnWasherOff_Click(object sender, EventArgs e)
        {
            foreach (var view in devview)
            {
                view.WasherExecAll(1);
            }
        }

        private void btnWiperStart_Click(object sender, EventArgs e)
        {
            foreach (var view in devview)
            {
                view.WiperExecAll(0, true);
            }
        }

        private void btnWiperStop_Click(object sender, EventArgs e)
        {
            foreach (var view in devview)
            {
                view.WiperExecAll(1, false);
            }
        }

        private void btnWiperSingle_Click(object sender, EventArgs e)
        {
            foreach (var view in devview)
            {
                view.WiperExecAllSingle();
            }
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            CloseViews();

            // The dates are read after the views have closed, so any dates they saved are what the
            // settings form shows.
            Contx.CreateAndShowForm2(devCmn, 機器設定, 機器設定.Select(dev => 前回実施日(dev.Number)).ToList());

            this.Close();
        }

        /// <summary>
        /// Saves the last run dates through the views and writes the common settings back, so that
        /// the switches stand as they are now on the next start.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseViews();

            XMLctrl.Save(XMLctrl.共通設定ファイル, devCmn);
        }
    }
}
