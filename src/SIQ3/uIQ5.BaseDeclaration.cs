using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;

using ElvoRio;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFPublicStructs;
using ElvoRio.BFPublicClasses;
using BFClientTools.BFPublicFuncs;
using static ElvoRio.BFNativeDisplayConfig;
using static SIQ3.CalibrativelyArchaicHereticallyDioecious;
using static SIQ3.tUIQ;

namespace SIQ3
{
    public abstract partial class uIQ5 : uIQ
    {
    }
}
