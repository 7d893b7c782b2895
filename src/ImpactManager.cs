/*
 *This class is attached to Player Object.(Main Class for Raycast)
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Impact is called with a muzzle transform and a decal clone, and the damage values come from the
/// caller.
/// </summary>
[RequireComponent(typeof(Weapon))]

public class ImpactManager : MonoBehaviour 
{
	public static int score =0;

	
	public int sound_Check;
	
	private GameObject Player;
	private PlayerCamera MyPlayerCamera;

	public GameObject DecalGO;
	public GameObject DecalClone;
	public BulletDecal MyBulletDecal;

	//assign texture
	public Texture2D texDefault;
	public Texture2D texConcrete;
	public Texture2D texWood;
	public Texture2D texMetal;
	public Texture2D texGround;
	public Texture2D texBody;

	//assign audioclip
	public AudioClip sndDefault;
	public AudioClip sndConcrete;
	public AudioClip sndWood;
	public AudioClip sndMetal;
	public AudioClip sndGround;
	public AudioClip sndBody;

	//assign particle system
	public ParticleSystem prtDefault;
	public ParticleSystem prtConcrete;
	public ParticleSystem prtWood;
	public ParticleSystem prtMetal;
	public ParticleSystem prtGround;
	public ParticleSystem prtBody;

	private RaycastHit MyHit;
	private Ray MyRay;
	private Collider TargetCollider;

	private Vector3 CalculatedPosition;
	private Quaternion CalculatedRotation;

	//create a list of Gameobjects in which hitted gameobject is to be searched
	private List<GameObject> AllTargets = new List<GameObject>(); 
	
	//create a list of Health Class objects to be attached to hitted gameobject
	private List<Health> AllTargetsHealth = new List<Health>(); 

	void Start () 
	{
		// The static score is reset on every Start, so it counts hits for the current scene only.
		score = 0;	
		sound_Check = PlayerPrefs.GetInt("Sound_Check");
		//find player object with tag player
		Player = GameObject.FindGameObjectWithTag("Player"); 
		//Get MyPlayerCamera script attached with MainCamera
		MyPlayerCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PlayerCamera>(); 

		//start adding gameobject to ALLTargets List. The intention of this operation 
		//is to determine specific objects to which the damage class is to be attached
		AllTargets.Add(Player); //add player
		//find gameobjects with specific tag and add it in AllTargets list

		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy1")); 
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy2"));
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy3"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy4"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy5"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy6"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy7"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("Enemy8"));		
		AllTargets.AddRange(GameObject.FindGameObjectsWithTag("DestroyableObject"));

		//attach Health class with the assigned targets
		for(int x = 0; x < AllTargets.Count; x++)
		{
			if(AllTargets[x] != null)
			{
				// A target without a Health component adds null here, and hitting it then throws
				// in SetDamage.
				AllTargetsHealth.Add(AllTargets[x].GetComponent<Health>());
			}
			else
			{
				AllTargets.RemoveAt(x);
				x--;
			}
			
		}
	}

	public void Impact(Transform Muzzle, float BulletMass, float BulletSpeed, GameObject TmpDecalClone, BulletDecal TmpDecalScript)
	{
		MyBulletDecal = TmpDecalScript;			// get Bullet Decal Script
		DecalClone = TmpDecalClone;				// get Bullet Decal Clone GameObject

		//Raycast
		MyRay = new Ray(Muzzle.position, Muzzle.forward);
		// The return value is ignored. On a miss MyHit keeps its default, collider is null, and
		// nothing below runs except the position math.
		Physics.Raycast(MyRay, out MyHit);
		TargetCollider = MyHit.collider;
		// This pulls the point back toward the muzzle by 0.03% of the distance so the decal sits
		// just off the surface. At 100 units that is 0.03 units.
		CalculatedPosition = MyHit.point + (Muzzle.position - MyHit.point) * 0.0003f;
		// The decal's forward axis points into the surface, opposite the hit normal.
		CalculatedRotation = Quaternion.FromToRotation(Vector3.forward, -MyHit.normal);
		
		//Target hit details. tag where bullet hits

		if(TargetCollider != null) 
		{
			// Trigger colliders take no damage, decal or force.
			if(!TargetCollider.isTrigger)
			{
				//Setting Damage for Managed targets
				if (TargetCollider.tag == "Enemy1" || TargetCollider.tag == "Enemy2" ||TargetCollider.tag == "Enemy3" || 
				    TargetCollider.tag == "Enemy4" || TargetCollider.tag == "Enemy5" || TargetCollider.tag == "Enemy6" || 
				    TargetCollider.tag == "Enemy7" || TargetCollider.tag == "Enemy8" || TargetCollider.tag == "Player"  || 
				    TargetCollider.tag == "DestroyableObject")
				{
					SetDamage(BulletMass, BulletSpeed, TargetCollider.gameObject); //SetDamage to assigned targets
				}

				// Enemy hits take their damage in the block above. Score increases by one per hit,
				// not per kill.
				if (TargetCollider.tag == "Enemy1" || TargetCollider.tag == "Enemy2" ||TargetCollider.tag == "Enemy3" || 
					TargetCollider.tag == "Enemy4" || TargetCollider.tag == "Enemy5" || TargetCollider.tag == "Enemy6" || 
					TargetCollider.tag == "Enemy7" || TargetCollider.tag == "Enemy8" )
				{
					
					score ++;
					print ("Score........" +score);
				}
				
				if (TargetCollider.tag == "Player")
				{	
					// Shake strength is the bullet's mass times its speed.
					MyPlayerCamera.CameraShakeOneShot(BulletMass * BulletSpeed);
				}
				
				//Attach bullet decal to the collider	
				SpawnBulletDecal(TargetCollider); 
				
				//adding force to rigidbody prefab
				if(TargetCollider.rigidbody)
				{
					// Force is divided by the body's mass, so light and heavy bodies get a similar
					// velocity change. With mass 0.1, speed 500 and body mass 2, the force is 25
					// along the muzzle direction.
					TargetCollider.rigidbody.AddForce(Muzzle.forward * (BulletMass * BulletSpeed / TargetCollider.rigidbody.mass));
				}	
			}
		}
	}
	private void SetDamage(float SetBulletMass, float SetBulletSpeed, GameObject TempGO)
	{
		// This is a linear search by reference. Objects tagged after Start are not in the list and
		// take no damage.
		for(int x = 0; x < AllTargets.Count; x++)
		{
			if(AllTargets[x] == TempGO)
			{
				AllTargetsHealth[x].DamageHealth(SetBulletMass, SetBulletSpeed);
				break;
			}			
		}
	}
	/// <summary>
	/// Reuses the single decal clone and the per-surface particle clones given with the last Impact
	/// call. It must run after Impact has set them and the calculated pose.
	/// </summary>
	public void SpawnBulletDecal(Collider TargetCollider)
	{
		DecalActivation(TargetCollider.transform); 	//calling DecalActivation Method
		
		switch (TargetCollider.tag)
		{
			//if tag is Concrete spawn concrete decal
		case "matConcrete": 						
			DecalClone.renderer.material.mainTexture = texConcrete; //assigning Concrete Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtConcreteClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtConcreteClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtConcreteClone.Play(); //Play Particle Effects
			// Sound plays only when the saved Sound_Check is exactly 1, read once in Start.
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndConcrete, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;
			
			//if tag is Wood or PhysicsObject spawn wood decal
		case "DestroyableObject": 		
		case "PhysicsObject":						
		case "matWood":
			DecalClone.renderer.material.mainTexture = texWood; //assigning Wood Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtWoodClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtWoodClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtWoodClone.Play(); //Play Particle Effects
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndWood, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;
			
			//if tag is Metal spawn metal decal
		case "matMetal":							
			DecalClone.renderer.material.mainTexture = texMetal; //assigning Metal Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtMetalClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtMetalClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtMetalClone.Play(); //Play Particle Effects
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndMetal, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;

			//if tag is Ground spawn ground decal
		case "matGround":							
			DecalClone.renderer.material.mainTexture = texGround; //assigning Ground Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtGroundClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtGroundClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtGroundClone.Play(); //Play Particle Effects
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndGround, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;

			//if tag is Enemy or Player spawn body decal
		case "Enemy1": 							
		case "Enemy2":
		case "Enemy3":
		case "Enemy4":
		case "Enemy5":
		case "Enemy6":
		case "Enemy7":
		case "Enemy8":
		case "Player":
			DecalClone.renderer.material.mainTexture = texBody; //assigning Body Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtBodyClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtBodyClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtBodyClone.Play(); //Play Particle Effects
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndBody, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;
			
			//Defaults to default decal
		default: 	
			DecalClone.renderer.material.mainTexture = texDefault; //assigning Default Decal render on decalClone gameObject
			
			//Decal Particle activation
			MyBulletDecal.prtDefaultClone.transform.position = CalculatedPosition;
			MyBulletDecal.prtDefaultClone.transform.rotation = CalculatedRotation;
			
			MyBulletDecal.prtDefaultClone.Play(); //Play Particle Effects
			if(sound_Check == 1)
			{
				AudioSource.PlayClipAtPoint(sndDefault, CalculatedPosition); //Play Sound of Decal Hit
			}
			
			break;
		}
		
	}
	
	private void DecalActivation(Transform TargetColliderTransform)
	{ 
		DecalClone.transform.position = CalculatedPosition;
		DecalClone.transform.rotation = CalculatedRotation;
		// The decal is parented to the hit object so it moves with it. The world pose is set
		// first, and assigning parent keeps that world pose.
		DecalClone.transform.parent = TargetColliderTransform;
		DecalClone.SetActive(true);
		
	} //DecalActivation
}
