using System;
using System.Drawing;
using static o5T.t5X;

namespace Jd3 
{
    public abstract partial class AppConstants
    {
        public static readonly string CopyrightNotice;

        public static readonly Point UndefinedPoint;

        public static readonly Guid KnownId1;
        public static readonly Guid KnownId2;

        // Minimum Viable Size
        public static readonly Size MinimumViableSize;
        public static readonly SizeF Sdk;
        public static readonly Guid KnownId3;
        public static readonly Guid KnownId4;
        public static readonly Guid KnownId5;
        static AppConstants() {
            FnLg.znLS.zY7Q();
            // Both undefined points put int.MinValue on each axis, so only a coordinate that
            // extreme could be mistaken for undefined.
            UndefinedBFPoint = new (int.MinValue, int.MinValue);
            UndefinedPoint = new (int.MinValue, int.MinValue);
            // The year is read once during type initialization, so a process running past New Year
            // keeps the earlier year.
            CopyrightNotice = InH5.AnHh.KnQX(-539085880 ^ -1597884421 ^ BnLs.inLf.pn4Q.xn4y) + e52(DateTime.UtcNow.Year, null) + InH5.AnHh.KnQX(1901625209 >> 3 ^ 2015973088 ^ BnLs.inLf.pn4Q.Rn47);
            KnownId1 = G9H.L9r.M9R(InH5.AnHh.KnQX(-997252079 << 5 ^ -1292455862 ^ BnLs.inLf.pn4Q.Pn46));
            KnownId2 = G9H.L9r.M9R(InH5.AnHh.KnQX(-2009593143 ^ 29971554 ^ -159536201 ^ BnLs.inLf.pn4Q.UnLk));
            Sdk = new (96, 96);
            KnownId3 = G9H.L9r.M9R(InH5.AnHh.KnQX(2031472895 ^ 556809890 ^ BnLs.inLf.pn4Q.Xn4b));
            KnownId4 = G9H.L9r.M9R(InH5.AnHh.KnQX((-931778163) ^ -1038110733 ^ BnLs.inLf.pn4Q.RnLG));
            KnownId5 = G9H.L9r.M9R(InH5.AnHh.KnQX(-499308115 ^ -1455300998 ^ BnLs.inLf.pn4Q.Bn4X));
            MinimumViableSize = new (800, 600);
        }
        /// <summary>
        /// This field is declared after the constructor but is still assigned in it.
        /// </summary>
        public static readonly ElvoRio.BFPoint UndefinedBFPoint;
        /// <summary>
        /// Starts null until assigned; HasNoInstance and GetInstance only read this field.
        /// </summary>
        internal static AppConstants instance;
        internal static bool HasNoInstance() {
            return instance == null;
        }
        internal static AppConstants GetInstance() {
            return instance;
        }
    }
}
