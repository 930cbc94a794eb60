/*
 * Turns raw text into BFJsonNode trees and back-end helpers around them: escaping, normalizing,
 * parsing, validating, merging and converting XML. Parse is the core path: Normalize cleans the
 * input, two prefix and content checks reject it early, then Newtonsoft loads it. ParseTHROWS,
 * IsValid and NewEmpty are built on Parse, and XmlToJsonTHROWS feeds its JSON output back through
 * ParseTHROWS. Parse reports failures as null plus an out exception, while the THROWS methods turn
 * failures into exceptions; no state is shared between calls.
 */
using ElvoRio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using qMW;
using System;

namespace GarneNix.BattleFrontierUtil4;

public abstract class JsonUtil
{
    public static BFJsonNode NewEmpty()
	{
		// Goes through ParseTHROWS, so it throws if the fixed text does not parse.
		return JsonUtil.ParseTHROWS(InH5.AnHh.KnQX(-185926398 ^ -1167006994 ^ BnLs.inLf.pn4Q.Qn4F));
	}

	public static string Escape(string a)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		string text = a;
		int i = 0;
		// Maps each character on its own. Tab, newline, backspace, form feed, carriage return,
		// quote and backslash each get a fixed replacement; vertical tab and every other character
		// are copied unchanged.
		while (i < text.Length)
		{
			char c = text[i];
			switch (c)
			{
			case '\t':
				stringBuilder.Append(InH5.AnHh.KnQX(-1093591618 ^ -1106720004 ^ BnLs.inLf.pn4Q.FnWl));
				break;
			case '\n':
				stringBuilder.Append(InH5.AnHh.KnQX(-1373617747 ^ -1499098094 ^ BnLs.inLf.pn4Q.NnL8));
				break;
			case '\b':
				stringBuilder.Append(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1902543747 ^ BnLs.inLf.pn4Q.Pn46));
				break;
			case '\f':
				stringBuilder.Append(InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -2048832786 ^ BnLs.inLf.pn4Q.VnWg));
				break;
			case '\r':
				stringBuilder.Append(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1513979606 ^ BnLs.inLf.pn4Q.bn42));
				break;
			case '\u000b':
				stringBuilder.Append(c);
				break;
			default:
				if (c != '"')
				{
					if (c != '\\')
					{
						stringBuilder.Append(c);
					}
					else
					{
						stringBuilder.Append(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -888802160 ^ BnLs.inLf.pn4Q.Pn46));
					}
				}
				else
				{
					stringBuilder.Append(InH5.AnHh.KnQX(-93504250 ^ -992497022 ^ BnLs.inLf.pn4Q.Gn4D));
				}
				break;
			}
			i++;
		}
		a = stringBuilder.ToString();
		// Runs after escaping, so the replacements above are already in place. It makes 32 passes,
		// one for each char code from 0 through 31, and each pass calls OMi with an empty
		// replacement.
		for (int j = 0; j <= 31; j++)
		{
			a = qMW.QM4.OMi(a, UKR.CharExtensions.JKN((char)j), "", false);
		}
		return a;
	}

		internal static string Normalize(string json)
		{
			// Every later check sees the text returned by t9D, not the raw argument.
			json = G9H.L9r.t9D(json);
			if (json.Length == 0)
			{
				// Zero-length input is swapped for a fixed text, so callers never get an empty
				// string back.
				json = InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -1685807626 ^ BnLs.inLf.pn4Q.sn4E);
			}
			// The comparison ignores case, and a match on either fixed text is replaced by one
			// common fixed text.
			if (json.EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(unchecked(-(961298302)) ^ -171569684 ^ BnLs.inLf.pn4Q.VnWg)) || json.EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(-1436410827 ^ -1016899891 ^ BnLs.inLf.pn4Q.lnWs)))
			{
				json = InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 609889448 ^ BnLs.inLf.pn4Q.anLK);
			}
			return json;
		}

		public static BFJsonNode ParseTHROWS(string json)
		{
			json = G9H.L9r.t9D(json);
			Exception ex;
			BFJsonNode bfjsonNode = JsonUtil.Parse(json, out ex);
			if (bfjsonNode == null)
			{
				throw new OB9.TBA(json, ex);
			}
			return bfjsonNode;
		}

		public static BFJsonNode Parse(string json)
		{
			Exception ex;
			return JsonUtil.Parse(json, out ex);
		}

		public static BFJsonNode Parse(string json, out Exception exParseError)
		{
			BFJsonNode bfjsonNode;
			try
			{
				string text = JsonUtil.Normalize(json);
				// Both early rejections set exParseError and return null without logging; only
				// exceptions reach the log in the catch.
				if (text.StartsWithOrdinalIgnoreCase(InH5.AnHh.KnQX(unchecked(-(853022577)) ^ -1785032217 ^ BnLs.inLf.pn4Q.XnLw)))
				{
					exParseError = new Exception(InH5.AnHh.KnQX(-70070245 ^ -157441261 ^ BnLs.inLf.pn4Q.Nn4J));
					bfjsonNode = null;
				}
				else if (!qMW.QM4.tMB(text, InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -2014352386 ^ BnLs.inLf.pn4Q.YnLz)) && !qMW.QM4.tMB(text, InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 228545821 ^ BnLs.inLf.pn4Q.Pn4q)))
				{
					exParseError = new Exception(InH5.AnHh.KnQX(-1093591618 ^ -925713132 ^ BnLs.inLf.pn4Q.KnWT));
					bfjsonNode = null;
				}
				else
				{
					using (JsonReader jsonReader = new JsonTextReader(new global::System.IO.StringReader(text)))
					{
						// With DateParseHandling.None, date-looking strings stay plain string
						// values instead of becoming DateTime tokens.
						jsonReader.DateParseHandling = DateParseHandling.None;
						JToken jtoken = JToken.Load(jsonReader);
						if (jtoken == null || jtoken.Root == null)
						{
							throw new Exception(InH5.AnHh.KnQX(-1409282273 ^ -1324439362 ^ BnLs.inLf.pn4Q.HnLV));
						}
						exParseError = null;
						bfjsonNode = new BFJsonNode(jtoken.Root);
					}
				}
			}
			catch (Exception ex)
			{
				// The log message holds the json argument as it was passed in, not the normalized
				// text.
				dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -750806048 ^ BnLs.inLf.pn4Q.XnLw) + json + InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -618102649 ^ BnLs.inLf.pn4Q.FnLq), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1373617747 ^ -1039629194 ^ BnLs.inLf.pn4Q.Pn4q), InH5.AnHh.KnQX(~-1914128872 ^ 109592405 ^ BnLs.inLf.pn4Q.tnLM));
				exParseError = ex;
				bfjsonNode = null;
			}
			return bfjsonNode;
		}

		public static bool IsValid(string json, out Exception exParseError)
		{
			bool flag;
			try
			{
				// True only when Parse returns a node; exParseError is then null.
				flag = JsonUtil.Parse(json, out exParseError) != null;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(To9um.XaMoV(1547240447 ^ 1568050721 ^ 337786610 ^ Global.Constants.IA), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1219370206 >> 2 ^ 993864742 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(unchecked(-(1914406132)) ^ -218269353 ^ BnLs.inLf.pn4Q.xn4y));
				exParseError = ex;
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// With more than one node, the merge is done in place, so the token under nodes[0] is
		/// changed and later nodes are left as they are. For example, {"a":[1,2]} merged with
		/// {"a":[2,3],"b":null} gives {"a":[1,2,3],"b":null}. Union adds only the array items that
		/// are not already present, and Merge null handling lets null values overwrite.
		/// </summary>
		public static BFJsonNode MergeTHROWS(params BFJsonNode[] nodes)
		{
			BFJsonNode bfjsonNode;
			try
			{
				if (nodes.Length == 0)
				{
					bfjsonNode = JsonUtil.NewEmpty();
				}
				else if (nodes.Length == 1)
				{
					// A single node is returned as the same instance, without being copied or
					// checked.
					bfjsonNode = nodes[0];
				}
				else
				{
					JsonMergeSettings jsonMergeSettings = new JsonMergeSettings();
					jsonMergeSettings.MergeArrayHandling = MergeArrayHandling.Union;
					jsonMergeSettings.MergeNullValueHandling = MergeNullValueHandling.Merge;
					// Every node must wrap a JContainer such as an object or array; a bare value
					// throws here or in the loop.
					JContainer jcontainer = nodes[0].JTokenDONOTUSE as JContainer;
					if (jcontainer == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-1373617747 ^ -1862713636 ^ BnLs.inLf.pn4Q.Sn4H));
					}
					for (int i = 1; i < nodes.Length; i++)
					{
						JContainer jcontainer2 = nodes[i].JTokenDONOTUSE as JContainer;
						if (jcontainer2 == null)
						{
							throw new Exception(InH5.AnHh.KnQX(181262066 >> 3 ^ 1845813637 ^ BnLs.inLf.pn4Q.sn4E));
						}
						jcontainer.Merge(jcontainer2, jsonMergeSettings);
					}
					BFJsonNode bfjsonNode2 = BFJsonNode.NodeFromToken(jcontainer);
					if (bfjsonNode2 == null)
					{
						throw new Exception(InH5.AnHh.KnQX(-910786162 ^ -726128849 ^ BnLs.inLf.pn4Q.HnLV));
					}
					bfjsonNode = bfjsonNode2;
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(To9um.XaMoV(1537831802 ^ 1747434103 ^ Global.Constants.qsyY), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1534902683 ^ BnLs.inLf.pn4Q.wn4j), InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -976720813 ^ BnLs.inLf.pn4Q.bnLO));
				// Every failure, including a null array, is logged and then thrown again wrapped
				// in a new exception.
				throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -1224454810 ^ BnLs.inLf.pn4Q.anLi), ex);
			}
			return bfjsonNode;
		}

		public static BFJsonNode XmlToJsonTHROWS(string xml)
		{
			BFJsonNode bfjsonNode;
			try
			{
				xml = xml.Trim();
				if (xml.Length == 0)
				{
					bfjsonNode = JsonUtil.NewEmpty();
				}
				else
				{
					// A null XmlResolver stops LoadXml from fetching external resources that the
					// document references.
					System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument
					{
						XmlResolver = null
					};
					xmlDocument.LoadXml(xml);
					// Passing false for omitRootObject keeps the root element name as the
					// top-level property of the JSON output.
					bfjsonNode = JsonUtil.ParseTHROWS(JsonConvert.SerializeXmlNode(xmlDocument, Newtonsoft.Json.Formatting.Indented, false));
				}
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc(To9um.XaMoV(1429244775 ^ 2101553386 ^ 1642248509 ^ Global.Constants.omsS), ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031) ^ 1659800218 ^ BnLs.inLf.pn4Q.jn4w), InH5.AnHh.KnQX(-603801112 ^ -529537602 ^ BnLs.inLf.pn4Q.SnW4));
				// The thrown exception carries the trimmed XML as UTF-8 bytes.
				throw new qsp.Vsw(InH5.AnHh.KnQX(-335452966 ^ -1711095258 ^ BnLs.inLf.pn4Q.KnWT), "", ex, InH5.AnHh.KnQX(-385063868 ^ -676309308 ^ BnLs.inLf.pn4Q.Gn4D), global::System.Text.Encoding.UTF8.GetBytes(xml), "");
			}
			return bfjsonNode;
		}
}
