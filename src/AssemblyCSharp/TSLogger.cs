/*
 * Appends timestamped log lines to a text file in the application's persistent data folder. DEBUG,
 * INFO and ERROR each take the lock on the shared entry list, add one formatted line to it and
 * then call FlushLog. FlushLog opens the writer on first use, writes every buffered line, flushes
 * and empties the list. The writer stays open across calls, so every line goes to the file named
 * by the date of the first flush until CloseLog closes it. Failures inside the three logging calls
 * are caught, so they never throw to their callers.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Static logger. Each call appends one line and flushes right away.
    /// </summary>
    public static class TSLogger
    {
        private static StreamWriter mLogFile = null;
        private static List<String> mLogEntryList = new List<String>(); 

        private static void InitTSLogger()
        {
            // AppendText creates the file if it does not exist and otherwise adds to its end, so
            // earlier lines from the same day are kept.
            mLogFile = GetTSLogFileInfo().AppendText();
        }

        private static FileInfo GetTSLogFileInfo()
        {
            string logFilePath  = Application.persistentDataPath;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(logFilePath);
                if (!dirInfo.Exists)
                {
                     dirInfo.Create();
                }
            }
            catch (Exception e)
            {
                TSLogger.ERROR("TSLogger", e.Message);
            }
            
            // The date in the name gives one log file per calendar day.
            String fileName = String.Format("FarmDriver_{0:yyyyMMdd}.log", DateTime.Now);
            
            return new FileInfo(Path.Combine(logFilePath, fileName));
        }

        public static void DEBUG(String tag, String message)
        {
            // Monitor locks are re-entrant, so FlushLog can take the same lock inside this one.
            lock (mLogEntryList)
            {
                WriteLogEntry("DEBUG", tag, message);
            }
        }
        
        public static void INFO(String tag, String message)
        {
            lock (mLogEntryList)
            {
                WriteLogEntry("INFO", tag, message);
            }
        }
        
        public static void ERROR(String tag, String message)
        {
            lock (mLogEntryList)
            {
                WriteLogEntry("ERROR", tag, message);
            }
        }
        
        private static void WriteLogEntry(String type, String tag, String message)
        {
            try
            {
                String now = String.Format("{0:yyyy.MM.dd HH:mm:ss}", DateTime.Now);
                // Entry layout: time|level|tag|message.
                String entry = String.Format("{0}|{1}|{2}|{3}", now, type, tag, message);
                mLogEntryList.Add(entry);
                // Flushing after every add means the list normally holds just this one entry when
                // FlushLog runs.
                FlushLog();
            }
            catch
            {
            }
            
        }

        public static void FlushLog()
        {
            lock (mLogEntryList)
            {
                try 
                {
                    // The writer is opened lazily here, so the log file is only created once
                    // something is flushed or CloseLog is called.
                    if (mLogFile == null)
                    {
                        InitTSLogger();
                    }
                    
                    if (mLogEntryList.Count > 0)
                    {
                        foreach(string entry in mLogEntryList)
                        {
                            mLogFile.WriteLine(entry);
                        }
                        mLogFile.Flush();
                    }
                    // The buffer is cleared on success and on failure alike. Entries that fail to
                    // write are dropped, not retried.
                    mLogEntryList.Clear();
                }
                catch
                {
                    // Clearing here as well keeps the list from growing without bound while the
                    // file cannot be opened or written.
                    mLogEntryList.Clear();
                }
            }
            
        }
        
        public static void CloseLog()
        {
            // When nothing was logged before, this flush still opens the file, so CloseLog always
            // leaves a log file behind.
            FlushLog();
            if (mLogFile != null)
            {
                mLogFile.Close();
            }
        }
    }
}
