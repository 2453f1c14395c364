/*
 * At Start, writes the chapter and level heading into this object's Text, using the level number
 * from the current level descriptor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelInfo : MonoBehaviour {
	string sceneName;
	string chapter;
	string chapterNum;
	string levelNO;
	Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();

		sceneName = Application.loadedLevelName;
		// The scene name's first letter picks the numeral: a scene starting with B shows CHAPTER
		// II. Any other letter leaves chapterNum null, which prints as empty.
		chapter = sceneName.Substring(0, 1);

		if(chapter == "A") {
			chapterNum = "I";
		} else if (chapter == "B") {
			chapterNum = "II";
		}
		else if(chapter == "C") {
			chapterNum = "III";
		}

		levelNO = Singleton<GameLogic>.Instance.CurrentLevelDescriptor.levelNumber;

		text.text = "CHAPTER " + chapterNum + " - LEVEL " + levelNO;
	}
}
