using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarneNix.Tests.Start;
using Xunit;

namespace GarneNix.Tests.Settings
{
    /// <summary>The main window's Settings button, as Program shows the window.</summary>
    public class SettingsWindowTests
    {
        const BindingFlags Inst = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // Presses the main window's Settings button and gives the settings window it shows.
        static Form OpenSettings(ProgramRun run, out IAsyncResult done)
        {
            nu.KW w = run.Window;
            Button button = (Button)typeof(nu.KW).GetField("btnSettings", Inst).GetValue(w);
            done = w.BeginInvoke(new Action(() => button.PerformClick()));
            Form settings = null;
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (settings == null && !done.IsCompleted && DateTime.UtcNow < end)
            {
                settings = run.OnWindow(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != w && f.Visible && f.Modal));
                done.AsyncWaitHandle.WaitOne(50);
            }
            Assert.NotNull(settings);
            Assert.IsType<hI2.oIT>(settings);
            return settings;
        }

        [Fact]
        public void SettingsButton_OpensTheSettingsWindow_WhoseOKSavesAndCloses()
        {
            using (var run = new ProgramRun())
            {
                nu.KW w = run.Window;
                Form settings = OpenSettings(run, out IAsyncResult done);
                Button ok = (Button)typeof(ZENMEREN.FormSettings).GetField("buttonOK", Inst).GetValue(settings);
                // The window's save step (hI2.oIT's) accepts, so OK saves and closes the window.
                run.OnWindow(() => ok.PerformClick());
                Assert.True(done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)));
                w.EndInvoke(done);
                Assert.True(settings.IsDisposed);
                Assert.Equal(DialogResult.OK, settings.DialogResult);
            }
        }

        [Fact]
        public void ContextMenuButton_StartsTheProgramsOwnFile()
        {
            using (var run = new ProgramRun())
            {
                Form settings = OpenSettings(run, out IAsyncResult done);
                Button set = (Button)typeof(hI2.oIT).GetField("btnContextMenuSet", Inst).GetValue(settings);
                // The window thread's log; only what the press adds to it is read.
                string logFile = run.OnWindow(() => dITI.wITl.BIT4());
                int before = File.ReadAllText(logFile).Length;
                run.OnWindow(() => set.PerformClick());
                string log = File.ReadAllText(logFile).Substring(before);
                Button ok = (Button)typeof(ZENMEREN.FormSettings).GetField("buttonOK", Inst).GetValue(settings);
                run.OnWindow(() => ok.PerformClick());
                Assert.True(done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)));
                // The program's own file passes the file check and goes to ShellExecuteEx (which
                // Mono lacks, so the press still ends in the error message).
                Assert.Contains("Starting process_3... \"" + bIcc.lIcn.FIcY() + "\"", log);
            }
        }
    }
}
