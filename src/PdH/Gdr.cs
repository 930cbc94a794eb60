/*
 * Writes coloured, optionally timestamped lines to the console and waits for key presses, showing
 * and waiting for nothing when Environment.UserInteractive is false. Every text line goes through
 * udK or ConsoleWrite into WriteLineWORKER, which sets colours, writes the text and resets the
 * colours to White on Black, all inside the outputLock.Lock scope. Two shared flags decide blank
 * lines. hasWrittenOutput is set by WriteLineWORKER and cleared by Clear;
 * isPreviousOutputABlankLine is set by WriteLineBlank and cleared by WriteLineWORKER. Together
 * they make WriteLineBlank print nothing on a fresh console and, by default, at most one blank in
 * a row. The prompt methods combine these pieces: a blank, one or more lines, ConsoleReadKey, then
 * another blank.
 */
using System;
using System.Security.Cryptography;
using Melvorix;
using InH5;
using qMW;
using UKR;
using wdv;

namespace PdH
{
    /// <summary>
    /// Abstract with only static members, so it is used through the type name and never
    /// instantiated.
    /// </summary>
    public abstract class Gdr
    {
        // NOT to be USED directly, use BFLog only!
        public static bool isLoggingForInfoGatheringDontShowConsoleOutput;
        /// <summary>
        /// Beep, Clear, WriteLineBlank and WriteLineWORKER each do their console work inside the
        /// disposable returned by outputLock.Lock. The using statement disposes it when the block
        /// ends, even if an exception is thrown.
        /// </summary>
        private static readonly UIiP.GIiG outputLock = new UIiP.GIiG(InH5.AnHh.KnQX(-70070245 ^ -892256924 ^ BnLs.inLf.pn4Q.TnW9), null, false, true);
        /// <summary>
        /// True right after WriteLineBlank prints an empty line, and false again once
        /// WriteLineWORKER writes text; WriteLineBlank reads it to avoid two blank lines in a row.
        /// </summary>
        private static bool isPreviousOutputABlankLine;
        /// <summary>
        /// False until WriteLineWORKER writes any text, and reset by Clear; while it is false
        /// WriteLineBlank prints nothing, so a fresh or cleared console never starts with an empty
        /// line.
        /// </summary>
        private static bool hasWrittenOutput;

        /// <summary>
        /// NOT to be used by code (other than Packagers, Utilities or BFLog)
        /// </summary>
        /// <param name="ex">The exception object</param>
        /// <param name="includeCurrentDateTime">true = prefix with current date/time, false otherwise</param>
        public static void fdN(Exception ex, bool includeCurrentDateTime = true)
        {
            // Separates the error from earlier output. The exception text then goes out in red
            // through Xdf, and Write_WorkerInternal adds two red lines and blocks for a key, so
            // unlike qdQ this call pauses an interactive session.
            WriteLineBlank(false);

            // As its an exception i am not creating this exception, therefore no need to log it
            Xdf(Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), includeCurrentDateTime);
            Write_WorkerInternal(ConsoleColor.Red, includeCurrentDateTime);
        }

        public static void WriteSuccess(bool includeCurrentDateTime = true)
        {
            // Same pause sequence that fdN ends with, here in green.
            Write_WorkerInternal(ConsoleColor.Green, includeCurrentDateTime);
        }
        
        public static void WriteInfo(bool includeCurrentDateTime = true)
        {
            // White variant of the same pause sequence.
            Write_WorkerInternal(ConsoleColor.White, includeCurrentDateTime);
        }
        
        private static void Write_WorkerInternal(ConsoleColor foreColour, bool includeCurrentDateTime = true)
        {
            WriteLineBlank(false);
            // Both lines use the caller's foreground colour on black before ConsoleReadKey blocks.
            // When not interactive, udK writes nothing and ConsoleReadKey returns '\0' at once, so
            // the sequence returns without waiting.
            udK(InH5.AnHh.KnQX(-476038363 ^ -1931944193 ^ BnLs.inLf.pn4Q.anLK), foreColour, ConsoleColor.Black, includeCurrentDateTime);
            udK(InH5.AnHh.KnQX(-962612217 ^ -1446516070 ^ BnLs.inLf.pn4Q.sn4E), foreColour, ConsoleColor.Black, includeCurrentDateTime);
            ConsoleReadKey();
            WriteLineBlank(false);
        }

        /// <summary>
        /// Writes a separator and the text in the same colour, then waits for a key. The key
        /// returned by ConsoleReadKey is discarded, so any key, Escape included, simply continues.
        /// </summary>
        public static void ConsoleWaitKeyOptionalEscape(string text = "Press any key to continue...", ConsoleColor color = ConsoleColor.White, bool includeCurrentDateTime = true)
        {
            // 1) Pre-cursor blank
            WriteLineBlank(false);

            // ----------------------------
            // Print the result *message*
            // ----------------------------
            WriteSeparator(color, false, includeCurrentDateTime);
            udK(text, color, ConsoleColor.Black, includeCurrentDateTime);

            // 2) Waits for user KEY!
            ConsoleReadKey();

            // 3) Post-cursor blank
            WriteLineBlank(false);
        }

        public static void WriteSeparator(ConsoleColor color = ConsoleColor.White, bool surroundWithBlankLines = false, bool includeCurrentDateTime = true)
        {
            // 1) Pre-cursor blank
            if (surroundWithBlankLines)
                WriteLineBlank(false);

            // The separator text comes from InH5.AnHh.KnQX. With surroundWithBlankLines true, the
            // blanks around it still obey WriteLineBlank's rules, so a separator after a blank
            // line gets no extra blank above it.
            udK(InH5.AnHh.KnQX(181262066 >> 3 ^ 1538578190 ^ BnLs.inLf.pn4Q.enWF), color, ConsoleColor.Black, includeCurrentDateTime);

            // 2) Post-cursor blank
            if (surroundWithBlankLines)
                WriteLineBlank(false);
        }

        public static char ConsoleReadKey()
        {
            // Returns '\0' without touching the console when not interactive, so WaitForY compares
            // '\0' instead of blocking.
            if (!Environment.UserInteractive)
                return '\0';

            // Clean-UP any type ahead
            while (Console.KeyAvailable)
                Console.ReadKey(true);

            // Passing true for intercept keeps the pressed key from being echoed onto the prompt
            // line.
            return Console.ReadKey(true).KeyChar;
        }

        [zcq.Gca]
        public static bool WaitForY(string additionalText)
        {
            // The key that follows is compared to a text from InH5.AnHh.KnQX with
            // EqualsOrdinalIgnoreCase, and only that comparison decides the return value.
            udK(additionalText + InH5.AnHh.KnQX(-1862942099 ^ -820070368 ^ BnLs.inLf.pn4Q.FnLq), ConsoleColor.White, ConsoleColor.Black);
            var ret = ConsoleReadKey().EqualsOrdinalIgnoreCase(InH5.AnHh.KnQX(unchecked(1994056723 - 1561301255) ^ 1023152961 ^ BnLs.inLf.pn4Q.YnLz));
            // -------------------------------------------------
            // ALIGN the result *messages* (BEGIN)
            // -------------------------------------------------
            if (ret)
            {
                udK(InH5.AnHh.KnQX(50030686 ^ 636870950 ^ BnLs.inLf.pn4Q.bnLO), ConsoleColor.White, ConsoleColor.Black);
            }
            else
            {
                udK(InH5.AnHh.KnQX(1129887134 ^ 710737256 ^ BnLs.inLf.pn4Q.lnWs), ConsoleColor.White, ConsoleColor.Black);
            }
            // -------------------------------------------------
            // ALIGN the result *messages* (END)
            // -------------------------------------------------
            WriteLineBlank(false);
            // True only when the key matched. Any other key, or '\0' when not interactive, goes
            // through the same comparison.
            return ret;
        }

        // NOT to be USED directly, use BFLog only!
        [zcq.Gca]
        public static string ReadLine()
        {
            // Starts empty, so a non-interactive process gets string.Empty without any input being
            // read. Otherwise the result of Console.ReadLine, which is null at end of input,
            // passes through G9H.L9r.ToString.
            var ret = string.Empty;

            if (Environment.UserInteractive)
                ret = G9H.L9r.ToString(System.Console.ReadLine());

            return ret;
        }

        public static void Beep(int frequency = 800, int duration = 200)
        {
            // Skipped when not interactive; the defaults 800 and 200 reach Console.Beep as
            // frequency in hertz and duration in milliseconds.
            if (Environment.UserInteractive)
                using (outputLock.Lock(InH5.AnHh.KnQX(~1619615880 ^ -65547523 ^ BnLs.inLf.pn4Q.LnLm), null))
                    System.Console.Beep(frequency, duration);
        }

        public static void Clear()
        {
            if (Environment.UserInteractive)
                using (outputLock.Lock(InH5.AnHh.KnQX(545061979 ^ 513836596 ^ BnLs.inLf.pn4Q.Sn4H), null))
                {
                    System.Console.Clear();
                    // After this reset the next WriteLineBlank does nothing until text is written,
                    // so cleared output starts with text rather than an empty line.
                    hasWrittenOutput = false;
                }
        }

        /// <summary>
        /// By Default, this function cannot write 2 consecutive blank lines to the console output.
        /// <para>i.e if the previous output was from a BLANK line, then the subsequent call to
        /// this function is ignored.</para>.
        /// </summary>
        /// <param name="allowMultipleBlankLines">Default is false.</param>
        public static void WriteLineBlank(bool allowMultipleBlankLines = false)
        {
            // Checked before the lock is taken, so a non-interactive process never enters
            // outputLock or changes the flags here.
            if (!Environment.UserInteractive) return;

                using (outputLock.Lock(InH5.AnHh.KnQX(263086578 ^ 1473429088 ^ BnLs.inLf.pn4Q.An4B), null))
                {
                    // Example: udK("a") followed by two calls to WriteLineBlank() prints one empty
                    // line. The first call sets isPreviousOutputABlankLine and the second returns
                    // here; passing true prints the second blank as well.
                    if (isPreviousOutputABlankLine && !allowMultipleBlankLines) 
                        return;

                    // Nothing written yet, no blank line needed
                    if (!hasWrittenOutput)
                        return;

                    // Output a blank line !
                    System.Console.WriteLine();

                    isPreviousOutputABlankLine = true;
                }
        }

        public static void ConsoleWrite(string text, bool includeCurrentDateTime = true)
        {
            // Passes includeNewLine false, so the text stays on the current line and the next
            // write continues it. The flags still mark the output as non-blank.
            WriteLineWORKER(text, ConsoleColor.White, ConsoleColor.Black, includeCurrentDateTime, false);
        }

        public static void ConsoleWriteMarquee(string text, bool includeCurrentDateTime = true)
        {
        }

        public static void qdQ(Exception ex, bool includeCurrentDateTime = true)
        {
            // Red exception text only, with neither fdN's leading blank nor its key wait.
            Xdf(Melvorix.ExceptionHelper.Es9(ex, false, true, true, 0), includeCurrentDateTime);
        }

        public static void Xdf(string text, bool includeCurrentDateTime = true)
        {
            udK(text, ConsoleColor.Red, ConsoleColor.Black, includeCurrentDateTime);
        }

        public static void ads(string text, bool includeCurrentDateTime = true)
        {
            // Yellow on black; Xdf, ads and WriteSuccess(string) differ only in colour.
            udK(text, ConsoleColor.Yellow, ConsoleColor.Black, includeCurrentDateTime);
        }

        public static void WriteSuccess(string text, bool includeCurrentDateTime = true)
        {
            udK(text, ConsoleColor.Green, ConsoleColor.Black, includeCurrentDateTime);
        }

        public static void udK(string text, ConsoleColor foreColour = ConsoleColor.White, ConsoleColor backColor = ConsoleColor.Black, bool includeCurrentDateTime = true)
        {
            // Always ends the line; ConsoleWrite is the only caller here that writes without a
            // newline.
            WriteLineWORKER(text, foreColour, backColor, includeCurrentDateTime);
        }

        // NOT to be USED directly, use BFLog only!
        private static void WriteLineWORKER(string text, ConsoleColor foreColour, ConsoleColor backColor, bool includeCurrentDateTime, bool includeNewLine = true)
        {
            if (!Environment.UserInteractive)
                return;

            // The text passes through G9H.L9r.ToString before its Length is read. An empty result
            // becomes a WriteLineBlank call, which still follows the consecutive-blank and
            // nothing-written-yet rules.
            text = G9H.L9r.ToString(text);

            // No TEXT, output a BLANK
            if (text.Length == 0)
            {
                WriteLineBlank(false);
                return;
            }
            
            using (outputLock.Lock(InH5.AnHh.KnQX(1253894659 ^ 1087731299 ^ BnLs.inLf.pn4Q.RnLG), null))
                {
                    // The flags change inside the lock and before writing, so any text write marks
                    // the console as used and makes one later blank line possible again.
                    isPreviousOutputABlankLine = false;
                    hasWrittenOutput = true;

                    // isLoggingForInfoGatheringDontShowConsoleOutput only suppresses this DarkGray
                    // timestamp prefix; the text itself is still written. The format and the
                    // separator come from InH5.AnHh.KnQX, and DateTime.Now gives local time.
                    if (includeCurrentDateTime && !isLoggingForInfoGatheringDontShowConsoleOutput)
                    {
                        System.Console.ForegroundColor = ConsoleColor.DarkGray;
                        System.Console.BackgroundColor = ConsoleColor.Black;

                        var dt = DateTime.Now;

                        // Print date and time to the console
                        System.Console.Write(dt.ToString(InH5.AnHh.KnQX(1771785018 ^ 732389820 ^ BnLs.inLf.pn4Q.hnWd)) + InH5.AnHh.KnQX(-307839273 ^ -450364494 ^ BnLs.inLf.pn4Q.NnL8));
                    }

                    // Setup the foreground colour 
                    System.Console.ForegroundColor = foreColour;

                    // Setup the background colour
                    System.Console.BackgroundColor = backColor;

                    // Output the text
                    if (includeNewLine)
                        System.Console.WriteLine(text.RemoveDiacritics('_'));
                    else
                        System.Console.Write(text.RemoveDiacritics('_'));

                    // Reset the colours
                    System.Console.ForegroundColor = ConsoleColor.White;
                    // The colours go back to a fixed White on Black, not to what the console had
                    // before, so every write leaves the console in that state.
                    System.Console.BackgroundColor = ConsoleColor.Black;
                }
        }
    }
}
