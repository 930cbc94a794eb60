using System;

namespace ElvoRio
{
    public static partial class BFNativeEnums
    {
        /// <summary>How IMediaSeeking.SetPositions takes a position (strmif.h).</summary>
        [Flags]
        public enum AM_SEEKING_SeekingFlags
        {
            NoPositioning = 0x0,
            AbsolutePositioning = 0x1
        }

        /// <summary>The dwFlags of JOYINFOEX: which fields joyGetPosEx fills (mmsystem.h).</summary>
        [Flags]
        public enum JOYINFOEXFlagsEnum : uint
        {
            JOY_RETURNX = 0x00000001,
            JOY_RETURNY = 0x00000002,
            JOY_RETURNZ = 0x00000004,
            JOY_RETURNR = 0x00000008,
            JOY_RETURNU = 0x00000010,
            JOY_RETURNV = 0x00000020,
            JOY_RETURNPOV = 0x00000040,
            JOY_RETURNBUTTONS = 0x00000080,
            JOY_RETURNALL = JOY_RETURNX | JOY_RETURNY | JOY_RETURNZ | JOY_RETURNR | JOY_RETURNU | JOY_RETURNV | JOY_RETURNPOV | JOY_RETURNBUTTONS
        }

        /// <summary>The button bits of JOYINFOEX.dwButtons (mmsystem.h).</summary>
        [Flags]
        public enum JOYINFOEXButtonEnum : uint
        {
            JOY_BUTTON1 = 0x00000001,
            JOY_BUTTON2 = 0x00000002,
            JOY_BUTTON3 = 0x00000004,
            JOY_BUTTON4 = 0x00000008,
            JOY_BUTTON5 = 0x00000010,
            JOY_BUTTON6 = 0x00000020,
            JOY_BUTTON7 = 0x00000040,
            JOY_BUTTON8 = 0x00000080,
            JOY_BUTTON1CHG = 0x00000100,
            JOY_BUTTON2CHG = 0x00000200,
            JOY_BUTTON3CHG = 0x00000400,
            JOY_BUTTON4CHG = 0x00000800,
            JOY_BUTTON13 = 0x00001000,
            JOY_BUTTON14 = 0x00002000,
            JOY_BUTTON15 = 0x00004000,
            JOY_BUTTON16 = 0x00008000,
            JOY_BUTTON17 = 0x00010000,
            JOY_BUTTON18 = 0x00020000,
            JOY_BUTTON19 = 0x00040000,
            JOY_BUTTON20 = 0x00080000,
            JOY_BUTTON21 = 0x00100000,
            JOY_BUTTON22 = 0x00200000,
            JOY_BUTTON23 = 0x00400000,
            JOY_BUTTON24 = 0x00800000,
            JOY_BUTTON25 = 0x01000000,
            JOY_BUTTON26 = 0x02000000,
            JOY_BUTTON27 = 0x04000000,
            JOY_BUTTON28 = 0x08000000,
            JOY_BUTTON29 = 0x10000000,
            JOY_BUTTON30 = 0x20000000,
            JOY_BUTTON31 = 0x40000000,
            JOY_BUTTON32 = 0x80000000
        }

        /// <summary>The login classes of EvtOpenSession (winevt.h).</summary>
        public enum EVT_LOGIN_CLASS
        {
            EvtRpcLogin = 1
        }

        /// <summary>The authentication of EVT_RPC_LOGIN (winevt.h).</summary>
        public enum EVT_RPC_LOGIN_FLAGS : uint
        {
            EvtRpcLoginAuthDefault = 0,
            EvtRpcLoginAuthNegotiate = 1,
            EvtRpcLoginAuthKerberos = 2,
            EvtRpcLoginAuthNTLM = 3
        }

        /// <summary>What the path of EvtOpenLog names (winevt.h).</summary>
        public enum EVT_OPEN_LOG_FLAGS : uint
        {
            EvtOpenChannelPath = 1,
            EvtOpenFilePath = 2
        }

        /// <summary>What the path of EvtQuery names and the order of the results (winevt.h).</summary>
        [Flags]
        public enum EVT_QUERY_FLAGS : uint
        {
            EvtQueryChannelPath = 0x1,
            EvtQueryFilePath = 0x2,
            EvtQueryForwardDirection = 0x100,
            EvtQueryReverseDirection = 0x200,
            EvtQueryTolerateQueryErrors = 0x1000
        }

        /// <summary>The direction of a DirectShow pin (strmif.h).</summary>
        public enum PIN_DIRECTION
        {
            PINDIR_INPUT = 0,
            PINDIR_OUTPUT = 1
        }

        /// <summary>The modifiers of RegisterHotKey (winuser.h).</summary>
        [Flags]
        public enum RegisterHotKeyFlags : uint
        {
            None = 0x0000,
            MOD_ALT = 0x0001,
            MOD_CONTROL = 0x0002,
            MOD_SHIFT = 0x0004,
            MOD_WIN = 0x0008,
            MOD_NOREPEAT = 0x4000
        }

        /// <summary>The HRESULT as the unsigned number Windows documents it by (0x80040209 and the like).</summary>
        public static uint AsUInt(HResultCodesEnum hResult)
        {
            return unchecked((uint)hResult);
        }

        /// <summary>How the enhanced video renderer keeps the picture's shape (evr.h).</summary>
        [Flags]
        public enum MFVideoAspectRatioMode
        {
            None = 0x0,
            PreservePicture = 0x1,
            PreservePixel = 0x2,
            NonLinearStretch = 0x4
        }

        /// <summary>The rendering preferences of the enhanced video renderer (evr.h).</summary>
        [Flags]
        public enum MFVideoRenderPrefs
        {
            DoNotRenderBorder = 0x1,
            DoNotClipToDevice = 0x2,
            AllowOutputThrottling = 0x4,
            ForceOutputThrottling = 0x8,
            ForceBatching = 0x10,
            AllowBatching = 0x20,
            ForceScaling = 0x40,
            AllowScaling = 0x80,
            DoNotRepaintOnStop = 0x100
        }

        /// <summary>The contexts CoCreateInstance may run the object in (wtypesbase.h).</summary>
        [Flags]
        public enum CoCreateInstanceContextFlags : uint
        {
            INPROC_SERVER = 0x1,
            INPROC_HANDLER = 0x2,
            LOCAL_SERVER = 0x4,
            REMOTE_SERVER = 0x10,
            ALL = INPROC_SERVER | INPROC_HANDLER | LOCAL_SERVER | REMOTE_SERVER
        }

        /// <summary>The translation MapVirtualKey makes (winuser.h).</summary>
        public enum MapVirtualKeyTypeEnum : uint
        {
            MAPVK_VK_TO_VSC = 0,
            MAPVK_VSC_TO_VK = 1,
            MAPVK_VK_TO_CHAR = 2,
            MAPVK_VSC_TO_VK_EX = 3,
            MAPVK_VK_TO_VSC_EX = 4
        }

        /// <summary>The direction of an audio endpoint (mmdeviceapi.h EDataFlow).</summary>
        public enum IMMDeviceEDataFlow
        {
            eRender = 0,
            eCapture = 1,
            eAll = 2
        }

        /// <summary>The role of a default audio endpoint (mmdeviceapi.h ERole).</summary>
        public enum IMMDeviceERole
        {
            eConsole = 0,
            eMultimedia = 1,
            eCommunications = 2
        }

        /// <summary>The states of an audio endpoint (mmdeviceapi.h DEVICE_STATE_*).</summary>
        [Flags]
        public enum IMMDeviceEDeviceState : uint
        {
            Active = 0x1,
            Disabled = 0x2,
            NotPresent = 0x4,
            Unplugged = 0x8,
            All = 0xF
        }

        /// <summary>The state of an audio session (audiosessiontypes.h).</summary>
        public enum AudioSessionState
        {
            AudioSessionStateInactive = 0,
            AudioSessionStateActive = 1,
            AudioSessionStateExpired = 2
        }
    }
}
