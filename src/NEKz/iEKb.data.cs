namespace NEKz
{
    public abstract partial class iEKb
    {
        private readonly string name = "";
        private readonly KEsq.TEsa binaryFormat;

        /// <summary>
        /// A section that carries its name and the binary layout it is stored in.
        /// </summary>
        protected iEKb(string name, KEsq.TEsa binaryFormat)
        {
            this.name = name;
            this.binaryFormat = binaryFormat;
        }
    }
}
