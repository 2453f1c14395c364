using UnityEngine;

#if UNITY_IOS
using UnityEngine.iOS;
#endif

public class iPhoneXCheck : MonoBehaviour {
	public RectTransform startPosition;

	public RectTransform notchLeft;
	public RectTransform notchRight;

	public RectTransform startLocalPosition;

	private ScreenOrientation currentOrientation;
	private bool editorCurrentOrientation;

	public System.Action checkHandler;

	public bool addXOffset;

	public float offset;

	public bool waitForLevelStart;

	private bool levelWasStarted;

	public bool isCamera;
	private Vector3 startCameraPos;

	public bool changeOnLevelStart;
}
