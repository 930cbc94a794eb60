/*
 * Lets the user pick a WallpaperFusion tag in a tree dialog and hands back its name, slug and
 * image count. GetWallpaperFusionTag sends a blocking GetTags server request, turns the returned
 * tags node into nested select items through LoadTags and LoadTagsRecursive, then shows the tree.
 * A cancelled dialog, a failed status, a missing node or any exception all end in false with empty
 * strings and a zero count. Errors are also logged and, when bfData exists, shown to the user.
 */
using System;
using System.Collections.Generic;
using ElvoRio;
using Microsoft.Win32;
using static ElvoRio.BFPublicEnums;
using System.Windows.Forms;
using zIfU;
using ValtaRel;
using ServerApi;
using InH5;

namespace vHC
{
    public abstract class vHD
    {
        public static bool GetWallpaperFusionTag(BFData bfData, ThemedForm owner, BFAPIAppIDEnum appID, LinkTagID linkHelp, string textTitle, string textErrorSelectItem, out string wpfTagName, out string wpfTagSlug, out int wpfTagImageCount)
        {
            try
            {
                // A null argument throws into the catch below; a null bfData is only logged, since
                // the error box needs bfData.
                if (bfData == null) throw new Exception();
                if (owner == null) throw new Exception();
                Yn7.UnO uu = new Yn7.UnO(bfData, BFProductID.WallpaperFusion, appID);
                uu.One?.YnDd("wallpaperfusion", 1);
                uu.One?.YnDd("windows", 1);
                GarneNix.Misc.CacheParameters optPageApiModifReqTags = new GarneNix.Misc.CacheParameters(BFAPIFunctionEnum.GetTags, "Desktop", "Wallpapers", 30);
                ServerApi.ApiResponse item = uu.SendRequestWithWindowBLOCKS(owner, textTitle, BFAPIFunctionEnum.GetTags, null, optPageApiModifReqTags);
                if (item.PcI == BFAPIResponseStatusEnum.Success)
                {
                    BFJsonNode nodesTags = item.Vnz("tags");
                    if (nodesTags != null)
                    {
                        List<GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem> tags = new List<GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem>();
                        LoadTags(tags, nodesTags);
                        if (GenTerrainAdvTree.frmTreeMgmtSelect.ShowTreeView(bfData, owner, linkHelp, tags, textTitle, textErrorSelectItem, out GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem itemTag))
                        {
                            // A confirmed dialog that returns no item is treated as an error
                            // rather than an empty pick.
                            if (itemTag == null) throw new Exception();
                            // LoadTagsRecursive keeps the tag's name as the Key and its slug as
                            // DataString.
                            wpfTagName = itemTag.Key;
                            wpfTagSlug = itemTag.DataString;
                            wpfTagImageCount = itemTag.DataInt;
                            return true;
                        }
                        else
                        {
                            wpfTagName = "";
                            wpfTagSlug = "";
                            wpfTagImageCount = 0;
                            return false;
                        }
                    }
                    else throw new Exception();
                }
                else throw new Exception(AnHh.KnQX("480437563") + BFOtherTools.GetStringEnumFirstValue(item.PcI, bfData, item.tcj) + ")" + AnHh.KnQX("1404958223") + item.PcI.ToString() + ".");
            }
            catch (Exception ex)
            {
                CIel.BeIS.WriteLogMessage("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                if (bfData != null)
                    PISU.TIS2.ShowError(bfData, owner, BFMessageBlockModeEnum.Block, bfData.bIs1().tIdi() + AnHh.KnQX("1390187574") + BFOtherTools.ConvertExceptionToString(ex), "", LinkTagID.NULL, BFMessageFocusModeEnum.DoNothing);
            }
            // Reached only after the catch, since every path in the try either returns or throws.
            wpfTagName = "";
            wpfTagSlug = "";
            wpfTagImageCount = 0;
            return false;
        }

        private static void LoadTags(List<GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem> items, BFJsonNode nodesTags)             //read main tags
        {
            try
            {
                // A failure part way through is logged and swallowed, so the dialog still opens
                // with whatever tags were added before it.
                LoadTagsRecursive(items, nodesTags);
            }
            catch (Exception ex)
            {
                CIel.BeIS.WriteLogMessage("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
        private static void LoadTagsRecursive(List<GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem> items, BFJsonNode nodesTags)
        {
            // A missing children node ends the recursion here.
            if (nodesTags == null) return;
            foreach (BFJsonNode child in nodesTags.Children)
            {
                string name = child.ReadValueStringBase64("name");
                string slug = child.ReadValueStringBase64("slug");
                // A tag is kept only when its name and slug are non-empty and its count is
                // positive. Because the recursive call sits inside this check, a skipped tag also
                // drops its whole subtree. For example, name Nature, slug nature and count 12
                // become an item with DataString nature and DataInt 12, while a count of 0 hides
                // that tag and all its children.
                if (name.Length > 0 && slug.Length > 0 && child.ReadValueInt("count", 0) > 0)
                {
                    int numImages = child.ReadValueInt("count", 0);
                    GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem item = new GenTerrainAdvTree.frmTreeMgmtSelect.SelectItem(slug + AnHh.KnQX("1167327043") + BFOtherTools.FormatCounter(numImages, AnHh.KnQX("158339442"), AnHh.KnQX("909988346"), AnHh.KnQX("1179680775"), null) + AnHh.KnQX("727329484"), name);
                    item.DataString = slug;
                    item.DataInt = numImages;
                    items.Add(item);
                    // Subtags become children of this item, so the dialog tree mirrors the nesting
                    // in the response.
                    LoadTagsRecursive(item.Children, child.GetChildNodeNullable("children"));
                }
            }
        }
    }
}
