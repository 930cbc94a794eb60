using System;
using System.Collections.Specialized;
using ElvoRio;
using BFLog = DirectNCore.L;
using BFVersion = MUK.DUB;

namespace BFWinFormsTools
{
	/// <summary>
	/// The product's help and web links (a link tag turned into the links address) and opening
	/// them: the part of BFWithoutNativeWindowsTools the help buttons use.
	/// </summary>
	public abstract partial class BFWithoutNativeWindowsTools
	{
		public static string AI8n(LinkTagID linkTagId)
		{
			return BuildLinkWorker(null, linkTagId, false, out _);
		}

		/// <summary>
		/// On any failure, this returns the base link and sets productId to NULL. The link is still
		/// usable, but it carries no tag.
		/// </summary>
		private static string BuildLinkWorker(BFData? bfData, LinkTagID linkTagId, bool includeVersion, out BFProductID productId)
		{
			try
			{
				if(!ParseLinkTagFromStringLMSERVERCODEONLY(linkTagId, out productId, out var linkTag, out var linkName)) throw new Exception("The link tag could not be parsed!");

				var values = new NameValueCollection();
				values.Add("ProductID", BFEnumTools.ToIntString(productId));
				values.Add("LinkTag", linkTag);

				// LinkName is added only when the tag had a "__" suffix.
				if(linkName.Length > 0) values.Add("LinkName", linkName.Trim());

				if(bfData != null)
				{
					values.Add("Language", bfData.bIs1().yId9());

					// The license key is added only as a hash, and only for a licensed install
					// that has a key.
					if(bfData.LicenseIsProLicensed && bfData.LicenseKey.Length > 0)
					{
						values.Add("License", BFLicenseTools.GetLicenseKeyHash(bfData.LicenseKey));
					}
				}

				// A version lookup failure is logged and the link is still built without a Version
				// value.
				try
				{
					if(includeVersion)
					{
						string version = BFVersion.GetVersionCurrentString(BFVersionFormatEnum.Raw);
						if(version.Length > 0) values.Add("Version", version);
					}
				}
				catch(Exception e)
				{
					BFLog.Log("Failed to add the version to the link.", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				}

				return "https://links.example/link/?" + values.ToQueryString();
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				productId = BFProductID.NULL;
				return "https://links.example/";
			}
		}

		public static LinkTagID GetLinkTagFromStringLMSERVERCODEONLY(BFProductID productId, string linkTagId)
		{
			try
			{
				// The test product is mapped to a real product so test runs resolve real link
				// tags.
				if(productId == BFProductID.DONOTUSE_BFToolsWinFormsTest_DONOTUSE) productId = BFProductID.CalroRel;

				// The name is normalized to the enum naming form. For example, product "X" with
				// tag "Getting Started" becomes "x_getting_started".
				linkTagId = productId.ToString() + "_" + linkTagId;
				linkTagId = linkTagId.Replace(" ", "_").Replace("-", "").Replace(".", "").Replace("/", "").Replace("\\", "").Trim().ToLowerInvariant();

				var ret = BFEnum<LinkTagID>.GetValueByName(linkTagId, LinkTagID.NULL, false);
				if(ret == LinkTagID.NULL) throw new Exception("The link tag was not found!");

				return ret;
			}
			catch(Exception e)
			{
				BFLog.Log("ProductID: " + productId.ToString() + ", LinkTag: " + linkTagId, e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return LinkTagID.NULL;
			}
		}

		public static bool ParseLinkTagFromStringLMSERVERCODEONLY(LinkTagID linkTagId, out BFProductID productId, out string linkTag, out string linkNameA)
		{
			try
			{
				if(linkTagId == LinkTagID.NULL) throw new Exception("The link tag is empty!");

				linkTag = linkTagId.ToString().Trim();

				// An enum name "prod_tag__name" splits into the link name "name" and the rest
				// "prod_tag". index > 0 ignores a "__" at position 0.
				int index = linkTag.IndexOfOrdinalIgnoreCase("__", 0);
				if(index > 0)
				{
					linkNameA = linkTag.Substring(index + "__".Length, linkTag.Length - index - "__".Length).Trim();
					linkTag = linkTag.Substring(0, index).Trim();
				}
				else
				{
					linkNameA = "";
				}

				// Any remaining "__" is collapsed to a single '_' before the product prefix is
				// split off.
				linkTag = linkTag.Replace("__", "_").Trim();

				index = linkTag.IndexOfOrdinalIgnoreCase("_", 0);
				if(index <= 0) throw new Exception("The link tag has no product prefix!");

				string productString = linkTag.Substring(0, index).Trim();
				if(productString.Length <= 0) throw new Exception("The link tag product is empty: " + linkTag);

				productId = BFConvert.ToProductID(productString);
				if(productId == BFProductID.NULL) throw new Exception("The link tag product is not valid!");

				// This removes the product prefix and its '_'. In the example, "prod_tag" leaves
				// "tag".
				linkTag = linkTag.Remove(0, index + 1).Trim();
				if(linkTag.Length <= 0) throw new Exception("The link tag name is empty!");

				return true;
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				productId = BFProductID.NULL;
				linkTag = "";
				linkNameA = "";
				return false;
			}
		}

		public static bool SafeOpenUrl(BFData? bfData, LinkTagID linkTagId)
		{
			try
			{
				if(linkTagId == LinkTagID.NULL) throw new Exception("The link tag is empty!");

				var uri = new Uri(BuildLinkWorker(bfData, linkTagId, true, out var productId), UriKind.Absolute);

				// A mismatched product is only logged. The link is still opened.
				if(bfData != null && productId != bfData.ProductID)
				{
					BFLog.Log("The link product does not match: " + productId.ToString() + ", LinkTag: " + linkTagId.ToString(), null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
				}

				return SafeOpenUrlString(bfData, uri.ToString(), BFWebOpenUrlSleepModeEnum.SleepAfterOpeningUrl);
			}
			catch(Exception e)
			{
				BFLog.Log("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
				return false;
			}
		}
	}
}
