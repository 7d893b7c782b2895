using UnityEngine;

/// <summary>
/// On objects tagged DestroyableObject; Health calls DestroyRun when their health runs out.
/// </summary>
public class DestroyableObject : MonoBehaviour
{
	public void DestroyRun ()
	{
		Destroy(gameObject);
	}
}
