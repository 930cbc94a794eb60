/*
 * Loads one language file into a dictionary of translated strings and answers lookups from it. The
 * constructor derives LanguageCode from the file name and asks zId2 for the display names and text
 * direction. Load must run before lookups: it reads the text through LoadFile, splits each line
 * with ParseLine, fills the header fields, the optional flag data and Entries, then sets Status
 * and Errors. GetString reads Entries and can fall back through GetStringEN to a LanguageFile in
 * the manager's Languages list. Dispose resets Status and Entries and releases the UI objects this
 * instance holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using InH5;
using BnLs;
using qMW;
using Melvorix;
using STD;
using G9H;
using OIkv;
using MEvS;
using aIks;
using MenuControls;
using spf;
using XJCj;
using TGCP;
using bIcc;
using fvKF;
using ucOn;
using o5T;
using NPwa;
using dITI;
using hibr;
using oI60;
using XYb6;
using fID8;
using DirectNShell.Registry;
using pI31;
using PHMz;
using YIwM;
using KIge;
using ZIpW;
using BIre;
using nIxI;
using vIvb;
using jWwg;
using rxOU;
using BIt1;
using YJbE;
using AIdU;
using sI6b;
using wIdH;
using VIdl;
using AtDs;
using spex;
using ViEr;
using gtxO;
using GI4f;
using UIpk;
using GIi0;
using KIsf;
using Atpy;
using cJ7t;
using CJ6D;
using nIh5;
using eItK;
using FYdn;
using ArXq;
using pKnk;
using sX6S;
using wJMh;
using CIz6;
using BFoH;
using kJ10;
using jI2Y;
using AYcf;
using FIhC;
using IvIZ;
using IJ4t;
using pJu0;
using RJQ8;
using lIZb;
using UJHz;
using WItX;
using XIeS;
using GJgB;
using NJFc;
using PtZB;
using GJ9K;
using RtPj;
using BvlP;
using OtAn;
using pw0c;
using ovHx;
using ShKJ;
using swQP;
using HIQh;
using aH9Z;
using VI2D;
using zIfU;
using BYWc;
using AIvp;
using zLMx;
using BYXE;
using cGON;
using JJU1;
using ntqf;
using mtC3;
using cVN1;
using MJ9c;
using PIek;
using CIoK;
using Aj1m;
using mIWi;
using iH51;
using UrQp;
using xrKM;
using DJzB;
using qIJc;
using gcnG;
using uH4z;
using fJqB;
using cIzL;
using ORoM;
using qZiu;
using uJmh;
using Dtam;
using OtX8;
using qsYn;
using BIX2;
using DIsM;
using bIO4;
using fpvC;
using iIiu;
using rJAM;
using eIvd;
using pY1y;
using LH3y;
using ZarQ;
using eWvF;
using hIlF;
using CKuZ;
using PIvB;
using gIMx;
using bIlZ;
using QHcZ;
using VITK;
using PIpw;
using zBIv;
using e61m;
using jY9h;
using iRsA;
using LJcE;
using ACqu;
using mJ1r;
using qIg8;
using cn9I;
using VJfk;
using oIuS;
using QZW0;
using qMo6;
using AZwk;
using kZLs;
using zZ6k;
using wGpk;
using yZWA;
using hIni;
using uIss;
using GJPM;
using Hb1n;
using aItZ;
using FKqq;
using kRB1;
using dHto;
using GZV3;
using vYjM;
using iWhH;
using Hy4L;
using Bq0I;
using gKiH;
using qJ3f;
using f3Zh;
using t2pl;
using uJL7;
using RIhD;
using k3ry;
using NIF6;
using BJse;
using RIb4;
using yKg7;
using hSnW;
using O9PD;
using FJi5;
using OJUs;
using mJJO;
using MIug;
using HtUW;
using zSs6;
using VIc0;
using uI8v;
using pq8g;
using IJoN;
using eths;
using CtLw;
using BFGP;
using IDMy;

namespace vI6q
{
    public partial class LanguageFile : IDisposable
    {
        /// <summary>
        /// The file is not read here; only Load reads it. A null manager throws at once.
        /// LanguageCode is the result of lIcn.GetFileNameNoExtension, upper-cased and trimmed, so a
        /// name part of " pt-br" becomes "PT-BR".
        /// </summary>
        internal LanguageFile(VIdr manager, string filePath)
        {
            languageManager = manager ?? throw new Exception(AnHh.KnQX(-1182085536 ^ -149894670 ^ inLf.pn4Q.Qn4F));
            Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.NotLoaded;
            FilePath = filePath;
            lIcn.sIcU(FilePath, true);
            LanguageCode = lIcn.GetFileNameNoExtension(FilePath).ToUpperInvariant().Trim();
            // A file whose name part is empty or only whitespace cannot be constructed, because
            // every lookup and log relies on a non-empty code.
            if (LanguageCode.Length == 0)
            {
                throw new Exception(AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1772320373 ^ inLf.pn4Q.tnLM));
            }
            // The three readonly fields can only be assigned here, so the names and direction stay
            // fixed for the object's lifetime, even across reloads.
            zId2.GetLanguageInfo(LanguageCode, out LanguageName, out LanguageNameNative, out IsRightToLeft);
        }

        /// <summary>
        /// Starts as NotLoaded. Load and Dispose change it; the failure paths always set it back to
        /// NotLoaded.
        /// </summary>
        public ElvoRio.BFPublicEnums.BFLanguageStatusEnum Status;
        public readonly string FilePath;
        public readonly string LanguageNameNative;
        public readonly string LanguageName;
        public readonly string LanguageCode;
        /// <summary>
        /// Used by Load for the CallerType key check and by GetStringEN to reach the other files
        /// through Languages.
        /// </summary>
        readonly VIdr languageManager;

        public string ProgressText
        {
            get
            {
                // When either count is zero, a fixed text is returned instead of a percentage,
                // which also avoids dividing by zero. Otherwise the decimal ratio is truncated by
                // the int cast: 37 of 40 gives 92.5, shown as 92%. Both counts come from header
                // values, not from Entries.Count, so the shown percentage is only as right as the
                // file's header.
                return TotalStrings == 0 || TranslatedStrings == 0
                    ? AnHh.KnQX(855390465 ^ 1196828730 ^ inLf.pn4Q.RnLJ)
                    : o5T.t5X.e52((int)((decimal)TranslatedStrings / TotalStrings * 100)) + "%";
            }
        }

        /// <summary>
        /// Every field Load fills is reset first, so calling it again reloads the file cleanly. It
        /// returns false only when an exception reaches the catch. A load that only collected
        /// Errors still returns true, and Status then tells whether the entries count as usable.
        /// </summary>
        public bool Load(zIfU.BFData bfData)
        {
            fI3k timer = new fI3k(true, "");
            wITl.VITc(string.Concat(AnHh.KnQX(-680101930 << 1 ^ -29541271 ^ inLf.pn4Q.UnWX), FilePath), null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(1988732321 << 6 ^ -402170956 ^ inLf.pn4Q.An4g), AnHh.KnQX(2039977383 ^ 45588818 ^ inLf.pn4Q.WnLy), 87);
            int lineNumber = 0;
            string section = "";
            try
            {
                // This option is read from the current user's registry and defaults to false. It
                // decides both how duplicate keys are handled and whether a load with errors is
                // kept.
                bool forceLoad = DirectNShellRegistryTools.EI7u(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShellRegistryTools.zI77(), AnHh.KnQX(725043382 << 2 ^ -1685915026 ^ inLf.pn4Q.InWD), false, false);
                Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.NotLoaded;
                Translator = "";
                Errors = "";
                FileVersion = new Version();
                TotalStrings = 0;
                TranslatedStrings = 0;
                Entries.Clear();
                lIcn.sIcU(FilePath, true);
                // The path must end with one fixed extension. Otherwise the load fails through the
                // catch before the file is opened.
                if (!QM4.EndsWithOrdinalIgnoreCase(FilePath.Trim(), new string[] { AnHh.KnQX(-70070245 ^ -989087922 ^ inLf.pn4Q.Sn4H) }))
                {
                    throw new Exception(AnHh.KnQX(-230138159 ^ -1435979944 ^ inLf.pn4Q.Xn4b));
                }

                string[] lines = LoadFile(bfData);
                // An empty file still splits into one empty line, so a zero-length array comes
                // only from LoadFile's own failure path.
                if (lines.Length == 0)
                {
                    throw new Exception(AnHh.KnQX(-1213342038 ^ -1950311896 ^ inLf.pn4Q.SnW4));
                }

                // Counting starts at 1 per physical line, so the catch can report the line where
                // parsing stopped.
                lineNumber = 0;
                string svgData = "";
                foreach (string line in lines)
                {
                    lineNumber++;
                    // ParseLine returns no parts for a skipped line, one part for a section header
                    // and two for a name/value pair. The current section carries over from line to
                    // line until the next header.
                    string[] parts = ParseLine(line, section);
                    if (parts.Length == 1)
                    {
                        section = parts[0];
                        continue;
                    }

                    // The header test runs first, so a header naming this section only switches to
                    // it. Every later line inside the section is appended trimmed, with no
                    // separator, and is not checked as a name/value pair.
                    if (QM4.EqualsOrdinalIgnoreCase(section, new string[] { AnHh.KnQX(873860987 ^ 35529311 ^ inLf.pn4Q.znWL) }))
                    {
                        svgData += line.Trim();
                        continue;
                    }

                    if (parts.Length != 2)
                    {
                        if (parts.Length == 0)
                        {
                            continue;
                        }
                        throw new Exception(string.Concat(AnHh.KnQX(-997252079 << 5 ^ -627217317 ^ inLf.pn4Q.Bn4X), parts.Length.ToString(), AnHh.KnQX(~-1843635351 ^ 43710950 ^ inLf.pn4Q.anLK)));
                    }

                    // Header values fill Translator, FileVersion, TotalStrings and
                    // TranslatedStrings. Unknown names in this section are ignored, and nothing
                    // from it goes into Entries.
                    if (QM4.EqualsOrdinalIgnoreCase(section, new string[] { AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1542861844 ^ inLf.pn4Q.hnWd) }))
                    {
                        if (QM4.EqualsOrdinalIgnoreCase(parts[0], new string[] { AnHh.KnQX(-1909027890 >> 1 ^ -535768875 ^ inLf.pn4Q.bnLO) }))
                        {
                            Translator = parts[1];
                        }
                        if (QM4.EqualsOrdinalIgnoreCase(parts[0], new string[] { AnHh.KnQX(-70070245 ^ -83003435 ^ inLf.pn4Q.FnWl) }))
                        {
                            FileVersion = L9r.tRj(parts[1]);
                        }
                        if (QM4.EqualsOrdinalIgnoreCase(parts[0], new string[] { AnHh.KnQX(1249952090 ^ 889793036 ^ inLf.pn4Q.UnLk) }))
                        {
                            TotalStrings = L9r.A9B(parts[1]);
                        }
                        if (QM4.EqualsOrdinalIgnoreCase(parts[0], new string[] { AnHh.KnQX(-438941767 ^ 230833001 ^ -389293274 ^ inLf.pn4Q.FnWl) }))
                        {
                            TranslatedStrings = L9r.A9B(parts[1]);
                        }
                        continue;
                    }

                    // Keys combine the lowercased section, a fixed separator and the lowercased
                    // name. For example, section "Main" with name " Title " becomes "main", the
                    // separator, then "title". GetString lowercases too, so lookups ignore case.
                    string key = string.Concat(section.Trim().ToLowerInvariant(), AnHh.KnQX(1114268477 << 6 ^ -171867923 ^ inLf.pn4Q.sn4E), parts[0].Trim().ToLowerInvariant());
                    // With the force option, a repeated key overwrites the earlier one, so the
                    // last line wins. Without it, Dictionary.Add throws ArgumentException on a
                    // duplicate, and the catch turns that into a failed load that names the line.
                    if (forceLoad)
                    {
                        if (!Entries.ContainsKey(key))
                        {
                            Entries.Add(key, parts[1].Trim());
                        }
                        else
                        {
                            Entries[key] = parts[1].Trim();
                        }
                    }
                    else
                    {
                        Entries.Add(key, parts[1].Trim());
                    }
                }

                // Set to -1 so that failures after the loop are reported without a line number,
                // because the catch adds line details only when the value is above zero.
                lineNumber = -1;
                if (svgData.Length > 0)
                {
                    // FlagSvg is not reset at the start of Load, so a reload that finds no data in
                    // this section keeps the earlier flag.
                    FlagSvg = new csvgFile(string.Concat(AnHh.KnQX(-1436410827 ^ -453501211 ^ inLf.pn4Q.Qn4F), LanguageCode), uIkf.ProcessRawSvgData(FilePath, svgData.Trim()));
                }

                // When the manager has a CallerType, each name of that enum except one fixed name
                // must exist as a key. The key is the whole combined key from above, separator
                // included. Enum.GetNames throws if CallerType is not an enum, and that ends the
                // load in the catch.
                if (languageManager.CallerType != null)
                {
                    string missing = "";
                    foreach (string name in Enum.GetNames(languageManager.CallerType))
                    {
                        if (name == null || QM4.EqualsOrdinalIgnoreCase(name, new string[] { AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -1819384483 ^ inLf.pn4Q.fn4x) }))
                        {
                            continue;
                        }
                        if (!Entries.TryGetValue(name.ToLowerInvariant(), out _))
                        {
                            missing = string.Concat(missing, AnHh.KnQX(1249952090 ^ 1060000545 ^ inLf.pn4Q.RnLJ), name, Environment.NewLine);
                        }
                    }

                    // Missing names are gathered one per line and added to Errors under a heading.
                    // That makes Errors non-empty, which the status choice below depends on.
                    if (missing.Length > 0)
                    {
                        Errors = string.Concat(Errors, AnHh.KnQX(873860987 ^ 1480109146 ^ inLf.pn4Q.Pn4q), Environment.NewLine, missing);
                    }
                }

                // Errors is reset at the start of each load, so only text from this load counts
                // here. Without the force option, a file with errors ends as NotLoaded even
                // though Load still returns true.
                if (Errors.Length == 0)
                {
                    Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.LoadedSuccessfully;
                }
                else if (forceLoad)
                {
                    Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.LoadedForcedWithErrors;
                }
                else
                {
                    Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.NotLoaded;
                }

                // Errors are logged as a failure even when the force option kept the entries.
                if (Errors.Length > 0)
                {
                    wITl.VITc(string.Concat(AnHh.KnQX(921100232 ^ 1714884111 ^ inLf.pn4Q.UnWX), Errors), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-230138159 ^ -1859357339 ^ inLf.pn4Q.LnLm), AnHh.KnQX(1982361036 ^ 1797707189 ^ inLf.pn4Q.HnLV), 208);
                }

                // The elapsed time comes from the timer started at the top of Load.
                wITl.VITc($"{AnHh.KnQX(1253894659 ^ 1252474559 ^ inLf.pn4Q.VnWS)}{FilePath}{AnHh.KnQX(-962612217 ^ -157060439 ^ inLf.pn4Q.Un4d)}{timer.WIid()}{AnHh.KnQX(1647785640 << 5 ^ 1994003286 ^ inLf.pn4Q.Un4d)}", null, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(746894496 ^ 1470430209 ^ inLf.pn4Q.WnLy), AnHh.KnQX(-53543183 ^ -637754326 ^ inLf.pn4Q.YnLz), 210);
                return true;
            }
            catch (Exception ex)
            {
                // Entries is cleared so a failed load never leaves a partial dictionary. Errors is
                // appended to rather than replaced, so text already gathered in this load comes
                // before the exception details.
                Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.NotLoaded;
                Entries.Clear();
                string lineInfo = "";
                if (lineNumber > 0)
                {
                    lineInfo = string.Concat(AnHh.KnQX(-1844291292 ^ -1521646702 ^ inLf.pn4Q.InWD), o5T.t5X.e52(lineNumber), Environment.NewLine);
                }
                Errors = string.Concat(Errors, lineInfo, ExceptionHelper.Es9(ex, false, true, true, 0));
                wITl.VITc(string.Concat(new string[] { AnHh.KnQX(-2009593143 ^ 29971554 ^ -819430710 ^ inLf.pn4Q.Yn4U), FilePath, AnHh.KnQX(-53543183 ^ -705659657 ^ inLf.pn4Q.Tn48), lineNumber.ToString(), Environment.NewLine, ExceptionHelper.Es9(ex, false, true, true, 0) }), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-910786162 ^ -990275920 ^ inLf.pn4Q.Nn4J), AnHh.KnQX(1178697754 ^ 1870595904 ^ inLf.pn4Q.Tn48), 224);
                return false;
            }
        }

        /// <summary>
        /// The line is trimmed before any test, so indentation is ignored. A line that starts and
        /// ends with the fixed header markers has every marker removed and is returned as a single
        /// section name. Inside one fixed section, every other line is skipped.
        /// </summary>
        string[] ParseLine(string line, string section)
        {
            line = line.Trim();
            if (QM4.StartsWithOrdinalIgnoreCase(line, new string[] { AnHh.KnQX(520396443 >> 3 ^ 1494080631 ^ inLf.pn4Q.enWF) }))
            {
                return new string[0];
            }
            if (line.Length <= 0)
            {
                return new string[0];
            }
            if (QM4.StartsWithOrdinalIgnoreCase(line, new string[] { AnHh.KnQX(unchecked(-(931778163)) ^ -1825094774 ^ inLf.pn4Q.Yn4z) })
                && QM4.EndsWithOrdinalIgnoreCase(line, new string[] { AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 115973787 ^ inLf.pn4Q.tnLM) }))
            {
                return new string[] { line.Replace(AnHh.KnQX(-1107516937 ^ -1858643596 ^ inLf.pn4Q.knWf), "").Replace(AnHh.KnQX(1884340331 ^ 1895692689 ^ inLf.pn4Q.anLi), "").Trim() };
            }
            if (QM4.EqualsOrdinalIgnoreCase(section, new string[] { AnHh.KnQX(-1231605120 ^ -133352630 ^ inLf.pn4Q.Qn4F) }))
            {
                return new string[0];
            }

            // Only the first comma splits, so "a, b, c" gives "a" and " b, c". RemoveEmptyEntries
            // means a line like ",x" yields one part and is rejected by the check below.
            string[] parts = line.Split(new char[] { ',' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                throw new Exception(AnHh.KnQX(1253894659 ^ 1842440518 ^ inLf.pn4Q.wn4j));
            }
            parts[1] = parts[1].Trim();
            // The value must start and end with fixed delimiters. Substring(1, Length - 2) below
            // then drops exactly one character from each end.
            if (!QM4.StartsWithOrdinalIgnoreCase(parts[1], new string[] { AnHh.KnQX(-252404653 ^ -1060509955 ^ inLf.pn4Q.Un4d) }))
            {
                throw new Exception(AnHh.KnQX(~-966571984 ^ 1437733932 ^ inLf.pn4Q.Pn4q));
            }
            if (!QM4.EndsWithOrdinalIgnoreCase(parts[1], new string[] { AnHh.KnQX(-645596526 ^ -643999994 ^ inLf.pn4Q.VnWS) }))
            {
                throw new Exception(AnHh.KnQX(-1909027890 >> 1 ^ -148691943 ^ inLf.pn4Q.Un4d));
            }
            parts[0] = parts[0].Trim();
            if (parts[0].Length == 0)
            {
                throw new Exception(AnHh.KnQX(-246794088 ^ -1739886954 ^ inLf.pn4Q.lnWs));
            }
            parts[1] = parts[1].Substring(1, parts[1].Length - 2);
            parts[1] = parts[1].Trim();
            // Two fixed substrings are removed before the emptiness check, so a value made only of
            // them is rejected as empty.
            parts[1] = parts[1].Replace(AnHh.KnQX(2072922194 ^ 560093262 ^ inLf.pn4Q.enWF), "");
            parts[1] = parts[1].Replace(AnHh.KnQX(590266369 ^ 2114687065 ^ inLf.pn4Q.Vn44), "");
            if (parts[1].Length == 0)
            {
                throw new Exception(AnHh.KnQX(679816319 << 6 ^ 1668426518 ^ inLf.pn4Q.hnWd));
            }
            // This runs after the emptiness check, so a value made only of the newline sequence is
            // accepted and becomes Environment.NewLine.
            parts[1] = parts[1].Replace(AnHh.KnQX(-1949401866 >> 4 ^ -1900067799 ^ inLf.pn4Q.KnWT), Environment.NewLine);
            return parts;
        }

        /// <summary>
        /// The key is lowercased to match how Load built the keys. A rejected key, a missing key or
        /// an empty formatted text throws into the catch, which logs it. The catch then returns the
        /// fallback when allowGetStringEN is set, or "" otherwise. Placeholder errors from
        /// zId2.FormatLangStr are only logged, and the formatted text is still returned.
        /// </summary>
        internal string GetString(object langKey, bool allowGetStringEN, bool ignorePlaceholderErrors, bool stripModifiers, params object[] args)
        {
            try
            {
                string key = langKey.ToString()?.ToLowerInvariant() ?? "";
                if (QM4.EqualsOrdinalIgnoreCase(key, new string[] { AnHh.KnQX(-1844291292 ^ -1736864924 ^ inLf.pn4Q.RnLG) }))
                {
                    throw new Exception(AnHh.KnQX(-385063868 ^ -1972881524 ^ inLf.pn4Q.LnLm));
                }
                if (!Entries.ContainsKey(key))
                {
                    throw new Exception(AnHh.KnQX(1982361036 ^ 1595338402 ^ inLf.pn4Q.Tn48));
                }

                string text = zId2.FormatLangStr(Entries[key], ignorePlaceholderErrors, out string placeholderError, args);
                if (placeholderError.Length > 0)
                {
                    wITl.VITc(string.Concat(new string[] { placeholderError, AnHh.KnQX(~-1914128872 ^ 1096980275 ^ inLf.pn4Q.VnWg), FilePath, AnHh.KnQX(-1909027890 >> 1 ^ -299797341 ^ inLf.pn4Q.Tn48), langKey.ToString() }), null, ElvoRio.BFPublicEnums.BFLogModeEnum.Fail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1187095866 ^ -422563439 ^ inLf.pn4Q.FnLq), AnHh.KnQX(-93504250 ^ -2125938419 ^ inLf.pn4Q.rnWv), 292);
                }
                if (text.Length == 0)
                {
                    throw new Exception(AnHh.KnQX(-1160861851 << 1 ^ 1452230920 ^ inLf.pn4Q.Pn46));
                }
                // Removing the fixed modifier text can leave outer spaces, which the Trim after it
                // removes.
                if (stripModifiers)
                {
                    text = text.Replace(AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -1935842423 ^ inLf.pn4Q.bn42), "").Trim();
                }
                return text;
            }
            catch (Exception ex)
            {
                wITl.VITc(string.Concat(AnHh.KnQX(-276942087 ^ -1832476498 ^ inLf.pn4Q.Wn4G), FilePath, AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -990798093 ^ inLf.pn4Q.cn4i), langKey.ToString()), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-(1635128217) ^ -1364098329 ^ inLf.pn4Q.Un4d), AnHh.KnQX(-298144049 << 2 ^ -86799476 ^ inLf.pn4Q.hnWd), 304);
                // GetStringEN calls GetString with allowGetStringEN false, so a failed fallback
                // lookup cannot start another fallback.
                if (allowGetStringEN)
                {
                    return GetStringEN(langKey, args);
                }
                return "";
            }
        }

        /// <summary>
        /// If this file already has the fixed code, a fixed text is returned instead of looking
        /// itself up again. Otherwise the first file in Languages with that code is asked, and its
        /// result is wrapped between two fixed texts. If that lookup fails, the inner GetString
        /// returns "", so only the wrapping texts remain.
        /// </summary>
        string GetStringEN(object langKey, params object[] args)
        {
            try
            {
                if (QM4.EqualsOrdinalIgnoreCase(LanguageCode, new string[] { AnHh.KnQX(-910786162 ^ -726125891 ^ inLf.pn4Q.HnLV) }))
                {
                    return AnHh.KnQX(-1107516937 ^ -444240045 ^ inLf.pn4Q.An4B);
                }
                if (languageManager.Languages == null)
                {
                    throw new Exception(AnHh.KnQX(1129887134 ^ 2105663173 ^ inLf.pn4Q.Sn4H));
                }
                foreach (LanguageFile language in languageManager.Languages)
                {
                    if (QM4.EqualsOrdinalIgnoreCase(language.LanguageCode, new string[] { AnHh.KnQX(-53543183 ^ -60327707 ^ inLf.pn4Q.anLi) }))
                    {
                        return AnHh.KnQX(-653108458 ^ -1947333119 ^ inLf.pn4Q.Wn4R) + language.GetString(langKey, false, false, false, args) + AnHh.KnQX(-1213342038 ^ -1045787167 ^ inLf.pn4Q.Rn47);
                    }
                }
                // Reached when no file in Languages has the fixed code.
                return AnHh.KnQX(-1909027890 >> 1 ^ -1469665075 ^ inLf.pn4Q.anLK);
            }
            catch (Exception ex)
            {
                wITl.VITc(AnHh.KnQX(520396443 >> 3 ^ 2025892996 ^ inLf.pn4Q.WnLy) + FilePath + AnHh.KnQX(-(853022577) ^ -366424763 ^ inLf.pn4Q.bnLO) + langKey.ToString(), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-68323407 ^ 994582850 ^ -1966402957 ^ inLf.pn4Q.An4g), AnHh.KnQX(-(-1639238368) ^ 397644467 ^ inLf.pn4Q.Rn47), 333);
                return AnHh.KnQX(-1136824777 ^ -913050814 ^ inLf.pn4Q.RnLJ);
            }
        }

        /// <summary>
        /// Filled from the header section and reset at the start of each Load.
        /// </summary>
        public string Translator = "";
        public Version FileVersion = new Version();
        /// <summary>
        /// The reference is readonly, but Load, Dispose and a failed load all clear and refill the
        /// contents. Keys are always lowercased combined section/name keys.
        /// </summary>
        public readonly Dictionary<string, string> Entries = new Dictionary<string, string>();
        /// <summary>
        /// The encoding comes from bfData.SIss(). The whole text is trimmed, so blank lines at
        /// either end vanish, then one fixed string is removed and the rest is split on '\n'. A
        /// read failure is logged and yields an empty array, which Load turns into a failed load.
        /// </summary>
        string[] LoadFile(zIfU.BFData bfData)
        {
            try
            {
                using (TextReader reader = new StreamReader(FilePath, bfData.SIss()))
                {
                    return L9r.ToString(reader.ReadToEnd()).Trim().Replace(AnHh.KnQX(-603801112 ^ -883994835 ^ inLf.pn4Q.fn4x), "").Split(new char[] { '\n' }, StringSplitOptions.None);
                }
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1382551077 ^ -1649437509 ^ inLf.pn4Q.Un4d), AnHh.KnQX(-70070245 ^ -2131565330 ^ inLf.pn4Q.WnLy), 79);
                return new string[0];
            }
        }

        /// <summary>
        /// Cleared by Load at the start of each load and only appended to after that, so it holds
        /// the text of the most recent load.
        /// </summary>
        public string Errors = "";
        /// <summary>
        /// TotalStrings and TranslatedStrings are taken from header values and only feed
        /// ProgressText.
        /// </summary>
        public int TotalStrings;
        public int TranslatedStrings;
        public csvgFile? FlagSvg;
        /// <summary>
        /// This object holds the two buttons and the annotation, and Dispose releases them. FlagSvg
        /// is not released there.
        /// </summary>
        public Button? PrimaryButton;
        public Button? SecondaryButton;
        public VisualAnnotation? Annotation;
        public readonly bool IsRightToLeft;
        /// <summary>
        /// Dispose leaves the object as if unloaded. Any exception is logged and not rethrown, so a
        /// failing release does not stop the caller's own cleanup.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Status = ElvoRio.BFPublicEnums.BFLanguageStatusEnum.NotLoaded;
                Entries.Clear();
                DTu.Dispose(ref PrimaryButton);
                DTu.Dispose(ref SecondaryButton);
                DTu.Dispose(ref Annotation);
            }
            catch (Exception ex)
            {
                wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, AnHh.KnQX(-1382551077 ^ -1026576090 ^ inLf.pn4Q.sn4E), AnHh.KnQX(-93504250 ^ -93221088 ^ inLf.pn4Q.VnWS), 352);
            }
        }
    }
}
