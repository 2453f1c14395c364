using UnityEngine;

/// <summary>
/// The table that enemies walk to; holds the enemy sitting at it.
/// </summary>
public class TableBarrier : MonoBehaviour {
	public GameObject lockedObject;
	public bool releaseBarrier;
}
