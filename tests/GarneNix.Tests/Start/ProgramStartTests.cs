using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace GarneNix.Tests.Start
{
    public class ProgramStartTests
    {
        [Fact]
        public void Start_ShowsTheMainWindow_TakesASecondCopysFile_AndClosingWritesTheVersion()
        {
            // The name Program writes the version under (a hidden string, the same call).
            string versionName = InH5.AnHh.KnQX(-683474306 ^ -1072785975 ^ BnLs.inLf.pn4Q.fn4x);
            DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), versionName, "", Microsoft.Win32.RegistryValueKind.String);
            string file = Path.GetTempFileName();
            try
            {
                using (var run = new ProgramRun())
                {
                    Assert.True(run.OnWindow(() => run.Window.Visible));

                    // What Program hands the single-instance guard: a later copy's command line
                    // goes to the window, which adds the file it names (unquoted: the quote
                    // marks the parser strips are hidden strings).
                    var handler = (Func<string, Task<bool>>)Delegate.CreateDelegate(typeof(Func<string, Task<bool>>), run.Window,
                        typeof(nu.KW).GetMethod("SingleInstanceHandlerCallbackAsync", BindingFlags.NonPublic | BindingFlags.Instance));
                    Assert.True(run.OnWindow(() => handler("GarneNix.exe " + file).Result));
                    var rows = (IList)typeof(nu.KW).GetField("allItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(run.Window);
                    Assert.Equal(1, run.OnWindow(() => rows.Count));

                    run.Close();
                    Assert.True(run.Main.IsCompleted);
                }
                Assert.Equal(MUK.DUB.GetVersionCurrentString(ElvoRio.BFPublicEnums.BFVersionFormatEnum.Raw),
                    DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), versionName, false));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
