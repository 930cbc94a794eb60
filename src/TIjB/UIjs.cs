namespace TIjB
{
    /// <summary>
    /// The text filter registered for one file extension: its persistent handler class, the DLL
    /// that serves it and that DLL's version.
    /// </summary>
    public sealed partial class UIjs
    {
        public readonly HIep.tIew FileExtension;

        /// <summary>
        /// The persistent handler's class id.
        /// </summary>
        public readonly string gIjO;

        /// <summary>
        /// The DLL that serves the class; "" until read.
        /// </summary>
        public string yIj7 = "";

        /// <summary>
        /// The DLL's file version; "" when unknown.
        /// </summary>
        public string GIjJ = "";

        public UIjs(HIep.tIew fileExtension, string persistClass)
        {
            this.FileExtension = fileExtension;
            this.gIjO = persistClass ?? "";
        }

        public override string ToString()
        {
            return this.FileExtension.CIeo + " " + this.gIjO + " " + this.yIj7 + " " + this.GIjJ;
        }
    }
}
