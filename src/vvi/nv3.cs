using System.Collections.Generic;

namespace vvi;

/// <summary>
/// The user's licences: each entry has a display name and its licence key.
/// The store the licences come from is not part of this build, so the list starts empty
/// and no key is ever made up here.
/// </summary>
public class nv3
{
	/// <summary>One licence: its name (wEiw) and its key (tEip).</summary>
	public class wEi1
	{
		public string wEiw;

		public string tEip;
	}

	/// <summary>The licences read for this user.</summary>
	public readonly List<wEi1> xvM = new List<wEi1>();
}
