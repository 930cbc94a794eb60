/*
 * Wraps WMI access through System.Management. BuildSearcherTHROWS connects a scope and returns a
 * searcher for one query. The scope is local, or remote with optional credentials. The ReadValue
 * helpers read single properties off result objects and turn any failure into a default value. The
 * two GetValueFromQuery methods chain these: they build a local searcher, take only the first row
 * and read one column from it. Failures in the query helpers are passed to dITI.wITl.VITc with the
 * exception and then collapsed into a default return, so of these helpers only BuildSearcherTHROWS
 * lets an exception reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Security.Principal;
using System.Windows.Forms;
using DirectNCore;
using GarneNix;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using zIfU;

#nullable disable
namespace ElvoRio
{
  public abstract class WMIHelpers
  {
    /// <summary>
    /// The scope is connected before the searcher is created, so connection failures such as an
    /// unreachable host or rejected credentials surface inside this try. The caller owns the
    /// returned searcher and should dispose it.
    /// </summary>
    public static ManagementObjectSearcher BuildSearcherTHROWS(
      BFData bfData,
      int maxResults,
      string rootPathExtra,
      string query,
      string machineName,
      string username,
      string domain,
      string password)
    {
      try
      {
        // When bfData.uIO3.PnDx() returns true, no connection is attempted, and this exception
        // goes through the catch below like any other.
        if (bfData.uIO3.PnDx())
          throw new Exception(InH5.AnHh.KnQX(1585541603 ^ 117368149 ^ BnLs.inLf.pn4Q.An4B));
        ConnectionOptions options = new ConnectionOptions();
        options.Impersonation = ImpersonationLevel.Impersonate;
        options.Authentication = AuthenticationLevel.Packet;
        options.EnablePrivileges = true;
        ManagementPath managementPath = new ManagementPath();
        managementPath.NamespacePath = InH5.AnHh.KnQX(27544828 ^ 1058943282 ^ BnLs.inLf.pn4Q.Gn4D) + rootPathExtra;
        // A null machineName throws here and ends in the catch. An empty or whitespace-only name
        // after Trim selects the local machine through an empty Server.
        machineName = machineName.ToUpperInvariant().Trim();
        if (machineName.Length != 0)
        {
          managementPath.Server = machineName;
          // Credentials are applied only for a remote machine, and only when the trimmed username
          // is non-empty. Otherwise the connection uses the current identity. A non-empty domain
          // is joined in front of the username with a separator string.
          username = username.ToLowerInvariant().Trim();
          if (username.Length > 0)
          {
            domain = domain.ToLowerInvariant().Trim();
            options.Username = domain.Length <= 0 ? username : domain + InH5.AnHh.KnQX(1249952090 ^ 1325607431 ^ BnLs.inLf.pn4Q.LnL5) + username;
            options.Password = password;
          }
        }
        else
          managementPath.Server = "";
        ManagementScope managementScope = new ManagementScope(managementPath, options);
        managementScope.Connect();
        EnumerationOptions enumerationOptions = new EnumerationOptions();
        // BlockSize sets how many objects WMI hands back per batch during enumeration. It does not
        // cap the total number of rows.
        enumerationOptions.BlockSize = maxResults;
        return new ManagementObjectSearcher(managementScope, new ObjectQuery(query), enumerationOptions);
      }
      catch (Exception ex)
      {
        dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 1157312413 ^ BnLs.inLf.pn4Q.cn4i), InH5.AnHh.KnQX(-1382551077 ^ -1903785067 ^ BnLs.inLf.pn4Q.Pn46), 58);
        // The caught exception is not attached as the inner exception. Callers get only this fixed
        // message, and the details reach only VITc.
        throw new Exception(InH5.AnHh.KnQX(-276942087 ^ -274218217 ^ BnLs.inLf.pn4Q.FnWl));
      }
    }

    public static string ReadValueString(
      ManagementBaseObject item,
      string name)
    {
      string str;
      try
      {
        // Any exception from the property lookup or the conversion yields an empty string, so a
        // missing property reads the same as an empty value.
        str = G9H.L9r.ToString(item[name]).Trim();
      }
      catch
      {
        str = "";
      }
      return str;
    }

    public static int ReadValueInt(ManagementBaseObject item, string name)
    {
      try
      {
        // A missing or unconvertible property returns 0, which callers cannot tell apart from a
        // real zero.
        return G9H.L9r.A9B(item[name]);
      }
      catch
      {
        return 0;
      }
    }

    public static uint ReadValueUInt(ManagementBaseObject item, string name)
    {
      uint num;
      try
      {
        num = G9H.L9r.D9O(item[name]);
      }
      catch
      {
        num = 0U;
      }
      return num;
    }

    public static long ReadValueLong(ManagementBaseObject item, string name)
    {
      long num;
      try
      {
        num = G9H.L9r.n95(item[name]);
      }
      catch
      {
        num = 0L;
      }
      return num;
    }

    public static Decimal ReadValueDecimal(ManagementBaseObject item, string name)
    {
      try
      {
        return G9H.L9r.e9m(item[name]);
      }
      catch
      {
        return Decimal.Zero;
      }
    }

    public static DateTime ReadValueDateTime(ManagementBaseObject item, string name)
    {
      DateTime dateTime;
      try
      {
        // The value arrives trimmed through ReadValueString and is parsed as a WMI DMTF datetime
        // string. Both an empty string and a parse failure give DateTime.MinValue.
        string str = ReadValueString(item, name);
        if (str.Length != 0)
          dateTime = ManagementDateTimeConverter.ToDateTime(str);
        else
          dateTime = DateTime.MinValue;
      }
      catch
      {
        dateTime = DateTime.MinValue;
      }
      return dateTime;
    }

    public static List<string> GetItemPropertyNames(ManagementBaseObject item)
    {
      try
      {
        List<string> stringList = new List<string>();
        foreach (PropertyData property in item.Properties)
          stringList.Add(property.Name);
        // Sorting gives callers a stable alphabetical order regardless of the order WMI reports
        // properties in.
        stringList.Sort();
        return stringList;
      }
      catch (Exception ex)
      {
        dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-335452966 ^ -144330105 ^ BnLs.inLf.pn4Q.qnWE), InH5.AnHh.KnQX(-910786162 ^ -868783957 ^ BnLs.inLf.pn4Q.LnL5), 155);
        // Failure returns an empty list, indistinguishable from an object without properties.
        return new List<string>();
      }
    }

    public static DateTime GetValueFromQueryDateTime(
      BFData bfData,
      string query,
      string column)
    {
      try
      {
        // Queries the local machine under the current identity, with a block size of 1 and no
        // extra namespace path.
        using (ManagementObjectSearcher objectSearcher = BuildSearcherTHROWS(bfData, 1, "", query, "", "", "", ""))
        {
          using (ManagementObjectCollection objectCollection = objectSearcher.Get())
          {
            // The loop returns on the first object and ignores the rest. With no rows it falls
            // through to the throw, which is caught and ends in DateTime.MinValue.
            foreach (ManagementBaseObject managementBaseObject in objectCollection)
              return ReadValueDateTime(managementBaseObject, column);
          }
        }
        throw new Exception(InH5.AnHh.KnQX(-400762574 ^ -1167234375 ^ 997634341 ^ BnLs.inLf.pn4Q.lnWs));
      }
      catch (Exception ex)
      {
        string message = InH5.AnHh.KnQX(556414773 ^ 978249426 ^ BnLs.inLf.pn4Q.qnWE) + query + InH5.AnHh.KnQX(2128409294 ^ 1902036783 ^ BnLs.inLf.pn4Q.Fn4V) + column + InH5.AnHh.KnQX(-680101930 << 1 ^ -708285233 ^ BnLs.inLf.pn4Q.WnLy);
        dITI.wITl.VITc(message, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(2128409294 ^ 296180486 ^ BnLs.inLf.pn4Q.anLK), InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1116293435 ^ BnLs.inLf.pn4Q.Yn4z), 180);
      }
      return DateTime.MinValue;
    }

    public static string GetValueFromQuery(
      BFData bfData,
      string query,
      string column)
    {
      try
      {
        using (ManagementObjectSearcher objectSearcher = BuildSearcherTHROWS(bfData, 1, "", query, "", "", "", ""))
        {
          using (ManagementObjectCollection objectCollection = objectSearcher.Get())
          {
            foreach (ManagementBaseObject current in objectCollection)
              return G9H.L9r.ToString(current[column]);
          }
        }
        throw new Exception(InH5.AnHh.KnQX(-307839273 ^ -1219979021 ^ BnLs.inLf.pn4Q.enWF));
      }
      catch (Exception ex)
      {
        string message = InH5.AnHh.KnQX(-655652143 << 5 ^ 1302780349 ^ BnLs.inLf.pn4Q.UnWX) + query + InH5.AnHh.KnQX(-706711971 ^ -72989861 ^ BnLs.inLf.pn4Q.bn42) + column + InH5.AnHh.KnQX(unchecked(-1902551000 + 1715495205) ^ -376334804 ^ BnLs.inLf.pn4Q.Ln4p);
        dITI.wITl.VITc(message, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1585541603 ^ 1206292964 ^ BnLs.inLf.pn4Q.cnWU), InH5.AnHh.KnQX(1901625209 >> 3 ^ 1223983094 ^ BnLs.inLf.pn4Q.Yn4U), 202);
      }
      // Reached only through the catch, covering connection errors, zero rows and an unreadable
      // column alike.
      return "";
    }
  }
}
