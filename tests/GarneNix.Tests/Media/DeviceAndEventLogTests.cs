/*
 * Each test checks what the device and event-log wrappers report when no driver, server or audio
 * endpoint answers. After a failed ReadState the Joystick snapshot stays all zero, GetJoysticks
 * returns null, a blank server leaves the session handle zero, and the file and query handles
 * refuse a null session. The Wct.ncV volume calls return false rather than throwing.
 */
using System;
using EventLogFiles;
using EventLogQueries;
using EventLogSessions;
using JoystickDevices;
using JoystickInput;
using Xunit;

namespace GarneNix.Tests.Media
{
    public class DeviceAndEventLogTests
    {
        [Fact]
        public void Joystick_AFailedRead_ReturnsFalseAndLeavesTheSnapshotEmpty()
        {
            // No joystick driver answers here (winmm is Windows-only), so the read fails.
            var joystick = new Joystick(0);
            Assert.False(joystick.ReadState());
            // After the failed read, the X axis is 0, no direction is reported, and all 32 entries
            // of Button stay false.
            Assert.Equal(0u, joystick.GetX());
            Assert.False(joystick.IsUp() || joystick.IsDown() || joystick.IsLeft() || joystick.IsRight());
            Assert.Equal(32, joystick.Button.Length);
            Assert.DoesNotContain(true, joystick.Button);
        }

        [Fact]
        public void GetJoysticks_WhenTheDriverCannotBeAsked_ReturnsNull()
        {
            Assert.Null(Joysticks.GetJoysticks());
        }

        [Fact]
        public void EventLogSession_WithABlankServer_OpensNothingAndDoesNotThrow()
        {
            // The server is only spaces; SIh3 stays IntPtr.Zero, and disposing through using must
            // not throw.
            using var session = new EventLogSession(true, "   ", "user", "domain", "pd");
            Assert.Equal(IntPtr.Zero, session.SIh3);
        }

        [Fact]
        public void EventLogHandles_WithoutASession_AreRefused()
        {
            // Assert.Throws needs the exact type, so both constructors must throw a plain
            // Exception when the session is null.
            Assert.Throws<Exception>(() => new EventLogFileHandle(null, "log.evtx", ElvoRio.BFNativeEnums.EVT_OPEN_LOG_FLAGS.EvtOpenFilePath));
            Assert.Throws<Exception>(() => new EventLogQueryHandle(null, "Application", "*", ElvoRio.BFNativeEnums.EVT_QUERY_FLAGS.EvtQueryChannelPath));
        }

        [Fact]
        public void AudioVolume_WhenNoEndpointOrSessionIsReached_ReportsFailure()
        {
            // No Core Audio here (the COM class can't be created), so nothing is read or set.
            zIfU.BFData bfData = zIfU.BFData.TIsX ?? zIfU.BFData.aIfv();
            // The current process id gives the per-application calls a real process; all four
            // calls must still report failure.
            uint processId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
            Assert.False(Wct.ncV.GetVolume(bfData, out _, out _));
            Assert.False(Wct.ncV.SetMute(bfData, true));
            Assert.False(Wct.ncV.SetMuteApplicationByProcessId(bfData, processId, true));
            Assert.False(Wct.ncV.GetVolumeOfApplicationByProcessId(bfData, processId, out _));
        }
    }
}
