using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Starts the Facebook SDK, logs the player in from the buy-XP panel's offer (the first login gives
/// the XP bonus once) and shares the last mission.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    void Start()
    {
        FB.Init(OnInitComplete);
    }

    void OnInitComplete()
    {
        Debug.Log("FB logged in : " + FB.IsLoggedIn);
    }

    /// <summary>
    /// The Facebook offer (fbXPInfo) in the buy-XP panel.
    /// </summary>
    public void OnFacebookLogin()
    {
        FB.Login("publish_actions", OnLogin);
    }

    void OnLogin(FBResult result)
    {
        if (!FB.IsLoggedIn)
        {
            Debug.Log("FB login failed : " + result.Error);
            return;
        }
        PlayerPrefs.SetInt("BBFBInit", 1);
        Global.MY_IMAGE_URL = "https://graph.facebook.com/" + FB.UserId + "/picture?type=" + FacebookProfileImageSize.square;
        FB.API("/me?fields=name", OnProfile);

        if (!PlayerPrefs.HasKey("BBFBLOOGIN"))
        {
            PlayerPrefs.SetInt("BBFBLOOGIN", 1);
            Global.GAME_MANAGER.CheckFbLogin();
        }
    }

    void OnProfile(FBResult result)
    {
        Match name = Regex.Match(result.Text, "\"name\":\"([^\"]*)\"");
        if (name.Success)
        {
            NetworkManager.instance.playerName.text = name.Groups[1].Value;
        }
    }

    /// <summary>
    /// Posts the last mission won (the LastMission pref), logging in again first if needed.
    /// </summary>
    public void CallFBFeed()
    {
        if (FB.IsLoggedIn)
        {
            FB.Feed("Mission accomplished", PlayerPrefs.GetString("LastMission"), OnFeed);
        }
        else
        {
            FB.Login("publish_actions", delegate(FBResult result)
            {
                if (FB.IsLoggedIn)
                {
                    CallFBFeed();
                }
                else
                {
                    Global.GAME_MANAGER.FBPostFailed();
                }
            });
        }
    }

    void OnFeed(FBResult result)
    {
        if (string.IsNullOrEmpty(result.Error))
        {
            Global.GAME_MANAGER.FBPostSuccess();
        }
        else
        {
            Global.GAME_MANAGER.FBPostFailed();
        }
    }
}
