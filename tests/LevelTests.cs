/*
 * Exercises the in-level game controller through a fake host. Each test loads a scene with Level,
 * moves time with Host.Frame or Host.Run, and then reads static flags on GameController and
 * FireButton, dialog visibility, Time.timeScale and the logged AdsManager.requests. The game, map
 * and menu references point at the loaded scene's objects, so they point somewhere new after a
 * reload. Some tests set statics or PlayerPrefs before loading to show what level start resets or
 * reads.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelStartResetsStateHidesDialogsAndShowsPickedBow()
    {
        // BowPick is stored before the scene loads so start-up reads it; pick 2 must leave only
        // bow3 active.
        PlayerPrefs.SetInt("BowPick", 2);
        // Both flags are forced true first, so the assertion proves level start clears them rather
        // than finding fresh statics.
        GameController.missionComplete = GameController.isPause = true;
        Level(2);
        Assert.False(GameController.missionComplete || GameController.isPause || game.pauseDialog.activeSelf || game.levelClearDialog.activeSelf);
        Assert.True(GameController.isGUI);
        // The expected x is 1280 × 0.845 = 1081.6, compared to two decimal places so float
        // rounding cannot fail it.
        Assert.Equal(1280 * .845f, game.rectFireNormal.x, 2);
        Assert.Equal(new[] { false, false, true, false }, new[] { game.bow1, game.bow2, game.bow3, game.bow4 }.Select(b => b.activeSelf));
        Assert.True(FireButton.bowSelected && FireButton.control && !FireButton.enableHorse);
    }

    [Fact]
    public void MountedLevelRaisesCapsuleAfterHalfSecond()
    {
        // Scene 4 sets enableHorse at once, but the capsule centre stays at 0 until half a second
        // of simulated time has passed, then reads 1.59.
        Level(4);
        Assert.True(FireButton.enableHorse);
        Assert.Equal(0, game.playerCapsule.center.y);
        Host.Run(0.5f);
        Assert.Equal(1.59f, game.playerCapsule.center.y);
        Assert.False(game.weaponbtn.activeSelf);
    }

    [Fact]
    public void PauseFreezesAndHidesHudResumeBringsItBack()
    {
        Level(2);
        game.pauseButton();
        Assert.True(game.pauseDialog.activeSelf && GameController.isPause);
        // Pausing must zero both time scale and audio volume; the tuple checks them together.
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.False(game.touchpad.activeSelf || game.storebtn.activeSelf || game.weaponbtn.activeSelf || game.joystick.enabled);
        // Exactly one interstitial request is expected, so a repeated request on pause would make
        // the arrays differ.
        Assert.Equal(new[] { "AdmobInterstitial" }, AdsManager.requests);
        game.resume();
        Assert.False(game.pauseDialog.activeSelf || GameController.isPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(game.storebtn.activeSelf && game.weaponbtn.activeSelf && game.TopBar.activeSelf && GameController.isGUI);
    }

    [Fact]
    public void ClearingShowsDialogFreezesAndAsksOneInterstitial()
    {
        Level(2);
        // One frame lets the map show its pickup before mapPickUp runs; five more frames let the
        // clear dialog appear and freeze time.
        Host.Frame();
        Assert.True(map.pickup.activeSelf);
        map.mapPickUp();
        Host.Frame(5);
        Assert.True(game.levelClearDialog.activeSelf);
        Assert.False(map.maps.activeSelf || game.TopBar.activeSelf || game.fireButton.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The ad request is only checked after okbuttonfunc plus a frame, which is when it is
        // expected to be logged.
        game.okbuttonfunc();
        Host.Frame();
        Assert.Equal(new[] { "AdmobInterstitial" }, AdsManager.requests);
    }

    [Fact]
    public void PickupShowsOnlyNearThePlayer()
    {
        Level(2);
        // Moving the map 5 units along x, hiding the pickup and setting check shows that one frame
        // does not reveal the pickup at that distance.
        map.transform.position = new Vector3(5, 0, 0);
        map.pickup.SetActive(false);
        map.check = true;
        Host.Frame();
        Assert.False(map.pickup.activeSelf);
    }

    [Theory]
    [InlineData(2, "Arcade2")]
    [InlineData(5, "Arcade5")]
    [InlineData(6, "ActionMode")]
    [InlineData(7, "DefenceMode")]
    [InlineData(7, "HuntingMode")]
    public void ClearingSceneUnlocksItsKey(int scene, string key)
    {
        // Each row runs separately, so scene 7 has to unlock both the DefenceMode and the
        // HuntingMode key on its own.
        Level(scene);
        game.levelCompfunc();
        Host.Frame(2);
        Assert.Equal("true", PlayerPrefs.GetString(key));
        Assert.Equal(new[] { "AdmobInterstitial" }, AdsManager.requests);
    }

    [Fact]
    public void FailingShowsDialogFreezesAndAsksOneInterstitial()
    {
        Level(3);
        game.levelfailfunc();
        Host.Frame(5);
        Assert.True(game.levelFailDialog.activeSelf);
        Assert.False(GameController.isGUI || game.touchpad.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "AdmobInterstitial" }, AdsManager.requests);
    }

    [Fact]
    public void NextGoesOnWithCoinsAndArrowsTopUp()
    {
        Level(6);
        // Scene 7's slot is filled with scene 2's contents so that next() has a level to load;
        // only the loaded index is checked.
        Host.scenes[7] = Host.scenes[2];
        StatsControl.noOfCoins = 200;
        game.next();
        Host.Frame(2);
        Assert.Equal(7, Application.loadedLevel);
        // From a 200-coin run the saved total ends at 1200, and arrows are topped up to 24 both in
        // the static and under the key noOfArrowss.
        Assert.Equal(1200, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal((24, 24), (PlayerPrefs.GetInt("noOfArrowss"), StatsControl.noOfArrows));
    }

    [Fact]
    public void RestartReloadsSameSceneAndMenuOpensModeScreen()
    {
        Level(5);
        var first = game;
        game.restart();
        Host.Frame();
        Assert.Equal(5, Application.loadedLevel);
        // first == null relies on Unity's equality, where a destroyed object compares equal to
        // null, so this proves the reload replaced the controller.
        Assert.True(first == null && game != null);
        Assert.True(FireButton.control);
        game.menu();
        Host.Frame(2);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(menu.selectionIMG.activeSelf);
        Assert.False(menu.menuBtns.activeSelf);
    }

    [Fact]
    public void InLevelScreensOpenAndClose()
    {
        Level(2);
        game.StoreBtnFunc();
        // Opening the store also sets noArrows; the test clears that flag later so that the
        // no-arrow dialog can open.
        Assert.True(game.storeGrafix.activeSelf && game.storeCam.activeSelf && game.noArrows);
        Assert.False(game.TopBar.activeSelf || game.playerCam.activeSelf || GameController.isGUI);
        game.WeaponBtnFunc();
        Assert.True(game.weaponGrafix.activeSelf);
        game.BundlePkgsActive();
        Assert.True(game.bundlePkgs.activeSelf);
        game.BundlePkgsBack();
        Assert.False(game.bundlePkgs.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Zoom is checked as a toggle against the captured value, so the check holds whatever
        // state the level starts in.
        bool zoom = GameController.isSnipper;
        game.Zoom();
        Assert.NotEqual(zoom, GameController.isSnipper);
        game.rcmntWeponDlg();
        Assert.True(game.rcmndWeaponDialog.activeSelf && Time.timeScale == 0);
        game.rcmndWeaponDialogHide();
        Assert.True(!game.rcmndWeaponDialog.activeSelf && Time.timeScale == 1 && GameController.isGUI);
        game.noArrows = false;
        game.noArrowDialogFunc();
        Assert.True(game.noArrowDialog.activeSelf && Time.timeScale == 0);
        game.noArrowTrue();
        Assert.True(!game.noArrowDialog.activeSelf && game.noArrows);
    }

    /// <summary>
    /// The rows map pick to bow index: pick 0 shows bow4, pick 1 bow2, pick 2 bow3, and pick 3
    /// bow1.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 1)]
    [InlineData(2, 2)]
    [InlineData(3, 0)]
    public void BowPickShowsItsBow(int pick, int shown)
    {
        Level(2);
        PlayerPrefs.SetInt("BowPick", pick);
        game.weaponChange();
        var bows = new[] { game.bow1, game.bow2, game.bow3, game.bow4 };
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == shown), bows.Select(b => b.activeSelf));
    }

    /// <summary>
    /// Returns true if any texture the host recorded this frame is the same object as t.
    /// </summary>
    static bool Drawn(Texture t) => Host.drawn.Exists(d => d.texture == t);

    [Fact]
    public void CrosshairOnFootWithBowNoneForBow2HigherMounted()
    {
        Level(2);
        Host.Frame();
        Assert.True(Drawn(game.targetPointer) && Drawn(game.FireTextureHover));
        // The on-foot y is kept so the mounted crosshair can be compared with it; GUI y grows
        // downward, so higher on screen means a smaller y.
        float onFoot = Host.drawn.Find(d => d.texture == game.targetPointer).rect.y;
        PlayerPrefs.SetInt("BowPick", 1);
        game.weaponChange();
        Host.Frame();
        Assert.False(Drawn(game.targetPointer) || Drawn(game.FireTextureHover));
        FireButton.enableHorse = true;
        Host.Frame();
        Assert.True(Host.drawn.Find(d => d.texture == game.targetPointer).rect.y < onFoot);
    }

    [Fact]
    public void TouchedButtonGrows()
    {
        Level(2);
        Rect fire = game.rectFireNormal;
        // Mouse coordinates have y up while GUI rects have y down, so Screen.height - fire.y - 5
        // aims 5 px inside the rect's top-left corner; a hover alone must not grow the button.
        Input.mousePosition = new Vector3(fire.x + 5, Screen.height - fire.y - 5, 0);
        Host.Frame();
        Assert.Equal(fire, game.rectFire);
        Input.touches = new[] { new Touch { position = Input.mousePosition } };
        Host.Frame();
        Assert.Equal(game.rectFireHover, game.rectFire);
    }

    [Fact]
    public void GuiInsetFollowsScreen()
    {
        // The screen size is set before the component is added, so its first layout already uses
        // 1000 by 500.
        Screen.width = 1000;
        Screen.height = 500;
        var inset = new GameObject("inset").AddComponent<GUITexture>();
        inset.gameObject.AddComponent<GuiInsetLayout>();
        Host.Frame();
        Assert.Equal(new Rect(350, 25, 700, 500), inset.pixelInset);
    }

    [Fact]
    public void CanvasFollowsLiveCamera()
    {
        var c = Add<canvasCamSet>("canvas");
        c.shopGrafix.SetActive(false);
        Host.Frame();
        // The canvas renders through playerCam while the shop is hidden and switches to storeCam
        // once the shop shows and the top bar is hidden.
        Assert.Equal(c.playerCam, c.myCanvas.worldCamera);
        c.topBar.SetActive(false);
        c.shopGrafix.SetActive(true);
        Host.Frame();
        Assert.Equal(c.storeCam, c.myCanvas.worldCamera);
    }
}
