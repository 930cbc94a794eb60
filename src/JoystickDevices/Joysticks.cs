/*
 * Probes each joystick ID from 0 up to, but not including, the native device count. Every ID whose
 * position query returns 0 is wrapped in a Joystick, which reads its own state when it is built. A
 * count of 0 gives an empty list, but any exception is logged and yields null instead, so callers
 * must check for null.
 */
using System;
using System.Collections.Generic;
using ElvoRio;

namespace JoystickDevices
{
    public static class Joysticks
    {
        public static List<JoystickInput.Joystick> GetJoysticks()
        {
            try {
                List<JoystickInput.Joystick> list = new List<JoystickInput.Joystick>();
                int count = BFNativeMethods.joyGetNumDevs();
                for (uint id = 0u; id < count; id += 1u)
                {
                    BFNativeStructs.JOYINFO info = default(BFNativeStructs.JOYINFO);
                    if (BFNativeMethods.joyGetPos(id, ref info) == 0u)
                    {
                        JoystickInput.Joystick item = new JoystickInput.Joystick(id);
                        list.Add(item);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-499308115 ^ -1649093533 ^ BnLs.inLf.pn4Q.UnLk), InH5.AnHh.KnQX(282449369 ^ 937316817 ^ BnLs.inLf.pn4Q.bnLO), 25);
                return null;
            }
        }
    }
}
