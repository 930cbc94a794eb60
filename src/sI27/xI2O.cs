/*
 * Provides logging helpers. KI2J names the nearest caller outside the logging types.
 * WriteCALLEDBYBFLOGONLY echoes a line to the console in a colour that depends on the mode, then
 * appends it to a per-machine log file. The file write runs inside a scope taken from the static
 * logFileLock. Failures in both methods are caught inside them rather than passed to the caller.
 * The static instance field is only read here, through Onxr and JnxH.
 */
using System;
using System.IO;
using System.Text;
using ElvoRio;
using UIiP;

namespace sI27
{
    public abstract class xI2O
    {
        /// <summary>
        /// Shared by every call of WriteCALLEDBYBFLOGONLY, so all file writes go through this one
        /// lock object.
        /// </summary>
        private static readonly GIiG logFileLock = new GIiG(InH5.AnHh.KnQX(520396443 >> 3 ^ 651307314 ^ BnLs.inLf.pn4Q.YnLz), null, false, true);

        private static xI2O instance;

        #region Public - Static - Human Formatters
        /// <summary>
        /// Gets the method that called this method
        /// </summary>
        /// <returns></returns>
        public static string KI2J()
        {
            string calledInType = default;
            try
            {
                // Frame 0 is this method and frame 1 is its direct caller, so the walk starts two
                // frames up and gives up after frame 15. A new StackTrace is taken on each pass.
                for (int stackFrame = 2; stackFrame <= 15; stackFrame++)
                {
                    var method = new System.Diagnostics.StackTrace()?.GetFrame(stackFrame)?.GetMethod();
                    if (method != null)
                    {
                        var type = method.DeclaringType;

                        // Frames whose method has no declaring type give a null name and are
                        // skipped.
                        calledInType = type == null ? null : type.FullName;

                        if (calledInType != null)
                        {
                            // Frames inside the listed logging types are skipped, using an
                            // ordinal, case-insensitive comparison. The result therefore names the
                            // first frame from outside them, as the friendly type name, a
                            // separator, then the friendly method name.
                            if (!qMW.QM4.EqualsOrdinalIgnoreCase(calledInType, new[] { "dITI.wITl" }) &&
                                !qMW.QM4.EqualsOrdinalIgnoreCase(calledInType, new[] { "BFDataFileHandlers.BFDataLogging" }) &&
                                !qMW.QM4.EqualsOrdinalIgnoreCase(calledInType, new[] { "sI27.xI2O" }) &&
                                !qMW.QM4.EqualsOrdinalIgnoreCase(calledInType, new[] { InH5.AnHh.KnQX(unchecked(1001908837 + 1976675840) ^ -1427374204 ^ BnLs.inLf.pn4Q.qnWE) }))
                            {
                                //Make names human friendly
                                var outText = G9H.L9r.t9D(calledInType) + InH5.AnHh.KnQX(1481407671 ^ 1126805344 ^ BnLs.inLf.pn4Q.qnWE) +
                                              G9H.L9r.t9D(method.Name);
                                return outText;
                            }
                        }
                    }
                }

                // Reached when frames 2 to 15 are all missing or belong to the logging types. The
                // catch turns this into the returned text.
                throw new Exception(InH5.AnHh.KnQX(-1213342038 ^ -2119887658 ^ BnLs.inLf.pn4Q.znWL));
            }
            catch (Exception except)
            {
                // A failure comes back as text ending with the exception message, not as an
                // exception, so callers can embed the result directly.
                return InH5.AnHh.KnQX(-246794088 ^ -1842442558 ^ BnLs.inLf.pn4Q.LnLm) + except.Message;
            }
        }
        #endregion

        internal static void WriteCALLEDBYBFLOGONLY(string lineFormatted, string lineRawForConsoleOutput, BFPublicEnums.BFLogModeEnum mode, bool allowWriteToConsole)
        {
            try
            {
                // Console output is skipped when it isn't allowed, or when qMW.QM4.tMB returns
                // true for the raw line against a fixed text.
                if (allowWriteToConsole && !qMW.QM4.tMB(lineRawForConsoleOutput, InH5.AnHh.KnQX(-1038437996 ^ -519210006 ^ BnLs.inLf.pn4Q.Pn46)))
                {
                    switch (mode)
                    {
                        case BFPublicEnums.BFLogModeEnum.Info:
                            PdH.Gdr.udK(dITI.wITl.UITT(lineRawForConsoleOutput), ConsoleColor.White, ConsoleColor.Black, true);
                            break;
                        case BFPublicEnums.BFLogModeEnum.Warn:
                            PdH.Gdr.udK(dITI.wITl.UITT(lineRawForConsoleOutput), ConsoleColor.Yellow, ConsoleColor.Black, true);
                            break;
                        case BFPublicEnums.BFLogModeEnum.Fail:
                            PdH.Gdr.udK(dITI.wITl.UITT(lineRawForConsoleOutput), ConsoleColor.Red, ConsoleColor.Black, true);
                            break;
                        // Only Info, Warn and Fail have colours. Any other mode throws into the
                        // catch below, and that also skips the file write.
                        default:
                            throw new Exception(InH5.AnHh.KnQX(693565282 ^ 878227403 ^ BnLs.inLf.pn4Q.HnLV) + mode.ToString());
                    }
                }

                // The root check, folder creation, file open and write all happen inside this
                // scope, which ends when the using block is left.
                using (GIiG.IEeE lockLoc = logFileLock.Lock(InH5.AnHh.KnQX(-1231605120 ^ -543784756 ^ BnLs.inLf.pn4Q.lnWs), null))
                {
                    //THIS MUST BE FAIL SAFE
                    if (dITI.wITl.BIT4().Length == 0)
                    {
                        // An empty log root stops the write before any path is built.
                        throw new Exception(InH5.AnHh.KnQX(1163787770 << 6 ^ 469966843 ^ BnLs.inLf.pn4Q.Bn4X));
                    }

                    // The folder is the log root plus a fixed prefix followed by the text of
                    // dITI.wITl.kITH().
                    var pathLoc = bIcc.lIcn.Combine(dITI.wITl.BIT4(), InH5.AnHh.KnQX(-298144049 << 2 ^ -725287579 ^ BnLs.inLf.pn4Q.Pn4q) + dITI.wITl.kITH().ToString());
                    if (pathLoc.Length == 0)
                    {
                        throw new Exception(InH5.AnHh.KnQX(27544828 ^ 197667386 ^ BnLs.inLf.pn4Q.RnLG));
                    }

                    // A folder that cannot be created ends the write here, with the failure going
                    // to the catch.
                    if (!bIcc.lIcn.CreateFolderIfNeeded(pathLoc))
                    {
                        throw new Exception(InH5.AnHh.KnQX(1163787770 << 6 ^ 601946028 ^ BnLs.inLf.pn4Q.tnLM));
                    }

                    // The file name joins the upper-cased machine name, a separator and the
                    // current local time in a fixed format. Lines from one machine in the same
                    // formatted period therefore share a file. Append mode keeps earlier lines,
                    // and the text is written as UTF-8.
                    using (var sw = new StreamWriter(bIcc.lIcn.Combine(pathLoc, MUK.DUB.GetMachineName().ToUpperInvariant() + InH5.AnHh.KnQX(1585541603 ^ 724299198 ^ BnLs.inLf.pn4Q.RnLJ) + DateTime.Now.ToString(InH5.AnHh.KnQX(-1176472409 ^ -209146907 ^ BnLs.inLf.pn4Q.An4g))) + InH5.AnHh.KnQX(2047571219 ^ 829577584 ^ BnLs.inLf.pn4Q.Bn4X), true, Encoding.UTF8))
                    {
                        sw.WriteLine(lineFormatted);
                        sw.Close();
                    }
                }
            }
            catch (Exception except)
            {
                //Can't log it here, logging from the logger would be recursive
                if (Environment.UserInteractive)
                {
                    // Errors only reach the console when the process is interactive. Otherwise
                    // they are dropped.
                    Console.WriteLine(InH5.AnHh.KnQX(921100232 ^ 1304904275 ^ BnLs.inLf.pn4Q.rnWv) + except.Message);
                }
            }
        }

        internal static bool Onxr()
        {
            // True while instance is null. Nothing in this class assigns it.
            return instance == null;
        }

        internal static xI2O JnxH()
        {
            return instance;
        }
    }
}
