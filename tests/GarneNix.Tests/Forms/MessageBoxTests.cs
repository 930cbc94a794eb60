using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Forms
{
    // The message boxes the start shows. Each goes through DialogPresenter, which, on an STA
    // thread without a message loop, runs the box there under its own loop until it closes. The
    // tests answer the open box as a user would, by pressing its button, and read what it showed.
    public class MessageBoxTests : IClassFixture<MessageBoxTests.EndedRun>
    {
        // A box is set up on the monitors of the program's startup object (one a process), so the
        // program runs once and ends before the boxes show: no other window thread is running.
        public sealed class EndedRun
        {
            public EndedRun() => new Start.ProgramRun().Dispose();
        }

        private sealed class Seen
        {
            public readonly ManualResetEventSlim Pressed = new ManualResetEventSlim();
            public readonly List<string> Labels = new List<string>();
            public string Details = "";
            public bool TopMost;
        }

        // Makes the call from an STA thread without a message loop, as the program shows its boxes
        // from its own UI thread; the box then runs on that thread. A thread the test runner hands
        // out may be an MTA pool thread instead: there the presenter runs the box on a thread of
        // its own and waits by pumping DoEvents, and under Mono's one X11 connection that pump
        // takes in the box's window events (a button's ConfigureNotify reads its parent's Handle),
        // so the program's cross-thread check (CheckForIllegalCrossThreadCalls) throws out of the
        // wait and the call returns with the box still open.
        private static void OnStaThread(Action call)
        {
            var thread = new Thread(() => call());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        // Starts a thread that waits for a shown box of type TForm, notes its texts and presses
        // the first button that isTheButton picks.
        private static Seen PressWhenShown<TForm>(Func<Button, bool> isTheButton) where TForm : Form
        {
            var seen = new Seen();
            var presser = new Thread(() =>
            {
                for (int i = 0; i < 400 && !seen.Pressed.IsSet; i++)
                {
                    Form form = null;
                    try { form = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f is TForm && f.IsHandleCreated && f.Visible); }
                    catch (InvalidOperationException) { }
                    if (form != null)
                    {
                        form.Invoke((Action)(() =>
                        {
                            Button button = form.Controls.OfType<Button>().FirstOrDefault(isTheButton);
                            if (button == null)
                            {
                                return;
                            }
                            seen.Labels.AddRange(form.Controls.OfType<Label>().Select(l => l.Text));
                            seen.Details = form.Controls.OfType<TextBox>().Select(t => t.Text).FirstOrDefault() ?? "";
                            seen.TopMost = form.TopMost;
                            button.PerformClick();
                            seen.Pressed.Set();
                        }));
                    }
                    seen.Pressed.Wait(50);
                }
            });
            presser.IsBackground = true;
            presser.Start();
            return seen;
        }

        [Fact]
        public void BoxWithButtons_GivesTheResultOfTheButtonPressed()
        {
            zIfU.BFData bfData = zIfU.BFData.TIsX;
            var buttons = new List<uIS3.kIS5>
            {
                new uIS3.kIS5("yes", DialogResult.Yes, null, 80),
                new uIS3.kIS5("no", DialogResult.No, null, 80),
            };

            Seen seen = PressWhenShown<Form>(b => b.Tag is uIS3.kIS5 k && k.BISZ == DialogResult.No);
            DialogResult result = DialogResult.None;
            OnStaThread(() => result = BIS1.VISk.Show(bfData, null, BFPublicEnums.LinkTagID.NULL, "message", buttons, BFPublicEnums.BFMessageFocusModeEnum.DoNothing));

            Assert.True(seen.Pressed.IsSet);
            Assert.Equal(DialogResult.No, result);
            // Set by the presenter's Load handler, which runs once the box's setup is done.
            Assert.True(seen.TopMost);
        }

        [Fact]
        public void ErrorBox_ShowsTheMessage_WithDetailsAndTheExceptionBehindMoreInformation()
        {
            zIfU.BFData bfData = zIfU.BFData.TIsX;

            Seen seen = PressWhenShown<Form>(b => b.DialogResult == DialogResult.Cancel && b.Visible);
            OnStaThread(() => PISU.TIS2.ShowError(bfData, null, BFPublicEnums.BFMessageBlockModeEnum.Block, "the message", "the details", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.DoNothing, new InvalidOperationException("the failure")));

            Assert.True(seen.Pressed.IsSet);
            Assert.True(seen.TopMost);
            Assert.Contains("the message", seen.Labels);
            Assert.Contains("the details", seen.Details);
            Assert.Contains("the failure", seen.Details);
        }

        [Fact]
        public void ErrorBox_InTheTwelveArgumentForm_PutsDetailsIntoTheMessage_WhenNotBehindMoreInformation()
        {
            zIfU.BFData bfData = zIfU.BFData.TIsX;

            Seen seen = PressWhenShown<Form>(b => b.DialogResult == DialogResult.Cancel && b.Visible);
            OnStaThread(() => PISU.TIS2.ShowError(bfData, null, BFPublicEnums.BFMessageBlockModeEnum.Block, "the message", "the details", BFPublicEnums.LinkTagID.NULL, BFPublicEnums.BFMessageFocusModeEnum.DoNothing, null, true, false, null, false));

            Assert.True(seen.Pressed.IsSet);
            Assert.Contains(seen.Labels, l => l.Contains("the message") && l.Contains("the details"));
            Assert.Equal("", seen.Details);
        }
    }
}
