/*
 * Checks how AppWindowIdentifier matches windows by class and executable path, how its checks turn
 * a thrown error into false, and helpers for style bits and integer text.
 */
using System;
using MIPg;
using Xunit;
using static ElvoRio.BFPublicEnums;

namespace GarneNix.Tests.Windows
{
    public class WindowIdentifierTests
    {
        [Fact]
        public void Identifier_MatchesClassAndExecutable_IgnoringCase()
        {
            string firefox = @"C:\Program Files\Mozilla Firefox\FIREFOX.EXE";
            string cls = "mozillawindowclass";
            // An upper-case path and a lower-case class still match, so case is ignored.
            Assert.True(AppWindowIdentifier.IsWindow_MozillaFirefox(null, IntPtr.Zero, ref cls, ref firefox));

            string explorer = @"C:\Windows\explorer.exe";
            Assert.True(AppWindowIdentifier.IsWindow_Explorer(null, IntPtr.Zero, "ExploreWClass", ref explorer));
            Assert.False(AppWindowIdentifier.IsWindow_Explorer(null, IntPtr.Zero, "Notepad", ref explorer));
            string notExplorer = @"C:\Tools\myexplorer.exe";
            // The right class is not enough: the path must name explorer.exe itself, and a file
            // name that only ends in it fails.
            Assert.False(AppWindowIdentifier.IsWindow_Explorer(null, IntPtr.Zero, "CabinetWClass", ref notExplorer));

            Assert.True(AppWindowIdentifier.IsWindow_Console("putty"));
            Assert.False(AppWindowIdentifier.IsWindow_Console("ConsoleWindowClass"));
            Assert.True(AppWindowIdentifier.IsWindow_Steam(@"C:\Steam\steam.exe", "SDL_APP"));
            // Steam needs both its executable and the SDL class, and the same path with another
            // class fails.
            Assert.False(AppWindowIdentifier.IsWindow_Steam(@"C:\Steam\steam.exe", "Chrome_WidgetWin_1"));
        }

        [Fact]
        public void Identifier_NullTextIsAFailedCheck_AndAFetchedStyleIsKept()
        {
            // A null path makes the match throw; the check logs it and answers false.
            Assert.False(AppWindowIdentifier.IsProcess_Steam(null));
            Assert.Throws<ArgumentNullException>(() => ((string)null).EqualsAny("x"));

            BFWindowStyle style = BFWindowStyle.WS_CAPTION | BFWindowStyle.WS_VISIBLE;
            // A style that is already set comes back unchanged, so a zero handle is enough here.
            Assert.Equal(style, AppWindowIdentifier.Get_WindowStyleIfNull(IntPtr.Zero, ref style));
            // HasBit is true only when every bit of the argument is set: WS_CAPTION holds
            // WS_BORDER's bit, but not the reverse.
            Assert.True(style.HasBit(BFWindowStyle.WS_BORDER));
            Assert.False((BFWindowStyle.WS_BORDER).HasBit(BFWindowStyle.WS_CAPTION));
            Assert.Equal("", StringEx.ConvertFromIntIfAny(0));
            Assert.Equal("16", StringEx.ConvertFromIntIfAny(16));
        }
    }
}
