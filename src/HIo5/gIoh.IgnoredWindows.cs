/*
 * Decides whether one window should be skipped. It returns true with a reason when the window
 * matches one of a fixed series of ignore rules, and false otherwise. A blank process path or
 * window class from the caller is looked up from the handle before any rule runs. Rules are tried
 * in order and the first match returns. They run as process-suffix rules, then process-and-class
 * pairs, then rules applied only when tIRZ reports Win10 or Win11 (some skipped in hook detection
 * mode), then a universal-window real-handle check, and last the rules that depend on tIGE and the
 * window's style bits. Any exception is logged and yields false.
 */
using System;

namespace HIo5;

public abstract partial class gIoh
{
    /// <summary>
    /// Every path, including the catch, assigns reason before returning, so callers can always read
    /// it. Callers that already know the process path or class can pass them in to spare the
    /// lookups for each window.
    /// </summary>
    public static bool IsCommonWindowThatShouldAlwaysBeIgnored(zIfU.BFData bfData, IntPtr windowHandle, bool ignoreNullWindowHandles, string processPath, string windowClass, bool isCalroRelHookDetectionMode, bool checkUniversalWindowForRealHandle, out string reason)
    {
        // Both style values are declared before the try and start at default. They are only read
        // from the window inside the tIGE branch further down.
        ElvoRio.BFPublicEnums.BFWindowStyle windowStyle = default;
        ElvoRio.BFPublicEnums.BFWindowStyleEx windowStyleExtended = default;

        try
        {
            // A zero handle cannot be queried for a path, class or style, so it is settled here
            // before any lookup. The caller's flag alone chooses the result.
            if (windowHandle == IntPtr.Zero)
            {
                if (ignoreNullWindowHandles)
                {
                    reason = InH5.AnHh.KnQX(-1903482288 ^ -81356441 ^ BnLs.inLf.pn4Q.RnLJ);
                    return true;
                }

                // A zero handle that is not to be ignored still gets a reason assigned, even
                // though the result is false.
                reason = InH5.AnHh.KnQX(590266369 ^ 354799435 ^ BnLs.inLf.pn4Q.znWL);
                return false;
            }

            // Whitespace-only input counts as missing, so a path of "  " is replaced by the
            // looked-up file name just as null would be.
            if (string.IsNullOrWhiteSpace(processPath))
            {
                // The file name comes from GetProcessMainFileName on the wIsi result of bfData,
                // with a default tEwG argument.
                processPath = bfData.wIsi().GetProcessMainFileName(windowHandle, default(aIRq.lIRa.tEwG));
            }

            if (string.IsNullOrWhiteSpace(windowClass))
            {
                // The class is filled from DIoZ for the same handle only when the caller gave
                // none, so every rule below sees a non-blank class whenever DIoZ supplies one.
                windowClass = DIoZ(windowHandle);
            }

            // Processes that are always ignored
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(~914771354 ^ -100011291 ^ BnLs.inLf.pn4Q.VnWg)))
            {
                reason = InH5.AnHh.KnQX(-298144049 << 2 ^ -1848174592 ^ BnLs.inLf.pn4Q.Tn48);
                return true;
            }

            // Any one of these four path suffixes is enough, and all four share a single reason.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(unchecked(1212185706 - 2020493549) ^ -1152483777 ^ BnLs.inLf.pn4Q.tnLM))
                || qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-1187095866 ^ -1779187847 ^ BnLs.inLf.pn4Q.knWf))
                || qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(213156674 ^ 1005090738 ^ BnLs.inLf.pn4Q.InWD))
                || qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(~-1914128872 ^ 1925956413 ^ BnLs.inLf.pn4Q.FnWl)))
            {
                reason = InH5.AnHh.KnQX(-696440947 >> 6 ^ -917310432 ^ BnLs.inLf.pn4Q.znWL);
                return true;
            }

            // Process and window class combinations that are always ignored
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 612974534 ^ BnLs.inLf.pn4Q.bnLO))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-70070245 ^ -525107848 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(~1698837438 ^ -597178868 ^ BnLs.inLf.pn4Q.Yn4U)))
            {
                // This pair rule needs both the path suffix and a class match. The same process
                // with another class falls through to later rules.
                reason = InH5.AnHh.KnQX(unchecked(-(1635128217)) ^ -34697071 ^ BnLs.inLf.pn4Q.LnLm);
                return true;
            }

            // Same shape as the rule above: a path suffix test combined with a class test against
            // the listed names, and both must hold.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(68304398 ^ -2136947291 ^ -564549973 ^ BnLs.inLf.pn4Q.enWF))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1862942099 ^ -1701154977 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(1988732321 << 6 ^ -1376902895 ^ BnLs.inLf.pn4Q.Fn4V)))
            {
                reason = InH5.AnHh.KnQX(2039977383 ^ 1431994060 ^ BnLs.inLf.pn4Q.knWf);
                return true;
            }

            // Here the path goes through ContainsAndEndsWithOrdinalIgnoreCase with two strings
            // instead of a single suffix, and the class test must also pass.
            if (qMW.QM4.ContainsAndEndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(1163787770 << 6 ^ 487840768 ^ BnLs.inLf.pn4Q.An4g), InH5.AnHh.KnQX(-910786162 ^ -2020704164 ^ BnLs.inLf.pn4Q.TnWW))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1363869281 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(-653108458 ^ -297258986 ^ BnLs.inLf.pn4Q.InWD)))
            {
                reason = InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -306488198 ^ BnLs.inLf.pn4Q.cnWU);
                return true;
            }

            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(725043382 << 2 ^ -190329426 ^ BnLs.inLf.pn4Q.An4B))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(1178697754 ^ 962406003 ^ BnLs.inLf.pn4Q.xn4y), InH5.AnHh.KnQX(-1373617747 ^ -238316164 ^ BnLs.inLf.pn4Q.FnLq)))
            {
                reason = InH5.AnHh.KnQX(-1857822558 ^ -1238545203 ^ BnLs.inLf.pn4Q.wn4j);
                return true;
            }

            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-53543183 ^ -705473539 ^ BnLs.inLf.pn4Q.Tn48))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(1178697754 ^ 507379262 ^ BnLs.inLf.pn4Q.An4B), InH5.AnHh.KnQX(unchecked(-(-59060572)) ^ 2080991416 ^ BnLs.inLf.pn4Q.UnLk)))
            {
                reason = InH5.AnHh.KnQX(-603801112 ^ -1490966757 ^ BnLs.inLf.pn4Q.WnLy);
                return true;
            }

            // Unlike the neighbouring pair rules, this class test is given a single name.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1230650291 ^ BnLs.inLf.pn4Q.KnWT))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(2039977383 ^ 45170804 ^ BnLs.inLf.pn4Q.rnWv)))
            {
                reason = InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 797773372 ^ BnLs.inLf.pn4Q.TnWW);
                return true;
            }

            if (qMW.QM4.ContainsAndEndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-1176472409 ^ -224742114 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(679816319 << 6 ^ 1310028437 ^ BnLs.inLf.pn4Q.sn4E))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-745913582 ^ -1959618076 ^ BnLs.inLf.pn4Q.XnLw), InH5.AnHh.KnQX(-230338834 ^ -131302272 ^ BnLs.inLf.pn4Q.RnLG)))
            {
                reason = InH5.AnHh.KnQX(-1107516937 ^ -1533132946 ^ BnLs.inLf.pn4Q.cnWU);
                return true;
            }

            if (qMW.QM4.ContainsAndEndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-1491047622 ^ -1488981540 ^ BnLs.inLf.pn4Q.VnWS), InH5.AnHh.KnQX(~1619615880 ^ -1279560108 ^ BnLs.inLf.pn4Q.knWf))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1373617747 ^ -534833335 ^ BnLs.inLf.pn4Q.TnWW), InH5.AnHh.KnQX(1747777553 ^ 1701193569 ^ BnLs.inLf.pn4Q.Nn4J)))
            {
                reason = InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -544918023 ^ BnLs.inLf.pn4Q.Yn4z);
                return true;
            }

            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(2047571219 ^ 1668223586 ^ BnLs.inLf.pn4Q.cnWU))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -2115154266 ^ BnLs.inLf.pn4Q.RnLG)))
            {
                reason = InH5.AnHh.KnQX(679816319 << 6 ^ 103133619 ^ BnLs.inLf.pn4Q.wn4j);
                return true;
            }

            // This is the last rule that runs regardless of operating system. Everything from here
            // to the universal-window check is gated on tIRZ.
            if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 914112144 ^ BnLs.inLf.pn4Q.An4g))
                && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(~-2047566632 ^ 359868679 ^ BnLs.inLf.pn4Q.anLK)))
            {
                reason = InH5.AnHh.KnQX(-1949401866 >> 4 ^ -1900505184 ^ BnLs.inLf.pn4Q.Rn47);
                return true;
            }

            // Cases that only apply on Windows 10 and Windows 11
            if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                // tIRZ is called once for each comparison. These two path suffixes are only
                // ignored on Win10 or Win11, so on other versions such windows go on to the style
                // checks at the end.
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(~-966571984 ^ 1289955461 ^ BnLs.inLf.pn4Q.cn4i))
                    || qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-1107516937 ^ -1430905114 ^ BnLs.inLf.pn4Q.fn4x)))
                {
                    reason = InH5.AnHh.KnQX(-93504250 ^ -148801038 ^ BnLs.inLf.pn4Q.Nn4J);
                    return true;
                }
            }

            // The same OS test is repeated as a separate block. Because the first match returns,
            // the two suffixes above always win over any rule in this block.
            if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
            {
                // In hook detection mode the three rules inside this branch are skipped. Windows
                // matching them then continue to the later OS rules and the style checks instead
                // of being ignored here.
                if (!isCalroRelHookDetectionMode)
                {
                    if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-1286345664 >> 1 ^ -285948262 ^ BnLs.inLf.pn4Q.InWD)))
                    {
                        reason = InH5.AnHh.KnQX(1129887134 ^ 230792494 ^ BnLs.inLf.pn4Q.Qn4F);
                        return true;
                    }

                    if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(~2087252623 ^ -122675665 ^ BnLs.inLf.pn4Q.rnWv)))
                    {
                        reason = InH5.AnHh.KnQX(556414773 ^ 1662003399 ^ BnLs.inLf.pn4Q.hnWd);
                        return true;
                    }

                    if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(1253894659 ^ 1946413511 ^ BnLs.inLf.pn4Q.Gn4D))
                        && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1903482288 ^ -214562881 ^ BnLs.inLf.pn4Q.Wn4G)))
                    {
                        reason = InH5.AnHh.KnQX(-745913582 ^ -1517628286 ^ BnLs.inLf.pn4Q.KnWT);
                        return true;
                    }
                }

                // The path must pass both tMB and a suffix test before the window is ignored.
                if (qMW.QM4.tMB(processPath, InH5.AnHh.KnQX(-298144049 << 2 ^ -1678072086 ^ BnLs.inLf.pn4Q.Pn46))
                    && qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(unchecked(-(1231780666)) ^ -1786740580 ^ BnLs.inLf.pn4Q.Pn46)))
                {
                    reason = InH5.AnHh.KnQX(556414773 ^ 569817271 ^ BnLs.inLf.pn4Q.FnWl);
                    return true;
                }

                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(888436872 << 4 ^ 1445269995 ^ BnLs.inLf.pn4Q.cnWU)))
                {
                    reason = InH5.AnHh.KnQX(unchecked(459886330 + -286999969) ^ 1695572924 ^ BnLs.inLf.pn4Q.sn4E);
                    return true;
                }

                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(693565282 ^ 1599119150 ^ BnLs.inLf.pn4Q.KnWT))
                    && qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1862942099 ^ -208395881 ^ BnLs.inLf.pn4Q.LnLm)))
                {
                    // The window text is only fetched for this one process-and-class pair, so
                    // other windows do not pay for the yIo1 call.
                    string windowText = yIo1(bfData, windowHandle, false);

                    // The text is first compared with RIXi.lIX3.KIXe.Values and then with a fixed
                    // string. Either match ignores the window, each with its own reason.
                    if (qMW.QM4.EqualsOrdinalIgnoreCase(windowText, RIXi.lIX3.KIXe.Values))
                    {
                        reason = InH5.AnHh.KnQX(-335452966 ^ -1759410537 ^ BnLs.inLf.pn4Q.WnLy);
                        return true;
                    }

                    if (qMW.QM4.EqualsOrdinalIgnoreCase(windowText, InH5.AnHh.KnQX(-276942087 ^ -603403927 ^ BnLs.inLf.pn4Q.VnWg)))
                    {
                        reason = InH5.AnHh.KnQX(-1909027890 >> 1 ^ -529142412 ^ BnLs.inLf.pn4Q.wn4j);
                        return true;
                    }
                }

                // This class is ignored on Win10 or Win11 whatever process owns it.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(1447085603 ^ 238693795 ^ BnLs.inLf.pn4Q.An4B)))
                {
                    reason = InH5.AnHh.KnQX(-683474306 ^ -1889477893 ^ BnLs.inLf.pn4Q.Xn4b);
                    return true;
                }

                // When fIlK accepts the class, the class name is appended to the reason, so the
                // logged reason shows which class matched.
                if (CalroRelHelperLib.BFFullScreenCheckEnum.fIlK(windowClass))
                {
                    reason = string.Concat(InH5.AnHh.KnQX(2072922194 ^ 67406760 ^ BnLs.inLf.pn4Q.UnLk), windowClass);
                    return true;
                }

                // These are prefix tests rather than equality tests. Any class beginning with one
                // of the seven listed prefixes is ignored, again regardless of process.
                if (qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-246794088 ^ -730118799 ^ BnLs.inLf.pn4Q.YnLz))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(1126882936 ^ 1060865868 ^ 1118722980 ^ BnLs.inLf.pn4Q.Gn4D))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(921100232 ^ 1505409209 ^ BnLs.inLf.pn4Q.sn4E))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-476038363 ^ -1642492402 ^ BnLs.inLf.pn4Q.Wn4G))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 1926816741 ^ BnLs.inLf.pn4Q.anLi))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1141904921 ^ -1153087177 ^ BnLs.inLf.pn4Q.anLi))
                    || qMW.QM4.StartsWithOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(873860987 ^ 69798033 ^ BnLs.inLf.pn4Q.Un4d)))
                {
                    reason = InH5.AnHh.KnQX(-962612217 ^ -1720518288 ^ BnLs.inLf.pn4Q.FnLq);
                    return true;
                }

                // For this process one class is ignored in every mode. The seven classes in the
                // inner block are ignored only outside hook detection mode.
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-70070245 ^ -1330952380 ^ BnLs.inLf.pn4Q.Bn4X)))
                {
                    if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 1259832470 ^ BnLs.inLf.pn4Q.cnWU)))
                    {
                        reason = InH5.AnHh.KnQX(-53543183 ^ -1531701683 ^ BnLs.inLf.pn4Q.An4B);
                        return true;
                    }

                    if (!isCalroRelHookDetectionMode)
                    {
                        if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(~914771354 ^ -140247274 ^ BnLs.inLf.pn4Q.Sn4H))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(2047571219 ^ 1560632815 ^ BnLs.inLf.pn4Q.bnLO))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(213156674 ^ 1317969646 ^ BnLs.inLf.pn4Q.hnWd))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(681608544 >> 1 ^ 1649686025 ^ BnLs.inLf.pn4Q.Rn47))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-603801112 ^ -83229056 ^ BnLs.inLf.pn4Q.bnLO))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(2039977383 ^ 1687983644 ^ BnLs.inLf.pn4Q.HnLV))
                            || qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(1447085603 ^ 1449089089 ^ BnLs.inLf.pn4Q.VnWS)))
                        {
                            reason = InH5.AnHh.KnQX(~914771354 ^ -770172892 ^ BnLs.inLf.pn4Q.qnWE);
                            return true;
                        }
                    }
                }
            }

            // Check whether the handle is the real window behind a universal window
            if (!isCalroRelHookDetectionMode && checkUniversalWindowForRealHandle
                && (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
                && ArV.jrq.drG(bfData, windowHandle, "", default(aIRq.lIRa.tEwG), out bool isRealHandleFound) == windowHandle && isRealHandleFound)
            {
                // The short-circuit && in the condition above means drG is only called outside
                // hook detection mode, with the flag set, on Win10 or Win11. The rule applies when
                // drG hands back this same handle and reports it was found, and the window is then
                // ignored unless eIob returns true for it.
                if (!eIob(windowHandle))
                {
                    reason = InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -2078352758 ^ BnLs.inLf.pn4Q.FnWl);
                    return true;
                }
            }

            // When tIGE returns true, the style rules below settle the result and the method
            // returns false if none match. The class rule and the caption fallback after this
            // block run only when tIGE returns false.
            if (tIGE(windowHandle, false, out string windowCaption, true))
            {
                // The plain and extended styles are read only on this path. Both are needed by the
                // two rules that follow.
                windowStyle = FIb3.VIb5.gIbi(windowHandle);
                windowStyleExtended = FIb3.VIb5.TIbm(windowHandle);

                // The window is ignored when the path suffix matches and giv reports the
                // WS_MAXIMIZEBOX__TABSTOP flag as not set in its style.
                if (qMW.QM4.EndsWithOrdinalIgnoreCase(processPath, InH5.AnHh.KnQX(-696440947 >> 6 ^ -1876436732 ^ BnLs.inLf.pn4Q.anLK))
                    && !uiF.Kig.giv(windowStyle, ElvoRio.BFPublicEnums.BFWindowStyle.WS_MAXIMIZEBOX__TABSTOP))
                {
                    reason = InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 1634253030 ^ BnLs.inLf.pn4Q.FnWl);
                    return true;
                }

                // All four tests must pass: the class, WS_POPUP in the style, WS_EX_NOACTIVATE in
                // the extended style, and empty window text. The text is fetched last, so yIo1
                // only runs when the first three hold.
                if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(unchecked(1386257124 - -533833881) ^ 2062553542 ^ BnLs.inLf.pn4Q.NnL8))
                    && uiF.Kig.giv(windowStyle, ElvoRio.BFPublicEnums.BFWindowStyle.WS_POPUP)
                    && uiF.Kig.yir(windowStyleExtended, ElvoRio.BFPublicEnums.BFWindowStyleEx.WS_EX_NOACTIVATE)
                    && yIo1(bfData, windowHandle, false).Length == 0)
                {
                    reason = InH5.AnHh.KnQX(-252404653 ^ -9183184 ^ BnLs.inLf.pn4Q.Fn4V);
                    return true;
                }

                // A window that passed tIGE and matched no style rule is kept, and its reason is
                // the empty string.
                reason = "";
                return false;
            }

            // When tIGE returned false, windows of this one class are still kept.
            if (qMW.QM4.EqualsOrdinalIgnoreCase(windowClass, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1447437398 ^ BnLs.inLf.pn4Q.Bn4X)))
            {
                reason = "";
                return false;
            }

            // Every other window that failed tIGE is ignored. Its reason joins a fixed prefix with
            // the caption that tIGE produced, so a window with caption "X" gets the prefix
            // followed by "X".
            reason = string.Concat(InH5.AnHh.KnQX(1253894659 ^ 301691600 ^ BnLs.inLf.pn4Q.Yn4z), windowCaption);
            return true;
        }
        catch (Exception ex)
        {
            // The exception is passed to VITc with InfoUnlessExceptionThenFail mode and
            // L1_Important level, along with the two strings and the number shown.
            dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(921100232 ^ 115173814 ^ BnLs.inLf.pn4Q.Un4d), InH5.AnHh.KnQX(-680101930 << 1 ^ -399106637 ^ BnLs.inLf.pn4Q.Yn4U), 340);
            // On failure the window is reported as not ignored, but reason is still assigned so
            // the out parameter is always set.
            reason = InH5.AnHh.KnQX(1481407671 ^ 594352410 ^ BnLs.inLf.pn4Q.rnWv);
            return false;
        }
    }
}
