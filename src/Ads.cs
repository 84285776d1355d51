/*
 * Wraps the ad network for two kinds of ad. A rewarded ad shown through ShowAd grants one hint
 * when it is watched to the end. The "video" interstitial counts as ready only after StartAds, and
 * a coroutine then raises GameController.showInter every interval seconds. Once an interstitial
 * closes, the static actionAfterCloseInterstitial can send the player on to the next scene.
 * StopAds ends both the readiness and the coroutine loop.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class Ads : MonoBehaviour
{
    /// <summary>
    /// Set by the first Ads to awake. Later copies leave it alone, and unlike Controller they do
    /// not destroy themselves.
    /// </summary>
    public static Ads main;

    public enum ActionAfterCloseInterstitial { None, OpenStage }
    /// <summary>
    /// Static, so other code sets it before calling ShowInterstitial. The handler resets it to
    /// None, so each setting acts at most once.
    /// </summary>
    public static ActionAfterCloseInterstitial actionAfterCloseInterstitial;

    /// <summary>
    /// Seconds between interstitials while ads run.
    /// </summary>
    public float interval = 60;
    bool isStarted;

    void Awake()
    {
        // Only the first Ads becomes main, so a fresh Level scene load keeps the persistent one.
        if (!main)
        {
            main = this;
        }
    }

    public bool IsUnityAdsReady(string placement)
    {
        return Advertisement.IsReady(placement);
    }

    /// <summary>
    /// When the placement is not ready, nothing is shown and no callback ever comes.
    /// </summary>
    public void ShowAd(string placement)
    {
        if (Advertisement.IsReady(placement))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(placement, options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Only Finished grants a hint; Skipped and Failed give nothing. GetInt gives 0 for a
        // missing key, so the first reward stores 1 and a stored 3 becomes 4. The hint counts on
        // the gameplay screen and in an open shop are then refreshed if they exist.
        if (result == ShowResult.Finished)
        {
            PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 1);
            Controller.main.SoundPrizeReceive();
            if (GameController.main)
                GameController.main.UpdateHint();
            if (Controller.main.canvasShop)
                Controller.main.canvasShop.GetComponent<Shop>().UpdateHintInfo();
        }
    }

    public bool IsInterstitialReady()
    {
        // Both conditions are needed: StartAds must have run and the network must have the video
        // loaded.
        return isStarted && Advertisement.IsReady("video");
    }

    /// <summary>
    /// There is no readiness check here, and the result handler runs for every result. The
    /// after-close action therefore fires even on Failed or Skipped.
    /// </summary>
    public void ShowInterstitial()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleInterstitialResult;
        Advertisement.Show("video", options);
    }

    void HandleInterstitialResult(ShowResult result)
    {
        if (actionAfterCloseInterstitial == ActionAfterCloseInterstitial.OpenStage)
        {
            actionAfterCloseInterstitial = ActionAfterCloseInterstitial.None;
            // A stage number past the last one returns to the level list. For example, with total
            // 20 a value of 21 loads Level; otherwise the next puzzle loads.
            if (Stage.value > Stage.total)
            {
                Controller.LoadLevelScene();
            }
            else
            {
                Controller.LoadGamePlayScene();
            }
        }
    }

    public void StartAds()
    {
        // The guard stops repeated calls from stacking coroutines while ads run.
        if (!isStarted)
        {
            isStarted = true;
            StartCoroutine(AllowInterstitial());
        }
    }

    public void StopAds()
    {
        isStarted = false;
    }

    /// <summary>
    /// The first flag comes one full interval after StartAds, at 60, 120 and so on for the default
    /// 60. The flag is checked again after each wait, so StopAds suppresses the pending raise, and
    /// the loop ends at its next check.
    /// </summary>
    IEnumerator AllowInterstitial()
    {
        while (isStarted)
        {
            yield return new WaitForSeconds(interval);
            if (isStarted)
                GameController.showInter = true;
        }
    }
}
