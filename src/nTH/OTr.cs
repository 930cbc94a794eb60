using System;

namespace nTH
{
    /// <summary>Whether the user is to be left alone now.</summary>
    public static partial class OTr
    {
        /// <summary>
        /// True while the user is not to be disturbed, as the shell tells
        /// (SHQueryUserNotificationState): a busy full-screen program, a full-screen game, a
        /// presentation or Windows' quiet time. Reminders wait and the forms leave the mouse
        /// cursor alone meanwhile. False when the shell can't be asked.
        /// </summary>
        public static bool vTQ()
        {
            try
            {
                if (ElvoRio.BFNativeMethods.SHQueryUserNotificationState(out int state) != 0)
                {
                    return false;
                }
                return state == 2 || state == 3 || state == 4 || state == 6;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
