/*
 * Logs an analytics event, then opens the walkthrough guide page.
 */
using UnityEngine;

public class MenuGuideButton : MonoBehaviour {

	public void OpenGuideWebSite()
	{
		FlurryAgent.Instance.logEvent("TapOnLink_Guide");
		Application.OpenURL ("http://www.walkthrough-guide.example/hidden-escape-walkthrough.html");
	}
}
