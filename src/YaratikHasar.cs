using UnityEngine;

/// <summary>
/// The tool the player holds against creatures, chosen from the hotbar.
/// </summary>
public class YaratikHasar : MonoBehaviour
{
	public enum Silah
	{
		kazma,
		kilic,
		cekic
	}

	public Silah elde;
}
