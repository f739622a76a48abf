/*
 * Drives PlayerRelativeControl and the smaller enemy, wave and effect components through the fake
 * host. Player() builds the controlled character, and Hold puts a joystick into a given position.
 * Assertions read the playing Animation clips, the transform pose and the clips the AudioSource
 * played. Much of the state is shared through statics such as FireButton flags,
 * EnemyProjectile.playerHit, swordHit.playerHi, the SmoothLookAttt1 point flags and
 * Handlerjs1.deadCount, and through PlayerPrefs keys such as waveis and MusicOn. A test triggers a
 * transition by setting one of these between frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void StickRunsThreeSecondsThenWalksWithBowClipAndSteps()
    {
        // MusicOn must be "True" for footsteps to play; the editor-key test leaves it unset and
        // expects no sound.
        PlayerPrefs.SetString("MusicOn", "True");
        var c = Player();
        Host.Frame();
        Hold(c.moveJoystick, 0, 0, 1);
        Host.Frame(2);
        Assert.True(c.animation.IsPlaying(c.runPlayerWithBowForwAnim.name));
        float z = c.transform.position.z;
        Host.Run(1);
        Assert.True(c.transform.position.z > z + 1);
        // Two or three steps in one second are both accepted, since step timing depends on where
        // the frames fall.
        Assert.InRange(c.audio.played.FindAll(a => a == c.walksoundclip).Count, 2, 3);
        // After more than three seconds of holding in total the run drops to a walk; releasing the
        // stick and pushing it again starts the run clip anew.
        Host.Run(2.1f);
        Assert.True(c.animation.IsPlaying(c.playerwalkAnim.name));
        Hold(c.moveJoystick, 0, 0, 0);
        Host.Frame(2);
        Hold(c.moveJoystick, 0, 0, 1);
        Host.Frame(2);
        Assert.True(c.animation.IsPlaying(c.runPlayerWithBowForwAnim.name));
    }

    [Fact]
    public void EditorKeysMoveWithoutStepsWhenMusicOff()
    {
        var c = Player();
        Host.Frame();
        // Setting the platform to the editor sends movement through the Vertical axis instead of
        // the stick.
        Application.platform = RuntimePlatform.WindowsEditor;
        Input.axes["Vertical"] = 1;
        Host.Run(1);
        Assert.True(c.transform.position.z > 1);
        Assert.Empty(c.audio.played);
    }

    [Fact]
    public void FallsFasterWhenNotGrounded()
    {
        var c = Player();
        Host.Frame();
        float y = c.transform.position.y;
        Host.Frame(20);
        float grounded = y - c.transform.position.y;
        // Forcing isGrounded false must add over 0.5 units of fall across the same 20 frames.
        c.GetComponent<CharacterController>().isGrounded = false;
        y = c.transform.position.y;
        Host.Frame(20);
        Assert.True(y - c.transform.position.y > grounded + 0.5f);
    }

    [Fact]
    public void RidingMountsRunsWalksJumpsTurnsAndDismounts()
    {
        // Scene 4 is loaded before the player is built, so the player starts by mounting; the
        // saddle is found by the child name horseSaddl as it stands.
        Host.Load(4);
        var c = Player();
        var horse = c.horse.animation;
        var saddle = c.horse.transform.Find("horseSaddl").renderer;
        Host.Frame();
        Assert.True(FireButton.enableHorse && saddle.enabled && c.animation.IsPlaying(c.PlayerGetOnAnim.name));
        Hold(c.moveJoystick, 0, 1, 1);
        Host.Frame();
        // Pushing the stick past 1 on both axes picks PlayerRunAnim, while straight forward at 1
        // picks PlayerRunBowAnim; the horse runs in both cases.
        Hold(c.moveJoystick, 0, 1.1f, 1.1f);
        Host.Frame(2);
        Assert.True(horse.IsPlaying(c.HorseRunAnim.name) && c.animation.IsPlaying(c.PlayerRunAnim.name));
        Hold(c.moveJoystick, 0, 0, 1);
        Host.Frame(2);
        Assert.True(horse.IsPlaying(c.HorseRunAnim.name) && c.animation.IsPlaying(c.PlayerRunBowAnim.name));
        // As on foot, the horse drops to a walk once about three seconds of running have passed.
        Host.Run(3.1f);
        Assert.True(horse.IsPlaying(c.horsewalkAnim.name));
        FireButton.jump = true;
        Host.Frame();
        Assert.True(horse.IsPlaying(c.HorseJumpAnim.name) && c.animation.IsPlaying(c.PlayerJumpAnim.name));
        FireButton.jump = false;
        Hold(c.moveJoystick, 0, 0, 0);
        // With the move stick released, a rightward rotate stick plays the horse's right-turn
        // clip.
        Hold(c.rotateJoystick, 1, 0.8f, 0);
        Host.Frame(2);
        Assert.True(horse.IsPlaying(c.HorseRightTurnAnim.name));
        FireButton.enableHorse = false;
        Host.Frame();
        // Dismounting keeps the saddle shown for about a second: it is still on after 0.9 s and
        // gone after 1.1 s.
        Host.Run(0.9f);
        Assert.True(saddle.enabled);
        Host.Run(0.2f);
        Assert.False(saddle.enabled);
    }

    [Fact]
    public void TiltTurnsPlayerAndPivotUntilCalibrated()
    {
        var c = Player();
        Add<AccelerometerCalibrator>("calibrator");
        Host.Frame();
        Input.acceleration = new Vector3(0.5f, 0.25f, 0);
        Host.Frame(5);
        // A tilt of 0.5 on x turns the yaw by about 4 to 5 degrees over five frames, and 0.25 on y
        // pitches the pivot by about 2 degrees; the ranges absorb frame timing.
        Assert.InRange(c.transform.eulerAngles.y, 3.9f, 5.1f);
        Assert.InRange(c.cameraPivot.eulerAngles.x, 1.9f, 2.6f);
        // The click lands 5 px inside the area at 5% of the width and 60% of the height; after it
        // the same tilt no longer changes the yaw.
        Host.clicks.Add(new Vector2(Screen.width * 0.05f + 5, Screen.height * 0.6f + 5));
        Host.Frame(2);
        float yaw = c.transform.eulerAngles.y;
        Host.Frame(5);
        Assert.Equal(yaw, c.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void HitPlaysOncePerHitAndSwordHitRestoresShooting()
    {
        var c = Player();
        var arrow = new GameObject("enemyArrow").AddComponent<EnemyProjectile>();
        Host.Frame();
        // SendMessage calls the arrow's OnTriggerEnter with the player's controller, just as a hit
        // would.
        arrow.gameObject.SendMessage("OnTriggerEnter", c.GetComponent<CharacterController>());
        Host.Frame();
        Assert.True(c.animation.IsPlaying("hit1"));
        // Forcing idle shows that hit1 is not restarted every frame: it plays once per hit.
        c.animation.Play("idle", PlayMode.StopAll);
        Host.Frame();
        Assert.False(c.animation.IsPlaying("hit1"));
        Host.Run(1.1f);
        Assert.False(EnemyProjectile.playerHit);
        var sword = Add<swordHit>("sword");
        Host.Frame();
        // A sword hit is signalled by setting both statics together; the next frame plays hit1.
        swordHit.playerHi = PlayerRelativeControl.check = true;
        Host.Frame();
        Assert.True(c.animation.IsPlaying("hit1"));
        FireButton.general = true;
        FireButton.check = false;
        // The slowed shoot speed of 0.3 shows that playerHitFalse puts it back to 1 along with the
        // FireButton flags.
        c.animation["shoot"].speed = 0.3f;
        sword.playerHitFalse();
        Assert.True(!FireButton.general && FireButton.check && FireButton.isSpeedOne && !swordHit.playerHi);
        Assert.Equal(1f, c.animation["shoot"].speed);
    }

    [Fact]
    public void EndOfGameStopsSticksAndControl()
    {
        var c = Player();
        Hold(c.moveJoystick, 0, 0, 1);
        Host.Frame(2);
        c.OnEndGame();
        Assert.False(c.enabled || c.moveJoystick.enabled || c.rotateJoystick.enabled || c.arrow1.activeSelf || GameController.isGUI);
        // OnEndGame is called while the stick is held forward, so the reset of the stick position
        // to 0 is visible.
        Assert.Equal(0f, c.moveJoystick.position.y);
    }

    /// <summary>
    /// Places point1 at x -10 and point3 at x 10 and leaves points[1] empty. The wave handler gets
    /// the player and the object named fireBtn, and one frame starts everything.
    /// </summary>
    static Handlerjs1 Waves(out PlayerRelativeControl c, out FireButton fire, out SmoothLookAttt1 look)
    {
        c = Player();
        look = c.gameObject.AddComponent<SmoothLookAttt1>();
        look.points[0] = new GameObject("point1").transform;
        look.points[0].position = new Vector3(-10, 0, 0);
        look.points[2] = new GameObject("point3").transform;
        look.points[2].position = new Vector3(10, 0, 0);
        var waves = new GameObject("waves").AddComponent<Handlerjs1>();
        waves.player = c.gameObject;
        waves.fireBtn = GameObject.Find("fireBtn");
        fire = waves.fireBtn.GetComponent<FireButton>();
        Host.Frame();
        return waves;
    }

    [Fact]
    public void NewWaveAimsPlayerAndBlocksFiringAndMovingOnce()
    {
        Waves(out var c, out var fire, out _);
        // Wave 2 aims at point3 and turns the player's control off at once, while firing stays on
        // for up to half a second.
        PlayerPrefs.SetInt("waveis", 2);
        Host.Frame();
        Assert.True(SmoothLookAttt1.isPoint3 && !SmoothLookAttt1.isPoint1 && !c.enabled && fire.enabled);
        Host.Run(0.5f);
        Assert.False(fire.enabled);
        // The crouch clip's time is moved to 0.6 and then past it to 0.9, so it passes through the
        // window that turns control and firing back on.
        c.animation["archerCrouch_Take 001"].normalizedTime = 0.6f;
        Host.Frame();
        c.animation["archerCrouch_Take 001"].normalizedTime = 0.9f;
        Host.Frame(5);
        Assert.True(c.enabled && fire.enabled);
    }

    [Fact]
    public void PlayerFacesPointThenTiltAimsUntilNextCrouchWindow()
    {
        Waves(out var c, out _, out var look);
        Add<AccelerometerCalibrator>("calibrator");
        Host.Run(1);
        Assert.False(look.enabled);
        // Once the look has finished facing point1 it switches itself off, leaving the yaw near
        // 270.
        Assert.InRange(c.transform.eulerAngles.y, 269, 271);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Host.Run(1);
        Input.acceleration = Vector3.zero;
        PlayerPrefs.SetInt("waveis", 2);
        Host.Run(0.5f);
        Assert.InRange(c.transform.eulerAngles.y, 315, 325);
        c.animation["archerCrouch_Take 001"].normalizedTime = 0.6f;
        Host.Frame();
        c.animation["archerCrouch_Take 001"].normalizedTime = 0.9f;
        Host.Run(1);
        // After the crouch window the player faces point3 at x 10 (yaw near 90) and the look
        // component is off again.
        Assert.InRange(c.transform.eulerAngles.y, 89, 91);
        Assert.False(look.enabled);
    }

    [Theory]
    [InlineData(0.5f, false)]
    [InlineData(0.7f, true)]
    [InlineData(0.8f, false)]
    public void CrouchWindowUnblocksOnlyStrictlyInside(float time, bool unblocked)
    {
        Waves(out var c, out var fire, out var look);
        fire.enabled = look.enabled = c.enabled = false;
        FireButton.general = true;
        c.animation["archerCrouch_Take 001"].normalizedTime = time;
        Host.Frame();
        // Only 0.7 unblocks; 0.5 and 0.8 leave everything off. Unblocking means all three
        // components are on and FireButton.general is cleared.
        Assert.Equal(unblocked, c.enabled && fire.enabled && look.enabled && !FireButton.general);
    }

    [Fact]
    public void SwitchesOpenOnceNoEnemyArcherIsLeft()
    {
        var s = Add<SwitchLogic>("switch");
        var doors = new[] { s.arrow1, s.arrow2, s.arrow3, s.switchTrigger1, s.switchTrigger2, s.switchTrigger3 };
        foreach (var d in doors) d.SetActive(false);
        // A live object tagged EnemyArcher1 keeps the switches shut while check is set; once it is
        // destroyed, two frames open all six and clear check.
        var enemy = new GameObject("enemy") { tag = "EnemyArcher1" };
        Host.Frame();
        s.check = true;
        Host.Frame();
        Assert.False(s.arrow1.activeSelf);
        Object.Destroy(enemy);
        Host.Frame(2);
        Assert.True(System.Array.TrueForAll(doors, d => d.activeSelf));
        Assert.False(s.check);
    }

    [Fact]
    public void EnemyArcherAlternatesPatrolAndAttackUntilDying()
    {
        var player = new GameObject("ArcherPlayer").transform;
        player.position = new Vector3(10, 0, 0);
        var archer = new GameObject("archer");
        archer.AddComponent<Animation>();
        var patrol = archer.AddComponent<PatrolBehaviornew>();
        patrol.waypoints = new[] { new GameObject("waypoint").transform };
        patrol.waypoints[0].position = new Vector3(0, 0, 10);
        var ai = archer.AddComponent<ArcherEnemyAI>();
        ai.arrowPrefab = Host.MakePrefab(new GameObject("enemyArrow"));
        ai.shootPoint = archer.transform;
        archer.AddComponent<SwitchScript>().ArcherEnemy = archer;
        // For the first 1.5 s the archer patrols, running toward the waypoint at z 10; within four
        // more seconds the AI takes over and patrol stops.
        Host.Run(1.5f);
        Assert.True(patrol.enabled && !ai.enabled && archer.animation.IsPlaying("ARCH_Run"));
        Assert.True(archer.transform.position.z > 0.5f);
        Host.Run(4);
        Assert.True(ai.enabled && !patrol.enabled);
        Host.Run(2.2f);
        // About 2.2 s into the attack exactly one arrow copy exists, and the archer faces the
        // player at x 10.
        Assert.Equal(1, Count("enemyArrow(Clone)"));
        Assert.Equal((player.position - archer.transform.position).normalized, archer.transform.rotation * Vector3.forward);
        Host.Run(6);
        Assert.True(patrol.enabled && !ai.enabled);
        // After ARCH_Dying plays the archer stays in patrol for the next 13 s, so attack is never
        // resumed.
        archer.animation.Play("ARCH_Dying");
        Host.Run(13);
        Assert.True(patrol.enabled && !ai.enabled);
    }

    [Fact]
    public void PlayerEnteringZeroesDeathCount()
    {
        Handlerjs1.deadCount = 3;
        PlayerPrefs.SetInt("deadCounts", 3);
        var trigger = Add<TriggerToSetScripts>("trigger").gameObject;
        // A collider on an object named stag leaves the count alone; only one named Player zeroes
        // both the static and the saved deadCounts.
        trigger.SendMessage("OnTriggerEnter", new GameObject("stag").AddComponent<CapsuleCollider>());
        Assert.Equal(3, Handlerjs1.deadCount);
        trigger.SendMessage("OnTriggerEnter", new GameObject("Player").AddComponent<CapsuleCollider>());
        Assert.Equal((0, 0), (Handlerjs1.deadCount, PlayerPrefs.GetInt("deadCounts")));
    }

    [Fact]
    public void PushIsOnceAlongLocalRight()
    {
        var o = new GameObject("push");
        var body = o.AddComponent<Rigidbody>();
        o.transform.Rotate(0, 90, 0);
        o.AddComponent<adforce>();
        Host.Frame(3);
        // Turning the body 90 degrees about y makes local right point along world -z, so the push
        // gives (0, 0, -60). The velocity still reads 60 after three frames, so it is applied
        // once, not each frame.
        Assert.Equal(new Vector3(0, 0, -60), body.velocity);
        Assert.Equal(-3.6f, o.transform.position.z, 3);
    }

    [Fact]
    public void RemovedAfterTwoSeconds()
    {
        var o = Add<aisyheDestroy>("effect").gameObject;
        Host.Run(1.9f);
        // o != null uses Unity's equality, so it stays true until the object is destroyed between
        // 1.9 s and 2.1 s.
        Assert.True(o != null);
        Host.Run(0.2f);
        Assert.True(o == null);
    }

    [Fact]
    public void EndingSetsSpiderHealthAndFadesToMenu()
    {
        GameController.isGUI = true;
        var fight = Add<lastFight>("spider");
        var fade = new GameObject("fade").AddComponent<FadeInOut>();
        var image = fade.GetComponent<Image>();
        image.color = new Color(0, 0, 0, 0);
        var ending = Add<fadinManage>("ending");
        ending.fade = fade;
        Host.Frame();
        // The first frame sets SpiderHealth to 5 and shows both health bars.
        Assert.Equal(5, lastFight.SpiderHealth);
        Assert.True(fight.spiderHealthFront.activeSelf && fight.spiderHealthBack.activeSelf);
        lastFight.SpiderHealth = 0;
        // From health 0 the times add up: the fade is partway at 3.5 s, SecondLastImg shows and
        // the GUI is off by 6.5 s, moreBattle replaces LastImg by 20.5 s, and by 26.5 s the
        // manager is destroyed and scene 0 loaded.
        Host.Run(3.5f);
        Assert.InRange(image.color.a, 0.3f, 0.6f);
        Host.Run(3);
        Assert.True(ending.SecondLastImg.activeSelf && !GameController.isGUI);
        Host.Run(14);
        Assert.True(ending.moreBattle.activeSelf && !ending.LastImg.activeSelf);
        Host.Run(6);
        Assert.True(ending == null);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RiderFollowsHorse()
    {
        var horse = new GameObject("horseSaddle").AddComponent<Animation>();
        var rider = new GameObject("ArcherPlayer").AddComponent<Animation>();
        Add<horsePlayerAnimSet>("rider");
        horse.Play("horseRun");
        // The rider and horse are found by the names ArcherPlayer and horseSaddle, and each horse
        // clip maps to a matching rider clip.
        Host.Frame();
        Assert.True(rider.IsPlaying("archerRunHorseBow_Take 001"));
        horse.Play("horseGetOn", PlayMode.StopAll);
        Host.Frame();
        Assert.True(rider.IsPlaying("IdleHorseBowShoot"));
    }

    [Fact]
    public void BloodSpawnsEarlyInHitOrDeathAndGoesAfterASecond()
    {
        var player = new GameObject("ArcherPlayer").AddComponent<Animation>();
        var blood = new GameObject("enemy").AddComponent<instaBlood>();
        blood.bloodPrefab = Host.MakePrefab(new GameObject("blood"));
        Host.Frame();
        Assert.Equal(0, Count("blood(Clone)"));
        // At 0.04 into die1 a blood copy appears; moving on to 0.5 spawns no second one, and the
        // copy is gone after 1.1 s.
        player["die1"].normalizedTime = 0.04f;
        Host.Frame();
        player["die1"].normalizedTime = 0.5f;
        Assert.Equal(1, Count("blood(Clone)"));
        Host.Run(1.1f);
        Assert.Equal(0, Count("blood(Clone)"));
    }

    [Fact]
    public void EnemyArrowFacesPlayer()
    {
        new GameObject("ArcherPlayer").transform.position = new Vector3(10, 0, 0);
        var arrow = Add<lookAtEnemyArrow>("arrow").transform;
        Host.Frame();
        // With the player at x 10 and the arrow at the origin, its forward must be exactly +x.
        Assert.Equal(Vector3.right, arrow.rotation * Vector3.forward);
    }

    [Fact]
    public void SticksToTargetOrHoldsStartWhenDisabled()
    {
        var s = Add<stickToEnemy>("tag");
        s.transform.localPosition = new Vector3(1, 1, 1);
        s.stickTo.position = new Vector3(3, 4, 5);
        Host.Frame();
        Assert.Equal(new Vector3(3, 4, 5), s.transform.position);
        // While disabled the tag returns to its starting local position (1, 1, 1) instead of
        // following stickTo.
        s.disabled = true;
        Host.Frame();
        Assert.Equal(new Vector3(1, 1, 1), s.transform.localPosition);
    }
}
