using System;
using Xunit;

namespace GarneNix.Tests.Settings
{
    /// <summary>The regular-expression rewrite the settings restore (MG4, FormSettings.cs) runs on a backup.</summary>
    public class SettingsRestoreTextTests
    {
        const string RestorePattern = @"""(?<newValue>.*)""";

        [Fact]
        public void GreedyPattern_ReplacesFromFirstToLastQuote_OnEachLineSeparately()
        {
            string backup = "\"a\"=\"1\"\r\n\"b\"=\"2\"";
            Assert.True(ElvoRio.BFTextTools_RegEx.RegExIsMatch(backup, RestorePattern));
            string result = ElvoRio.BFTextTools_RegEx.RegExReplace(backup, RestorePattern, "\"path:AppDir\"=\"\"", false);
            Assert.Equal("\"path:AppDir\"=\"\"\r\n\"path:AppDir\"=\"\"", result);
        }

        [Fact]
        public void NoMatch_LeavesTextUnchanged_OrThrowsWhenAsked()
        {
            Assert.False(ElvoRio.BFTextTools_RegEx.RegExIsMatch("no quotes here", RestorePattern));
            Assert.Equal("no quotes here", ElvoRio.BFTextTools_RegEx.RegExReplace("no quotes here", RestorePattern, "x", false));
            Assert.ThrowsAny<Exception>(() => ElvoRio.BFTextTools_RegEx.RegExReplace("no quotes here", RestorePattern, "x", true));
        }
    }
}
