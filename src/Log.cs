/*
 * Writes timestamped lines to per-day text files and deletes day files older than a given number
 * of days. LogSet builds each file name from a caller-given prefix plus the current day as eight
 * digits, and DeleteLogFile reads that same eight-digit day back out of the names to decide what
 * to delete.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PoE_Con
{
    public class Log
    {
        /// <summary>
        /// Nothing is written when flg is false; the result is 0 either way, and each call opens,
        /// appends to and closes the file.
        /// </summary>
        public static int LogSet(string str, string msg, string logfolder, bool flg)
        {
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
                // With deletelog 7 the cutoff is the day seven days ago, and the strict comparison
                // below keeps a file dated exactly that day.
                var deleteday = DateTime.Now.AddDays(deletelog * -1).ToString("yyyyMMdd");

                var directory = new DirectoryInfo(Environment.CurrentDirectory);
                // The search covers all subfolders, and each file is deleted where it was found.
                var info1 = directory.GetFiles("log_*.txt", SearchOption.AllDirectories);
                var info2 = directory.GetFiles("errlog_*.txt", SearchOption.AllDirectories);

                // Names without eight digits right after the prefix are kept.
                foreach (var info in info1)
                    if (info.Name.Length >= 12 && int.TryParse(info.Name.Substring(4, 8), out int day)
                        && day < int.Parse(deleteday))
                    {
                        File.Delete(info.FullName);
                    }

                // The errlog_ prefix is seven characters, so the day starts at index 7 and names
                // need at least 15 characters.
                foreach (var info in info2)
                    if (info.Name.Length >= 15 && int.TryParse(info.Name.Substring(7, 8), out int day)
                        && day < int.Parse(deleteday))
                    {
                        File.Delete(info.FullName);
                    }
            }
            catch (FileNotFoundException ex)
            {
                // Any failure stops deletion for the remaining files and writes one line to the
                // error log in the Log folder instead.
                LogSet("[DeleteLogFile]：", ex.Message, Environment.CurrentDirectory + "\\Log\\errlog_", true);
            }
            catch (IOException iex)
            {
                LogSet("[DeleteLogFile]：", iex.Message, Environment.CurrentDirectory + "\\Log\\errlog_", true);
            }
            catch (UnauthorizedAccessException UnauthorizedAccess)
            {
                LogSet("[DeleteLogFile]：", UnauthorizedAccess.Message, Environment.CurrentDirectory + "\\Log\\errlog_",
                    true);
            }
            catch (Exception e)
            {
                LogSet("[DeleteLogFile]：", e.Message, Environment.CurrentDirectory + "\\Log\\errlog_", true);
            }
        }
    }
}
