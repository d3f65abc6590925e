using UnityEngine;

/// <summary>
/// Shows the help-girl character in the last room.
/// </summary>
public class TutorialHelpGirlActivator : MonoBehaviour
{
	public GameObject helpGirl;

	public void ShowHelpGirl()
	{
		helpGirl.SetActive(true);
	}
}
