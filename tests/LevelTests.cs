/*
 * Boots a scene with a LevelDescriptor, through Host.Boot or the base Boot helper that sets
 * levelNumber to "3". It then checks GameLogic and the map, level, audio, wave and interface
 * components built around it. Fields are set before the first Engine.Frame, and later frames
 * advance time by their argument. Tests that need a second scene call Engine.Clear and boot again.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

/// <summary>
/// The start, map, level and interface parts, run in a scene on the stand-in's frames.
/// </summary>
public class LevelTests : SceneTest {
	[Fact]
	public void InitGameMakesOneGameLogicAndInitsTheLevelManagers() {
		GameObject prefab = Host.Boot("A1", new LevelDescriptor { sceneName = "A1" }, new LevelDescriptor { sceneName = "A2" });
		Engine.Frame(0);
		GameLogic gl = Singleton<GameLogic>.Instance;
		Assert.False(gl.levelAudioManager.IsMusicPaused);

		// After A2 loads with music paused, adding the init prefab again must not make a second
		// GameLogic, and level init must unpause the music.
		Application.LoadLevel("A2");
		gl.levelAudioManager.PauseMusic();
		Host.AddInitGame(prefab);
		Engine.Frame(0);

		Assert.Same(gl, Assert.Single(Object.FindObjectsOfType<GameLogic>()));
		Assert.False(gl.levelAudioManager.IsMusicPaused);
	}

	[Fact]
	public void DistrictIsLockedUnlockedOrPlaysItsUnlock() {
		ProfileManager pm = Boot("MAP").profileManager;
		pm.SetLevelBool(LevelIDs.A2, LevelInfoTokens.Completed, true);
		pm.SetLevelBool(LevelIDs.A2, LevelInfoTokens.CompletedAnimated, true);
		pm.SetLevelBool(LevelIDs.B1, LevelInfoTokens.Completed, true);
		GraphicRaycaster gr = Host.Make("Canvas").AddComponent<GraphicRaycaster>();
		HandleDistrict district = null;
		// Each of the three districts gets two parts. A1 has no flags and stays locked, and A2 is
		// completed and already animated. B1 is completed but not animated, so it plays its
		// unlock. The loop leaves district at B1, the only one whose unlockEvent is counted.
		foreach(LevelIDs levelID in new[] { LevelIDs.A1, LevelIDs.A2, LevelIDs.B1 }) {
			district = Host.Make("District", gr.transform).AddComponent<HandleDistrict>();
			district.levelID = levelID;
			district.duration = 1;
			for(int i = 0; i < 2; i++)
				Host.Make("Part", district.transform).AddComponent<Renderer>().material.SetFloat("_BlendParam", 0.5f);
		}
		int unlocks = 0;
		district.unlockEvent += () => unlocks++;
		float[] Blend() => System.Array.ConvertAll(gr.GetComponentsInChildren<Renderer>(), r => r.material.GetFloat("_BlendParam"));

		// With duration 1, the locked parts read 0 at start, the unlocked ones 1, and B1's parts
		// keep 0.5. After one second B1's first part is at 1 and the GraphicRaycaster is off. Two
		// seconds later the second part is at 1, the raycaster is back, CompletedAnimated is
		// stored and the unlock has fired once.
		Engine.Frame(0);
		Assert.Equal(new[] { 0f, 0f, 1f, 1f, 0.5f, 0.5f }, Blend());
		Engine.Frame(1);
		Assert.Equal((1f, 0.5f, false), (Blend()[4], Blend()[5], gr.enabled));
		Engine.Frame(1);
		Engine.Frame(1);
		Assert.Equal((1f, true, true, 1), (Blend()[5], gr.enabled, pm.GetLevelBool(LevelIDs.B1, LevelInfoTokens.CompletedAnimated), unlocks));
	}

	[Fact]
	public void LevelButtonPausesMusicAndLoadsByRestartNameOrLevel() {
		GameLogic gl = Boot("B1");
		Engine.Frame(0);
		// Restart reloads the current B1, a scene name loads MAP, and an empty name falls back to
		// levelID C2; each click pauses the music.
		foreach(var (restart, scene, loaded) in new[] { (true, "MAP", "B1"), (false, "MAP", "MAP"), (false, "", "C2") }) {
			LevelButton button = Host.Make("Button").AddComponent<LevelButton>();
			button.restart = restart;
			button.sceneName = scene;
			button.levelID = LevelIDs.C2;
			button.OnButtonClicked();
			Assert.Equal((loaded, true), (Application.loadedLevelName, gl.levelAudioManager.IsMusicPaused));
		}
	}

	[Fact]
	public void LevelInfoNamesTheChapterAndLevel() {
		// Both scenes give level 3; B becomes chapter II while X gives no numeral, leaving two
		// spaces.
		foreach(var (scene, info) in new[] { ("B3", "CHAPTER II - LEVEL 3"), ("X3", "CHAPTER  - LEVEL 3") }) {
			Engine.Clear();
			Boot(scene);
			Text text = Host.Make("LevelInfo").AddComponent<Text>();
			text.gameObject.AddComponent<LevelInfo>();
			Engine.Frame(0);
			Assert.Equal(info, text.text);
		}
	}

	[Fact]
	public void LevelPrizeUnlocksThenLocksItsTokens() {
		ProfileManager pm = Boot("MAP").profileManager;
		GameObject prize = Host.Make("LevelPrize", null, false);
		LevelPrize lp = prize.AddComponent<LevelPrize>();
		// B2 is both unlocked and locked and ends false, so activating the prize applies locks
		// after unlocks.
		lp.unlockTokens = new ObscuredString[] { "B1_Completed", "B2_Completed" };
		lp.lockTokens = new ObscuredString[] { "B2_Completed" };
		prize.SetActive(true);
		Assert.Equal((true, false), (pm.GetLevelBool(LevelIDs.B1, LevelInfoTokens.Completed), pm.GetLevelBool(LevelIDs.B2, LevelInfoTokens.Completed)));
	}

	[Fact]
	public void LevelAudioPlaysTheLevelsMusicAndGivesOneWinSlotPerTower() {
		AudioClip init = new AudioClip(), start = new AudioClip(), ambient = new AudioClip();
		Host.Boot("A1", new LevelDescriptor { sceneName = "A1", levelMusicClipInit = init, levelMusicClipStart = start, levelAmbientClipStart = ambient });
		Engine.Frame(0);
		LevelAudioManager lam = Singleton<GameLogic>.Instance.levelAudioManager;
		lam.OnInitLevel(0);
		AudioSource[] s = lam.GetComponentsInChildren<AudioSource>();
		// The init clip plays at 0.07 through the Music group and the ambience at 0.5 through SFX,
		// both looping; StartLevel then swaps the music to the start clip.
		Assert.Equal(new[] { (init, 0.07f, true, true, "Music"), (ambient, 0.5f, true, true, "SFX") }, System.Array.ConvertAll(s, a => (a.clip, a.volume, a.loop, a.isPlaying, a.outputAudioMixerGroup.name)));
		lam.PauseMusic();
		bool paused = lam.IsMusicPaused;
		lam.UnpauseMusic();
		Singleton<GameLogic>.Instance.StartLevel();
		Assert.Equal((true, false, start), (paused, lam.IsMusicPaused, s[0].clip));

		AudioSource first = new AudioSource(), second = new AudioSource();
		// Each tower type has one win slot. The same source may ask again, another Jukebox source
		// is refused, an LGSenior source gets its own slot, and playWinSounds false refuses all.
		Assert.True(lam.CanPlayWinSource(first, TowerTypes.Jukebox) && lam.CanPlayWinSource(first, TowerTypes.Jukebox));
		Assert.False(lam.CanPlayWinSource(second, TowerTypes.Jukebox));
		Assert.True(lam.CanPlayWinSource(second, TowerTypes.LGSenior));
		lam.playWinSounds = false;
		Assert.False(lam.CanPlayWinSource(first, TowerTypes.Jukebox));

		Engine.Clear();
		// The _OUTRO scene gets no audio sources at all.
		Boot("_OUTRO");
		Engine.Frame(0);
		Assert.Empty(Singleton<GameLogic>.Instance.GetComponentsInChildren<AudioSource>());
	}

	[Fact]
	public void HintsShowAtTheAlertColumnAndHideAfterTheAlertDuration() {
		GameLogic gl = Boot("A1");
		gl.GlobalDescriptor.alertColumnIdx = 2;
		gl.GlobalDescriptor.alertDuration = 1;
		GameObject hint = Host.Make("Hint", null, false);
		Host.Make("Camera").AddComponent<CameraManager>().saAndPowerSlotsHints = new[] { hint };
		WaveManager wm = Host.Make("Waves").AddComponent<WaveManager>();
		KillAllEnemiesWave wave = wm.gameObject.AddComponent<KillAllEnemiesWave>();
		wave.dontDisableButtons = true;
		wm.waves = new Wave[] { wave, wave };
		Host.Make("HintReminder").AddComponent<HintReminder>();

		// In half-second steps the hint is hidden at 0.5, shown at 1 and 1.5, and hidden again at
		// 2, which is one second of showing to match alertDuration 1.
		foreach(bool shown in new[] { false, true, true, false }) {
			Engine.Frame(0.5f);
			Assert.Equal(shown, hint.activeSelf);
		}
	}

	[Fact]
	public void WaveHoldsWhileEnemiesLiveThenDisablesTheTowerButtons() {
		Boot("A1");
		TowerButton tower = Host.Make("TowerButton", Host.Make("Canvas_Slots_Towers").transform).AddComponent<TowerButton>();
		tower.buttonIsSelected = true;
		Button button = tower.gameObject.AddComponent<Button>();
		WaveManager wm = Host.Make("Waves").AddComponent<WaveManager>();
		KillAllEnemiesWave wave = wm.gameObject.AddComponent<KillAllEnemiesWave>();
		wm.waves = new Wave[] { wave };
		int column = 0;
		wm.columnReached += i => column = i;
		// A tagged Tofu projectile holds the wave like a living enemy, but a tagged object with
		// neither component does not: once the Tofu is gone the condition holds while Other
		// remains.
		GameObject[] enemies = { Host.Make("Enemy"), Host.Make("Tofu"), Host.Make("Other") };
		foreach(GameObject enemy in enemies)
			enemy.tag = "Enemy";
		EnemyHealth health = enemies[0].AddComponent<EnemyHealth>();
		health.health = 1;
		enemies[1].AddComponent<TofuProjectile>();

		Engine.Frame(0);
		health.health = 0;
		Engine.Frame(0);
		Assert.Equal(0, column);
		Object.Destroy(enemies[1]);
		// With dontDisableButtons set, the selected tower button stays usable when the condition
		// is checked. Once the flag is cleared, the next frame moves to column 1 and disables and
		// deselects the button.
		wave.dontDisableButtons = true;
		Assert.True(wave.ConditionSatisfied() && button.interactable && tower.buttonIsSelected);
		wave.dontDisableButtons = false;
		Engine.Frame(0);
		Assert.Equal((1, false, false), (column, button.interactable, tower.buttonIsSelected));
	}

	[Fact]
	public void HideCashCounterHidesTheCashPartAndGoes() {
		GameLogic gl = Boot("A1");
		CameraManager cm = Host.Make("Camera").AddComponent<CameraManager>();
		GameObject local = Host.Make("Local", cm.transform), shadow = Host.Make("Shadow", cm.transform);
		local.tag = "GUIIteamsLocal";
		shadow.tag = "GUIObjectsShadow";
		// In both runs the hider removes itself and hides the local cash part; the shadow part
		// stays shown only with localMoney.
		foreach(bool localMoney in new[] { true, false }) {
			gl.localMoney = localMoney;
			GameObject hider = Host.Make("HideCashCounter");
			hider.AddComponent<HideCashCounter>();
			Engine.Frame(0);
			Assert.Equal((false, false, localMoney), ((bool)hider, local.activeSelf, shadow.activeSelf));
		}
	}

	[Fact]
	public void HighFiveLosesTheGame() {
		Boot("A1");
		GameObject screen = Host.Make("LooseScreen", null, false);
		Host.Make("LooseGame").AddComponent<LooseGame>().looseScreen = screen;
		Engine.Frame(0);
		// Entering the high-five state on any model must show the lose screen.
		new HighFiveState().OnStateEnter(Host.Make("Model").AddComponent<Animator>(), new AnimatorStateInfo(), 0);
		Assert.True(screen.activeSelf);
	}

	[Fact]
	public void LackOfCoffeeGoesBackOrStartsTheLevel() {
		AudioClip start = new AudioClip();
		Host.Boot("A1", new LevelDescriptor { sceneName = "A1", levelMusicClipStart = start });
		Camera avatar = Host.Make("AvatarCamera").AddComponent<Camera>();
		avatar.enabled = false;
		LackCoffeWarning back = Host.Make("Warning").AddComponent<LackCoffeWarning>(), yes = Host.Make("Warning").AddComponent<LackCoffeWarning>();
		yes.sscont = Host.Make("SelectScreen").AddComponent<SelectScreenContinue>();
		Engine.Frame(0);

		// OnBack re-enables the avatar camera and removes its warning. A second OnBack must still
		// run once that camera is gone. OnYes removes its warning, hides the select screen and
		// starts the level's start music.
		back.OnBack();
		Assert.Equal((true, false), (avatar.enabled, (bool)back));
		Object.Destroy(avatar.gameObject);
		Host.Make("Warning").AddComponent<LackCoffeWarning>().OnBack();
		yes.OnYes();
		Assert.Equal((false, false, start), ((bool)yes, yes.sscont.gameObject.activeSelf, Singleton<GameLogic>.Instance.GetComponentsInChildren<AudioSource>()[0].clip));
	}

	[Fact]
	public void SkipperTogglesItsColourAndAsksForAchievements() {
		GameLogic gl = Boot("A1");
		Image image = Host.Make("LevelSkipper").AddComponent<Image>();
		LevelSkipper skipper = image.gameObject.AddComponent<LevelSkipper>();
		// Each toggle flips skippingLevelsEnabled and colours the image green when on and blue
		// when off. The achievements request shows only as console output, so the console is
		// redirected to read it.
		skipper.ToggleSkipper();
		Assert.Equal((true, Color.green), (gl.skippingLevelsEnabled, image.color));
		skipper.ToggleSkipper();
		Assert.Equal((false, Color.blue), (gl.skippingLevelsEnabled, image.color));
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		skipper.TurnOnAchievements();
		Assert.Contains("achievements", output.ToString());
	}
}
