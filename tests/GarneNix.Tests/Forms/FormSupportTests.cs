using System;
using System.Threading;
using ElvoRio;
using Xunit;

namespace GarneNix.Tests.Forms
{
    // The helpers the form and window classes rest on: the thread manager's dialog threads, the
    // menu caption text, and the constants every form reads when it is made.
    public class FormSupportTests
    {
        [Fact]
        public void DialogThread_RunsTheFailureMethodWhenTheJobFails_AndTheDoneMethodOnlyWhenItSucceeds()
        {
            var threads = new LI1q.HI1a();
            int done = 0, failed = 0;

            threads.AddThreadSta(() => throw new InvalidOperationException("job failed"), "failing", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", () => done++, () => failed++, true);
            Assert.Equal(0, done);
            Assert.Equal(1, failed);

            threads.AddThreadSta(() => { }, "working", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", () => done++, () => failed++, true);
            Assert.Equal(1, done);
            Assert.Equal(1, failed);
        }

        [Fact]
        public void WaitingForADialogThread_EndsWhenItEnds_OrGivesUpAtTheTimeout()
        {
            var threads = new LI1q.HI1a();
            var release = new ManualResetEventSlim();

            LI1q.HI1a.Qnnu blocked = threads.AddThreadSta(() => release.Wait(), "blocked", BFPublicEnums.BFThreadManagerDuplicateModeEnum.AllowDuplicates, "", null, null, false);
            Assert.False(blocked.ThreadWaitWithMessagePump(FS5.cSh.OSi(100m), out _));

            release.Set();
            Assert.True(blocked.ThreadWaitWithMessagePump(FS5.cSh.QSM(30m), out _));
            Assert.False(blocked.IsAlive);
        }

        [Fact]
        public void MenuCaption_DropsTheMnemonicMarks_AndKeepsADoubledAmpersandAsOne()
        {
            Assert.Equal("File", g6D.W6u.d69("&File"));
            Assert.Equal("Save & Exit", g6D.W6u.d69("Save && E&xit"));
            Assert.Equal("", g6D.W6u.d69(null));
        }

        [Fact]
        public void FormConstants_Load_AndAnUnbrandedProgramIsNoneOfTheBrandings()
        {
            // Every form reads AppConstants when it is made (its scaling base). The branding ids are hidden
            // values; an unbranded program (branding id Empty) must not count as one of them, or
            // the tray menu and the settings would treat it as that branding.
            Assert.Equal(new System.Drawing.SizeF(96, 96), Jd3.AppConstants.Sdk);
            Assert.NotEqual(Guid.Empty, Jd3.AppConstants.jdy);
            Assert.NotEqual(Guid.Empty, Jd3.AppConstants.xdm);
            Assert.NotEqual(Jd3.AppConstants.jdy, Jd3.AppConstants.xdm);
        }
    }
}
