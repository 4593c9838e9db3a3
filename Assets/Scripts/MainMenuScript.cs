/*
 * Runs the main menu's help, mode selection, exit, rating and ad-removal controls. Handlers that
 * open a dialog clear isMainMenuEnable, and the closing handlers set it back. Start hides the
 * dialogs, counts launches for the rating prompt and shows ads unless the removal flag is set.
 * SelectMode stores the chosen mode in GameManager and slides to the other scene.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using Prime31.TransitionKit;

public class MainMenuScript : MonoBehaviour
{

	GameObject helpScreen;
	GameObject ExitDialog;
	bool isMainMenuEnable;
	GameObject RateUs;
	GameObject ModeSelect;
	// Use this for initialization
    void Start()
    {

        helpScreen = GameObject.Find("HelpScreen");
        ModeSelect = GameObject.Find("ModeSelect");
        helpScreen.SetActive(false);
        ExitDialog = GameObject.Find("ExitDialog");
        RateUs = GameObject.Find("RateUs");

        isMainMenuEnable = true;
        ExitDialog.SetActive(false);
        RateUs.SetActive(false);


        // The launch counter is stored before it is checked: the first launch stores 1, and the
        // 7th, 14th and so on show RateUs and lock the menu.
        int ratingCounter = PlayerPrefs.GetInt("rating_dialog", 0);
        PlayerPrefs.SetInt("rating_dialog", ratingCounter + 1);
        if (PlayerPrefs.GetInt("rating_dialog", 0) % 7 == 0)
        {
            RateUs.SetActive(true);
            isMainMenuEnable = false;
        }

        GSSdk.Instance.HideBanner();
        // Ads show only while the removal flag is unset; remove_ads and a purchase set it.
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            GSSdk.Instance.ShowSequence(0);
            GSSdk.Instance.ShowBanner();
        }

        GameObject.Find("RestoreBtn").SetActive(false);
        GSSdk.Instance.LogScreen("MainMenuScreen");
    }

    void Update()
    {
        // GetKey is true on every frame Escape is held, so the dialog is re-shown until the key is
        // released.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            ExitDialog.SetActive(true);
            isMainMenuEnable = false;
        }
    }

    public void RaceBtnUp()
    {
        if (isMainMenuEnable)
        {
            isMainMenuEnable = false;

            // Slides ModeSelect to its local origin. HideModeScreen slides it back out to x = -8.
            animateDialog(ModeSelect, Vector3.zero);
        }
    }

    public void SelectMode(int mode)
    {

        GameManager.Instance.selectedMode = mode;
        // From scene 1 the transition goes to scene 2, and from any other scene to 1. The integer
        // Random.Range gives 3 to 19 slices.
        VerticalSlicesTransition verticalSlice = new VerticalSlicesTransition()
        {
            nextScene = (Application.loadedLevel == 1) ? 2 : 1,
            divisions = Random.Range(3, 20),
        };



        TransitionKit.instance.transitionWithDelegate(verticalSlice);
        GSSdk.Instance.LogScreen("RaceButtonUp");
    }

    public void HelpBtnUp()
    {
        if (isMainMenuEnable)
        {
            isMainMenuEnable = false;
            helpScreen.SetActive(true);
            GSSdk.Instance.LogScreen("HelpButtonUp");
        }
    }


    public void HideHelpScreen()
    {
        isMainMenuEnable = true;
        helpScreen.SetActive(false);
    }

    public void HideModeScreen()
    {
        isMainMenuEnable = true;
        animateDialog(ModeSelect, new Vector3(-8f, 0f, 0f));
    }

    public void YesButtonUp()
    {
        Application.Quit();
    }

    public void NoButtonUp()
    {
        ExitDialog.SetActive(false);
        isMainMenuEnable = true;
    }

    public void HideUpdateScreen()
    {
        animateDialog(GameObject.Find("NewUpdate"), new Vector3(-8f, 0f, 0f));


        isMainMenuEnable = true;
    }



    public void SendEmail()
    {
        isMainMenuEnable = true;
        RateUs.SetActive(false);
        string email = GSSdk.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }


    /// <summary>
    /// EscapeURL turns spaces into "+", so they are rewritten as %20 for the mailto query.
    /// </summary>
    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void RateUsBtn()
    {
        isMainMenuEnable = true;
        RateUs.SetActive(false);
        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en=" + GSSdk.Instance.bundleIdentifier);
    }

    public void RemoveAdsUp()
    {
        // Buys the first good only while no dialog has locked the menu.
        if (isMainMenuEnable)
            StoreInventory.BuyItem(SoomlaTest.goods[0].ItemId);
    }

    public void remove_ads()
    {
        // Setting the flag a second time is skipped, so repeated calls change nothing.
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            GSSdk.Instance.HideBanner();
            PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
        }
    }


    private void animateDialog(GameObject gameObj, Vector3 points)
    {
        iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true, "easeType", iTween.EaseType.easeOutExpo, "time", 0.5f));
    }

    public void RestoreBtnUp()
    {
       
    }
}
