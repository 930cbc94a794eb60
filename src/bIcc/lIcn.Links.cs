using System;
using System.Collections.Generic;
using System.IO;

namespace bIcc
{
    public static partial class lIcn
    {
        /// <summary>
        /// The shortcut files (.lnk) in which a window's pinned or started shortcut is looked for:
        /// with includeTaskbarPinned the taskbar's pinned shortcuts (User Pinned\TaskBar and its
        /// implicit app shortcuts); with includeStartMenu the Start menu programs of the user and
        /// of all users and both desktops; with includeChromeApps the Start menu's "Chrome Apps"
        /// folders. Each folder's list is kept in cacheLinks (when given) and read from it on the
        /// next call. A path is listed once, in the order above.
        /// </summary>
        public static List<string> GetAllLinks(oQr.zQg<string, List<string>> cacheLinks, bool includeTaskbarPinned, bool includeStartMenu, bool includeChromeApps)
        {
            var folders = new List<(string folder, bool recursive)>();
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (includeTaskbarPinned)
            {
                string pinned = Combine(appData, "Microsoft", "Internet Explorer", "Quick Launch", "User Pinned");
                folders.Add((Combine(pinned, "TaskBar"), false));
                folders.Add((Combine(pinned, "ImplicitAppShortcuts"), true));
            }
            string userPrograms = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            string commonPrograms = Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms);
            if (includeStartMenu)
            {
                folders.Add((userPrograms, true));
                folders.Add((commonPrograms, true));
                folders.Add((Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), false));
                folders.Add((Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory), false));
            }
            if (includeChromeApps)
            {
                folders.Add((Combine(userPrograms, "Chrome Apps"), true));
                folders.Add((Combine(commonPrograms, "Chrome Apps"), true));
            }

            var result = new List<string>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var (folder, recursive) in folders)
            {
                if (string.IsNullOrEmpty(folder))
                {
                    continue;
                }
                List<string> links = null;
                if (cacheLinks == null || !cacheLinks.TryGetValue(folder, out links))
                {
                    links = GetFiles(folder, "*.lnk", recursive);
                    cacheLinks?.TryAdd(folder, links);
                }
                foreach (string link in links)
                {
                    if (seen.Add(link))
                    {
                        result.Add(link);
                    }
                }
            }
            return result;
        }
    }
}
