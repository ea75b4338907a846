/*
 * Appends exception reports to a daily XML error log. The log sits in the parent folder of
 * App.LogExceptionLocation and is named with the date followed by that path's file name. Each
 * write opens the file, puts one LOG element before the closing root tag and closes the file
 * again, so the file stays a well-formed document between writes.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
 

namespace svnbox
{
    class AppLog
    {
        internal static bool EnableLogging = true;

        static FileStream LogStream;
        static StreamWriter Log;
        static string LogFilePath;
        /// <summary>
        /// Escapes &amp; first, so the entities added by the later replacements are not escaped a
        /// second time; null becomes the text null.
        /// </summary>
        private static string EncodeXmlString(object src)
        {
            if (src == null) return "null";
            return src.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }
        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent callers cannot interleave
        /// on the shared static stream fields. Only one level of InnerException is unwrapped, and
        /// any failure while logging is swallowed by the empty catch.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        internal static void Write(LogSource Source, Exception Ex)
        {
            if (Ex == null || EnableLogging == false) return;
            if (Ex.InnerException != null) Ex = Ex.InnerException;
            try
            {
                if (Directory.Exists(App.LogExceptionLocation) == false) Directory.CreateDirectory(App.LogExceptionLocation);
                LogFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(App.LogExceptionLocation),
                              DateTime.Now.ToString("yyyy-MM-dd") + "." +
                              System.IO.Path.GetFileName(App.LogExceptionLocation));
                LogStream = new FileStream(LogFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
                Log = new StreamWriter(LogStream, Encoding.UTF8);
                StringBuilder S = new StringBuilder();

                // A file of 21 bytes or more is taken to end with </ERRORLOG> and a CRLF, which is
                // 13 bytes in UTF-8. Seeking there makes the new entry overwrite that tag, and the
                // template then writes it again.
                if (LogStream.Length < 21) { S.AppendLine("<ERRORLOG>"); }
                else LogStream.Position = LogStream.Length - 13;


                S.AppendLine("  <LOG TIME=\"{0}\" SOURCE=\"{1}\">");
                S.AppendLine("    <EXCEPTION>{2}</EXCEPTION>");
                S.AppendLine("    <MESSAGE>{3}</MESSAGE>");
                S.AppendLine("    <SOURCE>{4}</SOURCE>");
                S.AppendLine("    <STACK>{5}</STACK>");
                S.AppendLine("  </LOG>");
                S.AppendLine("</ERRORLOG>");

                Log.Write(String.Format(S.ToString(),
                  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                  Source.ToString(),
                  EncodeXmlString(Ex),
                  EncodeXmlString(Ex.Message),
                  EncodeXmlString(Ex.Source),
                  EncodeXmlString(Ex.StackTrace)));
                S = null;
            }
            catch { }
            finally
            {
                if (Log != null)
                    Log.Close();
                Log = null;
                if (LogStream != null)
                    LogStream.Close();
                LogStream = null;
            }
        }

    }

}
