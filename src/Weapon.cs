using UnityEngine;
using System.Collections;

/// <summary>
/// Ammo, fire rate and reload of one weapon. A shot is cast by the ImpactManager on the same
/// object, which reuses this weapon's single decal clone.
/// </summary>
public class Weapon : MonoBehaviour
{
	public string IdleAnimName = "Idle";
	public string WalkAnimName = "Walk";
	public string ShotAnimName = "Shot";
	public string ReloadAnimName = "Reload";
	public string DropinAnimName = "Dropin";
	public string DropoutAnimName = "Dropout";
	
	public Transform Muzzle;
	public float BulletMass = 1.0f;
	public float BulletSpeed = 400.0f;
	public float ShotDelay = 0.1f;
	
	public int ClipSize = 30;
	public int CurrentAmmoInClip = 30;
	public int CurrentAmmoInPocket = 90;
	
	public bool SingleShotMode = false;
	public bool Reloading = false;
	
	private ImpactManager MyImpactManager;
	private GameObject DecalClone;
	private BulletDecal MyBulletDecal;
	private float NextShotTime = 0.0f;
	private int LastShootingFrame = -1;
	
	void Start ()
	{
		MyImpactManager = GetComponent<ImpactManager>();
		
		// One decal and one particle clone per surface serve every shot; the decal stays hidden
		// until a hit shows it.
		DecalClone = Instantiate(MyImpactManager.DecalGO) as GameObject;
		DecalClone.SetActive(false);
		MyBulletDecal = DecalClone.GetComponent<BulletDecal>();
		MyBulletDecal.prtDefaultClone = Instantiate(MyImpactManager.prtDefault) as ParticleSystem;
		MyBulletDecal.prtConcreteClone = Instantiate(MyImpactManager.prtConcrete) as ParticleSystem;
		MyBulletDecal.prtWoodClone = Instantiate(MyImpactManager.prtWood) as ParticleSystem;
		MyBulletDecal.prtMetalClone = Instantiate(MyImpactManager.prtMetal) as ParticleSystem;
		MyBulletDecal.prtGroundClone = Instantiate(MyImpactManager.prtGround) as ParticleSystem;
		MyBulletDecal.prtBodyClone = Instantiate(MyImpactManager.prtBody) as ParticleSystem;
	}
	
	public void Shooting ()
	{
		// In single-shot mode a trigger already held on the frame before fires no more.
		bool TriggerHeld = LastShootingFrame == Time.frameCount - 1;
		LastShootingFrame = Time.frameCount;
		
		if (Reloading || Time.time < NextShotTime || (SingleShotMode && TriggerHeld))
		{
			return;
		}
		
		if (CurrentAmmoInClip <= 0)
		{
			WeaponReload();
			return;
		}
		
		CurrentAmmoInClip--;
		NextShotTime = Time.time + ShotDelay;
		animation.Play(ShotAnimName, PlayMode.StopAll);
		MyImpactManager.Impact(Muzzle, BulletMass, BulletSpeed, DecalClone, MyBulletDecal);
	}
	
	public void WeaponReload ()
	{
		if (!Reloading && CurrentAmmoInPocket > 0 && CurrentAmmoInClip < ClipSize)
		{
			Reloading = true;
			animation.Play(ReloadAnimName, PlayMode.StopAll);
			StartCoroutine(FillClip(animation[ReloadAnimName].length));
		}
	}
	
	/// <summary>
	/// Once the reload clip has run, moves the rounds the clip lacks, as many as the pocket holds.
	/// </summary>
	IEnumerator FillClip (float ReloadTime)
	{
		yield return new WaitForSeconds(ReloadTime);
		
		int Rounds = (int)Mathf.Min(ClipSize - CurrentAmmoInClip, CurrentAmmoInPocket);
		CurrentAmmoInClip += Rounds;
		CurrentAmmoInPocket -= Rounds;
		Reloading = false;
	}
}
