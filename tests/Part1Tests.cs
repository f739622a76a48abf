/*
 * Checks small standalone behaviours, each on a fresh object made with Add, with prefabs and
 * references supplied through Host.MakePrefab and Host.Wire. Results are read from statics such as
 * AdsManager.requests, SocialNetworks.shared and AccelerometerCalibrator.CalliberatedInput. Time
 * moves only through Host.Frame and Host.Run, so each delay is tested by running just under the
 * threshold and then just past it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Part1Tests : GameTest
{
    [Fact]
    public void TiltIsPublishedLessTheCalibratedReading()
    {
        Add<AccelerometerCalibrator>("calibrator");
        Input.acceleration = new Vector3(0.3f, -0.2f, 0);
        Host.Frame();
        // Before any calibration the published value equals the raw acceleration.
        Assert.Equal(new Vector3(0.3f, -0.2f, 0), AccelerometerCalibrator.CalliberatedInput);
        // Calibrate keeps the current reading (0.3, -0.2, 0), and later readings are published
        // less it: (0.5, -0.2, 0) - (0.3, -0.2, 0) = (0.2, 0, 0).
        AccelerometerCalibrator.Calliberate();
        Input.acceleration = new Vector3(0.5f, -0.2f, 0);
        Host.Frame();
        Assert.Equal(new Vector3(0.2f, 0, 0), AccelerometerCalibrator.CalliberatedInput);
    }

    [Fact]
    public void AdTestScreenShowsBannerThenEachButtonsInterstitial()
    {
        Add<NewBehaviourScript>("adTest");
        Host.Frame();
        Assert.Equal(new[] { "Banner" }, AdsManager.requests);
        // Three clicks are queued for the next frame, one on each ad button, and the expected
        // requests follow the same order after the earlier banner.
        Host.clicks.AddRange(new[] { new Vector2(50, 50), new Vector2(50, 170), new Vector2(50, 290) });
        Host.Frame();
        Assert.Equal(new[] { "Banner", "AdmobInterstitial", "LeadboltInterstitial", "HeyzapInterstitial" }, AdsManager.requests);
    }

    [Fact]
    public void PropsSpinThreeDegreesAFrameOppositeWays()
    {
        var left = Add<SelfRotate>("left").transform;
        var right = Add<SelfRotate1>("right").transform;
        // After 10 frames one prop reads 330 and the other 30, which is 3 degrees a frame in
        // opposite directions; eulerAngles wraps -30 round to 330.
        Host.Frame(10);
        Assert.Equal(330, left.eulerAngles.y, 2);
        Assert.Equal(30, right.eulerAngles.y, 2);
    }

    [Fact]
    public void NextEnemyComesWhileArcherDies()
    {
        var send = Add<SendEnemy8>("archer");
        send.gameObject.AddComponent<Animation>();
        send.enemy.SetActive(false);
        Host.Frame();
        Assert.False(send.enemy.activeSelf);
        // The next enemy appears only once the archer's animation plays ARCH_Dying, not merely
        // after a frame.
        send.animation.Play("ARCH_Dying");
        Host.Frame();
        Assert.True(send.enemy.activeSelf);
    }

    [Fact]
    public void DyingStagGetsOneCopyAFrameThenFiveSecondLockout()
    {
        var herd = new GameObject("herd").AddComponent<StagsHandler>();
        var stags = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Naming the prefabs STAG1 to STAG5 makes the spawned copies STAGn(Clone), which is
            // what Count looks for.
            stags[i] = Host.MakePrefab(new GameObject("STAG" + (i + 1)));
            stags[i].AddComponent<Animation>();
        }
        (herd.stag1, herd.stag2, herd.stag3, herd.stag4, herd.stag5) = (stags[0], stags[1], stags[2], stags[3], stags[4]);
        Host.Wire(herd);
        Host.Frame();
        Assert.Equal(1, Count("STAG2(Clone)"));
        GameObject.Find("STAG2(Clone)").animation.Play("death");
        GameObject.Find("STAG3(Clone)").animation.Play("death");
        Host.Frame();
        // Two stags die in the same frame, but only one copy is made per frame: STAG2 gets its
        // copy first and STAG3 on the next frame.
        Assert.Equal((2, 1), (Count("STAG2(Clone)"), Count("STAG3(Clone)")));
        Host.Frame();
        Assert.Equal((2, 2), (Count("STAG2(Clone)"), Count("STAG3(Clone)")));
        // The lockout is five seconds, so after 4.8 s STAG2 still has two copies, and only 0.4 s
        // later does a third appear.
        Host.Run(4.8f);
        Assert.Equal(2, Count("STAG2(Clone)"));
        Host.Run(0.4f);
        Assert.Equal(3, Count("STAG2(Clone)"));
    }

    [Fact]
    public void DelayedAdsComeOnceAfterOneSecond()
    {
        Add<adShower>("adShower");
        // Running 0.9 s and then 0.2 s brackets the one-second delay, and the requests come
        // exactly once.
        Host.Run(0.9f);
        Assert.Empty(AdsManager.requests);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Banner", "AdmobInterstitial" }, AdsManager.requests);
    }

    /// <summary>
    /// Resets the private static field once to true through reflection, since otherwise its value
    /// would carry over between tests run in the same process.
    /// </summary>
    static void FreshOnce() => typeof(adsInitialize).GetField("once", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);

    [Fact]
    public void AdsAtStartComeOnceUnlessBlocked()
    {
        FreshOnce();
        PlayerPrefs.SetString("adsBlock", "yes");
        // With adsBlock set to yes, no request is made at all, even after half a second.
        Add<adsInitialize>("blocked");
        Host.Run(0.5f);
        Assert.Empty(AdsManager.requests);
        PlayerPrefs.SetString("adsBlock", "no");
        Add<adsInitialize>("first");
        Host.Run(0.1f);
        Assert.Empty(AdsManager.requests);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Banner", "AdmobInterstitial" }, AdsManager.requests);
        // A second instance adds only another banner, so the interstitial is asked for once while
        // the static flag stays set.
        Add<adsInitialize>("second");
        Host.Run(0.5f);
        Assert.Equal(new[] { "Banner", "AdmobInterstitial", "Banner" }, AdsManager.requests);
    }

    [Fact]
    public void ShareClicksOnlyWithMusicAndSharesStorePage()
    {
        var o = new GameObject("share");
        o.AddComponent<AudioSource>();
        var ads = Host.Wire(o.AddComponent<adsInitialize>());
        ads.share();
        // With MusicOn unset no click is played, yet sharing still happens: two calls give two
        // shared entries.
        Assert.Empty(o.audio.played);
        PlayerPrefs.SetString("MusicOn", "True");
        ads.share();
        Assert.Equal(new[] { ads.buttonClick }, o.audio.played);
        Assert.Equal(2, SocialNetworks.shared.Count);
        Assert.Equal("Archer Training shooting Expert", SocialNetworks.shared[0].title);
        Assert.Contains("play.google.com/store/apps/details", SocialNetworks.shared[0].url);
    }

    [Fact]
    public void AdButtonsAskTheirServices()
    {
        var ads = Add<adsShow>("ads");
        // The count of shown ads is read first, so the check only needs callUnityAds to add one,
        // whatever earlier tests did.
        int before = UnityEngine.Advertisements.Advertisement.shown;
        ads.callUnityAds();
        ads.AdmobInterstital();
        Assert.Equal(before + 1, UnityEngine.Advertisements.Advertisement.shown);
        Assert.Equal(new[] { "AdmobInterstitial" }, AdsManager.requests);
    }

    [Fact]
    public void FiredArrowSpinsOnlyUnderFiredCopy()
    {
        var prefab = Host.MakePrefab(new GameObject("FireArrow 1"));
        new GameObject("shaft").AddComponent<justRotate>().transform.parent = prefab.transform;
        var fired = (GameObject)Object.Instantiate(prefab);
        var other = Add<justRotate>("other");
        Host.Frame(5);
        // The child under the clone of the FireArrow 1 prefab turns 6 degrees a frame (30 after 5
        // frames), while the same component elsewhere stays at 0.
        Assert.Equal(30, fired.transform.GetChild(0).eulerAngles.y, 2);
        Assert.Equal(0, other.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void DummyMenuSwitchesPanelsAndLoadsLevels()
    {
        var menu = Add<menuDummy>("menu");
        menu.play();
        Assert.Equal((false, true), (menu.mainMenu.activeSelf, menu.modeSelection.activeSelf));
        menu.backBtn();
        Assert.Equal((true, false), (menu.mainMenu.activeSelf, menu.modeSelection.activeSelf));
        menu.ArcadeLEVEL3();
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        var second = Add<menuDummy>("menu");
        // Hiding modeSelection on a second menu shows that backBtn returns from the arcade levels
        // to mode selection rather than to the main menu.
        second.modeSelection.SetActive(false);
        second.backBtn();
        Assert.Equal((false, true), (second.arcadeLevels.activeSelf, second.modeSelection.activeSelf));
        second.HuntingLEVEL();
        Host.Frame();
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void ShakeStaysWithinReachThenSnapsToFixedPlace()
    {
        var shaker = Add<shakerCS>("camera").transform;
        // Every one of the 45 frames must stay within 0.7 of the parent origin, and the shake then
        // ends.
        for (int i = 0; i < 45; i++)
        {
            Host.Frame();
            Assert.True(shaker.localPosition.magnitude <= 0.7f);
        }
        Host.Run(0.2f);
        // After a further 0.2 s the camera sits exactly at this fixed local position, so the
        // comparison needs no tolerance.
        Assert.Equal(new Vector3(7.089314f, 1.06163f, -30.49245f), shaker.localPosition);
    }
}
