/*
 * Decides whether a string is plausible as an email address. The input is trimmed and lowercased,
 * then passed through an ordered chain of rejection tests: the first test that fails sets the
 * result to false and skips the rest, and true comes back only when every test passes. The tests
 * cover overall length, a single '@', a dotted host part, host and whole-address literals compared
 * through tMB, leading and trailing characters, and the length of the final dot-separated segment.
 * Any exception raised along the way is handed to a logging call, and the address is then
 * accepted.
 */
using System;
using BFClientTools.BFClasses;
using BFClientTools.BFDataValidation;

namespace HanderTools
{
    /// <summary>
    /// General class for Handers, which perform checks of input for errors
    /// and bad input.
    /// </summary>
    public abstract class HanderBase
    {
        /// <summary>
        /// Performs a basic check for whether the string looks like an email address.
        /// </summary>
        /// <param name="emailAddress">The email address to check</param>
        /// <returns>true if the email address is OK</returns>
        public static bool CheckEmailAddress(string emailAddress)
        {
            string[] sHostnames;
            bool bRetVal;
            string[] sUserAndHost;
            int iAtIndex;

            try
            {
                // If TrimToNull yields null, the ?? turns it into an empty string, which fails the
                // length test below instead of throwing. Lowercasing here means every later
                // literal comparison runs against a lowercase string.
                emailAddress = (BFValidate.TrimToNull(emailAddress) ?? "").ToLowerInvariant();
                if (emailAddress.Length < 6)
                {
                    bRetVal = false;
                }
                else
                {
                    // Anything other than exactly two parts around '@' is rejected, so
                    // sUserAndHost[1] below is always the text after the '@'.
                    sUserAndHost = emailAddress.SplitOrdinalIgnoreCase("@", false);
                    if (sUserAndHost.Length != 2)
                    {
                        bRetVal = false;
                    }
                    else if (!sUserAndHost[1].Contains("."))
                    {
                        bRetVal = false;
                    }
                    else if (   (sUserAndHost[1].tMB("build"))
                             || (sUserAndHost[1].tMB("design"))
                             || (sUserAndHost[1].tMB("net"))
                             || (sUserAndHost[1].tMB("com"))
                             || (sUserAndHost[1].tMB("org"))
                             || (sUserAndHost[1].tMB("edu"))
                             || (sUserAndHost[1].tMB("app"))
                             || (sUserAndHost[1].tMB("ai"))
                             || (sUserAndHost[1].tMB("me")))
                    {
                        // The host part is rejected when tMB holds for any of these nine literals.
                        bRetVal = false;
                    }
                    else if (emailAddress.StartsWithOrdinalIgnoreCase("mailto:"))
                    {
                        // A leading "mailto:" rejects the address rather than being stripped.
                        bRetVal = false;
                    }
                    else if (emailAddress.EndsWithOrdinalIgnoreCase(" "))
                    {
                        bRetVal = false;
                    }
                    else if (emailAddress.StartsWithOrdinalIgnoreCase("."))
                    {
                        bRetVal = false;
                    }
                    else if (emailAddress.EndsWithOrdinalIgnoreCase("."))
                    {
                        bRetVal = false;
                    }
                    else
                    {
                        sHostnames = emailAddress.SplitOrdinalIgnoreCase(".", false);
                        if (sHostnames.Length < 2)
                        {
                            bRetVal = false;
                        }
                        else if (sHostnames[sHostnames.Length - 1].Length < 2)
                        {
                            bRetVal = false;
                        }
                        else
                        {
                            iAtIndex = emailAddress.LastIndexOf("@", StringComparison.OrdinalIgnoreCase);
                            if (iAtIndex == -1)
                            {
                                bRetVal = false;
                            }
                            else if (emailAddress.IndexOfOrdinalIgnoreCase(".", iAtIndex) == -1)
                            {
                                // Requires a dot somewhere after the last '@', because the search
                                // starts at that index.
                                bRetVal = false;
                            }
                            else if (emailAddress.EndsWithOrdinalIgnoreCase(".{", ".}", "_"))
                            {
                                // Rejected when the address ends with one of the listed endings.
                                bRetVal = false;
                            }
                            else if (     (emailAddress.tMB("a@a"))
                                       || (emailAddress.tMB("aa@a"))
                                       || (emailAddress.tMB("aa@aa"))
                                       || (emailAddress.tMB("a@aa"))
                                       || (emailAddress.tMB("aa@aa.a"))
                                       || (emailAddress.tMB("a.a@aa.a"))
                                       || (emailAddress.tMB("a@aa.a"))
                                       || (emailAddress.tMB("a@a.aa"))
                                       || (emailAddress.tMB("aa@a.a")))
                            {
                                // These nine patterns and the three below are compared against the
                                // whole address through tMB, and any match rejects it.
                                bRetVal = false;
                            }
                            else if (   (emailAddress.tMB("abc@abc.com"))
                                     || (emailAddress.tMB("a@abc.com"))
                                     || (emailAddress.tMB("abc@abc.net")))
                            {
                                bRetVal = false;
                            }
                            else
                            {
                                bRetVal = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is passed on with the mode and level values shown, and the address
                // is then accepted below.
                dITI.wITl.VITc("", e, ElvoRio.BFPublicEnums
                         .BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums
                         .BFLogLevelEnum.L1_Important);
                bRetVal = true; //Passed email check to avoid blocking progression
            }
            // Every branch above assigns bRetVal exactly once, so it is always set by this point.
            return bRetVal;
        }
    }
}
