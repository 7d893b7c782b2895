/*
 * Each test loads a scene through Play, which clears preferences, held axes and buttons and runs a
 * level's first frame, then sets input and advances frames before reading transforms, components,
 * HUD text, PlayerPrefs and the loaded scene. Play.Key, Touch and Click each add their input and
 * then run one frame, so the frame counts below include those frames. Shared state sits in static
 * places such as Input.Axes, PlayerPrefs and ImpactManager.score. That is why an axis is set back
 * to zero once it has served, and why Engine.Load is used instead of Play.Load when preferences
 * must survive a reload.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played through the host's scenes with the program's input and frames.
/// </summary>
public class JobTests
{
	[Fact]
	public void VerticalAxisAndForwardPadMoveThePlayerAlongItsFacing ()
	{
		Play.Load(2);
		Input.Axes["Vertical"] = 1;
		// The player starts facing +z, so ten frames at full Vertical should carry it about two
		// units along z and none along x.
		Play.Frames(10);
		Input.Axes["Vertical"] = 0;
		Vector3 walked = Scenes.Player.transform.position;
		Assert.InRange(walked.z, 1.9f, 2.2f);
		Assert.Equal(0, walked.x, 3);

		// Touch runs one frame itself, so with the nine below the forward pad also gets ten frames
		// and should cover the same two units.
		Play.Touch(100, 250, TouchPhase.Began);
		Play.Frames(9);
		Assert.InRange(Scenes.Player.transform.position.z - walked.z, 1.9f, 2.2f);

		// A finger that slides off the pad stops it when lifted, and so does a cancelled touch.
		Play.Touch(300, 400, TouchPhase.Ended);
		// Position is taken after the Ended frame, and the next two frames must add nothing to z
		// at one decimal.
		walked = Scenes.Player.transform.position;
		Play.Frames(2);
		Assert.Equal(walked.z, Scenes.Player.transform.position.z, 1);
		Play.Touch(100, 250, TouchPhase.Began);
		Play.Touch(100, 250, TouchPhase.Canceled);
		Play.Frames(2);
		// The Began frame walks once, about 0.2 at the rate of two units in ten frames, and the
		// Canceled frame stops the pad, so the total is walked.z plus 0.2.
		Assert.Equal(walked.z + 0.2f, Scenes.Player.transform.position.z, 1);
	}

	[Fact]
	public void MouseXTurnsThePlayerOnlyWhileALookTouchIsDown ()
	{
		Play.Load(2);
		// With no touch down, a Mouse X of 30 must leave the player facing +z.
		Input.Axes["Mouse X"] = 30;
		Play.Frames(1);
		Assert.Equal(1, Scenes.Player.transform.forward.z, 3);
		Play.Touch(900, 400, TouchPhase.Began);
		Play.Frames(1);
		// Heading is read through forward: +x here means a quarter turn once the look touch is
		// down, and -z below means a half turn after its release and three frames.
		Assert.Equal(1, Scenes.Player.transform.forward.x, 3);
		Play.Touch(900, 400, TouchPhase.Ended);
		Play.Frames(3);
		Assert.Equal(-1, Scenes.Player.transform.forward.z, 3);
	}

	[Fact]
	public void AShotHitsTheEnemyAheadOnceScoresAndShowsTheBodyDecal ()
	{
		Play.Load(2);
		Health enemy = Play.Health("Enemy1");
		ImpactManager impacts = Play.Impacts;
		Play.Key(KeyCode.J);
		// 400 × 1.5 = 600 over (1 + 20) × 20 = 420 takes about 1.43, leaving about 98.57, the
		// no-armour case of RuleTests.
		Assert.Equal(100 - 600 / (21 * 20f), enemy.CurrentHealth, 3);
		Assert.Equal(1, ImpactManager.score);
		Assert.Equal("Score: 1", Scenes.Hud.transform.FindChild("Score").guiText.text);
		Assert.Equal(29, Play.Gun.CurrentAmmoInClip);
		Assert.True(impacts.DecalClone.activeSelf);
		Assert.Same(enemy.transform, impacts.DecalClone.transform.parent);
		Assert.Equal(1, Vector3.Distance(impacts.DecalClone.transform.position, enemy.transform.position), 1);
		Assert.Same(impacts.texBody, impacts.DecalClone.renderer.material.mainTexture);
		Assert.True(impacts.MyBulletDecal.prtBodyClone.isPlaying);

		// Face sets the rotation directly, and six frames let the shot delay pass. The asserts
		// below expect the shot at 45° to miss both enemies: a round is spent, but no health or
		// score changes.
		Play.Face(45);
		Play.Frames(6);
		float health = enemy.CurrentHealth;
		Play.Key(KeyCode.J);
		Assert.Equal(28, Play.Gun.CurrentAmmoInClip);
		Assert.Equal(health, enemy.CurrentHealth);
		Assert.Equal(100, Play.Health("Enemy2").CurrentHealth);
		Assert.Equal(1, ImpactManager.score);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void EachSurfaceGetsItsTextureParticlesAndSoundAndTheBarrelIsPushed (int soundCheck)
	{
		Play.Load(2, soundCheck);
		ImpactManager impacts = Play.Impacts;
		// Each heading faces one surface, and its name builds the reflected field names tex…,
		// prt…Clone and the printed sound line, so renaming those fields breaks this test.
		foreach (var surface in new[] { (270, "Concrete"), (90, "Wood"), (180, "Metal"), (135, "Ground") })
		{
			Play.Face(surface.Item1);
			// Printed swaps Console.Out only around this shot, so the sound line is caught from
			// this shot alone.
			string printed = Play.Printed(() => Play.Shoot());
			Assert.Same(typeof(ImpactManager).GetField("tex" + surface.Item2).GetValue(impacts), impacts.DecalClone.renderer.material.mainTexture);
			Assert.True(((ParticleSystem)typeof(BulletDecal).GetField("prt" + surface.Item2 + "Clone").GetValue(impacts.MyBulletDecal)).isPlaying);
			// The sound line must appear exactly when Play.Load set Sound_Check to 1.
			Assert.Equal(soundCheck == 1, printed.Contains("sound snd" + surface.Item2));
		}

		Play.Face(315);
		Play.Shoot();
		Vector3 push = GameObject.FindGameObjectWithTag("DestroyableObject").rigidbody.velocity;
		// AddForce adds force / mass to velocity, so the 400 read here is the push divided by the
		// barrel's mass, and it must point along the player's facing.
		Assert.Equal(400, push.magnitude, 2);
		Assert.Equal(0, Vector3.Angle(push, Scenes.Player.transform.forward), 1);
	}

	[Fact]
	public void QPAndTheScrollWheelSwitchWeaponsAfterTheDropOutAndKeepTheScore ()
	{
		Play.Load(2);
		// One shot scores 1 here, and the check at the end shows that switching weapons keeps the
		// score.
		Play.Shoot();
		PlayerController controller = Play.Controller;
		GameObject rifle = controller.MainWeaponGO;
		// Q is left held, and the loop counts frames until the main weapon changes, which should
		// take 10 to 12 frames.
		Input.Keys.Add(KeyCode.Q);
		int frames = 0;
		for (; controller.MainWeaponGO == rifle; frames++)
			Play.Frames(1);
		Assert.InRange(frames, 10, 12);
		Assert.False(rifle.activeSelf);
		// After the rifle, entry 5 becomes active and plays its drop-in animation.
		Assert.True(controller.WeaponsList[5].activeSelf);
		Assert.True(controller.MainWeaponGO.animation.IsPlaying(Play.Gun.DropinAnimName));

		Play.Key(KeyCode.Q);
		// Twelve frames cover the switch time counted above.
		Play.Frames(12);
		Assert.Same(controller.WeaponsList[6], controller.MainWeaponGO);
		Play.Key(KeyCode.Q);
		Play.Frames(12);
		Assert.Same(rifle, controller.MainWeaponGO);

		// From index 0, P selects entry 6, and one scroll-wheel step then selects entry 0; the
		// wheel is zeroed after one frame so it acts once.
		controller.CurrentWeaponIndex = 0;
		Play.Key(KeyCode.P);
		Play.Frames(12);
		Assert.Same(controller.WeaponsList[6], controller.MainWeaponGO);
		Input.Axes["Mouse ScrollWheel"] = 1;
		Play.Frames(1);
		Input.Axes["Mouse ScrollWheel"] = 0;
		Play.Frames(12);
		Assert.Same(controller.WeaponsList[0], controller.MainWeaponGO);
		Assert.Equal(1, ImpactManager.score);

		// A finger held on the weapon pad changes the weapon once.
		controller.CurrentWeaponIndex = 4;
		// A Began frame and two Stationary frames on the pad must still move only from entry 4 to
		// entry 5.
		Play.Touch(100, 600, TouchPhase.Began);
		Play.Touch(100, 600, TouchPhase.Stationary);
		Play.Touch(100, 600, TouchPhase.Stationary);
		Play.Frames(12);
		Assert.Same(controller.WeaponsList[5], controller.MainWeaponGO);
	}

	[Fact]
	public void XSwitchesSingleShotOnlyOnTheAutoRifle ()
	{
		Play.Load(2);
		Weapon rifle = Play.Gun;
		// X toggles single-shot on the rifle, but after Q and the switch frames, X leaves the next
		// weapon's mode false.
		Play.Key(KeyCode.X);
		Assert.True(rifle.SingleShotMode);
		Play.Key(KeyCode.X);
		Assert.False(rifle.SingleShotMode);

		Play.Key(KeyCode.Q);
		Play.Frames(12);
		Play.Key(KeyCode.X);
		Assert.False(Play.Gun.SingleShotMode);
	}

	[Fact]
	public void KTogglesTheCursor ()
	{
		Play.Load(2);
		// Both flags are compared with their own values at load, so the test holds whatever the
		// scene starts with.
		bool shown = Screen.showCursor, locked = Screen.lockCursor;
		Play.Key(KeyCode.K);
		Assert.Equal(!shown, Screen.showCursor);
		Assert.Equal(!locked, Screen.lockCursor);
	}

	[Fact]
	public void AnEnemyThatSeesThePlayerTurnsShootsAndWalksToItButNotThroughABarrel ()
	{
		Play.Load(2);
		// Enemy2 is switched off so that only Enemy1 can shoot or walk.
		GameObject.FindGameObjectWithTag("Enemy2").SetActive(false);
		Transform enemy = GameObject.FindGameObjectWithTag("Enemy1").transform;
		Transform barrel = GameObject.FindGameObjectWithTag("DestroyableObject").transform;
		Health player = Play.Health("Player");
		PlayerCamera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerCamera>();
		Scenes.Player.transform.position = new Vector3(0, 0, -2);
		Vector3 side = barrel.position;
		// The barrel at the midpoint between enemy and player stands on the line between them, and
		// thirty frames must pass without the enemy firing.
		barrel.position = (enemy.position + Scenes.Player.transform.position) / 2;
		Weapon gun = enemy.FindChild("myWeapon").GetComponent<Weapon>();
		int rounds = gun.CurrentAmmoInClip;
		Play.Frames(30);
		Assert.Equal(rounds, gun.CurrentAmmoInClip);

		barrel.position = side;
		// With the barrel back in place and the enemy turned 40° away, one frame must still pass
		// without a shot.
		enemy.Rotate(0, 40, 0);
		Play.Frames(1);
		Assert.Equal(rounds, gun.CurrentAmmoInClip);
		float health = player.CurrentHealth;
		// Up to 60 frames are allowed for the first hit on the player. By then the enemy faces it
		// within 15°, the camera shakes, and the agent's destination is the player's position.
		for (int frame = 0; frame < 60 && player.CurrentHealth == health; frame++)
			Play.Frames(1);
		Assert.InRange(Vector3.Angle(enemy.forward, Scenes.Player.transform.position - enemy.position), 0, 15);
		Assert.True(player.CurrentHealth < health);
		Assert.True(camera.ShakeSize > 0);
		Assert.Equal(Scenes.Player.transform.position, enemy.GetComponent<NavMeshAgent>().destination);
		Animation soldier = enemy.FindChild("MySoldier").animation;
		Assert.True(soldier.IsPlaying("soldierWalk"));
		// Putting the player three units behind the enemy must stop the walk animation within one
		// frame.
		Scenes.Player.transform.position = enemy.position - enemy.forward * 3;
		Play.Frames(1);
		Assert.False(soldier.IsPlaying("soldierWalk"));
	}

	[Fact]
	public void TheHudShowsAmmoHealthScoreAndTheSavedBest ()
	{
		Play.Load(2);
		// Two shots leave 28 in the clip with the pocket still at 90, and the health text is
		// CurrentHealth cut down by an int cast.
		Play.Shoot(2);
		Transform hud = Scenes.Hud.transform;
		Assert.Equal("Bullets: 28 / 90", hud.FindChild("CAmmo").guiText.text);
		Assert.Equal("Health: " + (int)Play.Health("Player").CurrentHealth, hud.FindChild("CHealth").guiText.text);
		Assert.Equal("Score: 2", hud.FindChild("Score").guiText.text);
		Assert.Equal("Best:2", hud.FindChild("best").guiText.text);

		// Engine.Load keeps PlayerPrefs, unlike Play.Load, so after a frame the score reads 0
		// while the saved best stays 2.
		Engine.Load(2);
		Play.Frames(1);
		Assert.Equal("Score: 0", Scenes.Hud.transform.FindChild("Score").guiText.text);
		Assert.Equal("Best:2", Scenes.Hud.transform.FindChild("best").guiText.text);
	}

	[Fact]
	public void ThePauseMenuPausesResumesReplaysAndLeavesForTheMenu ()
	{
		Play.Load(2);
		gui_Level menu = Scenes.Menu;
		// The click sets gamestate 1 and timeScale 0, and the one at (350, 450) sets them back.
		Play.Click(1150, 200);
		Assert.Equal(1, menu.gamestate);
		Assert.Equal(0, Time.timeScale);
		Play.Click(350, 450);
		Assert.Equal(0, menu.gamestate);
		Assert.Equal(1, Time.timeScale);

		// Escape also pauses, and the click at (640, 450) then reloads scene 2 with a new menu and
		// timeScale 1.
		Play.Key(KeyCode.Escape);
		Play.Frames(1);
		Assert.Equal(1, menu.gamestate);
		Assert.Equal(0, Time.timeScale);
		Play.Click(640, 450);
		Assert.NotSame(menu, Scenes.Menu);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		Play.Frames(1);
		// After one frame in the reloaded scene, Escape and the click at (900, 450) load scene 0.
		Play.Key(KeyCode.Escape);
		Play.Click(900, 450);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MoreThan23HitsInLevel1CompleteItAndNextLevelOpensLevel2 ()
	{
		// Scene 0 gets no first frame from Play.Load; the click at (250, 250) loads scene 2, and
		// the next frame runs it.
		Play.Load(0);
		Play.Click(250, 250);
		Play.Frames(1);
		// Twenty-three hits leave gamestate 0, while the twenty-fourth sets it to 3 and stores
		// levelCounter 2.
		Play.Shoot(23);
		Assert.Equal(0, Scenes.Menu.gamestate);
		Play.Shoot();
		Assert.Equal(3, Scenes.Menu.gamestate);
		Assert.Equal(2, PlayerPrefs.GetInt("levelCounter"));

		Play.Click(900, 450);
		Assert.Equal(2, PlayerPrefs.GetInt("currLevel"));
		Assert.Equal(3, Application.loadedLevel);

		// Next Level after level 4 opens level 5, which plays in scene 2.
		PlayerPrefs.SetInt("currLevel", 4);
		// Engine.Load keeps the currLevel of 4. The score is written straight to the static field
		// instead of being shot for, and a frame passes before the click.
		Engine.Load(5);
		Play.Frames(1);
		ImpactManager.score = 501;
		Play.Frames(1);
		Play.Click(900, 450);
		Assert.Equal(5, PlayerPrefs.GetInt("currLevel"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheLevelSelectOpensUnlockedLevelsOnly ()
	{
		Play.Load(0);
		// Printed captures the locked message while the scene stays at 0, and level 1 opens scene
		// 2 and stores currLevel 1.
		Assert.Contains("level2 locked", Play.Printed(() => Play.Click(500, 250)));
		Assert.Equal(0, Application.loadedLevel);
		Play.Click(250, 250);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("currLevel"));

		// With levelCounter 4 written and kept by Engine.Load, the click at (1000, 250) in scene 1
		// loads scene 5, and Escape there goes back to scene 0.
		PlayerPrefs.SetInt("levelCounter", 4);
		Engine.Load(1);
		Play.Click(1000, 250);
		Assert.Equal(5, Application.loadedLevel);
		Engine.Load(1);
		Play.Key(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheLaserDotSitsJustOffWhatItsRayHits ()
	{
		Play.Load(2);
		Transform laser = Scenes.Player.transform.FindChild("Camera").FindChild("AutoRifle").FindChild("Laser");
		Transform enemy = GameObject.FindGameObjectWithTag("Enemy1").transform;
		// One frame lets the laser update its hit before the checks.
		Play.Frames(1);
		LaserScore sight = laser.GetComponent<LaserScore>();
		Transform dot = laser.FindChild("LaserDot");
		Assert.Equal("Enemy1", sight.PointCollider.tag);
		// The dot sits about one unit from Enemy1's centre. ToPointDistanse must equal the
		// laser-to-dot distance and also the line renderer's end z scaled by 0.9985.
		Assert.InRange(Vector3.Distance(dot.position, enemy.position), 0.9f, 1.1f);
		Assert.Equal(Vector3.Distance(laser.position, dot.position), sight.ToPointDistanse, 4);
		Assert.Equal(laser.GetComponent<LineRenderer>().positions[1].z * 0.9985f, sight.ToPointDistanse, 3);
	}
}
