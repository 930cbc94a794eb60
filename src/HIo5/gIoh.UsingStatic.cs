// gIoh.cs names these types in `using static` lines and calls none of their members: each is an
// empty static class so that those lines compile. Melvorix.dITI hides the dITI namespace inside
// namespace Melvorix, so code there names the logger as global::dITI.
namespace B7fH { public static class KdRd {} }
namespace GD38 { public static class mIR9 {} }
namespace MgE { public static class USQ {} }
namespace nZO { public static class yZH {} }
namespace OJs { public static class LJ3N {} }
namespace p8U { public static class Z6up {} public static class mcvH {} }
namespace RzxW { public static class ETeH {} }
namespace SQ1 { public static class HtHp {} public static class mgH7 {} }
namespace tK3tCode { public static class tIspCore {} }
namespace VtH3 { public static class wt0j {} }
namespace WKM3 { public static class WIWoCore {} }
namespace wOD { public static class LwMI {} }
namespace xYpu { public static class PsJA {} }
namespace yUh { public static class yvHa {} }
namespace zS2 { public static class ALHJ {} }
namespace GI48 { public static class oWIv {} }
namespace GJsE { public static class RJCA {} }
namespace aRKz { public static class RHRE {} }
namespace oF34 { public static class jgs1 {} }
namespace A6c { public static class lcP2 {} }
namespace EZSs { public static class kaIJ {} }
namespace NyYX { public static class BNap {} }
namespace RbX2 { public static class jdnW {} }
namespace jyNd { public static class zBzf {} }
namespace EKZV { public static class XePT {} }
namespace st4s { public static class HimD {} }
namespace jIjo { public static class YjzJ {} }
namespace h6oF { public static class NM04 {} }
namespace Aoa8 { public static class DKkx {} }
namespace Ab8v { public static class LbHm {} }
namespace CRj { public static class KR3 {} }
namespace mpz6 { public static class iFzg {} }
namespace x4Uj { public static class Ixfg {} }
namespace Melvorix { public static class dITI {} }
namespace ElvoRio { public static partial class BFWindowHandleHelper { public static class PIIB {} } }
namespace GarneNix.Interop.Windows {}
