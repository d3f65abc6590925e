/*
 * Shares the game to Facebook and grants a one-time coin reward. ShareGame initializes the SDK or
 * logs in as needed, and each callback chains on until Share posts the feed. The feed callback
 * adds 60 coins the first time a share comes back, refreshes every balance label, hides the bonus
 * icon and logs to analytics whether coins were given.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookShare : MonoBehaviour
{
	public BalanceController[] balanceControllers;
    
    private GameManager gameManager;
    public GameObject bonusIcon;
    
    private void Start()
    {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// The same flag marks the reward as taken, so the icon stays hidden on later launches.
		if (PlayerPrefs.GetInt ("IsFacebookSharedA", 0) == 1) bonusIcon.SetActive(false);
	}

    public void ShareGame()
    {
        FlurryAgent.Instance.logEvent("Share_Facebook");
        
        if (!FB.IsInitialized)
			FB.Init(FacebookInitComplete, null, null);
		else if (!FB.IsLoggedIn)
			FB.Login(string.Empty, FacebookLoginComplete);
		else Share();
    }

    private void Share()
    {
		FB.Feed(string.Empty, 
			"https://play.google.com/store/apps/details?id=com.milezo.doors.remake", 
			"100 Doors Return", 
			"100 Doors Return", 
			Translations.GetString(7), 
			"https://lh4.ggpht.com/QrJfZGsF8S3Efs50Drg6HB7MwEfI4nPcyREF-dSd9oLO2m2wHPl4h6T47u21BDMQjdI=h150", 
			string.Empty, 
			string.Empty, 
			string.Empty, 
			string.Empty, 
			null, 
			FacebookCallback);
    }
	
  	private void FacebookInitComplete()
  	{
		if (!FB.IsLoggedIn)
			FB.Login(string.Empty, FacebookLoginComplete);
		else Share();
	}
  	
    private void FacebookLoginComplete(FBResult response)
    {
        Share();
    }

    private void FacebookCallback(FBResult response)
    {
		// Only a reply whose text contains "id" counts as a share; any other reply gives no coins
		// and logs nothing.
		if (response.Text.ToLower().Contains("id"))
		{
			string share = "no";
			if (PlayerPrefs.GetInt("IsFacebookSharedA", 0) == 0)
			{
				PlayerPrefs.SetInt("IsFacebookSharedA", 1);
				PlayerPrefs.SetInt("PlayerCoinsBalance", PlayerPrefs.GetInt("PlayerCoinsBalance", 0) + 60);
				PlayerPrefs.Save();
				foreach(BalanceController controller in balanceControllers)
					controller.UpdateBalanceLabel();
				
				AudioSource.PlayClipAtPoint(gameManager.sndCoins, Vector3.zero);
				share = "yes";
				bonusIcon.SetActive(false);
			}
			
			var parameters = new Dictionary<string, string>();
			// Set to "yes" only when this share granted the coins.
			parameters["shared"] = share;
			FlurryAgent.Instance.logEvent("Share_Facebook_Callback", parameters);
		}
    }
}
