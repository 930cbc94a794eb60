using System.Collections.Generic;

namespace I5A
{
    /// <summary>
    /// List helpers: walking a list in either direction, swapping two entries, moving an entry to
    /// another index.
    /// </summary>
    public static partial class R50
    {
        /// <summary>The direction M3m walks a list in.</summary>
        public enum HEZG
        {
            Forward,
            Backward
        }

        /// <summary>The list's entries from the first to the last, or from the last to the first.</summary>
        public static IEnumerable<T> M3m<T>(IList<T> list, HEZG direction)
        {
            if (direction == HEZG.Backward)
            {
                for (int index = list.Count - 1; index >= 0; index--)
                {
                    yield return list[index];
                }
            }
            else
            {
                for (int index = 0; index < list.Count; index++)
                {
                    yield return list[index];
                }
            }
        }

        /// <summary>Swaps the entries at the two indexes.</summary>
        public static void P3L<T>(IList<T> list, int index1, int index2)
        {
            (list[index1], list[index2]) = (list[index2], list[index1]);
        }

        /// <summary>Moves the entry to the given index (the others close up behind it); false when it is not in the list.</summary>
        public static bool h3R<T>(IList<T> list, T item, int index)
        {
            int oldIndex = list.IndexOf(item);
            if (oldIndex < 0)
            {
                return false;
            }
            list.RemoveAt(oldIndex);
            list.Insert(index, item);
            return true;
        }

        /// <summary>
        /// Swaps the places of two entries of the list; when either is not in it, the list stays
        /// as it is.
        /// </summary>
        public static void C3D<T>(IList<T> list, T item1, T item2)
        {
            int index1 = list.IndexOf(item1);
            int index2 = list.IndexOf(item2);
            if (index1 < 0 || index2 < 0)
            {
                return;
            }
            P3L(list, index1, index2);
        }

        /// <summary>The list's first entry, or defaultValue when the list is null or empty.</summary>
        public static T k51<T>(IList<T> list, T defaultValue)
        {
            return list != null && list.Count > 0 ? list[0] : defaultValue;
        }
    }
}
