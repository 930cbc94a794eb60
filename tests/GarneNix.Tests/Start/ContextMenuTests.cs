using System;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace GarneNix.Tests.Start
{
    public class ContextMenuTests
    {
        // The context-menu command of Program adds its entries through Adq.pda.CreateItem. The
        // registry paths are hidden strings, so the entry is found by the item's text in its key name
        // (Mono's registry keeps key names in lower case).
        [Fact]
        public void CreateItem_WritesTheCommandAndIconUnderTheItemsText()
        {
            string text = "GarneNix test entry " + Guid.NewGuid().ToString("N");
            var item = new Adq.pda(ElvoRio.BFPublicEnums.BFContextMenuFlagsEnum.Files, "id" + Guid.NewGuid().ToString("N"), text, "/opt/app/icon.ico", "/opt/app/GarneNix.exe", false);
            item.CreateItem();

            string[] keys = Registry.ClassesRoot.GetSubKeyNames().Where(k => k.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            try
            {
                string[] values = keys.SelectMany(k => { var key = Registry.ClassesRoot.OpenSubKey(k); return key.GetValueNames().Select(n => key.GetValue(n) as string); }).ToArray();
                // The values are built around hidden-string pieces; each carries what the item was given.
                Assert.Contains(values, v => v != null && v.Contains("/opt/app/GarneNix.exe"));
                Assert.Contains(values, v => v != null && v.Contains("/opt/app/icon.ico"));
            }
            finally
            {
                foreach (string k in keys) Registry.ClassesRoot.DeleteSubKeyTree(k, false);
            }
        }
    }
}
