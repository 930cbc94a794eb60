/*
 * Reads, sets and builds the current process's explicit AppUserModelID through native shell calls.
 * Each method logs failures and returns an empty string or false instead of throwing.
 */
namespace GarneNix.Lib.Windows;

public abstract class WinAppIds
{
    [MAId]
    public static string BuildCurrentAppId()
    {
        try
        {
            // Joins the Hash text, the app version string and the Blank text, and gives an empty
            // string if any step throws.
            return DBGLangsEnum.Hash.DisplayString() + zIfU.BFData.pIsl().GetAppVersionString("", true) + DBGLangsEnum.Blank.DisplayString();
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException("", ex);
            return "";
        }
    }

    [MAId]
    public static string GetCurrentProcessAppId()
    {
        try
        {
            Util.Assert(ElvoRio.BFNativeMethods.GetCurrentProcessExplicitAppUserModelID(out string name));
            return G9H.L9r.ToString(name).Trim();
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException("", ex);
            return "";
        }
    }

    public static bool SetCurrentProcessAppId(string appId)
    {
        try
        {
            // Trims spaces before logging, so the log shows exactly the id that is then passed to
            // the native call.
            appId = appId.TrimAllSpaceCharactersExtended();
            _ = DebugLogger.Instance.WriteException(DBGLangsEnum.SetAppId.DisplayString() + appId, null);
            Util.Assert(ElvoRio.BFNativeMethods.SetCurrentProcessExplicitAppUserModelID(appId));
            return true;
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException("", ex);
            return false;
        }
    }
}
