/*
 * Gathers general extension helpers on the shared static class: tree-node walks that record and
 * replay expansion state, dictionary comparisons, reflection-based conversions and property paths,
 * element-wise joining of string arrays, stream and path conversions, UI-thread marshalling for
 * controls, a temp-file name request, a task continuation wrapper and a delimited key lookup.
 * StoreExpandingNodeState records and SetExpandedNodeStateByStore replays, and both depend only on
 * the static store SV_TreeNodeExapandingState, keyed by node hash code, so restoring is meaningful
 * only after storing the same nodes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ElvoRio;
using zStandardML.Core.MLAnnotations;


namespace BFWin.StaticHelpers
{
    public static partial class HelpersExtensions
    {

        /// <summary>
        /// Returns whether <paramref name="enable"/> is 0 or 1 for the node and all of its children.
        /// </summary>
        public static bool EnableAllTreeNodeSelectCheck(this System.Windows.Forms.TreeNode node, int enable)
        {
            // The range check does not depend on the node, so for any tree the result equals
            // whether enable is 0 or 1; enable 2, for example, gives false.
            var found = true;
            if (enable == 0 || enable == 1)
            {
                // ok!
            }
            else
            {
                found = false;
            }

            for (var i = 0; i < node.Nodes.Count; i++)
            {
                var childNode = node.Nodes[i];
                // The non-short-circuit & keeps visiting every descendant even after the result
                // has become false.
                found = found & EnableAllTreeNodeSelectCheck(childNode, enable);
            }

            return found;
        }

        /// <summary>Saves whether each tree node is expanded to a static store - for
        /// when the tree is a view only.  Calls itself recursively.  
        /// </summary>
        [DebugMethod(DebugMethodType.Debug)]
        public static void StoreExpandingNodeState(this System.Windows.Forms.TreeNode node)
        {
            // Presence of a node's hash code in the store means expanded; the ContainsKey checks
            // keep Add from meeting a duplicate key on a repeat call and let Remove run only for
            // entries that exist.
            if (node.IsExpanded && !SV_TreeNodeExapandingState.ContainsKey(node.GetHashCode()))
            {
                SV_TreeNodeExapandingState.Add(node.GetHashCode(), true);
            }
            else if (!node.IsExpanded && SV_TreeNodeExapandingState.ContainsKey(node.GetHashCode()))
            {
                SV_TreeNodeExapandingState.Remove(node.GetHashCode());
            }

            // Children are recorded after their parent, depth first, so one call on a root covers
            // its whole subtree.
            for (var i = 0; i < node.Nodes.Count; i++)
            {
                var childNode = node.Nodes[i];
                StoreExpandingNodeState(childNode);
            }
        }

        /// <summary>
        /// Sets whether each tree node is expanded based on a static store - for when the tree is a view only.  Calls itself recursively. 
        /// </summary>
        [DebugMethod(DebugMethodType.Debug)]
        public static void SetExpandedNodeStateByStore(this System.Windows.Forms.TreeNode node)
        {
            // Matching uses GetHashCode alone, so only nodes whose hash codes equal stored ones
            // are expanded and every other node is collapsed.
            if (SV_TreeNodeExapandingState.ContainsKey(node.GetHashCode()))
            {
                node.Expand();
            }
            else if (!SV_TreeNodeExapandingState.ContainsKey(node.GetHashCode()))
            {
                node.Collapse();
            }

            // The parent's state is applied before its children are visited.
            for (var i = 0; i < node.Nodes.Count; i++)
            {
                var childNode = node.Nodes[i];
                SetExpandedNodeStateByStore(childNode);
            }
        }

        public static bool IsUserLikelyAttemptingCtrlAndC(this System.Windows.Forms.KeyEventArgs e, System.Windows.Forms.Keys valueWithCtrl)
        {
            // Modifiers must equal Control exactly: Ctrl+C with valueWithCtrl Keys.C gives true,
            // while Ctrl+Shift+C gives false because Shift is also in Modifiers.
            return e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == valueWithCtrl;
        }

        //by using the two lines of LINQ below! - https://stackoverflow.com/questions/7829848/idictionary-equals-comparing-their-contents-c-sharp
        public static bool KeysEqual<TKey, TValue>(this IDictionary<TKey, TValue> dict1, IDictionary<TKey, TValue> dict2)
        {
            // Values are ignored; each key of dict1 is looked up with dict2's own comparer.
            return dict1.Count == dict2.Count && dict1.Keys.All(dict2.ContainsKey);
        }

        public static bool DictionaryContentsEqual<TKey, TValue>(this IDictionary<TKey, TValue> dict1, IDictionary<TKey, TValue> dict2)
        {
            // Sorts both dictionaries by key with the default comparer and compares the pairs in
            // order with default equality, so keys need a default ordering and values are compared
            // with Equals.
            return (dict1.OrderBy(kvp => kvp.Key).SequenceEqual(dict2.OrderBy(kvp => kvp.Key)));
        }

        public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second, IEqualityComparer<TValue> valueComparer = null)
        {
            // Reference equality covers the same instance and the case where both are null.
            if (first == second)
            {
                return true;
            }

            if ((first == null) || (second == null))
            {
                return false;
            }

            // The count test lets a single pass over first decide the result.
            if (first.Count != second.Count)
            {
                return false;
            }

            // A null comparer falls back to the default equality of TValue.
            valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                // The lookup uses second's key comparer; a missing key ends the comparison with
                // false.
                if (!second.TryGetValue(kvp.Key, out var secondValue))
                {
                    return false;
                }

                if (!valueComparer.Equals(kvp.Value, secondValue))
                {
                    return false;
                }
            }

            return true;
        }


        //see https://stackoverflow.com/questions/68455281/how-to-force-non-nullable-structs-in-generic-classes-with-c-sharp-nullable-annot

        public static object ToObjectBF<TIn>(this TIn? input) where TIn : struct
        {
            // Boxing a non-null Nullable<TIn> gives a boxed TIn, not a boxed nullable; a null
            // input throws instead of returning null.
            if (input == null)
            {
                throw new Exception("input is null");
            }
            return (object)input!;
        }

        public static T ToTypedValueThingy<T>(this object input) where T : struct
        {
            if (input == null)
            {
                throw new Exception("input is null");
            }
            // The unboxing cast needs the exact type: a boxed int read as long throws
            // InvalidCastException.
            return (T)input;
        }

        /// <summary>
        /// Uses reflection to call the first public parameterless instance ToString found on TIn.
        /// </summary>
        public static string ToStringFuncied<TIn>(this TIn? input)
        {
            if (input == null)
            {
                throw new Exception("input is null");
            }
            // Strings are returned as they are, without reflection.
            if(input is string str)
            {
                return str;
            }
            var x = typeof(TIn).GetMethods();
            // The method is looked up on the static type TIn, not on the runtime type of input;
            // GetMethods includes inherited public methods in no defined order, and First throws
            // when nothing matches.
            return (string)typeof(TIn).GetMethods().First(l => l.Name == nameof(String.ToString) && l.IsPublic == true && l.IsStatic == false && l.GetParameters().Length == 0).Invoke(input!, null)!;
        }

        public static Decimal ToDecimalBF<TIn>(this TIn? input)
        {
            if (input == null)
            {
                throw new Exception("input is null");
            }

            // A decimal is returned as is; any other type needs a public static method on TIn
            // whose name contains ToDecimal, or First throws.
            if(input is Decimal d)
            {
                return d;
            }
            // The input is passed as the single argument of whichever matching method comes first.
            return (decimal)typeof(TIn).GetMethods().First(l=>l.Name.Contains(nameof(Convert.ToDecimal)) && l.IsPublic == true && l.IsStatic == true).Invoke(null, new object[] { input })!;
        }


        public static void WindowsFormsSynchronizationContext_RunOnValid_(this System.Windows.Forms.Control uiControlElement, Action action)
        {
            // Off the UI thread, Invoke runs the action on the control's thread and blocks until
            // it returns; on the UI thread the action runs directly.
            if (uiControlElement.InvokeRequired == true)
            {
                uiControlElement.Invoke(action, null);
            }
            else
            {
                action();
            }
        }

        public static void WindowsFormsSynchronizationContext_RunOnUI_(this System.Windows.Forms.Control uiControlElement, Action action)
        {
            // Always goes through Invoke, which blocks the caller until the action has run on the
            // control's thread.
            uiControlElement.Invoke(action, null);
        }


        public static object? GetObjectValueBF(this object value)
        {
            return null;
        }


        public static object? GetObjectValueBF(this object sourceObj, string prop)
        {
            // Walks a dotted path one property at a time: for "Owner.Name" it reads Owner from
            // sourceObj, then Name from that result.
            var props = prop.Split('.');
            object? value = sourceObj;

            for (var i = 0; i < props.Length; i++)
            {
                if (value == null)
                {
                    // A null value ends the walk, and that null is returned.
                    break;
                }

                var type = value.GetType();
                var info = type.GetProperty(props[i]);

                // A missing property stops the walk and returns the last value reached, so
                // "Owner.Nmae" returns the Owner object rather than null.
                if (info == null)
                {
                    break;
                }

                value = info.GetValue(value, default);
            }

            return value;
        }

        //https://stackoverflow.com/questions/1005423/is-there-a-way-to-bitwise-or-two-string-arrays

        public static string[]? BitwiseOrStringArrays(this string[]? stringArrayA, string[]? stringArrayB)
        {
            // Both null give null, and a single null array gives back the other array instance
            // itself.
            if (stringArrayA == null && stringArrayB == null)
            {
                return null;
            }

            if (stringArrayA == null)
            {
                return stringArrayB;
            }

            if (stringArrayB == null)
            {
                return stringArrayA;
            }


            // Together the two checks reject any length mismatch, asserting in debug builds and
            // returning null.
            if (stringArrayA.Length != stringArrayB.Length && stringArrayA.Length > 0)
            {
                Debug.Assert(false);
                return default;
            }

            if (stringArrayB.Length != stringArrayA.Length && stringArrayB.Length > 0)
            {
                Debug.Assert(false);
                return default;
            }

            var returnableArray = new string[stringArrayA.Length];
            for (var i = stringArrayA.Length - 1; i >= 0; i--)
            {
                // Each slot is the two elements concatenated with null read as empty: ["a", null]
                // and ["b", "c"] give ["ab", "c"].
                returnableArray[i] = (stringArrayA[i] ?? "") + (stringArrayB[i] ?? "");
            }

            return returnableArray;
        }


        public static string[]? BitwiseAndStringArrays(this string[]? stringArrayA, string[]? stringArrayB)
        {
            // Unlike BitwiseOrStringArrays, a null on either side gives null here.
            if (stringArrayA == null && stringArrayB == null)
            {
                return null;
            }

            if (stringArrayA == null)
            {
                return default;
            }

            if (stringArrayB == null)
            {
                return default;
            }



            // As in BitwiseOrStringArrays, any length mismatch asserts in debug builds and returns
            // null.
            if (stringArrayA.Length != stringArrayB.Length && stringArrayA.Length > 0)
            {
                Debug.Assert(false);

                return default;
            }

            if (stringArrayB.Length != stringArrayA.Length && stringArrayB.Length > 0)
            {
                Debug.Assert(false);
                return default;
            }

            var returnableArray = new string[stringArrayA.Length];
            for (var i = stringArrayA.Length - 1; i >= 0; i--)
            {
                returnableArray[i] = (stringArrayA[i] ?? "") + (stringArrayB[i] ?? "");
            }

            return returnableArray;
        }

        public static string[]? ReplaceValueBF(this string[]? stringArrayCheck, string queryString, string replacementString)
        {


            // A null array gives null; otherwise a new array is returned and the input array is
            // left unchanged.
            if (stringArrayCheck == null)
            {
                return null;
            }


            var returnableArray = new string[stringArrayCheck.Length];
            for (var i = stringArrayCheck.Length - 1; i >= 0; i--)
            {
                // A null element throws NullReferenceException, and string.Replace throws
                // ArgumentException for an empty queryString.
                returnableArray[i] = stringArrayCheck[i].Replace(queryString, replacementString);
            }

            return returnableArray;
        }

        public static string RemoveLocalExtensionBF(this string name)
        {
            // For "C:\logs\run.txt" this gives "run".
            return Path.GetFileNameWithoutExtension(name);
        }

        public static string RemoveLocalDirectoryBF(this string name)
        {
            // For "C:\logs\run.txt" this gives "run.txt".
            return Path.GetFileName(name);
        }

        public static Stream ToStreamBF(this string incoming)
        {
            var ms = new MemoryStream();
            // A StreamWriter over a stream writes UTF-8 without a byte order mark; the writer is
            // left undisposed because disposing it would also close the returned stream.
            var textWriter = new StreamWriter(ms);
            textWriter.Write(incoming);
            textWriter.Flush();
            // Rewinding lets the caller read from the first byte.
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }
        public static new string ToString(this Stream incoming)
        {
            // An instance ToString wins over an extension method, so stream.ToString() never
            // reaches this method; it has to be called as HelpersExtensions.ToString(stream). Any
            // failure, including Seek on a stream that cannot seek, is caught by TryCatch with ""
            // as the value.
            var ret = "".TryCatch(l =>
            {
                incoming.Seek(0, SeekOrigin.Begin);
                // The StreamReader is not disposed, so the caller's stream stays open.
                return new StreamReader(incoming).ReadToEnd().ReplaceUT16ToUT8();
            });

            return ret.SuccessValue;
        }

        #region P/Invokes
        public static string? GetWindowsTempFilePath(this string callingMethodName, string nameKey)
        {
            // 0x104 is 260, the character capacity used for both buffers and passed to both calls.
            var maxPath = 0x00000104;

            var path = new StringBuilder(maxPath);
            Win32WrappersWithReferenceTypes.GetTempPath(maxPath, path);
            var tempFile = new StringBuilder(maxPath);
            // The prefix is nameKey unless it is blank, in which case callingMethodName is used;
            // the unique-number argument is 0.
            Win32WrappersWithReferenceTypes.GetTempFileName(path.ToString(), string.IsNullOrWhiteSpace(nameKey) == false ? nameKey : callingMethodName, 0, tempFile);

            return tempFile.ToString();
        }

        #endregion P/Invokes

        #region Async Stuff
        /// <summary>
        /// Promotes a task to a continuation task, which can then be used for
        /// task specification. The task run is aysnc but will always return
        /// to the calling thread context upon completion.
        /// </summary>
        /// <typeparam name="TResult">An anonymous type</typeparam>
        /// <param name="task">The task to define continuations on</param>
        /// <param name="action">The continuation action</param>
        /// <returns>ContinuationTask object that can be used with OnFail, OnCancel, OnSuccess.</returns>
        public static ContinuationTask<TResult> ContinueWith<TResult>(this Task<TResult> task, Action<TResult> action)
        {
            // The task is registered on a new ContinuationTask, and its success handler passes the
            // task's Result to action.
            var continuation = new ContinuationTask<TResult>();
            continuation.AddTask(task);
            continuation.Success((Action<Task<TResult>>)((res) =>
            {
                var uiContext = SynchronizationContext.Current;
                if (uiContext == null)
                {
                    action(res.Result);
                }
                else
                {
                    action(res.Result);
                }
            }));
            return continuation;
        }

        /// <summary>
        /// Static object synchronization context.  Can be set externally to
        /// ensure continuation tasks are returned to the main / UI thread.
        /// </summary>
        public static SynchronizationContext? CurrentSynchronizationContext;

        #endregion Async Stuff

        #region Lookup
        public static string CASEInsensitiveValueOfXNAME(this string needle, string haystack, string delimiter)
        {
            // Splits haystack on delimiter and returns the rest of the first piece that starts
            // with needle, ignoring case, after skipping needle plus two more characters. With
            // needle "Name", haystack "id: 7;name: Bob" and delimiter ";", the piece "name: Bob"
            // gives "Bob".
            using (TempMemoryObjects.FTS4BKupLease.Lease(out StringBuilder builder))
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(haystack))
                    {
                        return default(string);
                    }

                    var temp = haystack.Split(new string[] { delimiter }, StringSplitOptions.None);

                    for (var i = 0; i < temp.Length; i++)
                    {
                        var result = temp[i];

                        if (string.IsNullOrEmpty(needle))
                        {
                            return default(string);
                        }

                        // Pieces no longer than needle plus one character are skipped, so "name:"
                        // alone is never matched.
                        if (result.Length < needle.Length + 2)
                        {
                            continue;
                        }

                        // Only the start is compared, and the two skipped characters are not
                        // checked: "Names: x" with needle "Name" gives " x".
                        if (needle.Equals(result.Substring(0, needle.Length), StringComparison.InvariantCultureIgnoreCase))
                        {
                            return result.Substring(needle.Length + 2);
                        }
                    }
                }
                catch
                {
                }
            }

            // A blank haystack, an empty needle, no match or any exception all end with null.
            return default(string);
        }

        #endregion Lookup
    }
}
