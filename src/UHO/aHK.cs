/*
 * Shows a Windows toast with a given title and message from a desktop process. It first makes sure
 * the process has an app user model id. It then saves a 128-pixel icon taken from the file
 * bIcc.lIcn.FIcY() names and writes current-user registry values keyed by that id. Only then does
 * it build the toast XML and show it through a notifier created for that same id.
 */
using MUK;
using System;
using System.Text;
using Windows.UI.Notifications;
using Windows.Data.Xml.Dom;
using Microsoft.Win32;
using static ElvoRio.BFPublicEnums;
using pHy;
using System.Runtime.CompilerServices;
using InH5;

namespace UHO
{
    public abstract class aHK
    {
        public static void ShowToast(string title, string message)
        {
            try
            {
                string appId = GarneNix.Lib.Windows.WinAppIds.GetCurrentProcessAppId();
                // An empty id means the process has none, so one is built and assigned here; the
                // icon file name, every registry key and the notifier below all depend on this one
                // value.
                if (appId.Length == 0)
                {
                    appId = GarneNix.Lib.Windows.WinAppIds.BuildCurrentAppId();
                    GarneNix.Lib.Windows.WinAppIds.SetCurrentProcessAppId(appId);
                }
                // Putting the app id into the file name gives each id its own icon file in the
                // folder DUB.WU1() returns.
                string iconFile = bIcc.lIcn.Combine(DUB.WU1(), AnHh.KnQX("1796518510") + appId + AnHh.KnQX("2504023948"));
                mIj5.gIjh icon = QIES.RIEU.GetIconFromFileAsBitmap(null, bIcc.lIcn.FIcY(), 128, "", true, "adff4d92f7e444f855b562ebd8f3fee7", out _);
                // The icon is written only when aIji() yields an object; the registry values below
                // point at iconFile either way.
                if (icon.aIji() != null) icon.LIjm.Save(iconFile);
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("1260439343") + appId, AnHh.KnQX("3748284050"), 1, RegistryValueKind.DWord);
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("105100299") + appId, AnHh.KnQX("3883221702"), mINw.rIN1.PIfn(zIfU.BFData.pIsl(), AnHh.KnQX("2111430781")), RegistryValueKind.String);
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("2063185363") + appId, AnHh.KnQX("2119175699"), iconFile, RegistryValueKind.String);
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("310814630") + appId, AnHh.KnQX("4211437244"), iconFile, RegistryValueKind.String);
                DirectNShell.Registry.DirectNShellRegistryTools.WriteValue(BFRegistryHiveEnum.CurrentUser, AnHh.KnQX("81284245") + appId, AnHh.KnQX("3791911385"), bIcc.lIcn.FIcY(), RegistryValueKind.String);
                StringBuilder data = new StringBuilder();
                data.Append(AnHh.KnQX("4014585187"));
                data.Append(AnHh.KnQX("515070052"));
                data.Append(AnHh.KnQX("2816663828"));
                data.Append(AnHh.KnQX("1483722057"));
                // Title and message pass through IHZ.dHV before being placed between fixed
                // fragments; if the joined text is not well-formed XML, LoadXml throws and the
                // catch below handles it.
                data.Append(pHy.IHZ.dHV(title));
                data.Append(AnHh.KnQX("1056276451"));
                data.Append(AnHh.KnQX("4293671639"));
                data.Append(pHy.IHZ.dHV(message));
                data.Append(AnHh.KnQX("2070852793"));
                data.Append(AnHh.KnQX("3458130057"));
                data.Append(AnHh.KnQX("3143008259"));
                data.Append(AnHh.KnQX("2776843808"));
                XmlDocument toastXml = new XmlDocument();
                toastXml.LoadXml(EVDADOR.StringBuilderExtensions.MZe(data));
                ToastNotification toast = new ToastNotification(toastXml);
                // Five minutes after this call the toast expires and is no longer shown.
                toast.ExpirationTime = DateTime.Now.AddMinutes(5);
                ToastNotificationManager.CreateToastNotifier(appId).Show(toast);
            }
            catch (Exception ex)
            {
                // Errors are logged together with the title and message and then swallowed, so
                // callers get no sign that the toast failed.
                CIel.BeIS.WriteLogMessage(AnHh.KnQX("3333282400") + title + AnHh.KnQX("352011466") + message + AnHh.KnQX("1450400422"), ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
