using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in engine afresh, as a new run of the game.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        AdsManager.requests.Clear();
        SocialNetworks.shared.Clear();
        LiveMenu.isLevelSelect = EnemyProjectile.playerHit = swordHit.playerHi = false;
    }

    /// <summary>Loads level n as the example builds it (the arcade scene stands for levels past 6) and plays its first frame.</summary>
    protected static void Level(int n)
    {
        Scenes.Register();
        if (!Host.scenes.ContainsKey(n)) Host.scenes[n] = Host.scenes[2];
        Host.Load(n);
        Host.Frame();
    }

    protected static T Add<T>(string name) where T : Component => Host.Wire(new GameObject(name).AddComponent<T>());

    /// <summary>ArcherPlayer with its control, sticks, horse (child horseSaddl) and the fire button, as a level holds them.</summary>
    protected static PlayerRelativeControl Player()
    {
        var horse = new GameObject("horseSaddle");
        horse.AddComponent<Animation>();
        var saddle = new GameObject("horseSaddl").AddComponent<Renderer>();
        saddle.enabled = false;
        saddle.transform.parent = horse.transform;
        var player = new GameObject("ArcherPlayer");
        player.AddComponent<Animation>();
        player.AddComponent<AudioSource>();
        var control = player.AddComponent<PlayerRelativeControl>();
        control.horse = horse;
        control.moveJoystick = new GameObject("moveJoystick").AddComponent<Joystick>();
        control.rotateJoystick = new GameObject("rotateJoystick").AddComponent<Joystick>();
        control.gameController = Add<GameController>("GameController");
        Host.Wire(control).skin.customStyles = new GUIStyle[3];
        Add<FireButton>("fireBtn");
        return control;
    }

    /// <summary>Holds a touch on the stick's texture at the given offset from its centre (each axis -1..1).</summary>
    protected static void Hold(Joystick stick, int finger, float x, float y)
    {
        var inset = stick.GetComponent<GUITexture>().pixelInset = new Rect(finger * 200, 0, 100, 100);
        var rest = System.Array.FindAll(Input.touches, t => t.fingerId != finger);
        var touch = new Touch { fingerId = finger, position = new Vector2(inset.x + 50 + x * 49, 50 + y * 49), phase = TouchPhase.Stationary };
        Input.touches = x == 0 && y == 0 ? rest : rest.Append(touch).ToArray();
    }

    protected static int Count(string name) => Host.Shown().Count(n => n == name);
}
