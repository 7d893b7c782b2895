/*
 * Each frame casts a ray along this object's forward axis, stretches the laser line to the hit
 * distance, pulses its width, and sets the "LaserDot" child on the hit surface, facing along the
 * surface normal; the dot's distance and the hit collider are published.
 */
using UnityEngine;

public class LaserScore : MonoBehaviour
{
	private LineRenderer LaserScope;
	private RaycastHit MyHit;
	private Ray MyRay;
	private Transform MyTransform;
	private Transform MyDotTransform;
	private float ResizeFactor;
	
	private float MinSize = 0.45f;
	private float MaxSize = 0.56f;
	
	
	public float ToPointDistanse;
	public Collider PointCollider;
	
	private void Awake ()
	{
		MyTransform = transform;
		MyDotTransform = MyTransform.FindChild("LaserDot");
		LaserScope = GetComponent<LineRenderer>();
	}

	void Update ()
	{
		MyRay = new Ray (MyTransform.position, MyTransform.forward);
		Physics.Raycast (MyRay, out MyHit);
		LaserScope.SetPosition (1, MyHit.distance*Vector3.forward);
		
		ResizeFactor = Mathf.PingPong (Time.time*0.5f, 0.65f);
		// The width stays between 0.45 × 0.56 = 0.252 and 0.65 × 0.56 = 0.364.
		ResizeFactor = Mathf.Max (MinSize, ResizeFactor) * MaxSize;
		LaserScope.SetWidth (ResizeFactor, ResizeFactor);
		// Moves the dot 0.15% of the way back toward the emitter.
		MyDotTransform.position = MyHit.point + (MyTransform.position - MyHit.point) * 0.0015f;
		MyDotTransform.rotation = Quaternion.LookRotation (MyHit.normal, MyTransform.up);
		
		ToPointDistanse = Vector3.Distance (MyTransform.position, MyDotTransform.position);
		
		PointCollider = MyHit.collider;
		
	}
}
