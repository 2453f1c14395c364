using UnityEngine;

/// <summary>
/// Puts the uncovered hipster where the What enemy stands.
/// </summary>
public class WhatUncover : MonoBehaviour {
	public GameObject hipsterPrefab;

	public void ReplaceHipster() {
		Instantiate(hipsterPrefab).transform.position = transform.position;
	}
}
