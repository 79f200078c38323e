using System;
using System.IO;
using System.Windows.Forms;
using Ping = System.Net.NetworkInformation.Ping;

namespace PoE_Con
{
    public class Log
    {
        public static int LogSet(string str, string msg, string logfolder, bool flg)
        {
            // When flg is false nothing is written, yet 0 is still returned; logfolder is used as
            // a path prefix, so it must end with a separator.
            if (flg)
                File.AppendAllText(
                    logfolder + DateTime.Now.ToString("yyyyMMdd") + ".txt",
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + str + msg + Environment.NewLine);

            return 0;
        }

        public static void DeleteLogFile(int deletelog)
        {
            try
            {
                // A file is kept if its name date equals the cutoff; e.g. deletelog 7 on 20240110
                // gives cutoff 20240103, so only earlier dates go.
                var deleteday = DateTime.Now.AddDays(deletelog * -1).ToString("yyyyMMdd");

                var directory = new DirectoryInfo(Environment.CurrentDirectory);
                // The search covers all subfolders, but deletion below always targets the Log
                // folder under the current directory by name.
                var info1 = directory.GetFiles("log_*.txt", SearchOption.AllDirectories);
                var info2 = directory.GetFiles("errlog_*.txt", SearchOption.AllDirectories);

                // Names must carry eight digits right after the prefix, or Substring or int.Parse
                // throws and ends the whole pass.
                foreach (var info in info1)
                    if (int.Parse(info.Name.Substring(4, 8)) < int.Parse(deleteday))
                    {
                        File.Delete(Environment.CurrentDirectory + "\\Log\\" + info.Name);
                    }

                foreach (var info in info2)
                    if (int.Parse(info.Name.Substring(7, 8)) < int.Parse(deleteday))
                    {
                        File.Delete(Environment.CurrentDirectory + "\\Log\\" + info.Name);
                    }
            }
            catch (FileNotFoundException ex)
            {
                // Any failure stops deletion for the remaining files and writes one line to this
                // fixed path instead.
                LogSet("[DeleteLogFile]：", ex.Message, @"C:\PoE接点制御\log\" + "err.txt", true);
            }
            catch (IOException iex)
            {
                LogSet("[DeleteLogFile]：", iex.Message, @"C:\PoE接点制御\log\" + "err.txt", true);
            }
            catch (UnauthorizedAccessException UnauthorizedAccess)
            {
                LogSet("[DeleteLogFile]：", UnauthorizedAccess.Message ?? "", @"C:\PoE接点制御\log\" + "err.txt",
                    true);
            }
            catch (Exception e)
            {
                LogSet("[DeleteLogFile]：", e.Message, @"C:\PoE接点制御\log\" + "err.txt", true);
            }
        }
    }
}
