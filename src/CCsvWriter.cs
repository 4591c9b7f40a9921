/*
 * Keeps one shared append-mode CSV writer behind a single lock, so open, close and write may be
 * called from different threads. open replaces any earlier file and sets shouldLog; close clears
 * the flag and releases the file. write silently does nothing while no file is open.
 */
using System;
using System.IO;

namespace KOWatch
{
    /// <summary>
    /// Appends one line per recorded telegram to a CSV file, fields separated by ';'.
    /// </summary>
    public static class CCsvWriter
    {
        public static bool shouldLog = false;
        private static StreamWriter writer = null;
        private static object writerLock = new object();

        public static void open(string _fileName)
        {
            lock (writerLock)
            {
                // close takes writerLock again, which is allowed because Monitor locks are
                // reentrant on the same thread.
                close();
                writer = new StreamWriter(_fileName, true);
                writer.AutoFlush = true;
                shouldLog = true;
            }
        }

        public static void close()
        {
            lock (writerLock)
            {
                shouldLog = false;
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        public static void write(DateTime _t, String _ga, String _value, String _name, String _type, String _extra)
        {
            lock (writerLock)
            {
                if (writer != null)
                {
                    writer.WriteLine(String.Join(";", _t.ToString("yyyy-MM-dd HH:mm:ss"), _ga, _value, _name, _type, _extra));
                }
            }
        }
    }
}
