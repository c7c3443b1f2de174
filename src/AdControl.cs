/*
 * Shows an ad on the first game over and then again on every third game over after that.
 */
using UnityEngine;

[System.Serializable]
public class AdControl : MonoBehaviour
{
	[System.NonSerialized]
	public static int gameOvers = 3;

	public static void GameOver()
	{
		if (gameOvers == 3)
		{
			AdBuddizBinding.ShowAd();
			gameOvers = 1;
		}
		else
			gameOvers += 1;

	}
}
