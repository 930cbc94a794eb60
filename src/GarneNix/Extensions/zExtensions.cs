/*
 * Extension and comparer helpers for natural ("logical") string ordering: a list-sort extension
 * and comparers for strings and ListView items, all delegating to BFNativeMethods.StrCmpLogicalW
 * once nulls are handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ElvoRio;

namespace GarneNix.Extensions;

public static class zExtensions
{
	public static void SortLogical(this List<string> items)
	{
		items.Sort(new zStringComparer());
	}

	#region IComparer

	/// <summary>
	/// Nulls sort before any string and two nulls compare equal, so only non-null pairs reach the
	/// native comparison.
	/// </summary>
	private class zStringComparer : IComparer<string>
	{
		public int Compare(string? strX, string? strY)
		{
			if ((null == strX) && (null == strY))
			{
				return 0;
			}

			if (null == strX)
			{
				return -1;
			}

			if (null == strY)
			{
				return 1;
			}

			return BFNativeMethods.StrCmpLogicalW(strX, strY);
		}
	}

/// <summary>
/// Orders ListView items by their Text; arguments that are null or not ListViewItem sort first.
/// </summary>
public class zListViewItemComparer : IComparer
{
	public int Compare(object? objX, object? objY)
	{
		ListViewItem? lvi1 = objX as ListViewItem;
		ListViewItem? lvi2 = objY as ListViewItem;

		if ((null == lvi1) && (null == lvi2))
		{
			return 0;
		}

		if (null == lvi1)
		{
			return -1;
		}

		if (null == lvi2)
		{
			return 1;
		}

		return BFNativeMethods.StrCmpLogicalW(lvi1.Text, lvi2.Text);
	}
}
	#endregion
}
