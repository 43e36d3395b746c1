// Each test starts in an empty scene of the stand-in engine, with the console (the scripts' log)
// captured; an error logged by the engine (an exception in a script, a missing method) fails it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected ParkingLevel level;

    public SceneTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        GameConfiguration.gameMode = GameMode.Normal;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Error:", Log);
    }

    protected string Log { get { return log.ToString(); } }

    protected static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++) EngineHost.Frame(0.1f);
    }

    protected static T Add<T>(string name = "Object", Transform parent = null) where T : Component
    {
        return ParkingLevel.Add<T>(name, parent);
    }

    /// <summary>Builds under an inactive object, then wakes it: fields are set before Awake, as a scene's are.</summary>
    protected static T Built<T>(Action<T> build, string name = "Object") where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        build(component);
        go.SetActive(true);
        return component;
    }

    protected static CheckPointManage Chain(params MissionNode[] nodes)
    {
        return Built<CheckPointManage>(manage => manage.nodes = nodes);
    }

    protected static CarParkGameRule Rule()
    {
        CarParkGameRule rule = Add<CarParkGameRule>("GameRule");
        rule.userCar = Add<UserCar>("Car");
        rule.userCar.canControl = true;
        rule.gameState = GameState.运行;
        EngineHost.Frame(0.1f);
        return rule;
    }

    protected static GameObject Player()
    {
        GameObject player = Add<Collider>("Truck").gameObject;
        player.tag = "Player";
        return player;
    }

    protected static void Enter(Component trigger, GameObject other, string message = "OnTriggerEnter")
    {
        trigger.gameObject.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
    }

    protected void Play()
    {
        level = new ParkingLevel();
        level.Open();
    }
}

/// <summary>Hears notices and dialog callbacks.</summary>
public class Listener : MonoBehaviour
{
    public string heard = "";
    void GoodChange() { heard += "GoodChange "; }
    void Yes() { heard += "Yes "; }
    void No() { heard += "No "; }
    void Watch() { heard += "Watch "; }
    void Back() { heard += "Back "; }
}
