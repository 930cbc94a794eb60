/*
 * A typed index into HashLibrary's item list; T only records the expected item type, and the cast
 * happens in HashLibrary.Resolve.
 */
namespace GameFormatReader.Common.Data.HashFont
{
    using NEKz;

    public struct HashReference<T> where T : iEKb
    {
        internal int index;


        internal HashReference(int value)
        {
            this.index = value;
        }


        public override string ToString()
        {
            return "HashReference<" + typeof(T).Name + ">(" + this.index;
        }
    }
}
