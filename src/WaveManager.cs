using UnityEngine;

/// <summary>
/// Runs the level's waves in order and tells the index of each column reached.
/// </summary>
public class WaveManager : MonoBehaviour {
	public event System.Action<int> columnReached;

	public Wave[] waves;
	int current;

	// Update is called once per frame
	void Update () {
		if(current < waves.Length && waves[current].ConditionSatisfied()) {
			current++;

			if(columnReached != null)
				columnReached(current);
		}
	}
}
