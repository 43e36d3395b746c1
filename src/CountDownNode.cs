/*
 * Runs the pre-race countdown as a mission step. Starting it schedules UI tweens and beeps on
 * timers. After 4.5 s it gives control to the player, sets the game to running and completes the
 * node.
 */
using UnityEngine;
using DG.Tweening;
public class CountDownNode : MissionNode{
    public override void MissionInit(){
        base.MissionInit();
    }
    public override void MissionStart(){
        DOVirtual.DelayedCall(0.1f, () =>
        {
            UITween.SetTweenShow("UIShow");
        });
        StartTime();
    }
    void StartTime()
    {
        // Passing false makes these delays follow the time scale: beeps at 1.8 s and 2.8 s,
        // "UIShow" at 3 s, and the final beep at 3.8 s.
        DOVirtual.DelayedCall(1.8f, () =>
        {
            MasterAudio.PlaySound("dot1");
        }, false);
        DOVirtual.DelayedCall(2.8f, () =>
        {
            MasterAudio.PlaySound("dot1");
        }, false);
        DOVirtual.DelayedCall(3.8f, () =>
        {
            MasterAudio.PlaySound("dot2");
        }, false);
        DOVirtual.DelayedCall(3, () =>
        {
            UITween.ShowTween("UIShow");
        }, false);
        
        MasterAudio.PlaySound("EngineStart",1,1,2);
        UITween.ShowTween("StartTime");
        // Both Invokes fire at 4.5 s, after the last beep at 3.8 s.
        Invoke("HideTween",4.5f);
        Invoke("SetCarStart",4.5f);
    }
    void HideTween()
    {
        UITween.HideTween("StartTime");
    }
    void SetCarStart()
    {
        UITween.HideTween("StartTime");
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.gameState = GameState.运行;
        // The tutorial starts only in Treasure_hunt mode, and only when TeachingSystem.FirstTeach
        // returns true.
        if (GameConfiguration.GetGameMode() == GameMode.Treasure_hunt)
        {
            if (TeachingSystem.FirstTeach())
            {
            TeachingSystem.single.StartTeach();
            }
        }
        MissionComplete();
    }
    public override void MissionComplete(){
		base.MissionComplete();
	}
}
