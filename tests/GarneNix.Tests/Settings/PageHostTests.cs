using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GarneNix.Tests.Settings
{
    // The web page host (hIql.gIaz) of the settings pages: the query its page addresses carry,
    // the WebView2 version texts it reads, each engine's own profile id, and what happens where
    // the WebView2 runtime is missing (as under Mono).
    public class PageHostTests
    {
        [Fact]
        public void T3G_BuildsQueryWithQuestionMark_EachPartEscaped_EmptyForNone()
        {
            var query = new NameValueCollection { { "opensource", "" }, { "preferredlang", "en US&x" } };

            Assert.Equal("?opensource=&preferredlang=en%20US%26x", K3x.Q38.T3G(query));
            Assert.Equal("", K3x.Q38.T3G(new NameValueCollection()));
        }

        [Fact]
        public void VersionText_ChannelSuffixDropped_NoVersionIsNull()
        {
            Assert.Equal(new Version(120, 0, 2210, 91), hIql.aNEG.TryParse(" 120.0.2210.91 beta"));
            Assert.Null(hIql.aNEG.TryParse(""));
            Assert.Null(hIql.aNEG.TryParse(null));
            Assert.Null(hIql.aNEG.TryParse("webview"));
        }

        [Fact]
        public void EveryEngine_HasItsOwnProfileId()
        {
            var ids = Enum.GetValues(typeof(hIql.gIaz.bncM)).Cast<hIql.gIaz.bncM>().Select(hIql.gIaz.GetEngineId).ToList();

            Assert.Equal(ids.Count, ids.Distinct().Count());
        }

        [Fact]
        public async Task MakingTheHost_WithoutWebView2Runtime_Throws()
        {
            Guid engine = hIql.gIaz.gIqY(hIql.gIaz.bncM.All_Settings_OurApps);

            await Assert.ThrowsAnyAsync<Exception>(() => hIql.gIaz.lIqI(null, engine, false, null));
        }

        [Fact]
        public void ScriptRun_OnAnStaThread_WhosePageCannotBeMade_Throws()
        {
            Guid engine = hIql.gIaz.gIqY(hIql.gIaz.bncM.All_Settings_OurApps);
            Task run = null;
            // On an STA thread, as the window's, the headless run is awaited in place and its
            // failure comes back as false.
            var thread = new Thread(() => run = hIql.gIaz.RunHtmlAndGetResultAsync(engine, "<p>x</p>", "1", null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Throws<CBW.aB4>(() => run.GetAwaiter().GetResult());
        }
    }
}
