using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in engine afresh; the game's statics are set by its own Starts.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        AdsManager.requests.Clear();
        SocialNetworks.shared.Clear();
        Scenes.Register();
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
        var control = player.AddComponent<PlayerRelativeControl>();
        control.horse = horse;
        control.moveJoystick = new GameObject("moveJoystick").AddComponent<Joystick>();
        control.rotateJoystick = new GameObject("rotateJoystick").AddComponent<Joystick>();
        control.gameController = Add<GameController>("GameController");
        Host.Wire(control).skin.customStyles = new GUIStyle[3];
        Add<FireButton>("fireButton");
        return control;
    }
}
