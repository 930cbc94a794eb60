/*
 * Wraps one integer index into global metadata.
 */
namespace HashToolkit.Metadata
{
    public struct GlobalMetadataReference
    {
        internal int Index;

        internal GlobalMetadataReference(int index)
        {
            Index = index;
        }
    }
}
