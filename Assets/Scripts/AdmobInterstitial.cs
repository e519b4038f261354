/*
 * Builds an Android Java plugin object on Awake and asks it to load an interstitial for the unit
 * id, then each frame displays it once loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    private static AdmobInterstitial s_Controller;
    private static AndroidJavaObject jo;
    private static int iTime;
    public bool bol_ = true;

    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    public void Awake()
    {
        s_Controller = this;
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", InterUnit_Id);
    }

    public void Update()
    {
        if( jo.Call<bool>("isInterstitialLoaded") && bol_ ){
            // Cleared before display, so the ad shows only once even while the plugin keeps
            // reporting it loaded.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}
