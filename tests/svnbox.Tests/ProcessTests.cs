/*
 * Starts copies of the program as separate processes and finds their windows with xdotool. A
 * second start in the same folder must end within 30 seconds, while the first copy keeps running
 * and shows a window whose title contains "already running". Clicking the Exit window of a running
 * copy must end its process.
 */
using System.IO;
using Xunit;

namespace svnbox.Tests
{
    /// <summary>What only the whole program shows: a second start and Exit.</summary>
    [Collection("App")]
    public class ProcessTests
    {
        readonly AppHost host;

        public ProcessTests(AppHost host)
        {
            this.host = host;
        }

        [Fact]
        public void SecondStartEndsAndTheRunningCopySaysSo()
        {
            // A new folder from the server, so this copy shares no profile or logs with the
            // program the tests host.
            using (ProgramCopy first = new ProgramCopy(host.Server.NewFolder()))
            {
                first.Start();
                Assert.True(AppHost.WaitFor(() => first.Windows("^Settings$") != ""));
                // Same folder as the first copy; the ProgramCopy constructor finds svnbox.exe
                // already there and copies nothing.
                using (ProgramCopy second = new ProgramCopy(first.Folder))
                {
                    Assert.True(second.Start().WaitForExit(30000));
                }
                Assert.True(AppHost.WaitFor(() => first.Windows("already running") != ""));
                Assert.False(first.Process.HasExited);
            }
        }

        [Fact]
        public void ExitButtonEndsTheProgram()
        {
            using (ProgramCopy program = new ProgramCopy(host.Server.NewFolder()))
            {
                program.Start();
                string exit = "";
                Assert.True(AppHost.WaitFor(() => (exit = program.Windows("^Exit$")) != ""));
                // The tests' own windows stand at the same place; the click is for this one, once it has settled.
                AppHost.Ui(() => { App.ProfileForm.Hide(); App.ActivityForm.Hide(); });
                // Gives the hidden test windows two seconds to go away before the pointer moves to
                // the Exit window.
                System.Threading.Thread.Sleep(2000);
                // Moves the pointer 10 pixels right and 10 down inside the found window, then
                // presses the left button once.
                ProgramCopy.XDoTool("mousemove --window " + exit + " 10 10 click 1");
                Assert.True(program.Process.WaitForExit(30000));
            }
        }
    }
}
