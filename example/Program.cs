using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Starts the game on the stand-in engine: the map unlocks level A1's district, then level A1 is
/// entered from its button.
/// </summary>
public static class Program {
	static LevelDescriptor Level(string scene, string number) {
		return new LevelDescriptor { sceneName = scene, levelNumber = number,
			levelMusicClipInit = new AudioClip { name = scene + " init music" },
			levelMusicClipStart = new AudioClip { name = scene + " start music" },
			levelAmbientClipStart = new AudioClip { name = scene + " ambient" } };
	}

	public static void Main() {
		GameObject gameLogicPrefab = Host.Boot("MAP", Level("MAP", "0"), Level("A1", "1"));

		GameObject prize = Host.Make("LevelPrize");
		prize.SetActive(false);
		prize.AddComponent<LevelPrize>().unlockTokens = new ObscuredString[] { "A1_Completed" };
		prize.SetActive(true);

		GameObject canvas = Host.Make("Canvas");
		canvas.AddComponent<GraphicRaycaster>();
		HandleDistrict district = Host.Make("District_A1", canvas.transform).AddComponent<HandleDistrict>();
		district.levelID = LevelIDs.A1;
		district.duration = 0.5f;
		Renderer[] rends = { Host.Make("Part1", district.transform).AddComponent<Renderer>(), Host.Make("Part2", district.transform).AddComponent<Renderer>() };
		LevelButton button = Host.Make("LevelButton").AddComponent<LevelButton>();
		button.levelID = LevelIDs.A1;

		for(int i = 0; i < 15; i++)
			Engine.Frame(0.1f);

		GameLogic gl = Singleton<GameLogic>.Instance;
		Console.WriteLine("District A1 blend: " + rends[0].material.GetFloat("_BlendParam") + ", " + rends[1].material.GetFloat("_BlendParam"));
		Console.WriteLine("A1_CompletedAnimated: " + gl.profileManager.GetLevelBool(LevelIDs.A1, LevelInfoTokens.CompletedAnimated));

		button.OnButtonClicked();
		Host.AddInitGame(gameLogicPrefab);
		Text text = Host.Make("LevelInfo").AddComponent<Text>();
		text.gameObject.AddComponent<LevelInfo>();
		SelectScreenContinue selectScreen = Host.Make("SelectScreen").AddComponent<SelectScreenContinue>();
		Engine.Frame(0.1f);
		selectScreen.OnPointerDown();

		Console.WriteLine("Scene: " + Application.loadedLevelName + ", level info: " + text.text);
		Console.WriteLine("Music: " + gl.GetComponentsInChildren<AudioSource>()[0].clip.name);
	}
}
