/*
 * Checks the program's logging through the one program started for the "App" test collection. A
 * Debug trace line must reach the activity log file, and it must reach the activity window's text
 * box with a time in front, only ever on the thread that made that box. An unhandled exception of
 * the application object, and exceptions written through AppLog, must each become a LOG element in
 * the day's exception log, with their source and message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Microsoft.VisualBasic.ApplicationServices;
using Xunit;

namespace svnbox.Tests
{
    [Collection("App")]
    public class LogTests
    {
        /// <summary>
        /// The host is taken only so that xUnit starts the shared program before these tests run;
        /// nothing here uses it.
        /// </summary>
        public LogTests(AppHost host)
        {
        }

        [Fact]
        public void TraceLinesReachTheActivityLogAndWindowOnItsThreadWithTheTimeInFront()
        {
            // A window never shown, as after a first start: lines of other threads still reach its
            // text box on the thread that made it.
            bool writtenElsewhere = false;
            AppHost.Ui(() =>
            {
                Thread ui = Thread.CurrentThread;
                // The window is made on the main form's thread and never shown. Its constructor
                // forces the text box's handle, so the line written from this test's thread below
                // has to be handed over to that thread.
                App.ActivityForm = new frmActivity();
                // Records whether any change of the text happens off the thread that made the box;
                // the last assertion needs this to stay false.
                App.ActivityForm.txtLog.TextChanged += (sender, e) => writtenElsewhere |= Thread.CurrentThread != ui;
            });
            string line = "trace " + Guid.NewGuid();
            Debug.WriteLine(line);
            // Read as the tracer writes it, shared: a writer aborted by a stop may still hold it.
            using (StreamReader log = new StreamReader(new FileStream(App.LogLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains(line, log.ReadToEnd());
            // The line reaches the box asynchronously, so this polls for up to 90 seconds. The
            // leading space is what separates the line from the time written in front of it.
            Assert.True(AppHost.WaitFor(() => AppHost.Ui(() => App.ActivityForm.txtLog.Text).Contains(" " + line)));
            Assert.Matches(@"\d\d:\d\d:\d\d " + line, AppHost.Ui(() => App.ActivityForm.txtLog.Text));
            Assert.False(writtenElsewhere);
        }

        static string ExceptionLog
        {
            // The name is the folder of App.LogExceptionLocation plus today's date in yyyy-MM-dd
            // form, followed by ".exception.log".
            get { return Path.Combine(Path.GetDirectoryName(App.LogExceptionLocation), DateTime.Now.ToString("yyyy-MM-dd") + ".exception.log"); }
        }

        [Fact]
        public void UnhandledExceptionOfTheApplicationGoesToTheDatedExceptionLog()
        {
            // The log is cleared first so that Single() and the two-entry comparison see only this
            // test's entries.
            File.Delete(ExceptionLog);
            SIApplication application = new SIApplication();
            // OnUnhandledException is not public, so it is called through reflection, with
            // ExitApplication set to false so the running tests go on.
            typeof(WindowsFormsApplicationBase).GetMethod("OnUnhandledException", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(application, new object[] { new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(false, new InvalidOperationException("lost")) });
            XElement log = XDocument.Load(ExceptionLog).Root.Elements("LOG").Single();
            Assert.Equal("GUI", (string)log.Attribute("SOURCE"));
            Assert.Equal("lost", (string)log.Element("MESSAGE"));
        }

        [Fact]
        public void SecondEntryStaysInsideTheRootAndInnerExceptionIsLogged()
        {
            File.Delete(ExceptionLog);
            // The ampersand and angle brackets must be kept as written, or XDocument.Load below
            // would fail to parse the log or read back a different message.
            AppLog.Write(LogSource.SVN, new Exception("one & <two>"));
            AppLog.Write(LogSource.MONITOR, new Exception("outer", new IOException("inner")));
            XElement[] logs = XDocument.Load(ExceptionLog).Root.Elements("LOG").ToArray();
            // The second entry must hold the inner exception's message, "inner", and not the outer
            // one.
            Assert.Equal(new[] { "one & <two>", "inner" }, logs.Select(l => (string)l.Element("MESSAGE")));
            Assert.Equal("MONITOR", (string)logs[1].Attribute("SOURCE"));
        }
    }
}
