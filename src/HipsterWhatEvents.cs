/*
 * Animation events: one asks the parent WhatUncover to replace the hipster, the other destroys the
 * parent GameObject.
 */
using UnityEngine;

public class HipsterWhatEvents : HipsterBasicEvents {
	
	public void Uncover() {
		WhatUncover wu = GetComponentInParent<WhatUncover>();
		wu.ReplaceHipster();
	}

	public void DestroyObject() {
		GameObject.Destroy(transform.parent.gameObject);
	}
}
