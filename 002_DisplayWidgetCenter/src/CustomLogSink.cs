/*
 * A Serilog sink that turns each event into one encrypted, Base64-encoded line appended to the
 * file given at construction.
 */
using Serilog.Core;
using Serilog.Events;
using System;
using System.IO;

namespace DisplayWidgetCenter
{
    public class CustomLogSink : ILogEventSink
    {
        private readonly string _logPath;

        public CustomLogSink(string logPath)
        {
            _logPath = logPath;
        }

        public void Emit(LogEvent logEvent)
        {
            try
            {
                // LogMode is read per event, so each line carries the tag of whichever setup ran
                // last; Base64 contains no line breaks, so each record stays on one line.
                var encryptText = AESEncryptor.EncryptStringToBytes_Aes(string.Format("[{0}][{1}] - {2}", DateTime.Now, LogEncryptHelper.LogMode, logEvent.RenderMessage(null)));
                File.AppendAllText(_logPath, Convert.ToBase64String(encryptText) + Environment.NewLine);
            }
            catch
            {

            }
        }
    }
}
