/*
 * Builds enemies as their prefabs are laid out, with movement, stats and damage on a root above a
 * Model child that holds the event receiver and Animator, then fires animation events at the model
 * by name. Each test wires its references and runs one zero-length Engine.Frame before sending
 * events. Results are read back as Animator bools through Param, as component fields, or as
 * objects found in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies and towers built as their prefabs are, events fired by name.
/// </summary>
public class EnemyTests : SceneTest {
	/// <summary>
	/// Returns the Model child, where events are received; root components are reached through
	/// GetComponentInParent or transform.root. TDamage lets the karateka test use KaratekaBicycle
	/// in place of EnemyDamage.
	/// </summary>
	static GameObject Hipster<TDamage, TEvents>() where TDamage : EnemyDamage, new() where TEvents : Component, new() {
		GameObject root = Host.Make("Hipster");
		root.AddComponent<StateMachine>();
		root.AddComponent<EnemyMove>();
		root.AddComponent<EnemyStats>();
		root.AddComponent<TDamage>();
		GameObject model = Host.Make("Model", root.transform);
		model.AddComponent<TEvents>();
		model.AddComponent<Animator>();
		return model;
	}

	static bool Param(GameObject model, string name) {
		return model.GetComponent<Animator>().GetBool(Animator.StringToHash(name));
	}

	[Fact]
	public void HipsterEventsWalkSitShootRideAndUncover() {
		TableBarrier table = Host.Make("Table").AddComponent<TableBarrier>();
		GameObject sitter = Hipster<EnemyDamage, HipsterBasicEvents>(), other = Hipster<EnemyDamage, HipsterBasicEvents>(), tofu = Host.Make("Tofu", null, false);
		GameObject skater = Hipster<EnemyDamage, HipsterSkateEvents>(), what = Hipster<EnemyDamage, HipsterWhatEvents>(), whatRoot = what.transform.root.gameObject;
		EnemyMove move = sitter.GetComponentInParent<EnemyMove>();
		// Locking the shared table to the other hipster's root is what makes the first sitter's
		// SitStartCompleted set the high-five pair on both Animators.
		move.tableBarrier = other.GetComponentInParent<EnemyMove>().tableBarrier = table;
		table.lockedObject = other.transform.root.gameObject;
		tofu.AddComponent<TofuProjectile>();
		move.gameObject.AddComponent<EnemyShoot>().projectilePrefab = tofu;
		move.gameObject.AddComponent<GenericShoot>().projectilePrefabs = new[] { tofu, tofu };
		whatRoot.AddComponent<WhatUncover>().hipsterPrefab = Host.Make("Uncovered", null, false);
		Engine.Frame(0);

		sitter.SendMessage("StartWalking");
		sitter.SendMessage("SitStartCompleted");
		Assert.True(move.canMove && Param(sitter, "SitHighFive") && Param(other, "WalkHighFive") && Param(other, "IsOtherSitting"));
		Assert.True(table.releaseBarrier && sitter.GetComponentInParent<EnemyDamage>().atTable);
		// Without the lock, the second sit must still release the barrier and mark itself at the
		// table, but must set no SitHighFive.
		table.lockedObject = null;
		table.releaseBarrier = false;
		other.SendMessage("SitStartCompleted");
		Assert.True(table.releaseBarrier && other.GetComponentInParent<EnemyDamage>().atTable && !Param(other, "SitHighFive"));

		sitter.SendMessage("CreateProjectile");
		sitter.SendMessage("CreateProjectiles");
		// One projectile from CreateProjectile plus one per entry of the two-entry array makes
		// three; the inactive template is not counted.
		Assert.Equal(3, Object.FindObjectsOfType<TofuProjectile>().Length);
		Assert.True(Param(skater, "IsRiding") && Param(skater, "RideStart"));
		what.SendMessage("Uncover");
		what.SendMessage("DestroyObject");
		// whatRoot must read false through GameObject's bool conversion, because DestroyObject
		// sent to the model removes the whole root.
		Assert.True(GameObject.Find("Uncovered") && !whatRoot);
	}

	[Fact]
	public void DeathEventsSpeedUpAndEmptyEventsPlayTurnAndFlash() {
		GameObject model = Hipster<EnemyDamage, HipsterDeathEvents>(), flashing = Host.Make("Flashing"), empty = Host.Make("Model", flashing.transform);
		HipsterDeathEvents death = model.GetComponent<HipsterDeathEvents>();
		Renderer shirt = Host.Make("Shirt", model.transform).AddComponent<Renderer>();
		death.flipObjects = new[] { shirt.gameObject };
		death.flipMaterial = new Material();
		EnemyMove move = model.GetComponentInParent<EnemyMove>();
		move.movementSpeed = 2;
		move.moveDirection = Vector3.right;
		flashing.AddComponent<Flashing>().enabled = false;
		AudioSource source = empty.AddComponent<AudioSource>();
		Renderer body = empty.AddComponent<Renderer>();
		empty.AddComponent<Hipster_Events_Empty>();
		Engine.Frame(0);

		// Each event multiplies speed by 1.5. TurnAround takes 2 to 3 and turns over the x
		// direction, the model's z scale and the shirt material. Run takes 3 to 4.5 facing right,
		// and Fly takes 4.5 to 6.75 pointing up.
		model.SendMessage("TurnAround");
		Assert.Equal((-1f, 3f, -1f, death.flipMaterial), (model.transform.localScale.z, move.movementSpeed, move.moveDirection.x, shirt.material));
		model.SendMessage("Run");
		Assert.Equal((4.5f, Vector3.right), (move.movementSpeed, move.moveDirection));
		model.SendMessage("Fly");
		Assert.Equal((6.75f, Vector3.up), (move.movementSpeed, move.moveDirection));

		empty.SendMessage("PlayAudio", new AudioClip());
		empty.SendMessage("TurnAround");
		empty.SendMessage("DetachedFlashing");
		// After 0.15 seconds DetachedFlashing has the body Renderer off; after 0.1 more, 0.25 in
		// all, it is on again.
		Engine.Frame(0.15f);
		Assert.Equal((true, -1f, false), (source.isPlaying, empty.transform.localScale.z, body.enabled));
		Engine.Frame(0.1f);
		Assert.True(body.enabled);
	}

	[Fact]
	public void PhoneGroupAddsThePhoneModifierOnceAndRemovesIt() {
		Animator model = Hipster<EnemyDamage, HipsterBasicEvents>().GetComponent<Animator>();
		EnemyStats stats = model.GetComponentInParent<EnemyStats>();
		// Entering twice must still leave a single Phone modifier; exiting removes it, resets
		// modifiedState to None and clears the Hit trigger.
		HipsterPhoneGroupState state = new HipsterPhoneGroupState();
		state.OnStateMachineEnter(model, 0);
		state.OnStateMachineEnter(model, 0);
		Assert.Equal(ModifiedState.Phone, Assert.Single(stats.moveModifier.modifiers));
		model.SetTrigger(Animator.StringToHash("Hit"));
		state.OnStateMachineExit(model, 0);
		Assert.Empty(stats.moveModifier.modifiers);
		Assert.Equal((ModifiedState.None, false), (stats.modifiedState, Param(model.gameObject, "Hit")));
	}

	[Fact]
	public void KaratekaKicksATowerInRangeUntilItFallsOrTimeRunsOut() {
		GameObject model = Hipster<KaratekaBicycle, KaratekaEvents>(), tower = Host.Make("Tower", null, false);
		KaratekaBicycle kb = model.GetComponentInParent<KaratekaBicycle>();
		EnemyMove move = kb.GetComponent<EnemyMove>();
		// The tower sits 1.5 along attackDirection, inside attackRange 2, on layer 8, which the
		// mask 1 << 8 selects; 6 damage against 10 health leaves 4 after one kick.
		move.canMove = kb.paused = true;
		kb.attackDirection = new Vector2(1, 0);
		kb.attackRange = 2;
		tower.layer = 8;
		kb.targetLayer = 1 << 8;
		kb.demage = 6;
		kb.maxBicycleTime = kb.cd = 1;
		tower.transform.position = new Vector3(1.5f, 0, 0);
		Collider2D collider = tower.AddComponent<Collider2D>();
		TowerHealth health = tower.AddComponent<TowerHealth>();
		health.initialHealth = 10;
		tower.SetActive(true);
		int hits = 0;
		health.hitEvent += caller => hits++;

		// With cooldown 1, the paused frame keeps it at 1 and the frame at the table lowers it to
		// 0.5 without attacking. The next half second reaches 0, starts the bicycle and stops
		// movement.
		Engine.Frame(0.5f);
		kb.paused = false;
		kb.atTable = true;
		Engine.Frame(0.5f);
		Assert.Equal((0.5f, false), (kb.cd, kb.IsAttacking));
		kb.atTable = false;
		Engine.Frame(0.5f);
		Assert.True(kb.IsAttacking && Param(model, "BicycleStart") && !move.canMove);

		model.SendMessage("Kick");
		model.SendMessage("CheckTowerOrTime");
		Assert.Equal((1, 4, false), (hits, health.CurrentHealth, Param(model, "BicycleStop")));
		// A one-second frame uses up maxBicycleTime 1, so the check that passed above now sets
		// BicycleStop.
		Engine.Frame(1);
		model.SendMessage("CheckTowerOrTime");
		model.SendMessage("BicycleFinished");
		Assert.True(Param(model, "BicycleStop") && move.canMove && !kb.IsAttacking && !Param(model, "BicycleStart"));

		Engine.Frame(0);
		model.GetComponent<Animator>().ResetTrigger(Animator.StringToHash("BicycleStop"));
		// With the trigger reset, a disabled collider leaves no tower in range, which alone must
		// stop the bicycle.
		collider.enabled = false;
		model.SendMessage("CheckTowerOrTime");
		Assert.True(Param(model, "BicycleStop"));
		collider.enabled = true;
		model.SendMessage("CheckTowerOrTime");
		// The second kick takes health from 4 to 0 rather than -2, and BicycleStarted after
		// BicycleFinished must leave movement off.
		model.SendMessage("Kick");
		model.SendMessage("BicycleFinished");
		model.SendMessage("BicycleStarted");
		Assert.Equal((0, false), (health.CurrentHealth, move.canMove));
		model.GetComponent<Animator>().SetTrigger(Animator.StringToHash("Attack"));
		Engine.Frame(0);
		Assert.False(kb.IsAttacking || Param(model, "Attack"));
	}

	[Fact]
	public void TowerShootsOnItsEventAndItsProjectileEngagesPowerups() {
		GameObject tower = Host.Make("Tower"), projectile = Host.Make("Projectile", null, false), model = Host.Make("Model", tower.transform), created = null;
		projectile.AddComponent<Projectile>();
		projectile.AddComponent<HandleEngageInfo>();
		TowerShoot shoot = tower.AddComponent<TowerShoot>();
		shoot.projectilePrefab = projectile;
		shoot.projectileCreatedEvent += p => created = p;
		tower.AddComponent<HandleShootInfo>();
		LGSeniorTowerEvents events = model.AddComponent<LGSeniorTowerEvents>();
		Engine.Frame(0);

		model.SendMessage("Shoot");
		Engine.Frame(0);
		created.GetComponent<Projectile>().EngagePowerup(Host.Make("Phone").AddComponent<PowerupTelephone>());
		// With no shootEffectPrefab nothing is added and Model stays the only child; once it is
		// set, the effect becomes the second child under the prefab's name.
		model.SendMessage("ShootEffect");
		Assert.Equal(1, tower.transform.childCount);
		events.shootEffectPrefab = Host.Make("Effect", null, false);
		model.SendMessage("ShootEffect");
		Assert.Equal("Effect", tower.transform.GetChild(1).gameObject.name);
	}

	[Fact]
	public void JukeboxClickColliderIsOffWhileItFalls() {
		GameObject jukebox = Host.Make("Jukebox");
		Collider2D click = Host.Make("ClickCollider", jukebox.transform).AddComponent<Collider2D>();
		Animator animator = Host.Make("Model", jukebox.transform).AddComponent<Animator>();
		jukebox_fall_state state = new jukebox_fall_state();
		// The ClickCollider is a sibling of the Animator's object, switched off on entry and back
		// on at exit.
		state.OnStateEnter(animator, new AnimatorStateInfo(), 0);
		Assert.False(click.enabled);
		state.OnStateExit(animator, new AnimatorStateInfo(), 0);
		Assert.True(click.enabled);
	}

	[Fact]
	public void HelpersFindDirectChildrenAndTaggedObjectsAndShuffle() {
		Transform parent = Host.Make("Parent").transform;
		GameObject a = Host.Make("A", parent), b = Host.Make("B", parent), grandchild = Host.Make("C", a.transform);
		a.tag = b.tag = grandchild.tag = "Enemy";
		// The child searches see only direct children, so the tagged grandchild is skipped, while
		// the scene-wide searches find all three and return A first.
		Assert.Same(a.transform, parent.FindChildWithTag(Tags.Enemy));
		Assert.Equal(new[] { a.transform, b.transform }, parent.FindChildrenWithTag(Tags.Enemy));
		Assert.Null(parent.FindChildWithTag(Tags.GUIObjectsShadow));
		Assert.Empty(parent.FindChildrenWithTag(Tags.GUIObjectsShadow));
		Assert.Same(a, Helpers.FindGameObjectWithTag(Tags.Enemy));
		Assert.Equal(3, Helpers.FindGameObjectsWithTag(Tags.Enemy).Length);

		List<Transform> list = new List<Transform> { a.transform, b.transform, parent };
		GameObject[] array = { a, b, grandchild };
		// Only membership is checked: shuffling may reorder but must keep every element.
		Helpers.reshuffle(list);
		Helpers.reshuffle(array);
		Assert.True(new HashSet<Transform>(list).SetEquals(new[] { a.transform, b.transform, parent }) && new HashSet<GameObject>(array).SetEquals(new[] { a, b, grandchild }));
	}
}
