/*
 * Tracks one object's hit points. DamageHealth turns a bullet's mass and speed into damage scaled
 * by armor hardness, and DecrementHealth applies that damage and handles death. Optional
 * regeneration in Update adds health back after a quiet spell. Awake must run before any damage,
 * because it sets the Hardness the formula divides by.
 */
using UnityEngine;

public enum ArmorTypes
{
	None,
	Lite,
	Medium,
	Heavy,
	Ultra,
}

public class Health : MonoBehaviour 
{
	/// <summary>
	/// Every Health instance shares this field, so each frame it ends up holding the CurrentHealth
	/// of whichever instance ran Update last.
	/// </summary>
	public static float health_bar = 50f;
	public bool DV_God_Mode;
	
	private bool DestroybleObject = false;
	//==============================================================
	private DestroyableObject MyDestroyableObject;
	//==============================================================
	private bool Player = false;
	//==============================================================
	public bool Regeneration = false;
	public float AmountRegeneration = 1.0f;
	public float DelayRegeneration = 1.5f;
	public float SpeedRegeneration = 0.15f;
	public float MaxHealth = 100.0f;
	
	public float CurrentHealth = 100.0f;
	
	private float DRReadyTime = 0.0f;
	private float SRReadyTime = 0.0f;
	
	public float MinHealth = 0.0f;
	//==============================================================
	public ArmorTypes ArmorType;
	private float Hardness;
	private float CalculatedDamage;
	
	void Awake()
	{
		if (gameObject.tag == "Player")
		{ Player = true; }
		
		if (gameObject.tag == "DestroyableObject")
		{ DestroybleObject = true; }
		
		// Each armor step is about 1.3 times the one before: 20, 26, 33.8, 43.94, 57.12.
		switch (ArmorType){
			case ArmorTypes.None:
			Hardness = 20f;
			break; 
			
			case ArmorTypes.Lite:
			Hardness = 26f;
			break;
			
			case ArmorTypes.Medium:
			Hardness = 33.8f;
			break;
			
			case ArmorTypes.Heavy:
			Hardness = 43.94f;
			break;
			
			case ArmorTypes.Ultra:
			Hardness = 57.12f;
			break;
		}
		
		// This runs after the switch, so a tagged destroyable object always ends with Hardness 10,
		// whatever ArmorType was set.
		if (DestroybleObject)
		{
		 	MyDestroyableObject = GetComponent<DestroyableObject>(); 
			
			ArmorType = ArmorTypes.None;
			Hardness = 10f;
			}
	}
	
	void Update()
	{
		if ( Regeneration )
		{
			CalculateRegeneration();
		}
		health_bar = CurrentHealth;
	}
	
	public void DamageHealth(float BulletMass, float BulletSpeed)
	{
		if (!DV_God_Mode)
		{
			// After a hit, both regeneration clocks reset, so healing waits the full
			// DelayRegeneration again.
			DamageCalculator(BulletMass * BulletSpeed, BulletMass + Hardness);
		
			if (Regeneration)
			{
				DRReadyTime = 0.0f;
				SRReadyTime = 0.0f;
			}
		}
	}
	
	void DamageCalculator(float BulletImpulse, float BulletMassHardnessSum)
	{
		// The *2 and 2* cancel, leaving impulse/(mass+Hardness)*1.5/Hardness. With mass 1, speed
		// 100 and Hardness 20, that is 100/21*0.075, about 0.357.
		CalculatedDamage = (BulletImpulse*2 / (2*BulletMassHardnessSum)) * 1.5f/Hardness;
		
		DecrementHealth(CalculatedDamage);
	}
	
	void CalculateRegeneration()
	{
		if (CurrentHealth < MaxHealth)
		{
			DRReadyTime += Time.deltaTime;
			
			// With the defaults, healing starts 1.5 s after the last hit and then adds 1 point
			// each time more than 0.15 s has built up.
			if (DRReadyTime > DelayRegeneration)
			{
				SRReadyTime += Time.deltaTime;
				
				if (SRReadyTime > SpeedRegeneration)
				{
					IncrementHealth(AmountRegeneration);
					
					SRReadyTime = 0.0f;
				}
			}
		}
		//if health is full, reset clocks
		else
		{
			DRReadyTime = 0.0f;
			SRReadyTime = 0.0f;
		}
	}
	
	public void IncrementHealth(float Increment)
	{
		CurrentHealth = Mathf.Min(CurrentHealth + Increment, MaxHealth);
	}
	
	public void DecrementHealth(float Decrement)
	{
		CurrentHealth -= Decrement;
		
		//если здоровье игрока меньше минимума - перезагрузка уровня
		if (CurrentHealth < MinHealth)
		{
			if (Player)
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
					
			if (DestroybleObject)
			{
				MyDestroyableObject.DestroyRun();
			}
			else 
			{
				gameObject.SetActive(false);
			}
		}
	}
}
