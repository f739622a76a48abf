/*
 * Drives the main menu scene, loaded by Level(0), through its public button methods and Escape
 * key-ups. It then checks which screen objects are active, which PlayerPrefs keys were written and
 * which scene Application.loadedLevel reports. Scene changes are read only after Host.Frame has
 * run several frames past the button call.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartNormalisesKeysSoundsStockAndCoins()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetInt("noOfArrowss", 10);
        PlayerPrefs.SetInt("totalCoins", 500);
        Level(0);
        Assert.Equal("false", PlayerPrefs.GetString("Arcade2"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(menu.SoundButtonoff.activeSelf && menu.MusicButton.activeSelf);
        Assert.False(menu.SoundButton.activeSelf || menu.selectionIMG.activeSelf);
        Assert.Equal((24, 500), (StatsControl.noOfArrows, StatsControl.noOfCoins));
        PlayerPrefs.SetInt("noOfArrowss", 30);
        Level(0);
        Assert.Equal(30, StatsControl.noOfArrows);
    }

    [Fact]
    public void SoundAndMusicToggleTheirKeysAndButtons()
    {
        Level(0);
        menu.sound();
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(menu.SoundButtonoff.activeSelf && !menu.SoundButton.activeSelf);
        menu.music();
        menu.music();
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(menu.MusicButton.activeSelf && !menu.MusicButtonoff.activeSelf);
        menu.sound();
        Assert.True(menu.SoundButton.activeSelf);
        Assert.Single(menu.audio.played);
    }

    /// <summary>
    /// The key-up takes effect only once a frame runs, so each press is followed by Host.Frame.
    /// </summary>
    static void Escape()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Host.Frame();
    }

    [Fact]
    public void EscapeGoesBackAScreenOrTogglesQuitDialog()
    {
        Level(0);
        Escape();
        Assert.True(menu.quitDialog.activeSelf && !menu.MoreButton.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        menu.no();
        Host.Frame();
        Assert.True(!menu.quitDialog.activeSelf && menu.MoreButton.activeSelf);
        menu.yes();
        Assert.True(Application.quitCalled);
        menu.ArcadeSelection.SetActive(true);
        Escape();
        Assert.True(menu.selectionIMG.activeSelf && !menu.ArcadeSelection.activeSelf);
        Escape();
        Assert.True(menu.menuBtns.activeSelf && !menu.selectionIMG.activeSelf);
    }

    [Fact]
    public void ModeScreensLeadToPractice()
    {
        Level(0);
        menu.PlayGame();
        Assert.True(menu.storeGrafix.activeSelf && !menu.menuBtns.activeSelf);
        menu.StoreToModeSelection();
        Assert.True(menu.selectionIMG.activeSelf && !menu.storeGrafix.activeSelf && LiveMenu.isLevelSelect);
        menu.ArcadeLEVELfunc();
        menu.NextModeSelection();
        Assert.True(menu.ArcadeSelection.activeSelf && !menu.selectionIMG.activeSelf);
        menu.ArcadeSelectionBack();
        Assert.True(menu.selectionIMG.activeSelf && !menu.ArcadeSelection.activeSelf);
        menu.PracticeFunc();
        menu.NextModeSelection();
        // Practice is scene 1, loaded within four frames of NextModeSelection.
        Host.Frame(4);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ArcadeLevelShowsItsDetailAndLoadsWithClimbingBar()
    {
        Level(0);
        menu.Arcade3Func();
        Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(menu.Details, d => d.activeSelf));
        menu.PlayButton();
        var bar = menu.LoadingBarFG.transform;
        // Two frames after PlayButton the bar's x scale is above 0, it grows on the next frame,
        // and scene 4 is loaded one frame after that.
        Host.Frame(2);
        float early = bar.localScale.x;
        Host.Frame();
        Assert.True(bar.localScale.x > early && early > 0);
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
    }

    [Theory]
    [InlineData("ActionModeFunc", 7)]
    [InlineData("DefenceModeFunc", 8)]
    [InlineData("HuntingModeFunc", 9)]
    [InlineData("ModeSelectionToStore", 0)]
    public void ModeButtonsLoadTheirScenes(string button, int scene)
    {
        Level(0);
        // The base constructor clears isLevelSelect, so it is set here; the store button (scene 0)
        // then clears it, while mode scenes 7 to 9 keep it.
        LiveMenu.isLevelSelect = true;
        typeof(LiveMenu).GetMethod(button).Invoke(menu, null);
        Host.Frame(4);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(scene != 0, LiveMenu.isLevelSelect);
    }

    [Fact]
    public void LocksFollowSavedKeys()
    {
        PlayerPrefs.SetString("Arcade3", "true");
        PlayerPrefs.SetString("DefenceMode", "true");
        Level(0);
        // Unlocking Arcade3 leaves Arcade2 locked, and keys with no saved "true" keep their lock
        // shown.
        Assert.True(menu.Arcade2Lock.activeSelf && !menu.Arcade2.activeSelf);
        Assert.True(menu.Arcade3.activeSelf && !menu.Arcade3Lock.activeSelf);
        Assert.True(menu.Defence.activeSelf && !menu.DefenceLock.activeSelf);
        Assert.True(menu.HuntingLock.activeSelf && !menu.Hunting.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Level(0);
        menu.moregames();
        menu.TryThis();
        // URLs are recorded in call order: the developer page from moregames, then an app details
        // page from TryThis.
        Assert.Equal(2, Application.openedURLs.Count);
        Assert.Contains("developer?id=", Application.openedURLs[0]);
        Assert.Contains("details?id=", Application.openedURLs[1]);
    }
}
