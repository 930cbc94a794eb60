/*
 * Holds a snapshot of one joystick's axes, point-of-view hat and 32 button flags, refreshed only
 * when ReadState is called. ReadState asks the native extended position call for all fields, then
 * maps the hat angle onto four direction flags and the button bitmask onto the Button array. The
 * constructor takes one snapshot, so an object returned from Joysticks.GetJoysticks already holds
 * data. Later reads must be requested by the caller, and a failed read is logged and leaves every
 * field as it was.
 */
using System;
using System.Runtime.InteropServices;
using ElvoRio;

namespace JoystickInput
{
    public class Joystick
    {
        /// <summary>
        /// Native device ID passed unchanged to every position query; it is fixed for the object's
        /// lifetime.
        /// </summary>
        public readonly uint Id;
        /// <summary>
        /// Raw axis readings are copied straight from the native structure with no scaling, and the
        /// private setters mean only ReadState changes them.
        /// </summary>
        private uint xPosition;
        private uint yPosition;

        public uint GetX()
        {
            return xPosition;
        }

        private void SetX(uint value)
        {
            xPosition = value;
        }

        public uint GetY()
        {
            return yPosition;
        }

        private void SetY(uint value)
        {
            yPosition = value;
        }

        private uint zPosition;

        public uint GetZ()
        {
            return zPosition;
        }

        private void SetZ(uint value)
        {
            zPosition = value;
        }

        /// <summary>
        /// Direction flags are derived from the hat angle in ReadState, and two can be true at once
        /// for a diagonal.
        /// </summary>
        private bool up;

        public bool IsUp()
        {
            return up;
        }

        private void SetUp(bool value)
        {
            up = value;
        }

        private bool down;

        public bool IsDown()
        {
            return down;
        }

        private void SetDown(bool value)
        {
            down = value;
        }

        private bool left;

        public bool IsLeft()
        {
            return left;
        }

        private void SetLeft(bool value)
        {
            left = value;
        }

        private bool right;

        public bool IsRight()
        {
            return right;
        }

        private void SetRight(bool value)
        {
            right = value;
        }

        /// <summary>
        /// Always 32 entries, one per slot ReadState fills; the array object is never replaced.
        /// </summary>
        private readonly bool[] buttons;

        /// <summary>
        /// Returns the live array rather than a copy, so a reference kept by a caller reflects
        /// later ReadState calls, and writes through it change this object's state.
        /// </summary>
        public bool[] Button
        {
            get { return buttons; }
        }

        /// <summary>
        /// The button array must exist before ReadState runs because ReadState writes into it; a
        /// failed first read only logs, leaving the flags false and the axes 0.
        /// </summary>
        public Joystick(uint id)
        {
            Id = id;
            buttons = new bool[32];
            ReadState();
        }

        /// <summary>
        /// Returns true when the native query succeeds and every field has been overwritten, and
        /// false when it fails or throws. On failure the fields keep the values of the last
        /// successful read, because nothing can throw after the first setter runs.
        /// </summary>
        public bool ReadState()
        {
            try
            {
                BFNativeStructs.JOYINFOEX info = new BFNativeStructs.JOYINFOEX();
                // The extended query requires dwSize to hold the structure's size before the call.
                info.dwSize = (uint)Marshal.SizeOf(info);
                // Requests every field, including the hat angle and button mask used below.
                info.dwFlags = BFNativeEnums.JOYINFOEXFlagsEnum.JOY_RETURNALL;
                // Any nonzero return is an error code; throwing routes it into the same logging
                // path as unexpected exceptions.
                if (BFNativeMethods.joyGetPosEx(this.Id, ref info) != 0u)
                {
                    throw new Exception(InH5.AnHh.KnQX(888436872 << 4 ^ 1331374704 ^ BnLs.inLf.pn4Q.VnWS));
                }
                this.SetX(info.dwXpos);
                this.SetY(info.dwYpos);
                this.SetZ(info.dwZpos);
                // The hat angle is in hundredths of a degree clockwise from up, so each direction
                // accepts its own angle plus the two diagonals beside it. For example, 4500 sets
                // up and right, and 18000 sets only down. Any value not listed, including the
                // centered reading or an in-between angle such as 1000, clears all four.
                this.SetUp(info.dwPOV == 0u || info.dwPOV == 4500u || info.dwPOV == 31500u);
                this.SetRight(info.dwPOV == 4500u || info.dwPOV == 9000u || info.dwPOV == 13500u);
                this.SetDown(info.dwPOV == 13500u || info.dwPOV == 18000u || info.dwPOV == 22500u);
                this.SetLeft(info.dwPOV == 22500u || info.dwPOV == 27000u || info.dwPOV == 31500u);
                // Each slot is true only when every bit of its flag is set in dwButtons; the slots
                // are independent, so several can be true together.
                this.Button[0] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON1) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON1);
                this.Button[1] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON2) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON2);
                this.Button[2] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON3) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON3);
                this.Button[3] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON4) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON4);
                this.Button[4] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON5) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON5);
                this.Button[5] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON6) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON6);
                this.Button[6] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON7) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON7);
                this.Button[7] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON8) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON8);
                this.Button[8] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON1CHG) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON1CHG);
                this.Button[9] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON2CHG) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON2CHG);
                this.Button[10] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON3CHG) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON3CHG);
                this.Button[11] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON4CHG) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON4CHG);
                this.Button[12] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON13) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON13);
                this.Button[13] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON14) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON14);
                this.Button[14] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON15) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON15);
                this.Button[15] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON16) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON16);
                this.Button[16] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON17) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON17);
                this.Button[17] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON18) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON18);
                this.Button[18] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON19) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON19);
                this.Button[19] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON20) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON20);
                this.Button[20] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON21) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON21);
                this.Button[21] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON22) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON22);
                this.Button[22] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON23) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON23);
                this.Button[23] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON24) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON24);
                this.Button[24] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON25) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON25);
                this.Button[25] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON26) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON26);
                this.Button[26] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON27) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON27);
                this.Button[27] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON28) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON28);
                this.Button[28] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON29) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON29);
                this.Button[29] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON30) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON30);
                this.Button[30] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON31) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON31);
                this.Button[31] = ((info.dwButtons & BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON32) == BFNativeEnums.JOYINFOEXButtonEnum.JOY_BUTTON32);
            }
            catch (Exception ex)
            {
                // Logs the exception through the shared logger and reports failure through the
                // return value instead of rethrowing.
                dITI.wITl.VITc("",ex,BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail,BFPublicEnums.BFLogLevelEnum.L1_Important,true,true,InH5.AnHh.KnQX(unchecked(-1702607780 - 365030530) ^ -591691092 ^ BnLs.inLf.pn4Q.An4B),InH5.AnHh.KnQX(-1491047622 ^ -1990196916 ^ BnLs.inLf.pn4Q.bn42),101);
                return false;
            }
            return true;
        }
    }
}
