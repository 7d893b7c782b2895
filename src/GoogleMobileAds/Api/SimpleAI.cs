/*
 * An enemy behaviour that, each LateUpdate, measures the player's direction, distance and angle,
 * then raycasts toward the player to decide whether it is visible. When visible, it turns toward
 * the player, fires when the angle is narrow enough, and sends its navigation agent to the player.
 * Awake caches the agent, the weapon child and the player.
 */
using UnityEngine;

public class SimpleAI : MonoBehaviour
{
// Components
private NavMeshAgent My_NMA;
public Transform MyTransform;
public Transform MySoldier;
private Weapon MyWeapon;
private RaycastHit MyHit;
private Ray MyRay;
// Player Transform
public GameObject Player;
public bool SeePlayer;
private Vector3 PlayerPosition;
private Vector3 PlayerDirection;
private float PlayerDistance;
private float PlayerAngle;
// AI Parameters
public float AttackDistance = 18.0f;
public float SeeAngle = 45.0f;
public float AttackAngle = 15.0f;
public float RotationSpeed = 10.0f;
public string MyWeaponNAME = "myWeapon";


	public static GameObject EnemyObj = null;
	void Awake ()
	{
		EnemyObj = GameObject.FindGameObjectWithTag("Enemy01");
		My_NMA = GetComponent<NavMeshAgent>();
		// The agent halts 4.8 units short, while the walk animation stops only below 5.0.
		My_NMA.stoppingDistance = 4.8f;
		MyTransform = transform;
		// The weapon must be a direct child named by MyWeaponNAME.
		MyWeapon = transform.FindChild(MyWeaponNAME).GetComponent<Weapon>();
		Player = GameObject.FindGameObjectWithTag("Player"); // Here it goes your player name
	}

// Update is called once per frame
	void Update ()
	{
	}

	void LateUpdate ()
	{

		float Distance;
		Distance = Vector3.Distance(Player.transform.position, EnemyObj.transform.position);



		PlayerPosition = Player.transform.position;
		PlayerDirection = PlayerPosition - MyTransform.position;
		PlayerDistance = Vector3.Distance(PlayerPosition, MyTransform.position);
		PlayerAngle = Vector3.Angle(PlayerDirection, MyTransform.forward);
		MyRay = new Ray(MyTransform.position, PlayerDirection.normalized);
		// When the ray hits nothing, SeePlayer keeps its previous value.
		if (Physics.Raycast(MyRay, out MyHit))
		{
			if (MyHit.collider.tag == "Player")
			{
			// For example, a player 10 units away at 30° is seen, but one 20 units away is not.
			if (PlayerDistance < AttackDistance && PlayerAngle < SeeAngle)
			{
			SeePlayer = true;
			}
			else
			{
			SeePlayer = false;
			}

			if (PlayerDistance < 5.0f)
			{
			MySoldier.animation.Stop("soldierWalk");
			}
			else if (PlayerDistance > 5.0f)
			{
			MySoldier.animation.Play("soldierWalk");
			}

			}
			else
			{
			SeePlayer = false;
			}
		}
// If we are close to the player we will rotate towards it
		if (SeePlayer == true)
		{
			// Each frame the rotation covers RotationSpeed times deltaTime of the remaining turn,
			// e.g. 10 × 0.016 = 0.16.
			MyTransform.rotation = Quaternion.Lerp(MyTransform.rotation, Quaternion.LookRotation(PlayerPosition - MyTransform.position), RotationSpeed * Time.deltaTime);
// If the Player is faced towards us
			if (PlayerAngle < AttackAngle)
			{
				MyWeapon.Shooting();
			}
			My_NMA.SetDestination(PlayerPosition);
		}

	}
}

namespace GoogleMobileAds.Api {
	/// <summary>
	/// Left shares its value with Top, and Right with Bottom, so these pairs compare equal.
	/// </summary>
	public enum AdPosition {
		Top = 0,
		Bottom = 1,
		Left = 0,
		Right = 1,
	}
}
