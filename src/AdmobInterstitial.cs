/*
 * Makes an Android Java plugin object when the component wakes and asks it to load an interstitial
 * for the stored unit id. Each frame it then polls that object and shows the ad the first time it
 * reports loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    [System.NonSerialized]
    static AdmobInterstitial s_Controller;
    [System.NonSerialized]
    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    [System.NonSerialized]
    static AndroidJavaObject jo;
    
    [System.NonSerialized]
    private static int iTime;
    public bool bol_ = true;

    // Use this for initialization
    public virtual void Awake()
    {
        s_Controller = this;
        jo= new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", InterUnit_Id);
    }

   

    // Update is called once per frame
    public virtual void Update()
    {
        // The plugin is queried every frame, even after the flag is cleared, because the call
        // comes before the flag check.
        if (jo.Call<bool>("isInterstitialLoaded") && bol_ == true)
        {
            // The flag is cleared before displaying, so a plugin that keeps reporting loaded shows
            // the ad only once per instance.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}
