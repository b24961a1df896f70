/*
 * Collects timestamped error messages in a static in-memory list, which can be rendered as text or
 * appended to a file and then emptied.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LaserTrainingSystem
{
    public static class LtsErrorLog
    {
        public static void LogError(string msg)
        {
            // Only the time of day is stored, so entries from different days look alike.
            string sDT = DateTime.Now.ToString("HH:mm:ss") + ": " + msg;
            ErrorLog.Add(sDT);
        }

        //SAVE LOG TO ERRORLOG FILE AND CLEAN UP LIST/ARRAY
        public static void SaveErrLog(string errorLogFile)
        {
            if (ErrorLog.Count == 0)
                return;

            // Append creates the file if it is missing. The list is cleared only after writing
            // finishes, so a failed write keeps the entries.
            using (FileStream fs = new FileStream(errorLogFile, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (string s1 in ErrorLog)
                        sw.WriteLine(s1);
                }
            }
            ErrorLog.Clear();
        }
        public static string LogToString()
        {
            string log = string.Empty;
            foreach (string s1 in ErrorLog)
            {
                log += s1.ToString()+"\r\n";
            }
            return log;
        }
        static List<string> ErrorLog = new List<string>();
    }
}
