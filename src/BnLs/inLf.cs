/*
 * Holds named int constants, one for each hidden-string id, for callers to mix with those ids
 * before passing them to InH5.AnHh.KnQX; nothing here reads, combines or changes them.
 */
namespace BnLs
{
    /// <summary>
    /// The keys that the hidden-string ids are mixed with. Each is a plain constant, 0, so an id
    /// passed to InH5.AnHh.KnQX stays as its caller wrote it.
    /// </summary>
    public static class inLf
    {
        /// <summary>
        /// A static class with only public const fields, so it has no state, needs no setup and can
        /// be used in any order. The fields are listed in ordinal order of their names: digits
        /// before capitals, capitals before lower-case letters.
        /// </summary>
        public static class pn4Q
        {
            /// <summary>
            /// Being const, each value is copied into every caller when that caller is compiled, so
            /// changing a value here reaches a caller only after that caller is rebuilt.
            /// </summary>
            public const int An4B = 0;
            public const int An4g = 0;
            public const int Bn4X = 0;
            public const int Fn4V = 0;
            public const int FnLq = 0;
            public const int FnWl = 0;
            public const int Gn4D = 0;
            public const int HnLV = 0;
            public const int InWD = 0;
            public const int KnWT = 0;
            public const int Ln4p = 0;
            public const int LnL5 = 0;
            public const int LnLm = 0;
            public const int Nn4J = 0;
            public const int NnL8 = 0;
            public const int Pn46 = 0;
            public const int Pn4q = 0;
            public const int Qn4F = 0;
            public const int Rn47 = 0;
            public const int RnLG = 0;
            public const int RnLJ = 0;
            public const int Sn4H = 0;
            public const int SnW4 = 0;
            public const int Tn48 = 0;
            public const int TnW9 = 0;
            public const int TnWW = 0;
            public const int Un4d = 0;
            public const int UnLk = 0;
            public const int UnWX = 0;
            public const int Vn44 = 0;
            public const int VnWS = 0;
            public const int VnWg = 0;
            public const int Wn49 = 0;
            public const int Wn4G = 0;
            public const int Wn4R = 0;
            public const int WnLy = 0;
            public const int Xn4b = 0;
            public const int XnLw = 0;
            public const int Yn4U = 0;
            public const int Yn4z = 0;
            public const int YnLz = 0;
            public const int anLK = 0;
            public const int anLi = 0;
            public const int bn42 = 0;
            public const int bnLO = 0;
            public const int cn4i = 0;
            public const int cnWU = 0;
            public const int enWF = 0;
            public const int fn4x = 0;
            public const int hnWd = 0;
            public const int jn4w = 0;
            public const int knW7 = 0;
            public const int knWf = 0;
            public const int lnWs = 0;
            public const int qnWE = 0;
            public const int rn43 = 0;
            public const int rnWv = 0;
            public const int sn4E = 0;
            public const int tnLM = 0;
            public const int wn4j = 0;
            public const int xn4y = 0;
            public const int xnW0 = 0;
            public const int zn4m = 0;
            public const int znWL = 0;
        }
    }
}
