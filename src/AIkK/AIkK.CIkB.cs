/*
 * Defines cached settings that find other programs' folders and per-user registry options, and
 * report routines that write those folders and chosen files into a report section. Each abstract
 * class creates its static xQK.JQs<T> fields in its static constructor from a key string, a
 * default value, CIkB.dIkt and a loader delegate. Each delegate is bound to a method of a
 * singleton helper (akh, akl, aks). A loader returns the value and sets returnedValueMode to
 * ValueLoadedFromSource, or to DefaultValue on some early exits. The report methods read a cached
 * folder through Value and add lines to a section from report.qRK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

#nullable disable
namespace AIkK;

public static partial class CIkB
{
  public abstract partial class bnjF
  {
    internal sealed partial class iu
    {
      /// <summary>
      /// Reads a string from a CurrentUser registry value and ignores valueCurrent. The mode is
      /// always ValueLoadedFromSource, even if the value is absent.
      /// </summary>
      internal string akg(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(-680101930 << 1 ^ -2135086412 ^ BnLs.inLf.pn4Q.bn42), InH5.AnHh.KnQX(1163787770 << 6 ^ 1247836669 ^ BnLs.inLf.pn4Q.HnLV), false);
      }

      /// <summary>
      /// Reports whether the static GYKT is unset; EYKU below returns the same field.
      /// </summary>
      internal static bool OYK2() => CIkB.bnjF.iu.GYKT == null;

      internal static CIkB.bnjF.iu EYKU() => CIkB.bnjF.iu.GYKT;
    }
  }

  public abstract class onjD
  {
    /// <summary>
    /// Folder built by iv.aki, default ""; TnjA is a flag from iv.akj, default false.
    /// </summary>
    public static readonly xQK.JQs<string> Anj0;
    public static readonly xQK.JQs<bool> TnjA;
    internal static CIkB.onjD LYuu;

    /// <summary>
    /// Writes a section holding the Anj0 folder, the TnjA flag and two file paths joined under that
    /// folder.
    /// </summary>
    internal static void SnjC(yR9.wRA report)
    {
      string folder = CIkB.onjD.Anj0.Value;
      dRk.NRm section = report.qRK(true, 0, InH5.AnHh.KnQX(-307839273 ^ -520606239 ^ BnLs.inLf.pn4Q.Nn4J));
      try
      {
        section.AddLineFolder(InH5.AnHh.KnQX(unchecked (-(1231780666)) ^ -2034427826 ^ BnLs.inLf.pn4Q.Un4d), folder, 0);
        section.FR1(InH5.AnHh.KnQX(~1698837438 ^ -510918474 ^ BnLs.inLf.pn4Q.WnLy), CIkB.onjD.TnjA.Value, 0);
        section.AddLineFile(bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX(-1425942415 ^ -1738148505 ^ BnLs.inLf.pn4Q.VnWg)));
        section.AddLineFile(bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX(unchecked (-1902551000 + 1715495205) ^ -742150815 ^ BnLs.inLf.pn4Q.bnLO)));
      }
      finally
      {
        // Dispose sits in finally, so the section is closed even when one of the Add calls throws.
        if (section != null)
          ((IDisposable) section).Dispose();
      }
    }

    static onjD()
    {
      // Every constructor in this file calls zY7Q before doing anything else.
      FnLg.znLS.zY7Q();
      // Reaching CIkB.onjD.iv.akh runs iv's static constructor first, so the singleton exists
      // before the delegate is bound to it.
      CIkB.onjD.Anj0 = new xQK.JQs<string>(InH5.AnHh.KnQX(1988732321 << 6 ^ -1642737038 ^ BnLs.inLf.pn4Q.SnW4), "", CIkB.dIkt, new xQK.JQs<string>.FEMs(CIkB.onjD.iv.akh.aki), null);
      // akj reads Anj0.Value, so this flag depends on the folder setting assigned on the line
      // above.
      CIkB.onjD.TnjA = new xQK.JQs<bool>(InH5.AnHh.KnQX(unchecked (-296707128 - -1571261031) ^ 2092302647 ^ BnLs.inLf.pn4Q.InWD), false, CIkB.dIkt, new xQK.JQs<bool>.FEMs(CIkB.onjD.iv.akh.akj), null);
    }

    internal static bool yYuD() => CIkB.onjD.LYuu == null;

    internal static CIkB.onjD VYuC() => CIkB.onjD.LYuu;

    [Serializable]
    internal sealed class iv
    {
      /// <summary>
      /// Singleton instance whose methods serve as loaders for onjD's settings.
      /// </summary>
      public static readonly CIkB.onjD.iv akh;
      internal static CIkB.onjD.iv fYKS;

      static iv()
      {
        FnLg.znLS.zY7Q();
        CIkB.onjD.iv.akh = new CIkB.onjD.iv();
      }

      public iv()
      {
        FnLg.znLS.zY7Q();
      }

      /// <summary>
      /// Resolves a folder through a chain of gates, and any failed gate returns "". Unlike akm and
      /// akt below, failures still report ValueLoadedFromSource, not DefaultValue. Gates: a
      /// CurrentUser key must exist, a matching top-level window must be found, and a LocalMachine
      /// string must pass the prefix and count checks. The trimmed path must then pass sIcU, and
      /// its folder must pass dIcS.
      /// </summary>
      internal string aki(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        CIkB.onjD.iw finder = new CIkB.onjD.iw();
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // The key must report Exists exactly; any other status ends the search.
        if (DirectNShell.Registry.DirectNShellRegistryTools.CheckKeyExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(1114268477 << 6 ^ -932808247 ^ BnLs.inLf.pn4Q.Wn4R)) != ElvoRio.BFPublicEnums.BFRegistryExistsEnum.Exists)
          return "";
        finder.foundWindow = false;
        // EnumWindows calls finder.akk once per top-level window and stops when the callback
        // returns false. finder.foundWindow tells afterwards whether a match was seen.
        ElvoRio.BFNativeMethods.EnumWindows(new sILQ.bILH.hE1x(finder.akk), IntPtr.Zero);
        if (!finder.foundWindow)
          return "";
        // true is passed here as the last argument, while the CurrentUser reads in this file pass
        // false.
        string path = DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.LocalMachine, InH5.AnHh.KnQX(1641767670 ^ 1472394788 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(724685064 << 1 ^ 890653692 ^ BnLs.inLf.pn4Q.LnLm), true);
        if (!qMW.QM4.StartsWithOrdinalIgnoreCase(path, new string[1]
        {
          InH5.AnHh.KnQX(724685064 << 1 ^ 2015807346 ^ BnLs.inLf.pn4Q.bn42)
        }))
          return "";
        // The path must give at least 2 from qMW.QM4.lMb for the second string; a count of 0 or 1
        // ends the search.
        if (qMW.QM4.lMb(path, InH5.AnHh.KnQX(2031472895 ^ 356411826 ^ BnLs.inLf.pn4Q.Pn4q)) < 2)
          return "";
        // The prefix is stripped first, then XZX cuts the path at the second string, and only the
        // result is checked as a file.
        path = qMW.QM4.RemoveFromStart(path, InH5.AnHh.KnQX(-1182085536 ^ -508614863 ^ BnLs.inLf.pn4Q.Xn4b));
        path = qMW.QM4.XZX(path, InH5.AnHh.KnQX(-53543183 ^ -2083324696 ^ BnLs.inLf.pn4Q.xn4y), false);
        if (!bIcc.lIcn.sIcU(path, false))
          return "";
        // The result is the folder holding the file, not the file path.
        string folder = bIcc.lIcn.GetFileFolder(path);
        if (!bIcc.lIcn.dIcS(folder, false))
          return "";
        return folder;
      }

      /// <summary>
      /// Gives a flag only when Anj0 has found a folder; with an empty folder the registry is not
      /// read and the result is false.
      /// </summary>
      internal bool akj(
        bool valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        if (CIkB.onjD.Anj0.Value.Length != 0)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
          returnedExtraInfo = "";
          // The DWORD read passes 1 as its fourth argument and the result is compared with 1, so
          // only a read of exactly 1 yields true.
          return DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(2031472895 ^ 111072661 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(~1619615880 ^ -782381953 ^ BnLs.inLf.pn4Q.TnWW), 1, false) == 1;
        }
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        return false;
      }

      internal static bool pYKg() => CIkB.onjD.iv.fYKS == null;

      internal static CIkB.onjD.iv KYKF() => CIkB.onjD.iv.fYKS;
    }

    internal sealed class iw
    {
      /// <summary>
      /// Set by akk during enumeration and read by aki after EnumWindows returns; aki resets it to
      /// false before each run.
      /// </summary>
      public bool foundWindow;
      private static CIkB.onjD.iw BYKv;

      public iw() => FnLg.znLS.zY7Q();

      /// <summary>
      /// EnumWindows callback: returning true goes on to the next window. The first window whose
      /// DIoZ string starts with the prefix sets foundWindow and returns false, which stops the
      /// enumeration.
      /// </summary>
      internal bool akk(nint windowHandle, nint lParam)
      {
        if (!qMW.QM4.StartsWithOrdinalIgnoreCase(HIo5.gIoh.DIoZ(windowHandle), new string[1]
        {
          InH5.AnHh.KnQX(-603801112 ^ -317328545 ^ BnLs.inLf.pn4Q.TnW9)
        }))
          return true;
        this.foundWindow = true;
        return false;
      }

      internal static bool vYKr() => CIkB.onjD.iw.BYKv == null;

      internal static CIkB.onjD.iw IYKH() => CIkB.onjD.iw.BYKv;
    }
  }

  public abstract class Vnj9
  {
    /// <summary>
    /// Folder taken from a running process (ix.akm), default "". The other settings are read from
    /// CurrentUser values: a bool, a string, a Color (default Black), an int (default 0) and
    /// another string.
    /// </summary>
    public static readonly xQK.JQs<string> hnjN;
    public static readonly xQK.JQs<bool> mnjf;
    public static readonly xQK.JQs<string> znjs;
    public static readonly xQK.JQs<Color> fnjB;
    public static readonly xQK.JQs<int> jnjK;
    public static readonly xQK.JQs<string> lnjO;
    private static CIkB.Vnj9 CYu0;

    static Vnj9()
    {
      FnLg.znLS.zY7Q();
      CIkB.Vnj9.hnjN = new xQK.JQs<string>(InH5.AnHh.KnQX(unchecked (-(1635128217)) ^ -511637416 ^ BnLs.inLf.pn4Q.xn4y), "", CIkB.dIkt, new xQK.JQs<string>.FEMs(CIkB.Vnj9.ix.akl.akm), null);
      CIkB.Vnj9.mnjf = new xQK.JQs<bool>(InH5.AnHh.KnQX(-476038363 ^ -120372114 ^ BnLs.inLf.pn4Q.qnWE), false, CIkB.dIkt, new xQK.JQs<bool>.FEMs(CIkB.Vnj9.ix.akl.akn), null);
      CIkB.Vnj9.znjs = new xQK.JQs<string>(InH5.AnHh.KnQX(1717301895 >> 3 ^ 2012918689 ^ BnLs.inLf.pn4Q.WnLy), "", CIkB.dIkt, new xQK.JQs<string>.FEMs(CIkB.Vnj9.ix.akl.ako), null);
      CIkB.Vnj9.fnjB = new xQK.JQs<Color>(InH5.AnHh.KnQX(~-966571984 ^ 870434953 ^ BnLs.inLf.pn4Q.RnLG), Color.Black, CIkB.dIkt, new xQK.JQs<Color>.FEMs(CIkB.Vnj9.ix.akl.akp), null);
      CIkB.Vnj9.jnjK = new xQK.JQs<int>(InH5.AnHh.KnQX(-438941767 ^ 230833001 ^ -179739453 ^ BnLs.inLf.pn4Q.Ln4p), 0, CIkB.dIkt, new xQK.JQs<int>.FEMs(CIkB.Vnj9.ix.akl.akq), null);
      CIkB.Vnj9.lnjO = new xQK.JQs<string>(InH5.AnHh.KnQX(-653108458 ^ -2031238283 ^ BnLs.inLf.pn4Q.FnLq), "", CIkB.dIkt, new xQK.JQs<string>.FEMs(CIkB.Vnj9.ix.akl.akr), null);
    }

    /// <summary>
    /// Writes a section with the hnjN folder and one file path joined under it.
    /// </summary>
    internal static void DnjR(yR9.wRA report)
    {
      string folder = CIkB.Vnj9.hnjN.Value;
      dRk.NRm section = report.qRK(true, 0, InH5.AnHh.KnQX(-1231605120 ^ -291095603 ^ BnLs.inLf.pn4Q.Xn4b));
      try
      {
        section.AddLineFolder(InH5.AnHh.KnQX(-364667116 >> 3 ^ -2010825986 ^ BnLs.inLf.pn4Q.cn4i), folder, 0);
        section.AddLineFile(bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX(282449369 ^ 1266704772 ^ BnLs.inLf.pn4Q.Yn4z)));
      }
      finally
      {
        // Dispose in finally closes the section even if adding a line throws.
        if (section != null)
          ((IDisposable) section).Dispose();
      }
    }

    internal static bool SYuA() => CIkB.Vnj9.CYu0 == null;

    internal static CIkB.Vnj9 gYu9() => CIkB.Vnj9.CYu0;

    [Serializable]
    internal sealed class ix
    {
      /// <summary>
      /// Singleton whose methods serve as loaders for Vnj9's settings.
      /// </summary>
      public static readonly CIkB.Vnj9.ix akl;
      internal static CIkB.Vnj9.ix bYKQ;

      static ix()
      {
        FnLg.znLS.zY7Q();
        CIkB.Vnj9.ix.akl = new CIkB.Vnj9.ix();
      }

      public ix()
      {
        FnLg.znLS.zY7Q();
      }

      /// <summary>
      /// Finds the folder of a running process whose name matches a wildcard pattern. The pattern
      /// is turned into a regex before the process search.
      /// </summary>
      internal string akm(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        // The process search needs zIfU.BFData.TIsX, so the loader throws instead of returning a
        // default when it is null.
        if (zIfU.BFData.TIsX == null)
          throw new Exception(InH5.AnHh.KnQX(-68323407 ^ 994582850 ^ -1622172476 ^ BnLs.inLf.pn4Q.FnLq));
        List<(uint, string)> processes;
        // Any result other than ProcessIsRunning gives "" with DefaultValue; processes is only
        // used once a running match is confirmed.
        if (zIfU.BFData.TIsX.wIsi().IsProcessRunningList(false, JI7F.eI7g.PatternToRegEx(InH5.AnHh.KnQX(2134716651 << 6 ^ -1753386557 ^ BnLs.inLf.pn4Q.Xn4b)), out processes) != ElvoRio.BFPublicEnums.BFProcessHelpersIsProcessRunningEnum.ProcessIsRunning)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // Takes the entry I5A.R50.k51 picks from the list, with a default tuple passed as
        // fallback. Its string part goes to GetFileFolder.
        return bIcc.lIcn.GetFileFolder(I5A.R50.k51<(uint, string)>(processes, default((uint, string))).Item2);
      }

      internal bool akn(
        bool valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // Reads the flag through EI7u with both trailing flags false; valueCurrent is ignored.
        return DirectNShell.Registry.DirectNShellRegistryTools.EI7u(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(679816319 << 6 ^ 369458546 ^ BnLs.inLf.pn4Q.InWD), InH5.AnHh.KnQX(2031472895 ^ 1583999304 ^ BnLs.inLf.pn4Q.wn4j), false, false);
      }

      internal string ako(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(2134716651 << 6 ^ -361767501 ^ BnLs.inLf.pn4Q.YnLz), InH5.AnHh.KnQX(679816319 << 6 ^ 2088474160 ^ BnLs.inLf.pn4Q.Vn44), false);
      }

      internal Color akp(
        Color valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // The DWORD read passes 0U as fallback and is turned into a Color with byte.MaxValue (255)
        // as the last argument.
        return G9H.L9r.UIntToColourRGBA(DirectNShell.Registry.DirectNShellRegistryTools.RI70(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(1585541603 ^ 1613553915 ^ BnLs.inLf.pn4Q.Gn4D), InH5.AnHh.KnQX(2031472895 ^ 1343413582 ^ BnLs.inLf.pn4Q.jn4w), 0U, false), byte.MaxValue);
      }

      internal int akq(
        int valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // Integer read with 0 passed as the fallback argument, matching the field's default of 0.
        return DirectNShell.Registry.DirectNShellRegistryTools.JI7D(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(unchecked (1001908837 + 1976675840) ^ -2020602309 ^ BnLs.inLf.pn4Q.znWL), InH5.AnHh.KnQX(1219370206 >> 2 ^ 990166793 ^ BnLs.inLf.pn4Q.Tn48), 0, false);
      }

      internal string akr(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        return DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(-1387356864 ^ -790120163 ^ BnLs.inLf.pn4Q.Wn4G), InH5.AnHh.KnQX(unchecked (-(-59060572)) ^ 202435695 ^ BnLs.inLf.pn4Q.Fn4V), false);
      }

      internal static bool uYKL() => CIkB.Vnj9.ix.bYKQ == null;

      internal static CIkB.Vnj9.ix eYK4() => CIkB.Vnj9.ix.bYKQ;
    }
  }

  public abstract partial class unj7
  {
    /// <summary>
    /// Folder found through the process that owns the window handle from cIkm, via iy.akt, default
    /// "". Rnj5 holds a Tnrb built by iy.aku, default null.
    /// </summary>
    public static readonly xQK.JQs<string> lnjh;
    public static readonly xQK.JQs<CIkB.unj7.Tnrb> Rnj5;
    internal static CIkB.unj7 yYuR;

    /// <summary>
    /// Writes a section with the lnjh folder and two file paths joined under it.
    /// </summary>
    internal static void HnjJ(yR9.wRA report)
    {
      string folder = CIkB.unj7.lnjh.Value;
      dRk.NRm section = report.qRK(true, 0, InH5.AnHh.KnQX(unchecked (1137618425 + 1594448452) ^ -1669997589 ^ BnLs.inLf.pn4Q.Gn4D));
      try
      {
        section.AddLineFolder(InH5.AnHh.KnQX(1208456493 ^ 1366809350 ^ BnLs.inLf.pn4Q.cnWU), folder, 0);
        section.AddLineFile(bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX(~-966571984 ^ 1436806700 ^ BnLs.inLf.pn4Q.Pn4q)));
        section.AddLineFile(bIcc.lIcn.Combine(folder, InH5.AnHh.KnQX(1647785640 << 5 ^ 1037508297 ^ BnLs.inLf.pn4Q.WnLy)));
      }
      finally
      {
        // Dispose in finally closes the section even if an Add call throws.
        if (section != null)
          ((IDisposable) section).Dispose();
      }
    }

    static unj7()
    {
      FnLg.znLS.zY7Q();
      CIkB.unj7.lnjh = new xQK.JQs<string>(InH5.AnHh.KnQX(unchecked (1212185706 - 2020493549) ^ -901483778 ^ BnLs.inLf.pn4Q.LnL5), "", CIkB.dIkt, new xQK.JQs<string>.FEMs(CIkB.unj7.iy.aks.akt), null);
      // Default is null, so Rnj5.Value can be null until aku returns an instance.
      CIkB.unj7.Rnj5 = new xQK.JQs<CIkB.unj7.Tnrb>(InH5.AnHh.KnQX(1835433888 ^ -896263182 ^ -1898111532 ^ BnLs.inLf.pn4Q.Tn48), null, CIkB.dIkt, new xQK.JQs<CIkB.unj7.Tnrb>.FEMs(CIkB.unj7.iy.aks.aku), null);
    }

    internal static bool WYuN() => CIkB.unj7.yYuR == null;

    internal static CIkB.unj7 UYuf() => CIkB.unj7.yYuR;

    /// <summary>
    /// Pairs a string (Qnrz) and a byte (nnHl, 255 unless set) with a VALLATRO.KYu. Dispose
    /// forwards to that KYu, so a Tnrb owns the instance passed in as b.
    /// </summary>
    public class Tnrb : IDisposable
    {
      public readonly string Qnrz;
      public byte nnHl = byte.MaxValue;
      public VALLATRO.KYu hnHI;
      internal static CIkB.unj7.Tnrb UYKW;

      public Tnrb(string a, VALLATRO.KYu b, byte c)
      {
        FnLg.znLS.zY7Q();
        // Field defaults are set first, then each is replaced by the matching argument a, b or c.
        this.Qnrz = "";
        this.hnHI = VALLATRO.KYu.dYC(true);
        this.Qnrz = a;
        this.hnHI = b;
        this.nnHl = c;
      }

      public void Dispose() => this.hnHI.Dispose();

      internal static bool VYKu() => CIkB.unj7.Tnrb.UYKW == null;

      internal static CIkB.unj7.Tnrb AYKD() => CIkB.unj7.Tnrb.UYKW;
    }

    [Serializable]
    internal sealed partial class iy
    {
      /// <summary>
      /// Singleton whose methods serve as loaders for unj7's settings.
      /// </summary>
      public static readonly CIkB.unj7.iy aks;
      internal static CIkB.unj7.iy lYKC;

      static iy()
      {
        FnLg.znLS.zY7Q();
        CIkB.unj7.iy.aks = new CIkB.unj7.iy();
      }

      public iy()
      {
        FnLg.znLS.zY7Q();
      }

      /// <summary>
      /// Finds the folder of a module loaded into the process that owns the window from
      /// cIkm(false). Every failed step returns "" with DefaultValue.
      /// </summary>
      internal string akt(
        string valueCurrent,
        out ElvoRio.BFPublicEnums.BFCacheSingleValueEnum returnedValueMode,
        out string returnedExtraInfo)
      {
        if (zIfU.BFData.TIsX == null)
          throw new Exception(InH5.AnHh.KnQX(unchecked (-(1954357114)) ^ -15129800 ^ BnLs.inLf.pn4Q.tnLM));
        // Only the Win10 value of BFOSVersionEnum goes on; any other OS result ends here.
        if (oIRR.hIR9.tIRZ() != ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        // Only NotExists stops here, so any other status of the key lets the search go on. aki, by
        // contrast, needs Exists.
        if (DirectNShell.Registry.DirectNShellRegistryTools.CheckKeyExists(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, InH5.AnHh.KnQX(679816319 << 6 ^ 140461117 ^ BnLs.inLf.pn4Q.jn4w)) == ElvoRio.BFPublicEnums.BFRegistryExistsEnum.NotExists)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        nint taskBarWindowHandle = CIkB.cIkm(false);
        if (taskBarWindowHandle == IntPtr.Zero)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        // A process id of 0 means the window's owner was not found and ends the search.
        uint processIdByWindowHandle = aIRq.lIRa.GetProcessIdByWindowHandle(zIfU.BFData.TIsX, taskBarWindowHandle, "", out uint _, true, default(aIRq.lIRa.tEwG));
        if (processIdByWindowHandle == 0U)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        string moduleFilename;
        // Checks the process for either of two module file names. Only a return of 0 goes on to
        // use moduleFilename, so any nonzero code ends the search.
        if (aIRq.lIRa.IsModuleLoadedInProcessFilenameOnly(processIdByWindowHandle, new HashSet<string>()
        {
          InH5.AnHh.KnQX(-1949401866 >> 4 ^ -731653806 ^ BnLs.inLf.pn4Q.knWf),
          InH5.AnHh.KnQX(-335452966 ^ -1373000874 ^ BnLs.inLf.pn4Q.hnWd)
        }, out moduleFilename) != 0)
        {
          returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.DefaultValue;
          returnedExtraInfo = "";
          return "";
        }
        returnedValueMode = ElvoRio.BFPublicEnums.BFCacheSingleValueEnum.ValueLoadedFromSource;
        returnedExtraInfo = "";
        // The result is the folder of the loaded module file.
        return bIcc.lIcn.GetFileFolder(moduleFilename);
      }
    }
  }
}
