/*
 * Sets a district's map look from its saved level flags when the scene starts. Completed and
 * already animated shows fully blended, completed but not yet animated plays the unlock animation,
 * and anything else is shown locked. The unlock is a DOTween sequence: each direct child fades its
 * renderers' _BlendParam to 1 in turn, with all of that child's renderers moving together. The
 * parent GraphicRaycaster is disabled while it plays, then the animated flag is saved, unlockEvent
 * fires, and input is restored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class HandleDistrict : MonoBehaviour {	
	public LevelIDs levelID;

	public delegate void EventHandler();
	public event EventHandler unlockEvent;

	public float duration;

	// Use this for initialization
	void Start () {		
		ProfileManager pm = Singleton<GameLogic>.Instance.profileManager;		
		ObscuredBool isAvailable = pm.GetLevelBool(levelID, LevelInfoTokens.Available);
		ObscuredBool availableAnimated = pm.GetLevelBool(levelID, LevelInfoTokens.AvailableAnimated);
		ObscuredBool isCompleted = pm.GetLevelBool(levelID, LevelInfoTokens.Completed);
		ObscuredBool completedAnimated = pm.GetLevelBool(levelID, LevelInfoTokens.CompletedAnimated);

		if(isCompleted) {
			if(!completedAnimated) {
				PlayUnlock();
			} else {
				Renderer[] rends = GetComponentsInChildren<Renderer>();
				foreach(Renderer rend in rends)
					rend.material.SetFloat("_BlendParam", 1);
			}
		} 
		else {
			Lock();
		}		
	}

	void Lock() {
		Renderer[] rends = GetComponentsInChildren<Renderer>();
		foreach(Renderer rend in rends)
			rend.material.SetFloat("_BlendParam", 0);
	}

	void PlayUnlock() {

		GraphicRaycaster gr = GetComponentInParent<GraphicRaycaster>();
		gr.enabled = false;

		Sequence s = DOTween.Sequence();
		
		for(int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			Renderer[] rends = child.GetComponentsInChildren<Renderer>();

			Sequence ss = DOTween.Sequence();

			foreach(Renderer rend in rends) {
				ss.Join(rend.material.DOFloat(1.0f, "_BlendParam", duration)
					                 .SetEase(Ease.InOutSine));
			}

			s.Append(ss);
		}

		// OnUnlocked saves CompletedAnimated, so the next Start takes the already-animated branch
		// instead of replaying the fade.
		s.AppendCallback(OnUnlocked);

		s.AppendCallback(() => {
			GraphicRaycaster _gr = GetComponentInParent<GraphicRaycaster>();
			_gr.enabled = true;
		});
	}

	void OnUnlocked() {	
		ProfileManager pm = Singleton<GameLogic>.Instance.profileManager;
		pm.SetLevelBool(levelID, LevelInfoTokens.CompletedAnimated, true);

		if(unlockEvent != null) {
			unlockEvent();
		}
	}
}
