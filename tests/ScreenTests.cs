/*
 * Plays the menus, stage pages, gameplay popups, shop, ads, purchases and rating popup through
 * Play commands. Each test restarts the game on its own prefs lines. Assertions read scene
 * objects, PlayerPrefs values and the console text that Play.Start captures into printed. Commands
 * run in order, so each assertion sees the state the earlier clicks, drags, keys and waits
 * produced.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ScreenTests
{
    /// <summary>
    /// Returns the sprite name of the nth object with this name, which tells done and current
    /// stages apart.
    /// </summary>
    static string Sprite(string name, int n = 1)
    {
        return Find(name, n).GetComponent<Image>().sprite.name;
    }

    /// <summary>
    /// Returns the free hint button's label. It reads "Free Hint" once an ad is ready and starts
    /// with "Loading" otherwise.
    /// </summary>
    static string FreeHintText()
    {
        return Find("FreeHint").GetComponentInChildren<Text>().text;
    }

    [Fact]
    public void StartsOnTheLevelScreenWithOnlyLevelOneOpen()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("lvdmk1"));
        // Level 2 is not open with the default prefs, so clicking it keeps the level list. Level 1
        // replaces the list with its stage screen.
        Do("click Level OnClick 2");
        Assert.NotNull(Find("Levels"));
        Do("click Level OnClick 1");
        Assert.Null(Find("Levels"));
        Assert.Equal("Level 1", Text("NameLV"));
    }

    [Fact]
    public void StageScreenShowsProgressAndPagesBySwipeAndKeys()
    {
        // With lvdmk1=3 the progress reads 2/26: stages 1 and 2 use the done sprite, stage 3 the
        // current one, and stage 4 is the first locked entry.
        Start("lvdmk1=3");
        Do("click Level OnClick 1");
        Assert.Equal("2/26", Text("NumberStage"));
        Assert.Equal("stage", Sprite("Stage", 1));
        Assert.Equal("current stage", Sprite("Stage", 3));
        Assert.Null(Find("Stage", 4));
        Assert.Equal("4", Find("StageLocked").GetComponentInChildren<Text>().text);

        // A 200-pixel upward drag pages forward to where 25 is the first locked entry. UpArrow
        // pages back, DownArrow forward again, and the reverse drag returns to stage 1's page.
        Do("drag 300 300 300 500");
        Assert.Equal("25", Find("StageLocked").GetComponentInChildren<Text>().text);
        Assert.Null(Find("StageLocked", 3));
        Do("key UpArrow");
        Assert.NotNull(Find("Stage", 3));
        Do("key DownArrow");
        Assert.Null(Find("Stage"));
        Do("drag 300 500 300 300");
        Assert.NotNull(Find("Stage"));
        Do("key Escape");
        Assert.NotNull(Find("Levels"));
    }

    [Fact]
    public void StageTapOpensGameplayButNotRightAfterASwipe()
    {
        Start();
        // The test expects no gameplay from this 20-pixel drag; only the click that follows opens
        // stage 1.
        Do("click Level OnClick 1", "drag 135 960 135 940");
        Assert.False(GameController.main);
        Do("click Stage OnClick 1");
        Assert.Equal("1", Text("StageNumber"));
    }

    [Fact]
    public void EscapeClosesTheInvitePopupThenLeavesGameplay()
    {
        Start();
        // With no Hint pref, pressing Hint opens the invite popup. The first Escape closes only
        // the popup, and the second leaves gameplay for the stage list.
        Do("click Level OnClick 1", "click Stage OnClick 1", "click Hint Hint");
        Assert.NotNull(Find("PopupInvite"));
        Do("key Escape");
        Assert.Null(Find("PopupInvite"));
        Assert.True(GameController.main);
        Do("key Escape");
        Assert.NotNull(Find("Stages"));
    }

    [Fact]
    public void InvitePopupShopButtonOpensTheShopAndEscapeClosesIt()
    {
        Start();
        // The popup's shop button closes the popup and opens the shop canvas. Escape then closes
        // the shop and keeps gameplay running.
        Do("click Level OnClick 1", "click Stage OnClick 1", "click Hint Hint", "click Shop ButtonShop");
        Assert.True(Controller.main.canvasShop);
        Assert.Null(Find("PopupInvite"));
        Do("key Escape");
        Assert.False(Controller.main.canvasShop);
        Assert.True(GameController.main);
    }

    [Fact]
    public void FreeHintComesFromAWatchedAdAndTheShopWaitsForTheNext()
    {
        Start();
        // The 10-second wait lets the rewarded ad become ready. Watching it credits one hint, and
        // the button shows Loading again until the next ad is ready.
        Do("click Shop OpenShop", "wait 10");
        Assert.Equal("Free Hint", FreeHintText());
        Do("click FreeHint FreeHint");
        Assert.Contains("ad shown: rewardedVideo", printed.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Hint"));
        Assert.Equal("1", Text("NumberHint"));
        Assert.StartsWith("Loading", FreeHintText());
    }

    [Fact]
    public void PurchasesAreAnsweredUnpaid()
    {
        Start();
        // Purchases started from the UI fail, so level 3 stays locked and no hints are credited.
        Do("click BuyLV3 BuyLV3", "click Shop OpenShop", "click Buy12 Buy12Hint");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + Purchaser.PRODUCT_UNLOCKLV3, printed.ToString());
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + Purchaser.PRODUCT_BUY_12, printed.ToString());
        Assert.False(PlayerPrefs.HasKey("lvdmk3"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hint"));
    }

    [Fact]
    public void PaidPurchasesCreditHintsUnlockLevelsAndStopAds()
    {
        Start();
        Do("wait 10");
        Assert.True(Ads.main.IsInterstitialReady());
        // Calling ProcessPurchase directly with each product id shows each product's effect: 12
        // hints, level 3 unlocked, and interstitials no longer ready.
        foreach (string id in new[] { Purchaser.PRODUCT_BUY_12, Purchaser.PRODUCT_UNLOCKLV3, Purchaser.PRODUCT_REMOVE_ADS })
        {
            // Paid here by the test alone: the store stand-in never pays.
            var paid = new PurchaseEventArgs(new Product(new ProductDefinition(id, ProductType.Consumable)));
            Assert.Equal(PurchaseProcessingResult.Complete, Controller.main.purchaser.ProcessPurchase(paid));
        }
        Assert.Equal(12, PlayerPrefs.GetInt("Hint"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvdmk3"));
        Assert.False(Ads.main.IsInterstitialReady());
        Do("click Level OnClick 3");
        Assert.Equal("Level 3", Text("NameLV"));
    }

    [Fact]
    public void InterstitialAfterAWinThenTheNextStage()
    {
        // Hint=30 covers up to 20 hint clicks until the stage finishes. After 61 seconds showInter
        // is set, so Next shows the video ad, clears the flag and opens stage 2.
        Start("lvdmk2=1", "Hint=30");
        Do("click Level OnClick 2", "click Stage OnClick 1", "wait 61");
        Assert.True(GameController.showInter);
        for (int i = 0; i < 20 && !GameController.isFinished; i++)
            Do("click Hint Hint");
        Do("click Next OnNextButton");
        Assert.Contains("ad shown: video", printed.ToString());
        Assert.False(GameController.showInter);
        Assert.Equal("2", Text("StageNumber"));
    }

    [Fact]
    public void RatePopupSendsHighRatingsToTheStoreAndLowOnesToFeedback()
    {
        Start();
        Do("click Rate OpenRate");
        // RateButton stays disabled until a star is picked. Two stars turn the stars up to the
        // second white and later ones dark, then send feedback through an email share intent.
        Assert.False(Find("RateButton").GetComponent<Button>().interactable);
        Do("click Star2 Star2");
        Assert.Equal("2 Star", Text("StarText"));
        Assert.Equal(Color.white, Find("Star2").GetComponent<Image>().color);
        Assert.Equal(Controller.main.colorDark, Find("Star3").GetComponent<Image>().color);
        Do("click RateButton RateButton");
        Assert.Contains("startActivity: android.content.Intent { createChooser(android.content.Intent { setAction(android.content.Intent.ACTION_SEND)", printed.ToString());
        Assert.Contains("EXTRA_EMAIL, [feedback@games.example]", printed.ToString());
        Assert.Null(Find("PopupRate"));

        // Four stars open the store page instead. Escape closes the popup.
        Do("click Rate OpenRate", "click Star4 Star4", "click RateButton RateButton");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", printed.ToString());

        Do("click Rate OpenRate", "key Escape");
        Assert.False(Controller.main.popupRate);
    }
}
