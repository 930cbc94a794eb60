using System;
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

        [Fact]
        public void SettingsButton_OpensTheSettingsWindow_WhoseOKSavesAndCloses()
        {
            using (var run = new ProgramRun())
            {
                nu.KW w = run.Window;
                Button button = (Button)typeof(nu.KW).GetField("btnSettings", Inst).GetValue(w);
                IAsyncResult done = w.BeginInvoke(new Action(() => button.PerformClick()));
                Form settings = null;
                DateTime end = DateTime.UtcNow.AddSeconds(60);
                while (settings == null && !done.IsCompleted && DateTime.UtcNow < end)
                {
                    settings = run.OnWindow(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != w && f.Visible && f.Modal));
                    done.AsyncWaitHandle.WaitOne(50);
                }
                Assert.NotNull(settings);
                Assert.IsType<hI2.oIT>(settings);
                Button ok = (Button)typeof(ZENMEREN.MG4).GetField("buttonOK", Inst).GetValue(settings);
                // The window's save step (hI2.oIT's) accepts, so OK saves and closes the window.
                run.OnWindow(() => ok.PerformClick());
                Assert.True(done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)));
                w.EndInvoke(done);
                Assert.True(settings.IsDisposed);
                Assert.Equal(DialogResult.OK, settings.DialogResult);
            }
        }
    }
}
