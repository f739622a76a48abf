/*
 * Checks four scene effects by building their objects in code, feeding input through the stub
 * Input, advancing time with Host.Frame or Host.Run and then reading transforms, Time.timeScale,
 * enabled flags or static counters.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void MusicSourceFollowsSoundOn()
    {
        var source = new GameObject("music").AddComponent<AudioSource>();
        source.gameObject.AddComponent<gameMusicSet>();
        PlayerPrefs.SetString("SoundOn", "False");
        Host.Frame();
        Assert.False(source.enabled);
        // Turning the key back on after a frame re-enables the source, so the key is read on later
        // frames and not only at start.
        PlayerPrefs.SetString("SoundOn", "True");
        Host.Frame();
        Assert.True(source.enabled);
    }

    [Fact]
    public void IntroCameraTurnsToPointTwoThenThreeAndSlowsGame()
    {
        var cam = Add<lookat>("camera");
        // Unparenting the points makes the positions set below world positions, since with no
        // parent Transform.position writes localPosition directly.
        foreach (var point in new[] { cam.FirstPoint, cam.SecondPoint, cam.ThirdPoint }) point.transform.parent = null;
        cam.FirstPoint.transform.position = new Vector3(0, 0, 10);
        cam.SecondPoint.transform.position = new Vector3(10, 0, 0);
        cam.ThirdPoint.transform.position = new Vector3(-10, 0, 0);
        // At 2.9 s the camera still faces FirstPoint (0, 0, 10), forward +Z; by 3.1 s it faces
        // SecondPoint, forward +X, at full speed; by 5.1 s it faces ThirdPoint, forward -X, with
        // timeScale at 0.7.
        Host.Run(2.9f);
        Assert.Equal(Vector3.forward, cam.transform.rotation * Vector3.forward);
        Host.Run(0.2f);
        Assert.Equal(Vector3.right, cam.transform.rotation * Vector3.forward);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(2);
        Assert.Equal(new Vector3(-1, 0, 0), cam.transform.rotation * Vector3.forward);
        Assert.Equal(0.7f, Time.timeScale);
    }

    static float Distance(rotate orbit) => (orbit.transform.position - orbit.target.position).magnitude;

    [Fact]
    public void OrbitFollowsSwipePinchAndScrollWithinClamps()
    {
        var orbit = Add<rotate>("orbit");
        orbit.target.parent = null;
        Host.Frame();
        // eulerAngles adds 360 to negative angles, so 359 is -1 degree of yaw; the (20, 200) swipe
        // takes yaw across the wrap to 8 and pitch to 320, that is -40.
        Assert.Equal(359, orbit.transform.eulerAngles.y, 2);
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(20, 200), phase = TouchPhase.Moved } };
        Host.Frame();
        Assert.Equal(8, orbit.transform.eulerAngles.y, 2);
        Assert.Equal(320, orbit.transform.eulerAngles.x, 2);
        Input.touches = new[]
        {
            new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(-2, 0) },
            new Touch { position = new Vector2(104, 100), deltaPosition = new Vector2(2, 0) },
        };
        Host.Frame();
        // The pinch grows the orbit distance so that one component stays 0.5 while the other
        // reaches 10.5; a scroll of 100 then brings that component only to 10.
        Assert.Equal(System.Math.Sqrt(0.25 + 10.5 * 10.5), Distance(orbit), 3);
        Input.touches = new Touch[0];
        Input.axes["Mouse ScrollWheel"] = 100;
        Host.Frame();
        Assert.Equal(System.Math.Sqrt(0.25 + 10 * 10), Distance(orbit), 3);
    }

    [Fact]
    public void HealthKitBlinksUntilFifthShow()
    {
        // blinkCount is static, and GameTest's constructor does not reset it.
        shop.blinkCount = 0;
        var kit = new GameObject("kit").AddComponent<shop>();
        kit.showHK();
        Host.Run(2.1f);
        Assert.Equal(3, shop.blinkCount);
        Host.Run(5);
        Assert.Equal(5, shop.blinkCount);
    }
}
