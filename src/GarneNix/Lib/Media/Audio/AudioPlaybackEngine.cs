/*
 * Plays an audio file with NAudio, setting up playback through the GUI-thread invoker held in
 * BFData. The output device and file reader stay alive until playback stops, and then they release
 * themselves.
 */
using NAudio.Wave;
using GarneNix.Lib;

namespace GarneNix.Lib.Media.Audio;

public abstract class AudioPlaybackEngine
{
    /// <summary>
    /// True means the work was handed to BeginInvokeCustomVoid, not that playback finished, since
    /// Play does not wait. A blank filename returns false without logging.
    /// </summary>
    public static bool PlayAudioFile(zIfU.BFData bfData, string filename)
    {
        try
        {
            if(string.IsNullOrWhiteSpace(filename))
            {
                return false;
            }

            if(bfData.FormInvokeGUIThread == null)
            {
                throw new Exception(DBGLangsEnum.Missing.DisplayString());
            }

            bfData.FormInvokeGUIThread.BeginInvokeCustomVoid(DBGLangsEnum.PlayAudioFile.DisplayString(), () =>
            {
                WaveOutEvent outputDevice = new();
                AudioFileReader audioFile = new(filename);
                // This stop handler is the only place the device and reader are disposed, so both
                // remain referenced for the whole playback.
                outputDevice.PlaybackStopped += (sender, args) =>
                {
                    try
                    {
                        outputDevice?.Dispose();
                        outputDevice = null;
                        audioFile?.Dispose();
                        audioFile = null;
                    }
                    catch(Exception ex1)
                    {
                        _ = DebugLogger.Instance.WriteException(DBGLangsEnum.Problem.DisplayString() + filename, ex1);
                    }
                };
                outputDevice.Init(audioFile);
                outputDevice.Play();
            });

            return true;
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException(DBGLangsEnum.ProblemPlayingAudioFile.DisplayString() + filename, ex);
            return false;
        }
    }
}
