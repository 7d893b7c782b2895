using UnityEngine;

/// <summary>
/// On the player's camera. A hit on the player shakes it round its resting place; the shake dies
/// away within a short time.
/// </summary>
public class PlayerCamera : MonoBehaviour
{
	// Shake size per unit of bullet impulse, and how much of it is lost each second.
	public float ShakeFactor = 0.0002f;
	public float ShakeFade = 0.4f;
	public float ShakeSize = 0.0f;
	
	private Vector3 RestPosition;
	
	void Start ()
	{
		RestPosition = transform.localPosition;
	}
	
	void Update ()
	{
		ShakeSize = Mathf.Max(0.0f, ShakeSize - ShakeFade * Time.deltaTime);
		transform.localPosition = RestPosition + Random.insideUnitSphere * ShakeSize;
	}
	
	public void CameraShakeOneShot (float Impulse)
	{
		ShakeSize = Impulse * ShakeFactor;
	}
}
