/*
 * Unlocks prize entries from social buttons and opens social pages. The four methods that take a
 * ClothingPanelEntry behave alike. Each records the entry, marks the press, shows a fixed
 * confirmation message, unlocks the entry and calls a static Android Java method. The
 * parameterless methods only open a configured URL, the Facebook one after a short coroutine
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class SocialPrize : MonoBehaviour
{
    /// <summary>
    /// This value is appended to the Facebook site root, so it holds a page id or name; the url
    /// fields below are opened as given.
    /// </summary>
    [SerializeField]
    private string idFacebook;
    [SerializeField]
    private string urlTwitter;
    [SerializeField]
    private string urlYoutube;
    [SerializeField] 
    private string urlDiscord;
    [SerializeField] 
    private string urlReddit;
    [SerializeField]
    private string urlInstagram;

    private bool gotPressed;
    private ClothingPanelEntry entry;

    /// <summary>
    /// Set by the last Awake to run; unlike ShareSnapshot, SoldierStand and SoundManager, this
    /// object is not kept across scene loads.
    /// </summary>
    public static SocialPrize socialPrize;
    private bool leftApp;

    private void Awake()
    {
        SocialPrize.socialPrize = this;
    }

    public static SocialPrize Instance()
    {
        return SocialPrize.socialPrize;
    }

    /// <summary>
    /// e must not be null, since Unlock is called on it directly; no page is opened here.
    /// </summary>
    public void OpenFacebook(ClothingPanelEntry e)
    {
        Debug.LogError("----OpenFacebook----");

        entry = e;
        gotPressed = true;
        ConfirmationWindow.Instance().Open("解锁成功!");
        entry.Unlock();
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        jc.CallStatic("DisplayInsert");
    }

    public void OpenTwitter(ClothingPanelEntry e)
    {
        Debug.LogError("----OpenTwitter----");

        entry = e;
        gotPressed = true;
        ConfirmationWindow.Instance().Open("解锁成功!");
        entry.Unlock();
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        jc.CallStatic("DisplayInsert");
    }

    public void OpenYoutube(ClothingPanelEntry e)
    {
        Debug.LogError("----OpenYoutube----");

        entry = e;
        gotPressed = true;
        ConfirmationWindow.Instance().Open("解锁成功!");
        entry.Unlock();
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        jc.CallStatic("DisplayInsert");
    }

    public void OpenRateUs(ClothingPanelEntry e)
    {
        Debug.LogError("----OpenRateUs----");
        entry = e;
        gotPressed = true;
        ConfirmationWindow.Instance().Open("解锁成功!");
        entry.Unlock();
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        jc.CallStatic("DisplayInsert");
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    /// <summary>
    /// The URL opens on a later frame, 0.01 s after the coroutine starts, not during the call to
    /// OpenFacebook.
    /// </summary>
    private IEnumerator OpenFacebookPage()
    {
        yield return new WaitForSeconds(0.01f);
        Application.OpenURL("https://www.facebook.com/" + this.idFacebook);
        yield break;
    }

    // public
    public void OpenFacebook()
    {
        base.StartCoroutine(this.OpenFacebookPage());
    }

    public void OpenTwitter()
    {
        Application.OpenURL(this.urlTwitter);
    }

    public void OpenYoutube()
    {
        Application.OpenURL(this.urlYoutube);
    }

    public void OpenDiscord()
    {
        Application.OpenURL(this.urlDiscord);
    }

    public void OpenReddit()
    {
        Application.OpenURL(this.urlReddit);
    }

    public void OpenInstagram()
    {
        Application.OpenURL(this.urlInstagram);
    }
}
