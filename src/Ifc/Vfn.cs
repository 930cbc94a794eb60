/*
 * Keeps one fixed table of file-name extensions in a static array, built once when the class is
 * first used and shared by every caller.
 */
namespace Ifc
{
    /// <summary>
    /// The video file types: the extensions the video player plays (VideoPlayer.SupportedFileFormats
    /// is this list) and the open dialogs offer for video files.
    /// </summary>
    public static partial class Vfn
    {
        /// <summary>
        /// Each entry is a lower-case extension with its leading dot, paired with true, in the
        /// order written and not sorted. Readonly fixes only the array reference: every reader gets
        /// this same array, and its elements could still be replaced through it. Audio extensions
        /// such as .wav, .aac and .flac sit in the list beside the video ones.
        /// </summary>
        public static readonly HIep.tIew[] OfA = {
            new HIep.tIew(".divx",true),
            new HIep.tIew(".ts",true),
            new HIep.tIew(".itmsp",true),
            new HIep.tIew(".avs",true),
            new HIep.tIew(".bik",true),
            new HIep.tIew(".dpg",true),
            new HIep.tIew(".ogv",true),
            new HIep.tIew(".witcam",true),
            new HIep.tIew(".ogx",true),
            new HIep.tIew(".drc",true),
            new HIep.tIew(".m4v",true),
            new HIep.tIew(".ovf",true),
            new HIep.tIew(".webm",true),
            new HIep.tIew(".wmv",true),
            new HIep.tIew(".avi",true),
            new HIep.tIew(".ts",true),
            new HIep.tIew(".avchd",true),
            new HIep.tIew(".3g2",true),
            new HIep.tIew(".mxf",true),
            new HIep.tIew(".mjpg",true),
            new HIep.tIew(".mpg",true),
            new HIep.tIew(".3g2",true),
            new HIep.tIew(".3gp2",true),
            new HIep.tIew(".threegp",true),
            new HIep.tIew(".3gpp2",true),
            new HIep.tIew(".mlvg",true),
            new HIep.tIew(".mpe",true),
            new HIep.tIew(".3gpp",true),
            new HIep.tIew(".aac",true),
            new HIep.tIew(".wav",true),
            new HIep.tIew(".snd",true),
            new HIep.tIew(".aciff",true),
            new HIep.tIew(".aiff",true),
            new HIep.tIew(".aw",true),
            new HIep.tIew(".aob",true),
            new HIep.tIew(".asx",true),
            new HIep.tIew(".asx",true),
            new HIep.tIew(".au",true),
            new HIep.tIew(".bwf",true),
            new HIep.tIew(".fpf",true),
            new HIep.tIew(".m2t",true),
            new HIep.tIew(".m2ts",true),
            new HIep.tIew(".m2p",true),
            new HIep.tIew(".flac",true),
            new HIep.tIew(".3gp",true),
            new HIep.tIew(".3gpp",true),
            new HIep.tIew(".3pp",true),
        };
    }
}
