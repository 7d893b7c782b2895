/*
 * Holds tag and material names as compile-time string constants, so callers use a named member
 * instead of retyping the text; the class holds no state.
 */
using UnityEngine;

//Tags class, defined to prevent typos

public class TagsManager {
	public const string MainCamera = "MainCamera";
	public const string Player = "Player";
	public const string PlayerWeapon = "PlayerWeapon";
	public const string Enemy = "Enemy";
	/// <summary>
	/// Enemy1 to Enemy10 are ten names separate from the plain Enemy.
	/// </summary>
	public const string Enemy1 = "Enemy1";
	public const string Enemy2 = "Enemy2";
	public const string Enemy3 = "Enemy3";
	public const string Enemy4 = "Enemy4";
	public const string Enemy5 = "Enemy5";
	public const string Enemy6 = "Enemy6";
	public const string Enemy7 = "Enemy7";
	public const string Enemy8 = "Enemy8";
	public const string Enemy9 = "Enemy9";
	public const string Enemy10 = "Enemy10";
	public const string DestroyableObject = "DestroyableObject";
	public const string PhysicsObject = "PhysicsObject";
	/// <summary>
	/// The lowercase mat prefix is part of each string value, so comparisons must match it exactly.
	/// </summary>
	public const string matConcrete = "matConcrete";
	public const string matWood = "matWood";
	public const string matMetal = "matMetal";
	public const string matGround = "matGround";
	public const string LEVELCache = "LEVELCache";
}
