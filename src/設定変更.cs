using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoE_Con
{
    public partial class 設定変更 : Form
    {
        DeviceCommon devcmn;
        List<Device> 機器設定;
        List<DateTime?> PreviousDateList;

        /// <summary>
        /// Edits the common settings, the units and each unit's last run date. PreviousDateList
        /// holds one date for each unit, in the order of 機器設定.
        /// </summary>
        public 設定変更(DeviceCommon devcmn, List<Device> 機器設定, List<DateTime?> PreviousDateList)
        {
            InitializeComponent();

            this.devcmn = devcmn;
            this.機器設定 = 機器設定;
            this.PreviousDateList = PreviousDateList;

            propertyGrid1.SelectedObject = devcmn;
            //機器設定をそのまま編集する（List<Device>のままでは列が読み取り専用になる）
            dataGridView1.DataSource = new BindingList<Device>(機器設定);
        }

        private void 設定変更_Load(object sender, EventArgs e)
        {
            //機器の行が出来てから前回実施日を並べる
            for (int i = 0; i < 機器設定.Count; i++)
            {
                dataGridView1.Rows[i].Cells[前回実施日.Index].Value = PreviousDateList[i];
            }
        }

        /// <summary>
        /// Writes both settings files and the last run dates, then opens a new main window that
        /// reads them.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();

            XMLctrl.Save(XMLctrl.共通設定ファイル, devcmn);
            XMLctrl.Save(XMLctrl.機器設定ファイル, 機器設定);

            for (int i = 0; i < 機器設定.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[前回実施日.Index].Value is DateTime date)
                {
                    Properties.Settings.Default["PreviousDate" + 機器設定[i].Number] = date;
                }
            }
            Properties.Settings.Default.Save();

            Contx.CreateAndShowForm1();

            this.Close();
        }
    }
}
