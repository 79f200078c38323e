/*
 * Checks the logging helpers inside the temporary working folder that each test's UnitFixture
 * creates and its Dispose restores. LogSet must append a prefixed line to today's file only when
 * its flag is on. DeleteLogFile must drop both log kinds past the day limit but keep the file
 * dated exactly on it.
 */
using System;
using System.IO;
using Xunit;

namespace PoE_Con.Tests
{
    public sealed class LogTests : IDisposable
    {
        readonly UnitFixture env = new UnitFixture();

        public void Dispose()
        {
            env.Dispose();
        }

        [Fact]
        public void LogSet_AppendsToTheDayFile_OnlyWhenLogFlgOn()
        {
            Log.LogSet("[on]", "1", env.devCmn.LogFolder, true);
            Log.LogSet("[off]", "2", env.devCmn.LogFolder, false);
            Log.LogSet("[on]", "3", env.devCmn.LogFolder, true);

            var text = env.LogText(env.devCmn.LogFolder);
            // The trailing newline shows that each enabled call ends its own line.
            Assert.Contains("[on]1" + Environment.NewLine, text);
            Assert.Contains("[on]3", text);
            Assert.DoesNotContain("[off]", text);
        }

        [Fact]
        public void DeleteLogFile_RemovesOlderThanDeleteLogDays_KeepsTheCutoffDay()
        {
            // A relative Log path resolves inside the fixture's folder; with a limit of 7, a file
            // 8 days back is past it and 7 days back is on the cutoff.
            Func<string, int, string> file = (prefix, days) =>
                Path.Combine("Log", prefix + DateTime.Now.AddDays(-days).ToString("yyyyMMdd") + ".txt");
            foreach (var prefix in new[] { "log_", "errlog_" })
            {
                File.WriteAllText(file(prefix, 8), "");
                File.WriteAllText(file(prefix, 7), "");
            }

            Log.DeleteLogFile(7);

            foreach (var prefix in new[] { "log_", "errlog_" })
            {
                Assert.False(File.Exists(file(prefix, 8)));
                Assert.True(File.Exists(file(prefix, 7)));
            }
        }
    }
}
