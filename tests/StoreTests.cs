/*
 * Checks starting arrow counts, the stats labels, coin bundles and the store screen reached from a
 * level or from the menu. OpenStore loads scene 2 and opens the store. Browse steps right through
 * the items and collects name and price label pairs, so the order, prices and wrap can be compared
 * as one list. Purchases are checked in the StatsControl statics and the saved PlayerPrefs keys.
 * Equipping is checked through the visible arrow and bow objects, including after the menu loads a
 * level.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scenes;

public class StoreTests : GameTest
{
    [Theory]
    [InlineData(2, 0, 12, 5)]
    [InlineData(7, 0, 12, 24)]
    [InlineData(7, 9, 0, 24)]
    [InlineData(3, 3, 7, 7)]
    [InlineData(3, 4, 0, 5)]
    [InlineData(8, 4, 0, 24)]
    public void LevelStartPicksArrowsOfLevelAndSlot(int level, int pick, int slot, int arrows)
    {
        // The count depends on level, pick and slot: for example, pick 0 with 12 stored starts
        // level 2 with 5 but level 7 with 24, pick 3 with 7 stored gives 7 in level 3, and pick 4
        // with 0 stored falls back to 5.
        PlayerPrefs.SetInt("ArrowPick", pick);
        PlayerPrefs.SetInt("noOfArrows" + pick, slot);
        Level(level);
        Assert.Equal(arrows, StatsControl.noOfArrows);
    }

    [Fact]
    public void LabelsShowCoinsArrowsKitsAndKills()
    {
        PlayerPrefs.SetInt("totalCoins", 700);
        PlayerPrefs.SetInt("noOfHealthKit", 2);
        Level(7);
        Host.Frame();
        // The labels show the stored 700 coins and 2 kits, level 7's 24 arrows and a kill label of
        // 0/20; the store's arrow text stays fully transparent.
        Assert.Equal(("700", "24", "2", "0/20"), (stats.coinsText.text, stats.arrowsText.text, stats.healtKitText.text, stats.noOfEnemiesText.text));
        Assert.Equal(0f, stats.arrowsTextForStore.color.a);
    }

    [Fact]
    public void EnoughPracticeOpensOnceAndLeadsOn()
    {
        Level(2);
        // A value of 15 opens the dialog on the next frame; hiding it raises the value to 16, so
        // it does not open again.
        StatsControl.enfPrctce = 15;
        Host.Frame();
        Assert.True(stats.enufPrctsDialog.activeSelf && !GameController.isGUI);
        Assert.Equal(0f, Time.timeScale);
        stats.enfPrctsHide();
        Host.Frame();
        Assert.False(stats.enufPrctsDialog.activeSelf);
        Assert.Equal(16, StatsControl.enfPrctce);
        var before = stats;
        stats.enfprctsNext();
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        // enfprctsNext reloads scene 2, and the stats reference now points at a new instance.
        Assert.NotSame(before, stats);
    }

    [Fact]
    public void BundlesAddCoinsAndCloseKeepsHudOffUnderStore()
    {
        Level(2);
        stats.BundlePkgsActive();
        Assert.True(stats.BundlesGrafix.activeSelf && Time.timeScale == 0);
        stats.Bundle1Func();
        stats.Bundle2Func();
        stats.Bundle3Func();
        // The three bundles together leave 47000 in the saved coin total.
        Assert.Equal(47000, PlayerPrefs.GetInt("totalCoins"));
        game.StoreBtnFunc();
        // Going back while the store is open keeps the GUI off; only with the store hidden does
        // back restore the GUI and a time scale of 1.
        stats.InappBackFunc();
        Assert.False(stats.BundlesGrafix.activeSelf || GameController.isGUI);
        stats.StoreGrafix.SetActive(false);
        stats.InappBackFunc();
        Assert.True(GameController.isGUI && Time.timeScale == 1);
    }

    static void OpenStore()
    {
        Level(2);
        game.StoreBtnFunc();
        Host.Frame();
    }

    static List<string> Browse(int steps)
    {
        var seen = new List<string> { store.arrowbowText.text + " " + store.priceText.text };
        for (int i = 0; i < steps; i++)
        {
            store.RightBtnFunc();
            Host.Frame();
            seen.Add(store.arrowbowText.text + " " + store.priceText.text);
        }
        return seen;
    }

    [Fact]
    public void StoreTabsListItemsWithPricesAndWrap()
    {
        OpenStore();
        Assert.True(Store.ArrowWind && store.arrowStoreGfx.activeSelf);
        // Six steps give seven labels: the arrow list has six items and the seventh wraps back to
        // Sweeper. Left from the first item wraps to index 5.
        Assert.Equal(new[] { "Sweeper 0", "Splashier 200", "Skidder 300", "Smasher 400", "Splinter 500", "Striker 100", "Sweeper 0" }, Browse(6));
        store.LeftBtnFunc();
        Host.Frame();
        Assert.Equal(5, Store.x);
        store.storeBows();
        Host.Frame();
        Assert.True(store.bowStoreGfx.activeSelf && !store.arrowStoreGfx.activeSelf);
        // The bow list has four items, so four steps wrap back to Accurate Fox, and left from the
        // first item wraps to index 3.
        Assert.Equal(new[] { "Accurate Fox 0", "Killer Wave 2000", "Air Splitter 3000", "Instant Destructor 1000", "Accurate Fox 0" }, Browse(4));
        store.LeftBtnFunc();
        Host.Frame();
        Assert.Equal(3, Store.x);
        Assert.True(store.buyBtnBow.activeSelf && store.AboutButton.activeSelf);
    }

    [Fact]
    public void BowsAreBoughtOnceArrowsStackAndKitsCostFiveHundred()
    {
        OpenStore();
        // 6000 coins: the second bow costs 2000 and leaves 4000, and buying it again only opens
        // EmptyDialog.
        StatsControl.noOfCoins = 6000;
        store.storeBows();
        store.RightBtnFunc();
        store.Buy();
        Assert.Equal("true", PlayerPrefs.GetString("bow2"));
        Assert.Equal(4000, PlayerPrefs.GetInt("totalCoins"));
        store.Buy();
        Assert.True(store.EmptyDialog.activeSelf);
        Assert.Equal(4000, StatsControl.noOfCoins);
        Host.Frame();
        Assert.True(store.equippedBtnBow.activeSelf && !store.buyBtnBow.activeSelf);
        store.storeArrows();
        store.RightBtnFunc();
        store.RightBtnFunc();
        store.Buy();
        store.Buy();
        // Two steps reach Skidder at 300; two buys stack to 2 and cost 600, leaving 3400, while
        // the equipped count stays 5. A kit then costs 500, leaving 2900.
        Assert.Equal((2, 2, 3400, 5), (StatsControl.noOfArrows2, PlayerPrefs.GetInt("noOfArrows2"), StatsControl.noOfCoins, StatsControl.noOfArrows));
        store.BuyLifeFunc();
        Assert.Equal((1, 2900), (PlayerPrefs.GetInt("noOfHealthKit"), PlayerPrefs.GetInt("totalCoins")));
    }

    [Fact]
    public void TooFewCoinsShowsDialogAndBuysNothing()
    {
        OpenStore();
        // 150 coins is below both Splashier's 200 and a kit's 500, so both attempts only show the
        // dialog.
        StatsControl.noOfCoins = 150;
        store.RightBtnFunc();
        store.Buy();
        store.BuyLifeFunc();
        Assert.True(store.EmptyDialog.activeSelf);
        Assert.Equal((150, 0, 0), (StatsControl.noOfCoins, StatsControl.noOfArrows1, StatsControl.noOfHealthkit));
    }

    [Fact]
    public void EquippingSavesPickAndLevelFollows()
    {
        OpenStore();
        store.RightBtnFunc();
        // Equipping an unowned arrow leaves ArrowPick at 0; once it is bought, equipping sets
        // pick, weapon count and arrows to 1 and shows its material on arrow1.
        store.equipedGet();
        Assert.Equal(0, PlayerPrefs.GetInt("ArrowPick"));
        StatsControl.noOfCoins = 1000;
        store.Buy();
        store.equipedGet();
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("ArrowPick"), FireButton.weaponCountArrow, StatsControl.noOfArrows));
        Assert.True(fireButton.arrow1.activeSelf && !fireButton.arrow2.activeSelf);
        Assert.Equal(store.arrowsNew[1], fireButton.arrow1.transform.GetChild(0).renderer.material);
        store.LeftBtnFunc();
        store.equipedGet();
        Assert.True(fireButton.arrow2.activeSelf && !fireButton.arrow1.activeSelf);
        store.storeBows();
        // Left from the first bow wraps to index 3, which stores BowPick 3 and shows bow1,
        // matching the pick-to-bow rows in the level tests.
        store.LeftBtnFunc();
        store.equipedGet();
        Assert.Equal((3, 3), (PlayerPrefs.GetInt("BowPick"), GameController.weaponCount));
        Assert.True(game.bow1.activeSelf && !game.bow4.activeSelf);
    }

    [Fact]
    public void ArrowAndBowEquippedInMenuStoreShowInLevel()
    {
        PlayerPrefs.SetInt("totalCoins", 5000);
        Level(0);
        menu.PlayGame();
        Host.Frame();
        store.RightBtnFunc();
        store.RightBtnFunc();
        store.Buy();
        store.equipedGet();
        store.storeBows();
        store.RightBtnFunc();
        store.Buy();
        store.equipedGet();
        // Goes from the menu store through mode and arcade selection to play, which loads scene 2
        // after six frames with the bought arrow (index 2) and bow2 shown.
        menu.StoreToModeSelection();
        menu.ArcadeLEVELfunc();
        menu.NextModeSelection();
        menu.Arcade1Func();
        menu.PlayButton();
        Host.Frame(6);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(fireButton.arrow1.activeSelf && !fireButton.arrow2.activeSelf && game.bow2.activeSelf);
        Assert.Equal(store.arrowsNew[2], fireButton.arrow1.transform.GetChild(0).renderer.material);
    }

    static void Escape()
    {
        // The key-up is queued for a single frame, just as one press of Escape would be.
        Input.keysUp.Add(KeyCode.Escape);
        Host.Frame();
    }

    [Fact]
    public void DialogsOpenAndEscapeClosesTopmostFirst()
    {
        OpenStore();
        store.AboutDialogActive();
        store.emptyDialogActive();
        stats.BundlePkgsActive();
        // Each Escape closes only the topmost screen, in this order: bundles, empty dialog, about
        // dialog, then the store itself, which brings back the top bar, the player camera, the GUI
        // and normal time.
        Escape();
        Assert.True(!stats.BundlesGrafix.activeSelf && store.EmptyDialog.activeSelf);
        Escape();
        Assert.True(!store.EmptyDialog.activeSelf && store.AboutDialog.activeSelf);
        Escape();
        Assert.True(!store.AboutDialog.activeSelf && store.storeGrafix.activeSelf);
        Escape();
        Assert.True(!store.storeGrafix.activeSelf && store.topBar.activeSelf && store.playerCam.activeSelf && GameController.isGUI);
        Assert.Equal(1f, Time.timeScale);
    }
}
