/*
 * Shop panel. Every button plays the click sound and then forwards to Controller.main, or to
 * Ads.main for the rewarded video. LoadingEffect runs every 0.75 seconds for as long as the object
 * exists. It animates the free-hint label while no rewarded ad is ready and refreshes the hint
 * count from the "Hint" PlayerPref. Back destroys the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Shop : MonoBehaviour
{
    public Text txtInfoFree, txtNumberHint;
    /// <summary>
    /// Set while no ad is ready, so the label changes to "Free Hint" only once each time an ad
    /// becomes ready.
    /// </summary>
    private bool checkFirst;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadingEffect());
    }

    public void RemoveAdsButton()
    {
        Controller.main.SoundButton();
        Controller.main.RemoveAds();

    }
    public void OnBackButton()
    {
        Controller.main.SoundButton();
        Escape();
    }
    public void FreeHint()
    {
        Controller.main.SoundButton();
        Ads.main.ShowAd("rewardedVideo");
    }
    public void Buy12Hint()
    {
        Controller.main.SoundButton();
        Controller.main.Buy12Hint();
    }
    public void Buy30Hint()
    {
        Controller.main.SoundButton();
        Controller.main.Buy30Hint();
    }
    public void Buy50Hint()
    {
        Controller.main.SoundButton();
        Controller.main.Buy50Hint();
    }
    public void Buy200Hint()
    {
        Controller.main.SoundButton();
        Controller.main.Buy200Hint();
    }

    void Escape()
    {
        Destroy(gameObject);
    }
    public void UpdateHintInfo()
    {
        txtNumberHint.text = PlayerPrefs.GetInt("Hint").ToString();
    }
    IEnumerator LoadingEffect()
    {
        while (this)
        {
            if (Ads.main.IsUnityAdsReady("rewardedVideo"))
            {
                if (checkFirst)
                {
                    checkFirst = false;
                    txtInfoFree.text = "Free Hint";
                }
            }
            else
            {
                checkFirst = true;
                // The label cycles "Free Hint" → "Loading" → "Loading." → "Loading.." →
                // "Loading..." → "Loading". Any other text just gets a dot added.
                switch (txtInfoFree.text)
                {
                    case "Free Hint":
                        txtInfoFree.text = "Loading";
                        break;
                    case "Loading...":
                        txtInfoFree.text = "Loading";
                        break;
                    default:
                        txtInfoFree.text += ".";
                        break;
                }
            }
            // Refreshed on every pass, so purchased or rewarded hints show within 0.75 seconds.
            txtNumberHint.text = PlayerPrefs.GetInt("Hint").ToString();
            yield return new WaitForSeconds(0.75f);
        }
    }
}
