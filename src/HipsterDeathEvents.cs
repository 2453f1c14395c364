/*
 * Animation events for a dying hipster that change the parent EnemyMove. Each multiplies speed by
 * 1.5 and sets a new direction, so repeated calls compound: speed 2 becomes 3, then 4.5.
 */
using UnityEngine;

public class HipsterDeathEvents : MonoBehaviour {
	public GameObject[] flipObjects;
	public Material flipMaterial;

	private EnemyMove enemyMove;

	// Use this for initialization
	void Start () {
		enemyMove = GetComponentInParent<EnemyMove>();
	}

	/// <summary>
	/// Negating local scale z mirrors the model; flipObjects get flipMaterial, and the move
	/// direction reverses.
	/// </summary>
	public void TurnAround() {
		Vector3 ls = transform.localScale;
		ls.z *= -1;
		transform.localScale = ls;

		transform.localRotation = Quaternion.Euler(0, 0, 0);

		foreach(GameObject go in flipObjects)
		{
			go.GetComponent<Renderer>().material = flipMaterial;
		}

		enemyMove.movementSpeed *= 1.5f;
		enemyMove.moveDirection = -enemyMove.moveDirection;
	}

	public void Run() {
		enemyMove.movementSpeed *= 1.5f;
		enemyMove.moveDirection = Vector3.right;
	}

	public void Fly() {
		enemyMove.movementSpeed *= 1.5f;
		enemyMove.moveDirection = Vector3.up;
	}
}
