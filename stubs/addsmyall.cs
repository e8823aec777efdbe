// A plain stand-in for the ad calls made when the player leaves the level; ads are not rebuilt.
using UnityEngine;

public class addsmyall
{
	public static void addCallAll ()
	{
		MonoBehaviour.print ("ad requested");
	}
}
