using System;
using ElvoRio;
using HI46;
using Xunit;

namespace GarneNix.Tests.Windows
{
    public class WindowMessageTests
    {
        [Fact]
        public void Messages_ThatCannotBeDelivered_FailWithoutThrowing()
        {
            // No window manager to deliver to here: every form of the call reports failure.
            Assert.False(iI4Y.SendMessageWithTimeout(true, new IntPtr(0x1234), 0x000Eu, UIntPtr.Zero, IntPtr.Zero, FS5.cSh.OSi(50m), out IntPtr result));
            Assert.Equal(IntPtr.Zero, result);
            Assert.False(iI4Y.PostMessage(false, new IntPtr(0x1234), sIbB.CIbs.WindowsMessage.WM_CLOSE, UIntPtr.Zero, IntPtr.Zero));
            Assert.False(iI4Y.SendNotifyMessage(true, new IntPtr(0x1234), 0x0400u, UIntPtr.Zero, IntPtr.Zero));

            var rect = new BFNativeStructs.RECT(1, 2, 3, 4);
            Assert.Equal(IntPtr.Zero, iI4Y.SendMessage(true, new IntPtr(0x1234), 0x1200u + 7u, 0, ref rect));
            Assert.Equal(new BFNativeStructs.RECT(1, 2, 3, 4), rect);
        }
    }
}
