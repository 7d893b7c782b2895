using UnityEngine;

/// <summary>
/// On the bullet decal: its own clone of each of the ImpactManager's particle systems, which the
/// ImpactManager places and plays at a hit.
/// </summary>
public class BulletDecal : MonoBehaviour
{
	public ParticleSystem prtDefaultClone;
	public ParticleSystem prtConcreteClone;
	public ParticleSystem prtWoodClone;
	public ParticleSystem prtMetalClone;
	public ParticleSystem prtGroundClone;
	public ParticleSystem prtBodyClone;
}
