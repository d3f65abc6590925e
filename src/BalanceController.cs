using UnityEngine;

/// <summary>
/// Shows the player's coin balance on its label.
/// </summary>
public class BalanceController : MonoBehaviour
{
	public tk2dTextMesh label;

	public void UpdateBalanceLabel()
	{
		label.text = PlayerPrefs.GetInt("PlayerCoinsBalance", 0).ToString();
	}
}
