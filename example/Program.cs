using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Starts the game on the stand-in engine: the map unlocks level A1's district, then level A1 is
/// entered from its button.
/// </summary>
public static class Program {
	public static void Main() {
		LevelDescriptor a1 = new LevelDescriptor { sceneName = "A1", levelNumber = "1", levelMusicClipStart = new AudioClip { name = "A1 start music" } };
		GameObject gameLogicPrefab = Host.Boot("MAP", new LevelDescriptor { sceneName = "MAP" }, a1);

		GameObject prize = Host.Make("LevelPrize", null, false);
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
