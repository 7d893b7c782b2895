/*
 * Each test sets Health or Weapon values directly or calls their damage methods, then runs frames
 * and checks the numbers that follow. Enemies are switched off where their shots would disturb the
 * player's health, and the player's death is read through Application.loadedLevel and a new player
 * object.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: damage, regeneration and death in Health; fire rate and reload in Weapon.
/// </summary>
public class RuleTests
{
	[Fact]
	public void DamageFollowsArmourHardnessExceptInGodMode ()
	{
		Play.Load(2);
		Health player = Play.Health("Player");
		float before = player.CurrentHealth;
		// God mode must leave health untouched even for an impulse of 400.
		player.DV_God_Mode = true;
		player.DamageHealth(1, 400);
		Assert.Equal(before, player.CurrentHealth);

		// Impulse × 1.5 / ((mass + hardness) × hardness): no armour 20, Medium 33.8, a destroyable 10.
		Play.Health("Enemy1").DamageHealth(1, 400);
		Play.Health("Enemy2").DamageHealth(1, 400);
		Play.Health("DestroyableObject").DamageHealth(1, 400);
		// 400 × 1.5 = 600. With no armour, 600 / (21 × 20) ≈ 1.43, leaving 98.57; with Medium, 600
		// / (34.8 × 33.8) ≈ 0.51, leaving 99.49; the destroyable takes 600 / (11 × 10) ≈ 5.45,
		// leaving 14.55 of 20.
		Assert.Equal(100 - 600 / (21 * 20f), Play.Health("Enemy1").CurrentHealth, 3);
		Assert.Equal(100 - 600 / (34.8f * 33.8f), Play.Health("Enemy2").CurrentHealth, 3);
		Assert.Equal(20 - 600 / (11 * 10f), Play.Health("DestroyableObject").CurrentHealth, 3);
	}

	[Fact]
	public void RegenerationWaitsItsDelayThenHealsStepByStepUpToMaxHealth ()
	{
		Play.Load(2);
		GameObject.FindGameObjectWithTag("Enemy1").SetActive(false);
		GameObject.FindGameObjectWithTag("Enemy2").SetActive(false);
		Health player = Play.Health("Player");
		player.CurrentHealth = 90;
		// Seventy frames stay inside the regeneration delay, seventeen more bring the first step
		// of 1, and from 99.5 the next step stops at 100.
		Play.Frames(70);
		Assert.Equal(90, player.CurrentHealth);
		Play.Frames(17);
		Assert.Equal(91, player.CurrentHealth);
		player.CurrentHealth = 99.5f;
		Play.Frames(20);
		Assert.Equal(100, player.CurrentHealth);
	}

	[Fact]
	public void BelowMinHealthThePlayerReloadsTheLevelABarrelGoesAndAnEnemyIsDeactivated ()
	{
		Play.Load(2);
		GameObject.FindGameObjectWithTag("Enemy2").SetActive(false);
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy1");
		// 101 takes the enemy below its minimum, so it is deactivated and no longer hurts the
		// player over 60 frames.
		enemy.GetComponent<Health>().DecrementHealth(101);
		Assert.False(enemy.activeSelf);
		float health = Play.Health("Player").CurrentHealth;
		Play.Frames(60);
		Assert.Equal(health, Play.Health("Player").CurrentHealth);

		// Taking 21 from the barrel's 20 removes it, so the tag lookup returns null.
		Play.Health("DestroyableObject").DecrementHealth(21);
		Assert.Null(GameObject.FindGameObjectWithTag("DestroyableObject"));

		GameObject player = Scenes.Player;
		// After the player's death, one frame reloads scene 2 with a new player and Enemy1 active
		// again.
		Play.Health("Player").DecrementHealth(101);
		Play.Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(player, Scenes.Player);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Enemy1"));
	}

	[Fact]
	public void ShotDelayAndSingleShotModeLimitTheFireRate ()
	{
		Play.Load(2);
		Weapon gun = Play.Gun;
		// Two J frames in a row fire only once.
		Play.Key(KeyCode.J);
		Play.Key(KeyCode.J);
		Assert.Equal(29, gun.CurrentAmmoInClip);

		// A held Fire1 with a touch on the fire pad fires each ShotDelay, or once in single-shot mode.
		Input.Buttons.Add("Fire1");
		Play.Touch(100, 400, TouchPhase.Began);
		Play.Frames(30);
		// The Touch frame and thirty more of held fire spend 5 to 7 rounds from 29.
		Assert.InRange(gun.CurrentAmmoInClip, 22, 24);
		Input.Buttons.Remove("Fire1");
		gun.SingleShotMode = true;
		// One frame passes with Fire1 released, and then thirty held frames in single-shot mode
		// fire just once.
		Play.Frames(1);
		int clip = gun.CurrentAmmoInClip;
		Input.Buttons.Add("Fire1");
		Play.Frames(30);
		Assert.Equal(clip - 1, gun.CurrentAmmoInClip);
	}

	[Fact]
	public void ReloadFillsTheClipFromThePocketAfterItsClipAndAnEmptyClipReloads ()
	{
		Play.Load(2);
		Weapon gun = Play.Gun;
		Play.Shoot(3);
		Play.Key(KeyCode.R);
		Input.Axes["Vertical"] = 1;
		// Vertical is held so the player walks while reloading. After 40 frames the reload still
		// plays with 27 in the clip, and 15 more move 3 rounds, leaving the pocket at 87 of 90.
		Play.Frames(40);
		Assert.True(gun.Reloading);
		Assert.True(gun.animation.IsPlaying(gun.ReloadAnimName));
		Assert.Equal(27, gun.CurrentAmmoInClip);
		Play.Frames(15);
		Assert.False(gun.Reloading);
		Assert.Equal(30, gun.CurrentAmmoInClip);
		Assert.Equal(87, gun.CurrentAmmoInPocket);

		gun.CurrentAmmoInClip = 0;
		gun.CurrentAmmoInPocket = 10;
		// With the clip at 0, J starts a reload instead of a shot, and 55 frames later all 10
		// pocket rounds are in the clip.
		Play.Key(KeyCode.J);
		Assert.True(gun.Reloading);
		Play.Frames(55);
		Assert.Equal(10, gun.CurrentAmmoInClip);
		Assert.Equal(0, gun.CurrentAmmoInPocket);
	}
}
