/*
 * Starts the message loop on one shared ApplicationContext, then lets either form become that
 * context's main form, so the program keeps running while the user switches forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PoE_Con
{
    internal static class Contx
    {
        public static ApplicationContext AppliMainFormContext;

        [STAThread]
        private static void Main()
        {
            AppliMainFormContext = new ApplicationContext();
            var f1 = new Main();

            AppliMainFormContext.MainForm = f1;
            Application.Run(AppliMainFormContext);
        }

        public static void CreateAndShowForm1()
        {
            var f1 = new Main();

            // Reassigning MainForm makes the loop end when this new form closes instead of the old
            // one; Main must run first or the context is null.
            AppliMainFormContext.MainForm = f1;
            f1.Show();
        }

        public static void CreateAndShowForm2(DeviceCommon devcmn, List<Device> 機器設定, List<DateTime?> PreviousDateList)
        {
            var f2 = new 設定変更(devcmn, 機器設定, PreviousDateList);

            AppliMainFormContext.MainForm = f2;
            f2.Show();
        }
    }
}
