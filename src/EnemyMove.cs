using UnityEngine;

/// <summary>
/// Moves the enemy while it may move.
/// </summary>
public class EnemyMove : MonoBehaviour {
	public bool canMove;
	public float movementSpeed;
	public Vector3 moveDirection;
	public TableBarrier tableBarrier;

	// Update is called once per frame
	void Update () {
		if(canMove)
			transform.position = transform.position + moveDirection * movementSpeed * Time.deltaTime;
	}
}
