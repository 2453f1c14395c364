/*
 * Static helpers. Each Tags overload passes the enum's name to its string version, tag searches
 * look only at direct children, and reshuffle permutes a list or array in place.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Helpers {
	public static Transform FindChildWithTag(this Transform t, Tags tag) {
		return FindChildWithTag(t, tag.ToString());
	}

	/// <summary>
	/// Scans direct children in index order and returns the first match. Grandchildren are not
	/// searched, and null means no child has the tag.
	/// </summary>
	public static Transform FindChildWithTag(this Transform t, string tag) {
		for(int i = 0; i < t.childCount; i++) {
			Transform child = t.GetChild(i);

			if(child.tag == tag)
			{
				return child;
			}
		}

		return null;
	}

	public static Transform[] FindChildrenWithTag(this Transform t, Tags tag) {
		return FindChildrenWithTag(t, tag.ToString());
	}

	public static Transform[] FindChildrenWithTag(this Transform t, string tag) {
		List<Transform> children = new List<Transform>();

		for(int i = 0; i < t.childCount; i++) {
			Transform child = t.GetChild(i);

			if(child.tag == tag)
			{
				children.Add(child);
			}
		}

		return children.ToArray();
	}


	public static GameObject FindGameObjectWithTag(Tags tag) {
		return GameObject.FindGameObjectWithTag(tag.ToString());
	}

	public static GameObject[] FindGameObjectsWithTag(Tags tag) {
		return GameObject.FindGameObjectsWithTag(tag.ToString());
	}

	public static void reshuffle (List<Transform> gos)
	{
		for (int t = 0; t < gos.Count; t++ )
		{
			Transform tmp = gos[t];
			// The int Random.Range excludes its upper bound, so r is in t..Count-1 and an item may
			// swap with itself. For 3 items, t=0 draws r from 0–2.
			int r = Random.Range(t, gos.Count);
			gos[t] = gos[r];
			gos[r] = tmp;
		}
	}

	public static void reshuffle (GameObject[] gos)
	{
		for (int t = 0; t < gos.Length; t++ )
		{
			GameObject tmp = gos[t];
			int r = Random.Range(t, gos.Length);
			gos[t] = gos[r];
			gos[r] = tmp;
		}
	}
}
