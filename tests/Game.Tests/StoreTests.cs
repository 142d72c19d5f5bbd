/*
 * Walks the store scenes by tapping pixels, with coins and bought tiers saved in PlayerPrefs
 * before a scene loads and read back after. Back sits at (32, 32), next at (288, 32), a page's
 * card or buy button at the centre column and coins-plus at (288, 288). A page change slides the
 * camera, so NextPage waits 105 frames, and look gives pixels from where it stopped. A bought tier
 * is saved under the same name as its buy button's object.
 */
using Host;
using UnityEngine;
using Xunit;

/// <summary>The main store, the categories, buying power-ups with coins and coins
/// with money; then the rules they rest on.</summary>
public class StoreTests : Play
{
    /// <summary>
    /// Art is a placeholder known by name, so arrow looks are compared by sprite name.
    /// </summary>
    static string Art(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

    /// <summary>Taps the next arrow and waits while the camera slides one page.</summary>
    static void NextPage()
    {
        Tap(288, 32);
        Engine.Run(105);
    }

    /// <summary>From the second page taps back and, while the camera slides, next: the camera ends
    /// on the third page.</summary>
    static void BackThenNextFromTheSecondPage()
    {
        NextPage();
        Tap(32, 32);
        // Next is tapped twenty frames into the slide back; the camera must still stop on page
        // three, as two NextPage calls would.
        Engine.Run(20);
        Tap(288, 32);
        Engine.Run(130);
    }

    [Fact]
    public void TheMainStoreShowsTheCoinsPagesAndLeavesAtTheEnds()
    {
        // Two pages: the first page's back arrow is a cross leading to the menu, the second's next
        // arrow is the cross.
        PlayerPrefs.SetInt("remainingcoins", 250);
        Load("mainmenu");
        Tap(160, 144);
        Assert.Equal("mainstorescene", Scene);
        Assert.Equal("250", Text("globalcoins"));
        Assert.Equal("cross", Art("back-arrow"));
        NextPage();
        Assert.Contains("announcement [Untagged] at 160 160 text \"Announcement\"", Commands.Look());
        Assert.Equal("cross", Art("next-arrow"));
        Assert.Equal("back arrow", Art("back-arrow"));
        Tap(288, 32);
        Assert.Equal("mainmenu", Scene);
        Load("mainstorescene");
        Tap(32, 32);
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void StoreOpensTheCategoriesWhileSettingsAndCoinsPlusOpenBuyCoins()
    {
        Load("mainstorescene");
        Tap(160, 192);
        Assert.Equal("generic options scene", Scene);
        Load("mainstorescene");
        Tap(160, 112);
        Assert.Equal("buy coins scene", Scene);
        Load("mainstorescene");
        Tap(288, 288);
        Assert.Equal("buy coins scene", Scene);
    }

    [Fact]
    public void EachCategoryCardOpensItsItemScene()
    {
        Load("generic options scene");
        // Each page's centre card opens its item scene: pages one to three lead to generic items
        // scene, scene1 and scene2.
        Tap(160, 160);
        Assert.Equal("generic items scene", Scene);
        Load("generic options scene");
        NextPage();
        Tap(160, 160);
        Assert.Equal("generic items scene1", Scene);
        Load("generic options scene");
        NextPage();
        NextPage();
        Assert.Contains("Items2text1 [Untagged] at 160 58 text \"Magnet\"", Commands.Look());
        Tap(160, 160);
        Assert.Equal("generic items scene2", Scene);
        Load("generic options scene");
        BackThenNextFromTheSecondPage();
        Tap(160, 160);
        Assert.Equal("generic items scene2", Scene);
        Load("generic options scene");
        Tap(288, 288);
        Assert.Equal("buy coins scene", Scene);
        Load("generic options scene");
        Tap(32, 32);
        Assert.Equal("mainstorescene", Scene);
    }

    [Fact]
    public void HoldingExactlyThePriceBuysTheTierAndGreysItsButton()
    {
        PlayerPrefs.SetInt("remainingcoins", 100);
        Load("generic items scene");
        Assert.Equal("100", Text("globalcoins"));
        // Tier 0 costs exactly 100: the buy leaves 0, shown without running a frame.
        Tap(160, 64);
        Assert.Equal(1, PlayerPrefs.GetInt("Buy 0 generic items scene"));
        Assert.Equal(0, PlayerPrefs.GetInt("remainingcoins"));
        Assert.Equal("0", Text("globalcoins"));
        GameObject button = Find("Buy 0 generic items scene");
        // Physics.Raycast skips a disabled collider, so the bought button takes no more taps.
        Assert.False(button.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0.2f, button.GetComponent<SpriteRenderer>().color.a);
        Tap(32, 32);
        Assert.Equal("generic options scene", Scene);
        PlayerPrefs.SetInt("remainingcoins", 300);
        Load("generic items scene");
        BackThenNextFromTheSecondPage();
        Tap(160, 64);
        Assert.Equal(1, PlayerPrefs.GetInt("Buy 2 generic items scene"));
    }

    [Fact]
    public void WithFewerCoinsThanThePriceTheToastSaysSoAndNothingChanges()
    {
        // 199 coins fall short, so HasKey stays false, not merely 0.
        PlayerPrefs.SetInt("remainingcoins", 199);
        Load("generic items scene1");
        NextPage();
        Tap(160, 64);
        Assert.Contains("toast: Insufficient coins", Printed);
        Assert.Equal(199, PlayerPrefs.GetInt("remainingcoins"));
        Assert.False(PlayerPrefs.HasKey("Buy 1 generic items scene1"));
        Assert.True(Find("Buy 1 generic items scene1").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ATierBoughtBeforeIsGreyedOnEntryAndTheOthersAreNot()
    {
        PlayerPrefs.SetInt("Buy 2 generic items scene2", 1);
        Load("generic items scene2");
        Assert.False(Find("Buy 2 generic items scene2").GetComponent<BoxCollider>().enabled);
        Assert.True(Find("Buy 1 generic items scene2").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void ACoinPackIsAskedOfTheHandheldAndTheTotalStays()
    {
        PlayerPrefs.SetInt("remainingcoins", 30);
        Load("buy coins scene");
        Tap(160, 64);
        Assert.Contains("purchase of coins_100 waits on the handheld", Printed);
        Assert.Contains("toast: Please complete this transaction on your handheld device", Printed);
        Engine.Run(60);
        Assert.Equal(30, PlayerPrefs.GetInt("remainingcoins"));
        Tap(32, 32);
        Assert.Equal("mainstorescene", Scene);
        Load("buy coins scene");
        BackThenNextFromTheSecondPage();
        Tap(160, 64);
        Assert.Contains("purchase of coins_1200 waits on the handheld", Printed);
    }

    [Fact]
    public void CoinsAreCreditedOnlyWhenTheHandheldConfirmsTheTappedPack()
    {
        Load("buy coins scene");
        NextPage();
        Tap(160, 64);
        AllTheCoinsScreenCallbacks phone = Find("callbacks").GetComponent<AllTheCoinsScreenCallbacks>();
        // coins_550 was tapped; a confirmation naming another pack credits nothing, the matching
        // one adds 550 to the empty total.
        phone.buycoinsonphone("coins_100");
        Assert.Equal(0, PlayerPrefs.GetInt("remainingcoins"));
        phone.buycoinsonphone("coins_550");
        Assert.Equal(550, PlayerPrefs.GetInt("remainingcoins"));
        Assert.Equal("550", Text("globalcoins"));
    }
}
