/*
 * Writes one marked message at each of four levels through the shared logger after setting mask
 * 0x0C, then reads back the current hour's log file to check that only the warn and error lines
 * appear.
 */
using System;
using System.IO;
using BkLogger;
using Xunit;

namespace BkLogger.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogLevelMaskKeepsOnlyWarnAndError()
        {
            Logger logger = Logger.Instance;
            // Built as Logger builds it; the file's name is fixed when the singleton is made.
            string logFile = Environment.CurrentDirectory + @"\Logs\" + DateTime.Now.ToString("yyyyMMdd-HH") + ".log";
            // A fresh GUID ties each match to this run, since the shared hourly file may already
            // hold earlier entries.
            string mark = Guid.NewGuid().ToString();

            logger.SetLogLevel(0x0C);
            logger.Debug("debug " + mark);
            logger.Info("info " + mark);
            logger.Warn("warn " + mark);
            logger.Error("error " + mark);

            string text = File.ReadAllText(logFile);
            Assert.DoesNotContain("[Debug] debug " + mark, text);
            Assert.DoesNotContain("[Info] info " + mark, text);
            Assert.Contains("[Warn] warn " + mark, text);
            Assert.Contains("[Error] error " + mark, text);
        }
    }
}
