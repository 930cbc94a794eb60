using System.IO;

namespace NEKz
{
    /// <summary>
    /// A section of a packed resource file. Parse reads the section body through wnJA, which each
    /// kind of section implements; false means the body could not be read yet (a library tries
    /// such sections again once the others are read).
    /// </summary>
    public abstract partial class iEKb
    {
        protected iEKb()
        {
        }

        protected abstract bool wnJA(BinaryReader reader);

        public bool Parse(BinaryReader reader)
        {
            return wnJA(reader);
        }
    }
}
