// Stand-in for the Range type that src/global.cs names under NAudio.Wave.SampleProviders (the
// audio library's package holds no such type). No file uses a member of it.
namespace NAudio.Wave.SampleProviders
{
    public class Range
    {
    }
}
