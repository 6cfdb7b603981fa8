/*
 * Writes timestamped, level-tagged log lines to an hour-stamped file under a Logs folder in the
 * current directory and echoes each line to the console. One shared instance creates the folder
 * and fixes the file path once, on first use. The four level methods filter by a bitmask and all
 * feed one private append routine.
 */
using System;
using System.IO;

namespace BkLogger
{
    public sealed class Logger
    {
        static readonly Logger _instance = new Logger();
        string LogFile;
        /// <summary>
        /// Bitmask of enabled levels: a level method writes only when every bit of its LOG_LEVEL
        /// flag is set here. 0xF sets the lowest four bits.
        /// </summary>
        int LogLevel = 0xF;

        public static Logger Instance
        {
            get { return _instance; }
        }

        private Logger()
        {
            Create();
        }

        private bool Create()
        {
            string strLogDir = Environment.CurrentDirectory + @"\Logs";

            // Computed once in the constructor, so every entry for the life of the process goes to
            // the file stamped with the hour the instance was built.
            string strFileName = DateTime.Now.ToString("yyyyMMdd-HH") + ".log";
            LogFile = strLogDir + @"\" + strFileName;

            DirectoryInfo dirInfo = new DirectoryInfo(strLogDir);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
                //Directory Hidden 속성으로 지정
                if ((dirInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    dirInfo.Attributes |= FileAttributes.Hidden;
                }
                dirInfo = new DirectoryInfo(strLogDir);
            }

            return true;
        }

        public void SetLogLevel(int level)
        {
            LogLevel = level;
        }

        public void Debug(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.DEBUG) == (int)LOG_LEVEL.DEBUG)
            {
                Log("[Debug] " + log);
            }
        }

        public void Info(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.INFO) == (int)LOG_LEVEL.INFO)
            {
                Log("[Info] " + log);
            }
        }

        public void Warn(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.WARN) == (int)LOG_LEVEL.WARN)
            {
                Log("[Warn] " + log);
            }
        }

        public void Error(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.ERROR) == (int)LOG_LEVEL.ERROR)
            {
                Log("[Error] " + log);
            }
        }

        void Log(string log)
        {
            try
            {
                // Opens the file in append mode on each call and disposes it right after, so no
                // handle stays open between entries. Any failure, including the console echo
                // inside this block, is swallowed and the line is lost.
                using (StreamWriter writer = new StreamWriter(LogFile, true))
                {
                    string strMsg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + log;
                    writer.WriteLine(strMsg);
                    Console.WriteLine(strMsg);
                }
            }
            catch (Exception)
            {
            }
        }
    } // class Logger
}
