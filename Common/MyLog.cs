/*
 * The program's log: one file a day under log/ beside the program, each line stamped with its time
 * and level.
 */
using System;
using System.IO;

namespace Common
{
    public static class MyLog
    {
        private static readonly object SyncObj = new object();

        public static void LogE(string msg)
        {
            Write("ERROR", msg);
        }

        public static void LogI(string msg)
        {
            Write("INFO", msg);
        }

        private static void Write(string level, string msg)
        {
            try
            {
                var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                lock (SyncObj)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        $"{DateTime.Now:HH:mm:ss.fff} [{level}] {msg}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
