/*
 * Speaks text aloud through the default audio device with System.Speech, and can use an installed
 * voice that the caller names loosely. TextToSpeech gets the voice list from
 * GetInstalledTextToSpeechVoices and turns the request into an installed voice's exact Name. It
 * then builds a synthesizer and speaks. Both methods log failures through DebugLogger and return
 * false or null instead of throwing.
 */
using System.Speech.Synthesis;

namespace GarneNix.Lib.Media.Audio;

public abstract class AudioDeviceTextToSpeech
{
    /// <summary>
    /// Returns true only after the text has been spoken, because Speak is synchronous, and returns
    /// false on any exception.
    /// </summary>
    public static bool TextToSpeech(string text, string voice = "")
    {
        try
        {
            voice = voice.Trim();
            // Keeps the caller's trimmed request so the failure log shows what was asked for, not
            // the string altered by the second pass.
            string requestedVoice = voice;

            if(voice.Length > 0)
            {
                var voices = GetInstalledTextToSpeechVoices();
                // If the voice list could not be read, the voice stays as given and goes straight
                // to SelectVoice. A failure there ends in the catch and returns false.
                if(voices != null)
                {
                    bool found = false;
                    for(int i = 0; i < voices.Length; i++)
                    {
                        var a1 = voices[i];
                        // Matches Name or Description, ignoring case, then swaps in the exact Name
                        // because SelectVoice expects a voice name.
                        if(a1.VoiceInfo.Name.EqualsOrdinalIgnoreCase(voice))
                        {
                            found = true;
                            voice = a1.VoiceInfo.Name;
                            break;
                        }
                        else if(a1.VoiceInfo.Description.EqualsOrdinalIgnoreCase(voice))
                        {
                            found = true;
                            voice = a1.VoiceInfo.Name;
                            break;
                        }
                    }

                    if(!found)
                    {
                        // Second pass: passes the request through qMW.QM4.XZX with the colon-space
                        // separator, trims it, and matches it the same way as the first pass.
                        voice = qMW.QM4.XZX(voice, DBGLangsEnum.ColonsSpace.DisplayString(), false).Trim();
                        for(int i = 0; i < voices.Length; i++)
                        {
                            var a1 = voices[i];

                            if(a1.VoiceInfo.Name.EqualsOrdinalIgnoreCase(voice))
                            {
                                found = true;
                                voice = a1.VoiceInfo.Name;
                                break;
                            }
                            else if(a1.VoiceInfo.Description.EqualsOrdinalIgnoreCase(voice))
                            {
                                found = true;
                                voice = a1.VoiceInfo.Name;
                                break;
                            }
                        }

                        // With no match, the empty voice skips SelectVoice, so the synthesizer
                        // keeps its default voice and speaking still goes ahead.
                        if(!found)
                        {
                            _ = DebugLogger.Instance.WriteException(DBGLangsEnum.Missing.DisplayString() + requestedVoice, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important);
                            voice = "";
                        }
                    }
                }
            }

            using var synthesizer = new SpeechSynthesizer();
            synthesizer.SetOutputToDefaultAudioDevice();
            if(voice.Length > 0)
            {
                synthesizer.SelectVoice(voice);
            }
            synthesizer.Speak(text);
            return true;
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important);
            return false;
        }
    }

    [MAId]
    public static InstalledVoice[]? GetInstalledTextToSpeechVoices()
    {
        try
        {
            // Uses a short-lived synthesizer only to list voices, copying the list to an array
            // before the synthesizer is disposed.
            using var se = new SpeechSynthesizer();
            return se.GetInstalledVoices().ToArray();
        }
        catch(Exception ex)
        {
            _ = DebugLogger.Instance.WriteException("", ex);
            return null;
        }
    }
}
