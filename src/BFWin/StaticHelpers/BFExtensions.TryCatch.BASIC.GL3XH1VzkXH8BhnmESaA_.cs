using System;


namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {
        /// <summary>A generic object.</summary>
        /// <typeparam name="T">Generic type parameter specifying return type.</typeparam>
        /// <param name="value">The value to act on.</param>
        /// <param name="passBlock">.</param>
        /// <param name="catchBlock">The action to execute on an exception (if null, ignores exceptions).</param>
        /// <returns>A T.</returns>
        public static BFTryCatch<T> TryCatch<T>(this T value, Func<T, T> passBlock, Func<Exception, T, T>? catchBlock = null, Func<T, T>? finallyBlock = null)
        {
            // On success, returns the pass result with true. On failure, returns the catch result,
            // or the original value when there is no catch block, with false. The finally block
            // always receives the original value.
            try
            {
                var result = passBlock(value);

                var success = true;

                return new BFTryCatch<T>(result, success);
            }
            catch (Exception e)
            {
                if (catchBlock == null)
                {
                    return new BFTryCatch<T>(value, false);
                }
                else
                {
                    return new BFTryCatch<T>(catchBlock!(e, value), false);
                }
            }
            finally
            {
                if (finallyBlock != null)
                {
                    finallyBlock(value);
                }
            }
        }



        /// <summary>Try catch, except you can have multiple promises with the same syntax.</summary>
        /// <typeparam name="T">Type of object.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="promises">Out.</param>
        /// <returns>A BFTryCatch&lt;T&gt;</returns>
        /// <exception cref="System.Exception">No promises kept!</exception>
        public static BFTryCatch<T> TryCatch<T>(this T value, out Func<Func<T, T>, Func<Exception, T, T>, BFTryCatch<T>> promises)
        {
            // The promises delegate can be reused with other pass and fail blocks. The immediate
            // call uses identity, so it succeeds with the value itself.
            promises = (pass, fail) => TryCatch(value, pass, fail);
            return promises(i => i, (e, i) => throw new Exception("No promises kept!", e));
        }
    }
}
