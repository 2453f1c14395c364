/*
 * The wave condition holds once no Enemy-tagged object has positive health and no tofu projectile
 * remains. On success, unless dontDisableButtons is set, every tower button becomes
 * non-interactable, has its tweens killed, and is deselected if selected.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KillAllEnemiesWave : Wave {
	public bool showDebugMessages = false;
	public bool dontDisableButtons = false;

	public override bool ConditionSatisfied () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Tags.Enemy.ToString());

		foreach(GameObject enemy in enemies) {
			EnemyHealth enemyHealth = enemy.GetComponent<EnemyHealth>();			

			// An Enemy-tagged object without EnemyHealth blocks the wave only if it has a
			// TofuProjectile.
			if(enemyHealth != null) {
				if(enemyHealth.health > 0) {
					return false;
				}
			} else if(enemyHealth == null) {
				TofuProjectile projectile = enemy.GetComponent<TofuProjectile>();

				if(projectile != null) {
					return false;
				}
			} 
		}

		if(!dontDisableButtons) {
			GameObject c = GameObject.Find("Canvas_Slots_Towers");
			TowerButton[] towerButtons = c.GetComponentsInChildren<TowerButton>();

			foreach(TowerButton button in towerButtons) {
				button.GetComponent<Button>().interactable = false;
				button.DOKill();

				if(button.buttonIsSelected) {
					button.OnDeselected();
				}
			}
		}
		
		return true;
	}
}
