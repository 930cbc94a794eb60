/*
 * Keeps the list of loaded language files and the one currently in use, and turns language keys
 * into text for controls, menu items and tooltips. LoadLanguagesUITHREADONLY fills Languages from
 * the languages folder through LoadLanguagesWorker and sorts it by AI6P. It then calls
 * SetCurrentLanguageUITHREADONLY, which picks the current language through a chain of fallbacks,
 * may store its code in the current-user registry and may raise bfData's change event. Every text
 * lookup goes through GetStringWorker on currentLanguage, and the OIdD and jIdC wrappers fall back
 * to ijx.Vj8 when that yields nothing. The two menu builders add one entry per successfully loaded
 * language in front of a menu's last two items, each wired to the caller's
 * LanguageSelectedHandler.
 */
using BFClientTools.BFPublicEnums;using bIcc;using DirectNShell.Registry;using System;using System.Collections.Generic;using System.Drawing;using System.Windows.Forms;using zIfU;
namespace wIdH{public partial class VIdr{
//----------------------------------------------------------------------------------------------------
private bool showLanguageErrors;private vI6q.LanguageFile currentLanguage;public readonly List<vI6q.LanguageFile> Languages;private bool saveCultureCodeToRegistry;internal readonly Type CallerType;
/// <summary>
/// Callback type the language menus invoke with the LanguageFile of the clicked entry.
/// </summary>
public delegate void LanguageSelectedHandler(vI6q.LanguageFile language);
//----------------------------------------------------------------------------------------------------
internal VIdr(Type caller){Languages=new List<vI6q.LanguageFile>();saveCultureCodeToRegistry=true;CallerType=caller;}
//----------------------------------------------------------------------------------------------------
public string yId9(){return(currentLanguage==null?InH5.AnHh.KnQX(2134716651<<6^-235922118^BnLs.inLf.pn4Q.Gn4D):currentLanguage.wI6z);}
//----------------------------------------------------------------------------------------------------
public string LanguageCodeOrDefault{get{string savedCode=SavedLanguageCode;if(savedCode.Length>0)return(savedCode.ToLowerInvariant());return(InH5.AnHh.KnQX(2064452299<<3^-645766961^BnLs.inLf.pn4Q.SnW4).ToLowerInvariant());}}
//----------------------------------------------------------------------------------------------------
public string SavedLanguageCode{get{return(DirectNShellRegistryTools.ReadValueString(BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),InH5.AnHh.KnQX(-1862942099^-1370889669^BnLs.inLf.pn4Q.Gn4D),true).Trim().ToLowerInvariant());}}
//----------------------------------------------------------------------------------------------------
public bool LoadLanguagesUITHREADONLY(BFData bfData,BFLoadLanguageModeEnum mode,bool allowCultureCodeRegistrySave,bool showLanguagePromptWhenPreviousNotFound,bool forceThreadExitWhenNoLanguages){try{saveCultureCodeToRegistry=allowCultureCodeRegistrySave;
// Loads the language list for the given mode and chooses the current language, returning true only
// when at least one file reached LoadedSuccessfully. The allow flag set above is kept in the field
// and later decides whether SetCurrentLanguageUITHREADONLY writes the chosen code to the registry.
// showLanguageErrors, read here from the current-user registry, decides whether
// LoadLanguagesWorker shows per-file load errors.
showLanguageErrors=DirectNShellRegistryTools.EI7u(BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),InH5.AnHh.KnQX(2039977383^1587284723^BnLs.inLf.pn4Q.bnLO),false,false);
// The languages folder is a fixed subfolder of the path from lIcn.gIcd(), and every file name
// below is built inside it.
string languagesFolder=lIcn.Combine(lIcn.gIcd(),InH5.AnHh.KnQX(-230138159^-137682890^BnLs.inLf.pn4Q.LnL5));
lIcn.dIcS(languagesFolder,true);
dITI.wITl.VITc(InH5.AnHh.KnQX(~2087252623^-844239634^BnLs.inLf.pn4Q.TnWW)+mode.ToString()+InH5.AnHh.KnQX(-1141904921^-2021480919^BnLs.inLf.pn4Q.SnW4)+languagesFolder,null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-1286345664>>1^-2121724723^BnLs.inLf.pn4Q.Xn4b),InH5.AnHh.KnQX(-1436410827^-1656893669^BnLs.inLf.pn4Q.InWD),70);
// Counts only files whose load ended in LoadedSuccessfully; LoadLanguagesWorker raises it through
// ref, and files that failed still go into Languages.
int countValid=0;
// Languages is not cleared here, so entries from earlier calls stay. In
// AllLanguagesIgnoreAlreadyLoaded mode a file whose code matches an entry already listed is
// skipped, while AllLanguages loads and adds each file found.
if(mode==BFLoadLanguageModeEnum.AllLanguages||mode==BFLoadLanguageModeEnum.AllLanguagesIgnoreAlreadyLoaded){List<string> files=lIcn.GetFiles(languagesFolder,InH5.AnHh.KnQX(-1213342038^-174793402^BnLs.inLf.pn4Q.hnWd),false,0);
// An empty folder is fatal: the throw lands in the catch below, which logs it and asks bfData to
// exit the application.
if(files.Count==0)throw new Exception(InH5.AnHh.KnQX(50030686^899974184^BnLs.inLf.pn4Q.InWD)+Environment.NewLine+InH5.AnHh.KnQX(1647785640<<5^1876805542^BnLs.inLf.pn4Q.Tn48)+languagesFolder);
foreach(string filename in files){LoadLanguagesWorker(bfData,filename,mode==BFLoadLanguageModeEnum.AllLanguagesIgnoreAlreadyLoaded,ref countValid);}}
else if(mode==BFLoadLanguageModeEnum.LastUsedLanguageOnly){string savedCode=SavedLanguageCode;if(savedCode.Length>0){string filename=lIcn.Combine(languagesFolder,string.Concat(savedCode,InH5.AnHh.KnQX(-1436410827^-1705345419^BnLs.inLf.pn4Q.Un4d)));
// LastUsedLanguageOnly loads just the file named after the saved code plus a fixed suffix. When
// the saved code is empty or the lIcn.sIcU check fails, nothing is loaded here and the default
// file below is tried.
if(lIcn.sIcU(filename,false)){LoadLanguagesWorker(bfData,filename,false,ref countValid);}
else{dITI.wITl.VITc(InH5.AnHh.KnQX(50030686^1839603495^BnLs.inLf.pn4Q.sn4E)+filename,null,BFLogModeEnum.Fail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-997252079<<5^-1053468047^BnLs.inLf.pn4Q.UnWX),InH5.AnHh.KnQX(681608544>>1^2064452299^BnLs.inLf.pn4Q.sn4E),91);}}}
// Reached in any mode when nothing was added, including LastUsedLanguageOnly with no saved code
// and mode values not handled above; a fixed default file is the last source.
if(Languages.Count==0){string defaultFilename=lIcn.Combine(languagesFolder,InH5.AnHh.KnQX(~1619615880^-1451325831^BnLs.inLf.pn4Q.znWL));
if(lIcn.sIcU(defaultFilename,false))LoadLanguagesWorker(bfData,defaultFilename,false,ref countValid);
// A default file that failed to load still counts, because LoadLanguagesWorker adds failed files
// unless it threw. Only an empty list takes the exit path.
if(Languages.Count==0)throw new Exception(InH5.AnHh.KnQX(545061979^1280469038^BnLs.inLf.pn4Q.Pn4q));}
// Sorted by AI6P, ordinal and case-insensitive. The menus list entries in this order, and the
// first-loaded fallbacks of SetCurrentLanguageUITHREADONLY pick by it.
Languages.Sort(CompareLanguagesByName);
// Provisional choice is the first sorted entry, replaced below by the entry whose wI6z equals a
// fixed code, whatever its load status. It lets the set method return early when the saved code
// names this same language and that language loaded successfully.
currentLanguage=Languages[0];
foreach(var language in Languages){if(qMW.QM4.EqualsOrdinalIgnoreCase(language.wI6z,InH5.AnHh.KnQX(-298144049<<2^-1551354285^BnLs.inLf.pn4Q.qnWE))){currentLanguage=language;break;}}
dITI.wITl.VITc(InH5.AnHh.KnQX(~1619615880^-581983361^BnLs.inLf.pn4Q.hnWd)+mode.ToString()+InH5.AnHh.KnQX(-1373617747^-2026454758^BnLs.inLf.pn4Q.jn4w)+o5T.t5X.e52(countValid,null)+InH5.AnHh.KnQX(-499308115^-1726421982^BnLs.inLf.pn4Q.WnLy)+o5T.t5X.e52(Languages.Count,null),null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-603801112^-1490910957^BnLs.inLf.pn4Q.WnLy),InH5.AnHh.KnQX(-400762574^-1167234375^404746271^BnLs.inLf.pn4Q.An4g),116);
// Applies the saved code without reloading the file, which was just loaded, and without raising
// the changed event. SavedLanguageCode is read fresh from the registry, trimmed and lowercased;
// when it is empty the set method turns to the system UI culture.
SetCurrentLanguageUITHREADONLY(bfData,SavedLanguageCode,showLanguagePromptWhenPreviousNotFound,false,false);
// Queues LoadLanguagesPreloadSvgsTHREAD on bfData.EIsh()'s pool and returns at once. That thread
// calls oImV on each language's GIdc with 16, 20, 24, 28 and 32 and skips a null GIdc. Because it
// enumerates Languages, changing the list before it finishes ends that loop with an exception,
// which is logged.
LoadLanguagesPreloadSvgs(bfData);
return(countValid>0);}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-1136824777^-223910623^BnLs.inLf.pn4Q.Qn4F),InH5.AnHh.KnQX(1114268477<<6^-155818613^BnLs.inLf.pn4Q.Pn4q),124);
// Any failure above, such as an empty folder or no language at all, ends the application through
// ExitApplicationSAFE with the exception details. forceThreadExitWhenNoLanguages is passed on to
// it, and false is returned if control comes back here.
bfData.ExitApplicationSAFE(InH5.AnHh.KnQX(873860987^1819277537^BnLs.inLf.pn4Q.An4B),BFData.OEpT.None,InH5.AnHh.KnQX(-1364189781^-1255632961^49878933^BnLs.inLf.pn4Q.cnWU)+Environment.NewLine+Melvorix.ExceptionHelper.Es9(ex,false,true,true,0),forceThreadExitWhenNoLanguages,true);return(false);}}
//----------------------------------------------------------------------------------------------------
internal void LoadLanguagesPreloadSvgs(BFData bfData){try{bfData.EIsh().AddThreadPooled(LoadLanguagesPreloadSvgsTHREAD,InH5.AnHh.KnQX(1988732321<<6^-649499331^BnLs.inLf.pn4Q.WnLy));}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-53543183^-2083007790^BnLs.inLf.pn4Q.xn4y),InH5.AnHh.KnQX(-653108458^-1254297123^BnLs.inLf.pn4Q.Pn4q),139);}}
//----------------------------------------------------------------------------------------------------
private void LoadLanguagesPreloadSvgsTHREAD(){try{foreach(vI6q.LanguageFile language in Languages){language.GIdc?.oImV(16,out Size newSize,false,BFImageColourModeEnum.Normal,BFSvgColourModeEnum.NULL,null,tImq.FIma.FEer.BottomRight,BFSvgColourModeEnum.NULL);language.GIdc?.oImV(20,out newSize,false,BFImageColourModeEnum.Normal,BFSvgColourModeEnum.NULL,null,tImq.FIma.FEer.BottomRight,BFSvgColourModeEnum.NULL);language.GIdc?.oImV(24,out newSize,false,BFImageColourModeEnum.Normal,BFSvgColourModeEnum.NULL,null,tImq.FIma.FEer.BottomRight,BFSvgColourModeEnum.NULL);language.GIdc?.oImV(28,out newSize,false,BFImageColourModeEnum.Normal,BFSvgColourModeEnum.NULL,null,tImq.FIma.FEer.BottomRight,BFSvgColourModeEnum.NULL);language.GIdc?.oImV(32,out newSize,false,BFImageColourModeEnum.Normal,BFSvgColourModeEnum.NULL,null,tImq.FIma.FEer.BottomRight,BFSvgColourModeEnum.NULL);}}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(50030686^1514551510^BnLs.inLf.pn4Q.XnLw),InH5.AnHh.KnQX(-1364189781^-1255632961^1686209419^BnLs.inLf.pn4Q.xn4y),158);}}
//----------------------------------------------------------------------------------------------------
private void LoadLanguagesWorker(BFData bfData,string filename,bool ignoreAlreadyLoaded,ref int countValid){try{vI6q.LanguageFile language=new vI6q.LanguageFile(this,filename);
// The duplicate check uses wI6z as the LanguageFile constructor left it, before Load runs, and
// compares ordinal and case-insensitive. A match returns without loading, adding or counting.
if(ignoreAlreadyLoaded){foreach(var i in Languages){if(qMW.QM4.EqualsOrdinalIgnoreCase(i.wI6z,language.wI6z))return;}}
language.Load(bfData);
// With error display switched on in the registry, a non-empty LIdT after Load is shown in a
// blocking message together with NI6G.
if(showLanguageErrors&&language.LIdT.Length>0){PISU.TIS2.ShowError(bfData,null,BFMessageBlockModeEnum.Block,InH5.AnHh.KnQX(-438941767^230833001^-1054160138^BnLs.inLf.pn4Q.Tn48)+Environment.NewLine+language.NI6G,language.LIdT,LinkTagID.NULL,BFMessageFocusModeEnum.DoNothing,null,true,false,null,true);}
// Added whatever its status, so Languages can hold files that failed. Most lookups below therefore
// filter on fI6o.
Languages.Add(language);
if(language.fI6o==BFLanguageStatusEnum.LoadedSuccessfully){countValid=countValid+1;}}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-298144049<<2^-1584710213^BnLs.inLf.pn4Q.cnWU),InH5.AnHh.KnQX(-848854757^-1300328316^BnLs.inLf.pn4Q.xn4y),188);}}
//----------------------------------------------------------------------------------------------------
public void SetCurrentLanguageUITHREADONLY(BFData bfData,string cultureCode,bool showLanguagePromptWhenPreviousNotFound=false,bool callLanguageLoad=true,bool raiseThemeOrLanguageOrDpiChangedEvent=true){try{
// Makes the language for cultureCode current, falling back step by step when it is missing or
// failed to load. The outer finally then saves the chosen code, optionally reloads it and raises
// the changed event. cultureCode is first passed through G9H.L9r.t9D.
cultureCode=G9H.L9r.t9D(cultureCode);
// Early exit when the requested code is already current and loaded. The return still runs the
// outer finally, so the registry write, and Load when callLanguageLoad is true, still happen.
// Clearing raiseThemeOrLanguageOrDpiChangedEvent first is what stops the event.
if(currentLanguage!=null&&currentLanguage.fI6o==BFLanguageStatusEnum.LoadedSuccessfully&&qMW.QM4.EqualsOrdinalIgnoreCase(currentLanguage.wI6z,cultureCode)){dITI.wITl.VITc(InH5.AnHh.KnQX(-962612217^-1773252470^BnLs.inLf.pn4Q.UnWX)+cultureCode,null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(~914771354^-138039621^BnLs.inLf.pn4Q.Gn4D),InH5.AnHh.KnQX(-230338834^-2014587547^BnLs.inLf.pn4Q.RnLJ),199);raiseThemeOrLanguageOrDpiChangedEvent=false;return;}
dITI.wITl.VITc(InH5.AnHh.KnQX(-962612217^-1446854554^BnLs.inLf.pn4Q.sn4E)+cultureCode,null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(2072922194^590551304^BnLs.inLf.pn4Q.XnLw),InH5.AnHh.KnQX(-1031070423^-1034637219^BnLs.inLf.pn4Q.FnWl),204);
// An empty code means no preference. The system UI culture is tried, first as a full tag and then
// by its two-letter language.
if(cultureCode.Length==0){dITI.wITl.VITc(InH5.AnHh.KnQX(-185926398^-2126226085^BnLs.inLf.pn4Q.RnLJ),null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-185926398^-1375552676^BnLs.inLf.pn4Q.enWF),InH5.AnHh.KnQX(-1387356864^-1377362902^BnLs.inLf.pn4Q.anLi),208);
// IetfLanguageTag gives a full tag such as de-AT; only successfully loaded languages whose wI6z
// equals it exactly are accepted.
try{string systemCode=System.Globalization.CultureInfo.CurrentUICulture.IetfLanguageTag.Trim();
dITI.wITl.VITc(InH5.AnHh.KnQX(-1857822558^-1856019008^BnLs.inLf.pn4Q.VnWS)+systemCode,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(27544828^1524643735^BnLs.inLf.pn4Q.Yn4z),InH5.AnHh.KnQX(-680101930<<1^-1371181370^BnLs.inLf.pn4Q.anLi),213);
foreach(var language in Languages){if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
// On a match cultureCode takes the language's own wI6z, so the exact search further down finds it.
if(qMW.QM4.EqualsOrdinalIgnoreCase(language.wI6z,systemCode)){cultureCode=language.wI6z;break;}}
// Runs only when the full tag matched nothing. Example: with system culture de-AT and only de-DE
// loaded, the two-letter name de makes StartsWith pick de-DE. With several de variants loaded, the
// first in sorted order wins.
if(cultureCode.Length==0){systemCode=System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Trim();
dITI.wITl.VITc(InH5.AnHh.KnQX(1126882936^1060865868^1118651032^BnLs.inLf.pn4Q.Gn4D)+systemCode,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-252404653^-177007574^BnLs.inLf.pn4Q.LnL5),InH5.AnHh.KnQX(556414773^529930161^BnLs.inLf.pn4Q.Gn4D),226);
foreach(var language in Languages){if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
if(qMW.QM4.StartsWithOrdinalIgnoreCase(language.wI6z,systemCode)){cultureCode=language.wI6z;break;}}}}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(-385063868^-904168980^BnLs.inLf.pn4Q.Pn46)+cultureCode,ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(1717301895>>3^1933747136^BnLs.inLf.pn4Q.UnLk),InH5.AnHh.KnQX(2072922194^968324310^BnLs.inLf.pn4Q.hnWd),239);}}
// Still empty after the system lookup, so a fixed code is used instead and a warning is logged.
if(cultureCode.Length==0){dITI.wITl.VITc(InH5.AnHh.KnQX(2031472895^1227719599^BnLs.inLf.pn4Q.Un4d),null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-683474306^-27950855^BnLs.inLf.pn4Q.jn4w),InH5.AnHh.KnQX(1114268477<<6^-507971711^BnLs.inLf.pn4Q.WnLy),245);
cultureCode=InH5.AnHh.KnQX(2134716651<<6^-1921711814^BnLs.inLf.pn4Q.hnWd);}
// Declared outside the inner try so its finally can read it; it stays false when the exact match
// succeeds.
bool showPrompt=false;
// Nested try: the inner finally shows the not-found prompt after whichever fallback returned, and
// the outer finally still runs after that.
try{try{
foreach(var language in Languages){if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
// The normal path is an exact, case-insensitive match among loaded languages. Returning here skips
// every fallback and leaves showPrompt false.
if(qMW.QM4.EqualsOrdinalIgnoreCase(language.wI6z,cultureCode)){currentLanguage=language;dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-(853022577))^-1946222706^BnLs.inLf.pn4Q.Yn4U)+currentLanguage.wI6z,null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(~914771354^-1225756683^BnLs.inLf.pn4Q.UnLk),InH5.AnHh.KnQX(-767846020>>6^-466983820^BnLs.inLf.pn4Q.qnWE),261);return;}}
// Only from here on is the requested code known to be unavailable, so the prompt is armed if the
// caller asked for it.
showPrompt=showLanguagePromptWhenPreviousNotFound;
//----------------------------------------------------------------------------------------------------
foreach(var language in Languages){if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
// First fallback is the loaded language with a fixed code.
if(qMW.QM4.EqualsOrdinalIgnoreCase(language.wI6z,InH5.AnHh.KnQX(~-2047566632^357968930^BnLs.inLf.pn4Q.sn4E))){currentLanguage=language;dITI.wITl.VITc(InH5.AnHh.KnQX(50030686^144169944^BnLs.inLf.pn4Q.RnLG)+currentLanguage.wI6z,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(1249952090^1716400309^BnLs.inLf.pn4Q.knWf),InH5.AnHh.KnQX(-385063868^-227611051^BnLs.inLf.pn4Q.qnWE),275);return;}}
//----------------------------------------------------------------------------------------------------
foreach(var language in Languages){if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
// Second fallback is the first loaded language in sorted order, and the return ends the loop at
// the first hit. If none loaded, the next two steps pick regardless of status: the entry with a
// fixed code, then Languages[0]. With an empty list currentLanguage is left as it was.
currentLanguage=language;dITI.wITl.VITc(InH5.AnHh.KnQX(-645596526^-90970988^BnLs.inLf.pn4Q.Pn46)+currentLanguage.wI6z,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(181262066>>3^188026052^BnLs.inLf.pn4Q.RnLG),InH5.AnHh.KnQX(unchecked(-1702607780-365030530)^-222174356^BnLs.inLf.pn4Q.KnWT),286);return;}
//----------------------------------------------------------------------------------------------------
foreach(var language in Languages){if(qMW.QM4.EqualsOrdinalIgnoreCase(language.wI6z,InH5.AnHh.KnQX(unchecked(-(931778163))^-1217452180^BnLs.inLf.pn4Q.xn4y))){currentLanguage=language;dITI.wITl.VITc(InH5.AnHh.KnQX(1114268477<<6^-1747480370^BnLs.inLf.pn4Q.Nn4J)+currentLanguage.wI6z,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(~-1843635351^467979435^BnLs.inLf.pn4Q.Rn47),InH5.AnHh.KnQX(1781784353^1227159657^BnLs.inLf.pn4Q.Pn46),297);return;}}
//----------------------------------------------------------------------------------------------------
if(Languages.Count>0){currentLanguage=Languages[0];dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031)^1063746319^BnLs.inLf.pn4Q.tnLM)+currentLanguage.wI6z,null,BFLogModeEnum.Warn,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(746894496^96076692^BnLs.inLf.pn4Q.Tn48),InH5.AnHh.KnQX(1178697754^75021470^BnLs.inLf.pn4Q.hnWd),306);}}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(-1160861851<<1^712185315^BnLs.inLf.pn4Q.FnLq)+cultureCode+InH5.AnHh.KnQX(-400762574^-1167234375^168613159^BnLs.inLf.pn4Q.An4B),ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-298144049<<2^-1348265029^BnLs.inLf.pn4Q.fn4x),InH5.AnHh.KnQX(1982361036^2125311779^BnLs.inLf.pn4Q.NnL8),312);
// A failure while choosing is shown as a blocking error with the requested code, and both finally
// blocks still run.
PISU.TIS2.ShowError(bfData,null,BFMessageBlockModeEnum.Block,InH5.AnHh.KnQX(unchecked(-(1954357114))^-1794765351^BnLs.inLf.pn4Q.xnW0)+cultureCode,"",LinkTagID.NULL,BFMessageFocusModeEnum.DoNothing,ex,true,false,null,true);}}
finally{if(showPrompt){string promptText=InH5.AnHh.KnQX(-848854757^-397025008^BnLs.inLf.pn4Q.YnLz)+cultureCode.ToUpperInvariant()+Environment.NewLine+InH5.AnHh.KnQX(unchecked(-1902551000+1715495205)^-245480468^BnLs.inLf.pn4Q.LnL5)+bfData.MIBA()+InH5.AnHh.KnQX(1781784353^472931793^BnLs.inLf.pn4Q.KnWT);
// The prompt shows the requested code in upper case plus text from bfData.MIBA(). A true result
// from XISh opens a link resolved from the product ID and a fixed tag.
if(xISJ.MIS7.XISh(bfData,LinkTagID.NULL,promptText,false,BFMessageFocusModeEnum.DoNothing,null,BFMessageModeEnum.Question)){uIt5.WIth.SafeOpenUrl(bfData,uIt5.WIth.GetLinkTagFromStringLMSERVERCODEONLY(bfData.ProductID,InH5.AnHh.KnQX(888436872<<4^86637878^BnLs.inLf.pn4Q.An4g)));}}}}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(2134716651<<6^-2116678218^BnLs.inLf.pn4Q.Qn4F),InH5.AnHh.KnQX(-53543183^-2014638386^BnLs.inLf.pn4Q.rnWv),326);}
//----------------------------------------------------------------------------------------------------
finally{try{if(currentLanguage!=null){dITI.wITl.VITc(InH5.AnHh.KnQX(1163787770<<6^1917656511^BnLs.inLf.pn4Q.YnLz)+currentLanguage.wI6z,null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-364667116>>3^-1007390916^BnLs.inLf.pn4Q.Gn4D),InH5.AnHh.KnQX(921100232^1134191476^BnLs.inLf.pn4Q.cn4i),341);
// Runs in the outer finally, so it happens on every exit path, including the early return. The
// code is saved only when the last LoadLanguagesUITHREADONLY call allowed it; the flag is true
// after construction.
if(saveCultureCodeToRegistry){DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),InH5.AnHh.KnQX(-603801112^-2025390581^BnLs.inLf.pn4Q.Yn4z),currentLanguage.wI6z,Microsoft.Win32.RegistryValueKind.String);}
// Reloads the chosen file. LoadLanguagesUITHREADONLY passes false here because its worker has just
// loaded every file.
if(callLanguageLoad){currentLanguage.Load(bfData);
// If the reload failed, the choice is redone with the same code and callLanguageLoad false. That
// nested call skips the early exit, since the status is no longer LoadedSuccessfully, and walks
// the same fallback chain. It cannot recurse again and raises the event itself; this call still
// raises its own afterwards when its flag is set.
if(currentLanguage.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully){SetCurrentLanguageUITHREADONLY(bfData,currentLanguage.wI6z,showLanguagePromptWhenPreviousNotFound,false,true);}}}
else{dITI.wITl.VITc(InH5.AnHh.KnQX(2134716651<<6^-2061349028^BnLs.inLf.pn4Q.An4g),null,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-1862942099^-1551882457^BnLs.inLf.pn4Q.VnWg),InH5.AnHh.KnQX(282449369^196566984^BnLs.inLf.pn4Q.qnWE),334);
// No language at all, so an empty string is written in place of a code.
if(saveCultureCodeToRegistry){DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser,DirectNShellRegistryTools.zI77(),InH5.AnHh.KnQX(27544828^197707374^BnLs.inLf.pn4Q.RnLG),"",Microsoft.Win32.RegistryValueKind.String);}}
// Raised last so listeners see the final currentLanguage after any reload.
if(raiseThemeOrLanguageOrDpiChangedEvent){bfData.RaiseThemeOrLanguageOrDpiChangedEventUITHREADONLY(InH5.AnHh.KnQX(681608544>>1^675100808^BnLs.inLf.pn4Q.SnW4));}}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(unchecked(-1902551000+1715495205)^-1950290808^BnLs.inLf.pn4Q.xn4y),InH5.AnHh.KnQX(213156674^1248702045^BnLs.inLf.pn4Q.Yn4U),360);}}}
//----------------------------------------------------------------------------------------------------
public bool IsCurrentLanguageRTL{get{try{return currentLanguage == null ? false : currentLanguage.sIdl;}catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(2047571219^1275291345^BnLs.inLf.pn4Q.znWL),InH5.AnHh.KnQX(556414773^68706778^BnLs.inLf.pn4Q.YnLz),531);return false;}}}
//----------------------------------------------------------------------------------------------------
public void MirrorControlIfNeeded(Control control){try{if(IsCurrentLanguageRTL==false){return;}else{var parent=control.Parent;if(parent==null){throw new Exception(InH5.AnHh.KnQX(-335452966^-985670560^BnLs.inLf.pn4Q.Tn48));}
// Mirrors the horizontal position within the parent: the new Left is the parent width minus the
// control's right edge. Example: a parent 400 wide with Left 10 and Width 100 gives Left 290, and
// applying it again restores 10. It does nothing unless the current language's sIdl is set, and a
// control without a parent is logged instead.
control.Left=parent.Width-(control.Left+control.Width);}}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(1126882936^1060865868^1331999634^BnLs.inLf.pn4Q.VnWg),InH5.AnHh.KnQX(1717301895>>3^1185234372^BnLs.inLf.pn4Q.An4g),549);}}
//----------------------------------------------------------------------------------------------------
public bool BuildLanguagesMenuDONOTUSETHISFORTRAYMENUS(MenuControls.BFMenuItem mniLanguages,LanguageSelectedHandler languageMenuItemClickHandler){try{if(mniLanguages.EAT()==null)throw new Exception(InH5.AnHh.KnQX(147500349^32060803^27683285^BnLs.inLf.pn4Q.NnL8));
// Precondition: the menu must hold exactly two items, which stay at the end, and language entries
// are inserted before them.
if(mniLanguages.MI04<MenuControls.BFMenuItem>()!=2)throw new Exception(InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053)^-345762258^BnLs.inLf.pn4Q.YnLz));
// Each language may get a menu item only once. A CId6 left from an earlier build, even on a
// language that failed to load, aborts the whole build with false.
foreach(var language in Languages){if(language.CId6!=null)throw new Exception(InH5.AnHh.KnQX(~914771354^-911856613^BnLs.inLf.pn4Q.FnWl));
if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
string caption=language.AI6P;
// When AI6P and SI6b differ, ignoring case, the caption joins both, with fixed text around SI6b;
// otherwise it is AI6P alone.
if(!qMW.QM4.EqualsOrdinalIgnoreCase(language.AI6P,language.SI6b)){caption=language.AI6P+InH5.AnHh.KnQX(-246794088^-702341875^BnLs.inLf.pn4Q.wn4j)+language.SI6b+InH5.AnHh.KnQX(1585541603^2008765939^BnLs.inLf.pn4Q.Tn48);}
language.CId6=new MenuControls.BFMenuItem(mniLanguages.F0h,MenuControls.BFMenuItem.tEZW.Normal,caption,language.GIdc,null,null,null,true,false,false,false,null,null,null,null);
language.CId6.QIuJ(language);
// The item's click delegate is read with xAH, extended and stored back with dAQ. The lambda
// captures this iteration's language, so each entry passes its own file to the handler.
yC6.kCY.EEZQ clickHandlers=language.CId6.xAH();clickHandlers+=item=>{languageMenuItemClickHandler(language);};language.CId6.dAQ(clickHandlers);
// Index Count-2 keeps the last two items at the end and keeps Languages' order. Example: items
// [x,y] become [A,x,y] after inserting A at 0, then [A,B,x,y] after inserting B at 1.
mniLanguages.EAT().InsertItem(mniLanguages.MI04<MenuControls.BFMenuItem>()-2,language.CId6);}
// Still two items means no language loaded successfully, and this is reported as a failure.
if(mniLanguages.MI04<MenuControls.BFMenuItem>()==2)throw new Exception(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031)^1965127850^BnLs.inLf.pn4Q.Sn4H));
return true;}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-298144049<<2^-531110824^BnLs.inLf.pn4Q.XnLw),InH5.AnHh.KnQX(-1231605120^-1064278297^BnLs.inLf.pn4Q.Rn47),590);return false;}}
//----------------------------------------------------------------------------------------------------
public bool BuildLanguagesMenuDONOTUSETHISFORTRAYMENUS(MEvS.kEvU mniLanguages,LanguageSelectedHandler languageMenuItemClickHandler){try{
while(mniLanguages.DropDownItems.Count>2)mniLanguages.DropDownItems.RemoveAt(0);
// Unlike the other overload this one can be rebuilt. The loop above removed everything except the
// last two items, and here each language's previous OIdd item goes through
// STD.DTu.DisposeNeedSetNull before a new one is made.
foreach(var language in Languages){STD.DTu.DisposeNeedSetNull((IDisposable)language.OIdd);
if(language.fI6o!=BFLanguageStatusEnum.LoadedSuccessfully)continue;
string caption=language.AI6P;
if(!qMW.QM4.EqualsOrdinalIgnoreCase(language.AI6P,language.SI6b)){caption=language.AI6P+InH5.AnHh.KnQX(746894496^1784231481^BnLs.inLf.pn4Q.Yn4U)+language.SI6b+InH5.AnHh.KnQX(unchecked(-(931778163))^-2096399658^BnLs.inLf.pn4Q.Bn4X);}
var newMenu=new MEvS.kEvU(caption,language.GIdc);
language.OIdd=newMenu;
newMenu.Tag=language;
// The handler captures this iteration's language, so each item reports its own file.
newMenu.Click+=(sender,e)=>{languageMenuItemClickHandler(language);};
// Inserted before the last two items, as in the other overload. With fewer than two items Count-2
// is negative, Insert throws and the method returns false.
mniLanguages.DropDownItems.Insert(mniLanguages.DropDownItems.Count-2,newMenu);}
// Two items left means nothing was added, because no language loaded successfully.
if(mniLanguages.DropDownItems.Count==2)throw new Exception(InH5.AnHh.KnQX(921100232^763651937^BnLs.inLf.pn4Q.qnWE));
return(true);}
catch(Exception ex){dITI.wITl.VITc("",ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-1387356864^-1640270284^BnLs.inLf.pn4Q.VnWg),InH5.AnHh.KnQX(1219370206>>2^1055214210^BnLs.inLf.pn4Q.knWf),631);return false;}}
#region Smart GetString & SetValue
//----------------------------------------------------------------------------------------------------
public string uIdB(){return(OIdD(ijx.Vj8.Key.Words_OK,new object[]{}));}
/// <summary>
/// These word and file-type accessors all go through OIdD with no format arguments, so each gets
/// the ijx.Vj8 fallback when the current language yields no text.
/// </summary>
public string WIdO(){return(OIdD(ijx.Vj8.Key.Words_Cancel,new object[]{}));}
public string WordYes{get{return(OIdD(ijx.Vj8.Key.Words_Yes,new object[]{}));}}
public string WordNo{get{return(OIdD(ijx.Vj8.Key.Words_No,new object[]{}));}}
public string tIdi(){return(OIdD(ijx.Vj8.Key.Words_Error,new object[]{}));}
public string qIdZ(){return(OIdD(ijx.Vj8.Key.Words_Unknown,new object[]{}));}
public string FileTypeAllFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_AllFiles,new object[]{}));}}
public string FileTypeApplicationFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_ApplicationFiles,new object[]{}));}}
public string FileTypeHtmlFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_HTMLFiles,new object[]{}));}}
public string fIda(){return(OIdD(ijx.Vj8.Key.Words_FileTypes_ImageFiles,new object[]{}));}
public string MIdV(){return(OIdD(ijx.Vj8.Key.Words_FileTypes_RegistryFiles,new object[]{}));}
public string FileTypeSoundFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_SoundFiles,new object[]{}));}}
public string FileTypeVideoFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_VideoFiles,new object[]{}));}}
public string FileTypeZipFiles{get{return(OIdD(ijx.Vj8.Key.Words_FileTypes_ZipFiles,new object[]{}));}}
//----------------------------------------------------------------------------------------------------
public string OIdD(ijx.Vj8.Key a,params object[] args){if(currentLanguage!=null){string text=GetStringWorker(a,true,false,false,args);if(text.Length>0)return(text);}
// Text from the current language is used only when it is non-empty. Otherwise, or when no language
// is current, ijx.Vj8.xjo supplies the text with the same args.
return(ijx.Vj8.xjo(a,args));}
//----------------------------------------------------------------------------------------------------
public string jIdC(ijx.Vj8.KeyProductSpecific a,BFProductID b,params object[] args){if(currentLanguage!=null){string text=GetStringWorker(a,true,false,false,args);if(text.Length>0)return(text);}
// Same pattern for product-specific keys; the product ID b is used only by the HjG fallback.
return(ijx.Vj8.HjG(a,b,args));}
//----------------------------------------------------------------------------------------------------
public string GetString(object langKey){return(GetStringWorker(langKey,allowGetStringEN:true,false,false));}
/// <summary>
/// These variants differ from GetString only in flags: format args, stripModifiers, or
/// ignorePlaceholderErrors. All of them pass allowGetStringEN as true.
/// </summary>
public string GetStringFormatted(object a,params object[] args){return(GetStringWorker(a,true,false,false,args));}
public string GetStringWithoutModifiers(object a){return(GetStringWorker(a,true,false,true));}
public string GetStringIgnoringPlaceholderErrors(object a){return(GetStringWorker(a,true,true,false));}
/// <summary>
/// Single entry point for every lookup. A missing currentLanguage, or any exception from
/// LanguageFile.GetString, is logged with the key and is not passed on to the caller.
/// </summary>
private string GetStringWorker(object langKey,bool allowGetStringEN,bool ignorePlaceholderErrors,bool stripModifiers,params object[] args){try{if(currentLanguage==null){throw new Exception(InH5.AnHh.KnQX(-1064210425^-1343441013^BnLs.inLf.pn4Q.anLK));}
return(currentLanguage.GetString(langKey,allowGetStringEN,ignorePlaceholderErrors,stripModifiers,args));}
catch(Exception ex){if(currentLanguage==null){dITI.wITl.VITc(InH5.AnHh.KnQX(~-1914128872^68167886^BnLs.inLf.pn4Q.Rn47)+langKey.ToString(),ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-1387356864^-1173932927^BnLs.inLf.pn4Q.fn4x),InH5.AnHh.KnQX(-252404653^-1060309637^BnLs.inLf.pn4Q.Un4d),397);}
else{dITI.wITl.VITc(InH5.AnHh.KnQX(-189008690^-1370257060^BnLs.inLf.pn4Q.enWF)+currentLanguage.NI6G+InH5.AnHh.KnQX(1647785640<<5^3883573^BnLs.inLf.pn4Q.Yn4U)+langKey.ToString(),ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(-230138159^-1989651700^BnLs.inLf.pn4Q.WnLy),InH5.AnHh.KnQX(1781784353^1656102350^BnLs.inLf.pn4Q.NnL8),399);}}
// Reached only after a caught exception, because the try either returns or throws.
return(InH5.AnHh.KnQX(unchecked(-(1635128217))^-2014813422^BnLs.inLf.pn4Q.cnWU));}
//----------------------------------------------------------------------------------------------------
public bool SetValueFromKey(ijx.Vj8.Key a,Control control,tImq.FIma imageSvg=null,IIeC.ToolTipWindow setToolTip=null){return(SetValue(a,control,imageSvg,setToolTip));}
//----------------------------------------------------------------------------------------------------
public bool SetValue(object langKey,Control control,tImq.FIma imageSvg=null,IIeC.ToolTipWindow setToolTip=null){try{if(control==null){throw new Exception(InH5.AnHh.KnQX(679816319<<6^1312217406^BnLs.inLf.pn4Q.anLK)+langKey.ToString()+InH5.AnHh.KnQX(unchecked(1212185706-2020493549)^-1258904382^BnLs.inLf.pn4Q.WnLy));}
// Shared rule of the SetValue overloads: the text comes from GetString, and an empty result is
// treated as an error. The control keeps its existing text and false is returned.
string text=GetString(langKey);
if(text.Length==0)throw new Exception(InH5.AnHh.KnQX(1884340331^1895396803^BnLs.inLf.pn4Q.anLi)+text);
control.Text=text;
// imageSvg is applied only when the control is a Sjnp.zjnw; for any other control it is ignored
// without an error.
if(imageSvg!=null){var svgButton=(control as Sjnp.zjnw);if(svgButton!=null){svgButton.ImageSvg=imageSvg;}}
if(setToolTip==null){return(true);}
// The tooltip repeats the text just set.
setToolTip.SetToolTipOnControl(control,text);return(true);}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-296707128 - -1571261031)^910210168^BnLs.inLf.pn4Q.Wn4G)+currentLanguage?.NI6G,ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(1771785018^484950800^BnLs.inLf.pn4Q.cn4i),InH5.AnHh.KnQX(679816319<<6^292779752^BnLs.inLf.pn4Q.Un4d),431);return(false);}}
//----------------------------------------------------------------------------------------------------
public bool SetValue(object langKey,IjFq.GjFa header,tImq.FIma imageSvg=null){try{if(header==null){throw new Exception(InH5.AnHh.KnQX(-335452966^-1323275742^BnLs.inLf.pn4Q.Vn44)+langKey.ToString()+InH5.AnHh.KnQX(unchecked(-(1954357114))^-2080235013^BnLs.inLf.pn4Q.Fn4V));}
string text=GetString(langKey);
if(text.Length==0){throw new Exception(InH5.AnHh.KnQX(-1436410827^-1291611268^BnLs.inLf.pn4Q.cnWU)+text);}
header.Text=text;
// The header overload has no tooltip, and the image is set whenever one is given.
if(imageSvg!=null){header.ImageSvg=imageSvg;}
return(true);}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(1641767670^962988128^BnLs.inLf.pn4Q.XnLw)+currentLanguage?.NI6G,ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(~914771354^-1003036243^BnLs.inLf.pn4Q.Nn4J),InH5.AnHh.KnQX(1219370206>>2^155782438^BnLs.inLf.pn4Q.qnWE),456);return(false);}}
//----------------------------------------------------------------------------------------------------
public bool SetValue(object langKey,ToolStripItem item,tImq.FIma imageSvg=null,IIeC.ToolTipWindow setToolTip=null){try{if(item==null){throw new Exception(InH5.AnHh.KnQX(-1038437996^-1123838887^BnLs.inLf.pn4Q.xn4y)+langKey.ToString()+InH5.AnHh.KnQX(-1387356864^-615684519^BnLs.inLf.pn4Q.Rn47));}
string text=GetString(langKey);
if(text.Length==0){throw new Exception(InH5.AnHh.KnQX(unchecked(-1902551000+1715495205)^-107572527^BnLs.inLf.pn4Q.Nn4J)+text);}
item.Text=text;
// The image is applied only when the item is also a Sjnp.zjnw.
if(imageSvg!=null){var svgButton=((object)item as Sjnp.zjnw);if(svgButton!=null){svgButton.ImageSvg=imageSvg;}}
// When a ToolTipWindow is given, the item's own ToolTipText is cleared first, so the text is set
// on the item only through SetToolTipOnControl.
if(setToolTip!=null){item.ToolTipText="";setToolTip.SetToolTipOnControl(item,text);}
return(true);}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(-539085880^-513665830^BnLs.inLf.pn4Q.Gn4D)+currentLanguage?.NI6G,ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(1585541603^1527181654^BnLs.inLf.pn4Q.LnL5),InH5.AnHh.KnQX(-385063868^-650900116^BnLs.inLf.pn4Q.Un4d),487);return(false);}}
//----------------------------------------------------------------------------------------------------
public bool SetValueToolTip(object langKey,ToolStripItem item){try{if(item==null){throw new Exception(InH5.AnHh.KnQX(-307839273^-593464784^BnLs.inLf.pn4Q.TnW9)+langKey.ToString()+InH5.AnHh.KnQX(1901625209>>3^2072066842^BnLs.inLf.pn4Q.RnLJ));}
string text=GetString(langKey);
if(text.Length==0){throw new Exception(InH5.AnHh.KnQX(-298144049<<2^-851176331^BnLs.inLf.pn4Q.RnLJ)+text);}
// Only the tooltip changes; item.Text is left as it is.
item.ToolTipText=text;
return(true);}
catch(Exception ex){dITI.wITl.VITc(InH5.AnHh.KnQX(unchecked(-1702607780-365030530)^-221969365^BnLs.inLf.pn4Q.Rn47)+currentLanguage?.NI6G,ex,BFLogModeEnum.InfoUnlessExceptionThenFail,BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(unchecked(-(-59060572))^1998217228^BnLs.inLf.pn4Q.tnLM),InH5.AnHh.KnQX(-1844291292^-601311178^BnLs.inLf.pn4Q.TnWW),508);return(false);}}
//----------------------------------------------------------------------------------------------------
#endregion
private int CompareLanguagesByName(vI6q.LanguageFile a,vI6q.LanguageFile b){return(string.Compare(a.AI6P,b.AI6P,StringComparison.OrdinalIgnoreCase));}
}}
