/*
 * Configures the global Serilog logger to write to the console and to the encrypted file sink, and
 * sets the level tag that the sink puts on each line. Before the start banner, it archives the
 * existing log once it grows past 5 MB, keeping only the newest archive in oldLog.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.IO;

namespace DisplayWidgetCenter
{
    public class LogEncryptHelper
    {
        /// <summary>
        /// Read by CustomLogSink on every emit, so it must be set before the logger is built.
        /// </summary>
        public static string LogMode = "INF";

        public static void SetupInformationLog(string logPath) {
            LogMode = "INF";
            // The sink appends with a fresh file open per event, which leaves the file free for
            // LogCreateAndRolling to move it right after.
            Log.Logger = new LoggerConfiguration().MinimumLevel.Information().WriteTo.Console().WriteTo.Sink(new CustomLogSink((@Path.Combine(logPath, "EncryptedLogs.log")))).CreateLogger();
            // Runs after the new logger exists. Its Debug message is dropped in this Information
            // mode but written in debug mode, into the freshly started file.
            LogCreateAndRolling(logPath);
            Log.Information("[DisplayWidgetCenter::BtnConfirm_Click] -------------- App Start: " + DateTime.Now.ToString() + "---------------");
        }

        public static void SetupDebugLog(string logPath)
        {
            LogMode = "DBG";
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.Console().WriteTo.Sink(new CustomLogSink((@Path.Combine(logPath, "EncryptedLogs.log")))).CreateLogger();
            LogCreateAndRolling(logPath);
            Log.Information("[DisplayWidgetCenter::BtnConfirm_Click] -------------- App Debug Start: " + DateTime.Now.ToString() + "---------------");
        }

        private static void LogCreateAndRolling(string logPath)
        {
            try
            {
                string logFilePath = Path.Combine(logPath, "EncryptedLogs.log");
                string oldLogFolder = Path.Combine(logPath, "oldLog");

                if (File.Exists(logFilePath))
                {
                    // For example, 6,291,456 bytes / 1,048,576 = 6.0 MB, which exceeds 5 and
                    // rolls; a file of exactly 5 MB stays.
                    double fileSizeInMB = new FileInfo(logFilePath).Length / (1024.0 * 1024.0);

                    if (fileSizeInMB > 5)
                    {
                        // 確保舊的 Log 目錄存在，如果存在則刪除所有檔案
                        if (!Directory.Exists(oldLogFolder))
                        {
                            Directory.CreateDirectory(oldLogFolder);
                        }
                        else
                        {
                            // Clearing the folder first means at most one archived log exists
                            // after a roll.
                            DirectoryInfo di = new DirectoryInfo(oldLogFolder);
                            foreach (FileInfo file in di.GetFiles())
                            {
                                file.Delete();
                            }
                        }

                        // 產生舊 Log 檔的名稱和路徑
                        string oldLogName = "EncryptedLogs_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
                        // The second-resolution timestamp keeps the new name distinct from the
                        // file just deleted.
                        string oldLogPath = Path.Combine(oldLogFolder, oldLogName);

                        // 移動當前 Log 檔到 oldLog 目錄
                        File.Move(logFilePath, oldLogPath);
                        Serilog.Log.Debug("[DisplayWidgetCenter::DeleteOldLogs] Log File over 5MB, delete old one and rename, move: " + oldLogPath);
                    }
                }
                else
                {
                    // 如果 Log 檔不存在，建立 Log 目錄
                    Directory.CreateDirectory(logPath);
                }
            }
            catch
            {

            }
        }
    }
}
