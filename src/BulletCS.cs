using UnityEngine;

/* File: BulletCS.cs
 *
 * Script that controls the bullet blueprint. Component of that blueprint.
 */

[AddComponentMenu("ControlFreak-Demos-CS/BulletCS")]
public class BulletCS : MonoBehaviour
{
	private GunCS gun;
	private float lifetime;
	public float maxLifetime = 5.0f;

	public void Init(GunCS gun)
	{
		this.gun = gun;
		this.lifetime = 0.0f;
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime reports the fixed step, so lifetime counts physics
		// seconds.
		lifetime += Time.deltaTime;
		if (lifetime > maxLifetime)
		{
			GameObject.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Any trigger contact destroys the bullet.
	/// </summary>
	void OnTriggerEnter(Collider objectHit)
	{
		GameObject.Destroy(gameObject);
	}

}
