using UnityEngine;

public class PlayerProperties : MonoBehaviour
{
	public GameObject GunTT;
	public static float playerHealth;

	// The player's health is static and outlives a level reload, so each level starts it full.
	public virtual void loadPlayerProperties ()
	{
		playerHealth = 1000;
	}
}
