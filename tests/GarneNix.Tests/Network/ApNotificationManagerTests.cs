/*
 * Drives ApNotificationManager.ShowMessageWindow end to end. A background thread polls the open
 * forms for a visible CommunicationThreadMessageForm, reads its caption and first label on the
 * form's own thread, clicks its first button and sets a ManualResetEventSlim. Meanwhile the test
 * thread blocks inside ShowMessageWindow. Once that call returns, it checks that the click
 * happened and that the title and message reached the window.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElvoRio.KernelManagedMT.Apis;
using Xunit;

namespace GarneNix.Tests.Network
{
    // A communication thread's message: ApNotificationManager shows it in a window (through
    // DialogPresenter, which blocks until it closes). The test presses OK as a user would.
    public class ApNotificationManagerTests
    {
        [Fact]
        public void ShowMessageWindow_ShowsTitleAndMessage_UntilOkIsPressed()
        {
            // Uses the BFData that TIsX holds, or the one aIfv returns when TIsX is null.
            zIfU.BFData bfData = zIfU.BFData.TIsX ?? zIfU.BFData.aIfv();
            string caption = null, text = null;
            var pressed = new ManualResetEventSlim();
            var presser = new Thread(() =>
            {
                // Polls at most 400 times with a 50 ms wait each, about 20 seconds in all, and
                // stops as soon as the click has been made.
                for (int i = 0; i < 400 && !pressed.IsSet; i++)
                {
                    Form form = null;
                    // Application.OpenForms can change while this thread enumerates it, which
                    // throws InvalidOperationException; that poll is skipped and the next one
                    // tries again.
                    try { form = Application.OpenForms.OfType<CommunicationThreadMessageForm>().FirstOrDefault(f => f.IsHandleCreated && f.Visible); }
                    catch (InvalidOperationException) { }
                    if (form != null)
                    {
                        // Form properties and PerformClick must run on the thread that created the
                        // form's handle, so the reads and the click are marshalled through Invoke.
                        form.Invoke((Action)(() =>
                        {
                            caption = form.Text;
                            text = form.Controls.OfType<Label>().Select(l => l.Text).FirstOrDefault();
                            form.Controls.OfType<Button>().First().PerformClick();
                            pressed.Set();
                        }));
                    }
                    pressed.Wait(50);
                }
            }) { IsBackground = true };
            presser.Start();

            ApNotificationManager.ShowMessageWindow(bfData, "the title", "the message", false, new BFCommunicationThread());

            Assert.True(pressed.IsSet);
            Assert.Equal("the title", caption);
            Assert.Equal("the message", text);
        }
    }
}
