using GarneNix.CommandLine;
using Xunit;

namespace GarneNix.Tests.Start
{
    // The command line (GarneNix.CommandLine.AppCommandLine): the main window reads a second copy's line through it
    // (KW.SingleInstanceHandlerCallbackAsync -> AppCommandLine.oDR(name, line) -> DDB), and Program reads
    // its switches (bDN, bDO, KD7). The switch prefix is a hidden string, so the tests build
    // their switches from the same accessor the parser uses.
    public class CommandLineTests
    {
        // The parser's switch prefix and the name a switch gets: the prefix's first character is
        // dropped, the rest is lower-cased.
        private static readonly string Prefix = InH5.AnHh.KnQX(-93504250 ^ -1938889775 ^ BnLs.inLf.pn4Q.Rn47);
        private static string Switch(string name) => Prefix + name;
        private static string Key(string name) => (Prefix + name).Substring(1).ToLowerInvariant();

        // What KW.SingleInstanceHandlerCallbackAsync passes: a second copy's line with one file.
        private static readonly string FilePathName = InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1114723154 ^ BnLs.inLf.pn4Q.znWL);

        [Fact]
        public void SecondCopysLine_WithOneFile_GivesThatFileUnderTheOverrideName()
        {
            AppCommandLine line = AppCommandLine.oDR(FilePathName, "GarneNix.exe /tmp/files/a.txt");

            Assert.Equal("GarneNix.exe", line.ProgramExeName);
            Assert.True(line.bDN(FilePathName, false));
            Assert.Equal("/tmp/files/a.txt", line.DDB(FilePathName, false));
        }

        [Theory]
        [InlineData("GarneNix.exe")]
        [InlineData("GarneNix.exe /tmp/a.txt /tmp/b.txt")]
        public void OverrideName_IsOnlyGiven_ForExactlyOneBareWord(string raw)
        {
            AppCommandLine line = AppCommandLine.oDR(FilePathName, raw);

            Assert.False(line.bDN(FilePathName, false));
            Assert.Equal("", line.DDB(FilePathName, false));
        }

        [Fact]
        public void Switches_TakeTheirValues_AndTheTypedReadersConvertThem()
        {
            AppCommandLine line = AppCommandLine.oDR("", "GarneNix.exe " + Switch("Menu") + " 1 " + Switch("Value") + " 1 " + Switch("Quiet") + " true " + Switch("Count") + " x");

            Assert.True(line.bDN(Key("menu"), false));
            Assert.True(line.bDN(Key("MENU"), false));
            Assert.Equal(1, line.bDO(Key("value"), false));
            Assert.True(line.KD7(Key("quiet"), false));
            Assert.Equal(0, line.bDO(Key("count"), false));
            Assert.False(line.bDN(Key("other"), false));
            Assert.Equal(0, line.bDO(Key("other"), false));
            Assert.False(line.KD7(Key("other"), false));
        }

        [Fact]
        public void RepeatedSwitch_KeepsTheFirstValue()
        {
            AppCommandLine line = AppCommandLine.oDR("", "GarneNix.exe " + Switch("Value") + " 1 " + Switch("Value") + " 2");

            Assert.Equal(1, line.bDO(Key("value"), false));
        }

        [Fact]
        public void InlineValue_OfASwitchAfterAnotherSwitch_IsStoredUnderItsName()
        {
            AppCommandLine line = AppCommandLine.oDR("", "GarneNix.exe " + Switch("Mode:fast") + " " + Switch("Value:1"));

            Assert.Equal("fast", line.DDB(Key("mode"), false));
            Assert.Equal(1, line.bDO(Key("value"), false));
        }

        [Fact]
        public void MissingSwitch_Throws_WhenAskedTo()
        {
            AppCommandLine line = AppCommandLine.oDR("", "GarneNix.exe");

            Assert.Throws<CBW.aB4>(() => line.bDN(Key("menu"), true));
        }
    }
}
