/*
 * Static camera-permission check taking a GameObject name and a callback method name.
 */
using UnityEngine;

public static class iOSCameraPermission
{
	public static void VerifyPermission(string gameObjectName, string callbackName)
	{
	}
}
