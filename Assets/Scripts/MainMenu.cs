/*
 * Runs a main menu whose buttons swap panels by playing each panel's TweenAlpha forward to show it
 * or in reverse to hide it, open store pages, or quit. Picking a flag or loading a save writes
 * static fields, which persist across scene loads, and then loads scene index 2.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public static int playerFlagIndex;
	public static bool loadgame;
		
	public UIPanel mainmenupanel;
	public UIPanel selectlevelpanel;
	public UIPanel loadingscreenpanel;
	public UIPanel quitgamepanel;
	
	public UILabel loadgamelabel;
	public UISprite loadgamebg;

	// Use this for initialization
	void Start () 
	{
		// timeScale is a global setting that outlives scene loads, so it is reset to 1 on entry.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame: a missing "Loadstate" key reads as 0, which hides the load option, and
		// nothing here enables it again.
		if(PlayerPrefs.GetInt ("Loadstate") !=  1)
		{
			loadgamelabel.enabled = false;
			loadgamebg.enabled = false;
		}
	}
	//action methods
	public void BackToMain()
	{
		mainmenupanel.GetComponent<TweenAlpha>().PlayForward();
		selectlevelpanel.GetComponent<TweenAlpha>().PlayReverse();
	}
	public void PlayGameButton()
	{
		mainmenupanel.GetComponent<TweenAlpha>().PlayReverse();
		selectlevelpanel.GetComponent<TweenAlpha>().PlayForward();
	}
	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void RateUsButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}
	public void QuitGameButton()
	{
		quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
		mainmenupanel.GetComponent<TweenAlpha>().PlayReverse();
		
		// Shows an ad, then requests another.
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	public void QuitGameYesButton()
	{
		Application.Quit();		
	}
	public void QuitGameNoButton()
	{
		quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
		mainmenupanel.GetComponent<TweenAlpha>().PlayForward();
		
	}
	public void SelectEagle()
	{
		// Each Select method differs only in the index, 0 to 6, stored before scene 2 loads.
		playerFlagIndex = 0;
		Application.LoadLevel(2);
	}
	public void SelectElephant()
	{
		playerFlagIndex = 1;
		Application.LoadLevel(2);
	}
	public void SelectLion()
	{
		playerFlagIndex = 2;
		Application.LoadLevel(2);
	}
	public void SelectStag()
	{
		playerFlagIndex = 3;
		Application.LoadLevel(2);
	}
	public void SelectWolf()
	{
		playerFlagIndex = 4;
		Application.LoadLevel(2);
	}
	public void SelectDragon()
	{
		playerFlagIndex = 5;
		Application.LoadLevel(2);
	}
	public void SelectSnake()
	{
		playerFlagIndex = 6;
		Application.LoadLevel(2);
	}
	
	public void Loadgame()
	{
		// A missing "PlayerFlag" key yields 0, the same index SelectEagle sets; loadgame is never
		// reset to false here.
		playerFlagIndex = PlayerPrefs.GetInt ("PlayerFlag");
		loadgame = true;
		Application.LoadLevel(2);
	}

}
