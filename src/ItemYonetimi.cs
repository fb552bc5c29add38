using UnityEngine;

/// <summary>
/// An item lying in the world, such as the food a creature drops.
/// </summary>
public class ItemYonetimi : MonoBehaviour
{
	public enum itemtip
	{
		yiyecek
	}

	public itemtip itemt;
}
