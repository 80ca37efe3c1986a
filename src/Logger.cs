/*
 * Writes timestamped entries to logfile.txt in the working directory through one shared
 * StreamWriter. Open must run before log writes anything, and Close writes out buffered text.
 */
using System;
using System.IO;

namespace CrimpConnect
{
    public static class Logger
    {
        private static StreamWriter logfile;
        public static void Open()
        {
            // An existing file is appended to, so entries from earlier runs are kept.
            if (!File.Exists("logfile.txt"))
            {
                logfile = new StreamWriter("logfile.txt");
            }
            else
            {
                logfile = File.AppendText("logfile.txt");
            }
        }
        public static void Close()
        {
            if (logfile != null)
            {
                logfile.Close();
                logfile = null;
            }
        }
        public static void log(string tolog)
        {
            // Calls made before Open, after Close, or after the file is deleted are ignored; each
            // entry takes two lines, the time and then the message.
            if (logfile != null && File.Exists("logfile.txt"))
            {
                logfile.WriteLine(DateTime.Now);
                logfile.WriteLine(tolog);
            }
        }
    }
}
