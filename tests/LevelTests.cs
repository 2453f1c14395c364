using System.IO;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

/// <summary>
/// Jobs 2 to 12: the map, level and interface parts, run in a scene on the stand-in's frames.
/// </summary>
public class LevelTests : SceneTest {
	static Renderer[] District(LevelIDs levelID, Transform canvas) {
		HandleDistrict district = Host.Make("District", canvas).AddComponent<HandleDistrict>();
		district.levelID = levelID;
		district.duration = 1;
		Renderer[] rends = { Host.Make("Part", district.transform).AddComponent<Renderer>(), Host.Make("Part", district.transform).AddComponent<Renderer>() };
		foreach(Renderer rend in rends)
			rend.material.SetFloat("_BlendParam", 0.5f);
		return rends;
	}

	static float[] Blend(Renderer[] rends) {
		return System.Array.ConvertAll(rends, r => r.material.GetFloat("_BlendParam"));
	}

	[Fact]
	public void DistrictIsLockedUnlockedOrPlaysItsUnlock() {
		ProfileManager pm = Boot("MAP").profileManager;
		pm.SetLevelBool(LevelIDs.A2, LevelInfoTokens.Completed, true);
		pm.SetLevelBool(LevelIDs.A2, LevelInfoTokens.CompletedAnimated, true);
		pm.SetLevelBool(LevelIDs.B1, LevelInfoTokens.Completed, true);
		GraphicRaycaster gr = Host.Make("Canvas").AddComponent<GraphicRaycaster>();
		Renderer[] locked = District(LevelIDs.A1, gr.transform), unlocked = District(LevelIDs.A2, gr.transform), unlocking = District(LevelIDs.B1, gr.transform);
		int unlocks = 0;
		unlocking[0].GetComponentInParent<HandleDistrict>().unlockEvent += () => unlocks++;

		Engine.Frame(0);
		Assert.Equal(new[] { 0f, 0f }, Blend(locked));
		Assert.Equal(new[] { 1f, 1f }, Blend(unlocked));
		Engine.Frame(1);
		Assert.Equal(new[] { 1f, 0.5f }, Blend(unlocking));
		Assert.False(gr.enabled);
		Assert.False(pm.GetLevelBool(LevelIDs.B1, LevelInfoTokens.CompletedAnimated));
		Engine.Frame(1);
		Engine.Frame(1);
		Assert.Equal(new[] { 1f, 1f }, Blend(unlocking));
		Assert.True(gr.enabled);
		Assert.True(pm.GetLevelBool(LevelIDs.B1, LevelInfoTokens.CompletedAnimated));
		Assert.Equal(1, unlocks);
	}

	[Fact]
	public void LevelButtonPausesMusicAndLoadsByRestartNameOrLevel() {
		GameLogic gl = Boot("B1");
		Engine.Frame(0);
		foreach(var (restart, scene, loaded) in new[] { (true, "MAP", "B1"), (false, "MAP", "MAP"), (false, "", "C2") }) {
			LevelButton button = Host.Make("Button").AddComponent<LevelButton>();
			button.restart = restart;
			button.sceneName = scene;
			button.levelID = LevelIDs.C2;
			button.OnButtonClicked();
			Assert.Equal(loaded, Application.loadedLevelName);
			Assert.True(gl.levelAudioManager.IsMusicPaused);
		}
	}

	[Fact]
	public void LevelInfoNamesTheChapterAndLevel() {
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
		GameObject prize = Host.Make("LevelPrize");
		prize.SetActive(false);
		LevelPrize lp = prize.AddComponent<LevelPrize>();
		lp.unlockTokens = new ObscuredString[] { "B1_Completed", "B2_Completed" };
		lp.lockTokens = new ObscuredString[] { "B2_Completed" };
		prize.SetActive(true);
		Assert.True(pm.GetLevelBool(LevelIDs.B1, LevelInfoTokens.Completed));
		Assert.False(pm.GetLevelBool(LevelIDs.B2, LevelInfoTokens.Completed));
	}

	[Fact]
	public void LevelAudioPlaysTheLevelsMusicAndGivesOneWinSlotPerTower() {
		AudioClip init = new AudioClip(), start = new AudioClip(), ambient = new AudioClip();
		Host.Boot("A1", new LevelDescriptor { sceneName = "A1", levelMusicClipInit = init, levelMusicClipStart = start, levelAmbientClipStart = ambient });
		Engine.Frame(0);
		GameLogic gl = Singleton<GameLogic>.Instance;
		LevelAudioManager lam = gl.levelAudioManager;
		lam.OnInitLevel(0);
		AudioSource[] sources = lam.GetComponentsInChildren<AudioSource>();
		Assert.Equal(2, sources.Length);
		Assert.Equal((init, 0.07f, true, true, "Music"), (sources[0].clip, sources[0].volume, sources[0].loop, sources[0].isPlaying, sources[0].outputAudioMixerGroup.name));
		Assert.Equal((ambient, 0.5f, true, true, "SFX"), (sources[1].clip, sources[1].volume, sources[1].loop, sources[1].isPlaying, sources[1].outputAudioMixerGroup.name));
		lam.PauseMusic();
		Assert.True(lam.IsMusicPaused);
		lam.UnpauseMusic();
		Assert.False(lam.IsMusicPaused);
		gl.StartLevel();
		Assert.Equal((start, true), (sources[0].clip, sources[0].isPlaying));

		AudioSource first = new AudioSource(), second = new AudioSource();
		Assert.True(lam.CanPlayWinSource(first, TowerTypes.Jukebox));
		Assert.True(lam.CanPlayWinSource(first, TowerTypes.Jukebox));
		Assert.False(lam.CanPlayWinSource(second, TowerTypes.Jukebox));
		Assert.True(lam.CanPlayWinSource(second, TowerTypes.LGSenior));
		lam.playWinSounds = false;
		Assert.False(lam.CanPlayWinSource(first, TowerTypes.Jukebox));

		Engine.Clear();
		Boot("_OUTRO");
		Engine.Frame(0);
		Assert.Empty(Singleton<GameLogic>.Instance.GetComponentsInChildren<AudioSource>());
	}

	[Fact]
	public void HintsShowAtTheAlertColumnAndHideAfterTheAlertDuration() {
		GameLogic gl = Boot("A1");
		gl.GlobalDescriptor.alertColumnIdx = 2;
		gl.GlobalDescriptor.alertDuration = 1;
		GameObject hint = Host.Make("Hint");
		hint.SetActive(false);
		Host.Make("Camera").AddComponent<CameraManager>().saAndPowerSlotsHints = new[] { hint };
		WaveManager wm = Host.Make("Waves").AddComponent<WaveManager>();
		KillAllEnemiesWave wave = wm.gameObject.AddComponent<KillAllEnemiesWave>();
		wave.dontDisableButtons = true;
		wm.waves = new Wave[] { wave, wave };
		Host.Make("HintReminder").AddComponent<HintReminder>();

		foreach(bool shown in new[] { false, true, true, false }) {
			Engine.Frame(0.5f);
			Assert.Equal(shown, hint.activeSelf);
		}
	}

	static GameObject Enemy() {
		GameObject enemy = Host.Make("Enemy");
		enemy.tag = Tags.Enemy.ToString();
		return enemy;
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
		EnemyHealth health = Enemy().AddComponent<EnemyHealth>();
		health.health = 1;
		GameObject tofu = Enemy();
		tofu.AddComponent<TofuProjectile>();
		Enemy();

		Engine.Frame(0);
		health.health = 0;
		Engine.Frame(0);
		Assert.Equal(0, column);
		Object.Destroy(tofu);
		wave.dontDisableButtons = true;
		Assert.True(wave.ConditionSatisfied());
		Assert.True(button.interactable && tower.buttonIsSelected);
		wave.dontDisableButtons = false;
		Engine.Frame(0);
		Assert.Equal(1, column);
		Assert.False(button.interactable || tower.buttonIsSelected);
	}

	[Fact]
	public void HideCashCounterHidesTheCashPartAndGoes() {
		GameLogic gl = Boot("A1");
		CameraManager cm = Host.Make("Camera").AddComponent<CameraManager>();
		GameObject local = Host.Make("Local", cm.transform), shadow = Host.Make("Shadow", cm.transform);
		local.tag = Tags.GUIIteamsLocal.ToString();
		shadow.tag = Tags.GUIObjectsShadow.ToString();
		foreach(bool localMoney in new[] { true, false }) {
			gl.localMoney = localMoney;
			GameObject hider = Host.Make("HideCashCounter");
			hider.AddComponent<HideCashCounter>();
			Engine.Frame(0);
			Assert.False(hider);
			Assert.Equal((false, localMoney), (local.activeSelf, shadow.activeSelf));
		}
	}

	[Fact]
	public void HighFiveLosesTheGame() {
		Boot("A1");
		GameObject screen = Host.Make("LooseScreen");
		screen.SetActive(false);
		Host.Make("LooseGame").AddComponent<LooseGame>().looseScreen = screen;
		Engine.Frame(0);
		new HighFiveState().OnStateEnter(Host.Make("Model").AddComponent<Animator>(), new AnimatorStateInfo(), 0);
		Assert.True(screen.activeSelf);
	}

	[Fact]
	public void LackOfCoffeeGoesBackOrStartsTheLevel() {
		AudioClip start = new AudioClip();
		Host.Boot("A1", new LevelDescriptor { sceneName = "A1", levelMusicClipStart = start });
		Camera avatar = Host.Make("AvatarCamera").AddComponent<Camera>();
		avatar.enabled = false;
		SelectScreenContinue select = Host.Make("SelectScreen").AddComponent<SelectScreenContinue>();
		LackCoffeWarning back = Host.Make("Warning").AddComponent<LackCoffeWarning>(), yes = Host.Make("Warning").AddComponent<LackCoffeWarning>();
		yes.sscont = select;
		Engine.Frame(0);

		back.OnBack();
		Assert.True(avatar.enabled);
		Assert.False(back);
		Object.Destroy(avatar.gameObject);
		Host.Make("Warning").AddComponent<LackCoffeWarning>().OnBack();
		yes.OnYes();
		Assert.False(yes);
		Assert.False(select.gameObject.activeSelf);
		Assert.Equal(start, Singleton<GameLogic>.Instance.GetComponentsInChildren<AudioSource>()[0].clip);
	}

	[Fact]
	public void SkipperTogglesItsColourAndAsksForAchievements() {
		GameLogic gl = Boot("A1");
		Image image = Host.Make("LevelSkipper").AddComponent<Image>();
		LevelSkipper skipper = image.gameObject.AddComponent<LevelSkipper>();
		skipper.ToggleSkipper();
		Assert.Equal((true, Color.green), (gl.skippingLevelsEnabled, image.color));
		skipper.ToggleSkipper();
		Assert.Equal((false, Color.blue), (gl.skippingLevelsEnabled, image.color));
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		skipper.TurnOnAchievements();
		Assert.Contains("achievements", output.ToString());
	}
}
