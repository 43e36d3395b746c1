// The start: plays one parking level through the stand-in engine. It runs the frames and plays the
// player's and physics' parts: it drives the truck and fires the triggers it reaches.
using System;
using UnityEngine;

class Program
{
    static ParkingLevel level;
    static string seen = "";

    static void Frame()
    {
        EngineHost.Frame(0.1f);
        GameObject node = CheckPointManage.single.GetNowNode();
        string camera = GameObject.Find("Camera1") ? "Camera1" : "Camera3";
        string now = "node " + (node ? node.name : "none") + ", state " + level.rule.gameState + ", " + camera
            + ", control " + (level.rule.userCar.canControl ? "on" : "off") + (Time.timeScale == 0 ? ", paused" : "")
            + (level.body.GetComponent<Rigidbody>().isKinematic ? "" : ", body hitched");
        if (now != seen) Console.WriteLine("[" + Time.unscaledTime.ToString("0.0") + "s] " + now + ", truck at " + level.truck.transform.position);
        seen = now;
    }

    static void Frames(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f) Frame();
    }

    /// <summary>
    /// Drives the truck there in a second, a hitched body following on its joint, then fires the
    /// trigger it stops in.
    /// </summary>
    static void DriveTo(string place, GameObject trigger)
    {
        Transform truck = level.truck.transform;
        Vector3 from = truck.position, to = trigger.transform.position;
        for (int i = 1; i <= 10; i++)
        {
            truck.position = from + (to - from) * (i / 10f);
            truck.LookAt(to);
            if (!level.body.GetComponent<Rigidbody>().isKinematic) level.body.transform.position = truck.FindChild("Connect").position;
            Frame();
        }
        Console.WriteLine("Truck at " + to + ", " + place);
        trigger.SendMessage("OnTriggerEnter", level.parkCube.GetComponent<Collider>());
    }

    static void Main()
    {
        level = new ParkingLevel();
        level.Open();
        Frames(6);
        DriveTo("the guide point", level.guidePoint);
        Frames(0.5f);
        DriveTo("backed up to the body", level.bodyCenter);
        Frames(1.5f);
        DriveTo("at the unloading place", level.unloadCenter);
        Frames(3);
        Console.WriteLine("Tap");
        EngineHost.PressMouse();
        Frames(1);
        Console.WriteLine(level.rule.gameState == GameState.胜利 ? "The run is won." : "The run ended: " + level.rule.gameState);
    }
}
