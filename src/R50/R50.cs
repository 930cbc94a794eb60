using System.Collections.Generic;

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
}
