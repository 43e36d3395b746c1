/*
 * Runs the parking level flow and checks each mission node and trigger in it. Play sets up a full
 * run on the shared level fixture. Chain links nodes in order, so starting and completing one
 * hands over to the next, and NowNode reads the node CheckPointManage reports as current. Enter
 * drives a trigger with a given object, and object names such as ParkCube, Wheel, Stone and the
 * player decide which ones count. Hitch and CheckTip are sequences shared by several tests, and
 * Arrow prepares a running node for the arrow tests.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Null once the chain has no node left to run, as the node tests check after the last
    /// completion.
    /// </summary>
    static GameObject NowNode { get { return CheckPointManage.single.GetNowNode(); } }

    [Fact]
    public void LevelStartPlacesTheCarRecordsItAndStartsTheCountdown()
    {
        Play();
        Frames(0.8f);
        // The truck is placed at (0, 0, -20) and that spot becomes the recorded checkpoint
        // position, while control stays off and the CountDown node runs.
        Assert.Equal(new Vector3(0, 0, -20), level.truck.transform.position);
        Assert.Equal(level.truck.transform.position, CheckPointManage.single.recordPosition);
        Assert.False(level.rule.userCar.canControl);
        Assert.Equal("CountDown", NowNode.name);
    }

    [Fact]
    public void CountdownBeepsGivesControlAndStartsTheFirstTreasureHuntTutorial()
    {
        GameConfiguration.gameMode = GameMode.Treasure_hunt;
        TeachingSystem teaching = Add<TeachingSystem>("Teaching");
        teaching.view = Add<Transform>("TeachingView").gameObject;
        teaching.view.SetActive(false);
        Play();
        // Three seconds in, the StartTime counter shows at full scale and the car still has no
        // control.
        Frames(3);
        Assert.Equal(Vector3.one, GameObject.Find("StartTime").transform.localScale);
        Assert.False(level.rule.userCar.canControl);
        Frames(3);
        // By six seconds the log holds two dot1 beeps and then one dot2; carriage returns are
        // stripped so the check holds with either line ending.
        Assert.Contains("Sound: dot1\nSound: dot1\nSound: dot2", Log.Replace("\r", ""));
        Assert.Equal(Vector3.zero, GameObject.Find("StartTime").transform.localScale);
        Assert.Equal(Vector3.one, GameObject.Find("UIShow").transform.localScale);
        Assert.True(level.rule.userCar.canControl);
        Assert.Equal(GameState.运行, level.rule.gameState);
        // The first treasure hunt opens the tutorial view, afterwards TeachingSystem.FirstTeach()
        // reports false, and the chain has moved on to the guide point.
        Assert.True(teaching.view.activeSelf);
        Assert.False(TeachingSystem.FirstTeach());
        Assert.Equal("GuidePoint--Running...", NowNode.name);
    }

    [Theory]
    [InlineData(GameMode.Normal, 1)]
    [InlineData(GameMode.Treasure_hunt, 0)]
    public void TheTutorialStartsOnlyOnTheFirstTreasureHunt(GameMode mode, int firstTeach)
    {
        // Normal mode with FirstTeach stored as 1, and treasure hunt with it stored as 0, both
        // reach GameState.运行 but keep the tutorial view hidden.
        GameConfiguration.gameMode = mode;
        PlayerPrefs.SetInt("FirstTeach", firstTeach);
        TeachingSystem teaching = Add<TeachingSystem>("Teaching");
        teaching.view = Add<Transform>("TeachingView").gameObject;
        teaching.view.SetActive(false);
        Play();
        Frames(6);
        Assert.Equal(GameState.运行, level.rule.gameState);
        Assert.False(teaching.view.activeSelf);
    }

    [Fact]
    public void NodesRunInOrderAndDoorNodesShowAndHideTheDoor()
    {
        UITween door = Add<UITween>("Door");
        // The door starts shown so the closing DoorNode can be seen scaling it to zero.
        door.SetShow();
        NoUseNode noUse = Add<NoUseNode>();
        DoorNode open = Add<DoorNode>();
        ParkCarNode park = Add<ParkCarNode>();
        DoorNode close = Add<DoorNode>();
        close.isOpen = false;
        Chain(noUse, open, park, close);
        // Within half a second the chain passes NoUseNode and the opening DoorNode, leaving
        // ParkCarNode current and active, the door at full scale and its sound logged.
        noUse.MissionStart();
        Frames(0.5f);
        Assert.Same(park.gameObject, NowNode);
        Assert.True(park.isActive);
        Assert.Equal(Vector3.one, door.transform.localScale);
        Assert.Contains("Sound: Door_Open", Log);
        // Completing the park node runs the closing door node, after which no node is current.
        park.MissionComplete();
        Frames(0.5f);
        Assert.Null(NowNode);
        Assert.Equal(Vector3.zero, door.transform.localScale);
    }

    [Fact]
    public void GuidePointCompletesWhenTheParkCubeEntersWhileRunning()
    {
        GuidePointNode guide = Add<GuidePointNode>();
        guide.view = Add<Transform>("View").gameObject;
        Chain(guide);
        GameObject cube = Add<Collider>("ParkCube").gameObject;
        // Before the node has started, the ParkCube entering does not complete it.
        Enter(guide, cube);
        Assert.Same(guide.gameObject, NowNode);
        guide.MissionStart();
        Assert.True(guide.view.activeSelf);
        // While running, an object with another name is ignored; only the ParkCube completes the
        // node, which hides its view and leaves no node current.
        Enter(guide, Add<Collider>("Wheel").gameObject);
        Assert.True(guide.isActive);
        Enter(guide, cube);
        Assert.False(guide.view.activeSelf);
        Assert.Null(NowNode);
    }

    /// <summary>
    /// Plays until the guide point is reached, then has the ParkCube enter the body's hitch zone.
    /// Half a second later the body is held kinematic, and one more second lets the hitch finish.
    /// </summary>
    void Hitch()
    {
        Play();
        Frames(6);
        Enter(level.guidePoint.transform, level.parkCube);
        Enter(level.bodyCenter.transform, level.parkCube);
        Frames(0.5f);
        Assert.True(level.body.GetComponent<Rigidbody>().isKinematic);
        Frames(1);
    }

    [Fact]
    public void GetBodyNodeHitchesTheBodyOnceTheTruckHasParked()
    {
        Hitch();
        // Once hitched, the body is jointed to the truck's rigidbody, snapped to the truck's
        // Connect child and free to move. Camera3 replaces Camera1 as the first listed camera, the
        // hitch zone is hidden and the unlock node runs.
        Assert.Same(level.truck.GetComponent<Rigidbody>(), level.body.GetComponent<CharacterJoint>().connectedBody);
        Assert.Same(level.body, level.truck.GetComponent<PartyBus>().nowConnetBody);
        Assert.False(level.body.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(level.truck.transform.FindChild("Connect").position, level.body.transform.position);
        Assert.Null(GameObject.Find("Camera1"));
        Assert.NotNull(GameObject.Find("Camera3"));
        Assert.Equal("Camera3", level.rule.cameraList[0]);
        Assert.False(level.bodyCenter.activeInHierarchy);
        Assert.Contains("Sound: BodyConnect", Log);
        Assert.Equal("UnlockBody--Running...", NowNode.name);
    }

    [Fact]
    public void UnlockBodyNodeFreesTheBodyAndGoesBackToCamera1()
    {
        Hitch();
        // Entering the unload zone and waiting 1.5 s undoes the hitch: the joint is cleared, the
        // body is frozen again, Camera1 returns and the tip node runs.
        Enter(level.unloadCenter.transform, level.parkCube);
        Frames(1.5f);
        Assert.Null(level.body.GetComponent<CharacterJoint>().connectedBody);
        Assert.True(level.body.GetComponent<Rigidbody>().isKinematic);
        Assert.NotNull(GameObject.Find("Camera1"));
        Assert.Equal("Camera1", level.rule.cameraList[0]);
        Assert.False(level.unloadCenter.activeInHierarchy);
        Assert.Equal("Tip--Running...", NowNode.name);
    }

    /// <summary>
    /// A ParkCarNode follows the tip node so its completion has somewhere to go. The tip stays
    /// hidden for half a second and shows by 1.1 s with time scale 0. A tap at once is ignored; one
    /// a second later completes the node, hides the tip, keeps it under the node and restores time
    /// scale 1.
    /// </summary>
    void CheckTip(MissionNode node, GameObject tip)
    {
        Chain(node, Add<ParkCarNode>());
        node.MissionStart();
        Frames(0.5f);
        Assert.False(tip.activeSelf);
        Frames(0.6f);
        Assert.True(tip.activeSelf);
        Assert.Equal(0, Time.timeScale);
        EngineHost.PressMouse();
        Frames(0.1f);
        Assert.True(node.isActive);
        Frames(1);
        EngineHost.PressMouse();
        Frames(0.1f);
        Assert.False(node.isActive);
        Assert.False(tip.activeSelf);
        Assert.Same(node.transform, tip.transform.parent);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TipNodesShowTheirTipPausePlayAndCompleteOnALateTap()
    {
        TipNode tipNode = Add<TipNode>();
        tipNode.tip = Add<Transform>("Tip", tipNode.transform).gameObject;
        CheckTip(tipNode, tipNode.tip);
        TipNode1 tipNode1 = Add<TipNode1>();
        tipNode1.tip = Add<Transform>("Tip", tipNode1.transform).gameObject;
        CheckTip(tipNode1, tipNode1.tip);
    }

    [Fact]
    public void SuccessNodeAndEndTrigerWinTheRun()
    {
        CarParkGameRule rule = Rule();
        SuccessNode success = Add<SuccessNode>();
        Chain(success);
        success.MissionStart();
        Assert.Equal(GameState.胜利, rule.gameState);
        Assert.False(rule.userCar.canControl);
        // The state is set back to GameState.运行 so the EndTriger check starts from a running game.
        rule.gameState = GameState.运行;
        EndTriger end = Add<EndTriger>("End");
        // The Stone is ignored; only the player entering the end trigger wins the run.
        Enter(end, Add<Collider>("Stone").gameObject);
        Assert.Equal(GameState.运行, rule.gameState);
        Enter(end, Player());
        Assert.Equal(GameState.胜利, rule.gameState);
    }

    [Fact]
    public void OutOfBoundsLosesTheRunSplashesOnWaterAndFreezesPlay()
    {
        CarParkGameRule rule = Rule();
        OutSideTriger water = Add<OutSideTriger>("Water");
        water.isWather = true;
        water.waterSplash = new GameObject("waterSplash");
        EngineHost.RegisterResource("waterSplash", water.waterSplash);
        GameObject player = Player();
        player.transform.position = new Vector3(5, -1, 7);
        Enter(water, Add<Collider>("Stone").gameObject);
        Assert.Equal(GameState.运行, rule.gameState);
        Enter(water, player);
        Assert.Equal(GameState.失败, rule.gameState);
        // Marked as water, the trigger places the registered waterSplash at the player's x and z
        // with y set to 0: (5, -1, 7) gives (5, 0, 7).
        Assert.Equal(new Vector3(5, 0, 7), GameObject.Find("waterSplash").transform.position);
        Frames(0.5f);
        // After the loss, play still runs at time scale 1 at half a second and is frozen by 1.1 s.
        Assert.Equal(1, Time.timeScale);
        Frames(0.6f);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void OutOfBoundsOutsideNormalModeCrashesTheCarWithAMessage()
    {
        // Dialog and an FWindow object are set up so the crash message box can be shown and read.
        ParkingLevel.Dialog();
        new GameObject("FWindow");
        GameConfiguration.gameMode = GameMode.Treasure_hunt;
        CarParkGameRule rule = Rule();
        Enter(Add<OutSideTriger>("Wall"), Player());
        Assert.Equal(GameState.失败, rule.gameState);
        Assert.Equal("Your vehicle crashed!", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
    }

    [Fact]
    public void GoodTrigerCountsGoodsInAndOutAndPostsGoodChange()
    {
        // At start the good listed in the bed has no parent, as the first check confirms.
        GoodTriger bed = Built<GoodTriger>(t => t.goods = new[] { Add<Transform>("good", t.transform) }, "Bed");
        Listener listener = Add<Listener>();
        NotificationCenter.DefaultCenter.AddObserver(listener, "GoodChange");
        Frames(0.1f);
        Assert.Null(bed.goods[0].parent);
        GameObject good = Add<Collider>("good").gameObject;
        Enter(bed, good);
        Enter(bed, good);
        Enter(bed, Add<Collider>("box").gameObject);
        Enter(bed, good, "OnTriggerExit");
        // Two entries of the same good and one exit leave a count of 1 and post GoodChange three
        // times, while the object named box adds nothing and posts nothing.
        Assert.Equal(1, bed.totleGoods);
        Assert.Equal("GoodChange GoodChange GoodChange ", listener.heard);
    }

    /// <summary>
    /// Builds a running rule with a single ParkCarNode at (100, 0, 0) and an arrow that tracks a
    /// Car transform starting at the origin.
    /// </summary>
    MissionArrow Arrow(out CarParkGameRule rule, out ParkCarNode node)
    {
        rule = Rule();
        node = Add<ParkCarNode>("Node");
        node.transform.position = new Vector3(100, 0, 0);
        Chain(node);
        node.MissionStart();
        MissionArrow arrow = Add<MissionArrow>("Arrow");
        arrow.target = Add<Transform>("Car");
        return arrow;
    }

    [Fact]
    public void MissionArrowFollowsItsTargetAndPointsAtTheRunningNodeOrNowTarget()
    {
        MissionArrow arrow = Arrow(out CarParkGameRule rule, out ParkCarNode node);
        arrow.target.position = new Vector3(0, 0, 10);
        Frames(0.2f);
        Assert.Equal(Vector3.one, arrow.transform.localScale);
        Assert.Equal(arrow.target.position, arrow.transform.position);
        // The arrow sits on its target and turns toward the node: from (0, 0, 10) the direction is
        // (100, 0, -10), a yaw of 90 + atan(10 / 100) ≈ 95.71 degrees.
        Assert.Equal(95.71, arrow.transform.eulerAngles.y, 1);
        GameConfiguration.gameMode = GameMode.Treasure_hunt;
        MissionArrow.NowTarget = Add<Transform>("Treasure");
        MissionArrow.NowTarget.position = new Vector3(0, 0, -100);
        Frames(0.2f);
        // In treasure hunt mode NowTarget takes over: from (0, 0, 10) toward (0, 0, -100) points
        // straight down -z, a yaw of 180.
        Assert.Equal(180, arrow.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void MissionArrowHidesWhenNotRunningTooNearOrWithNoNodeLeft()
    {
        MissionArrow arrow = Arrow(out CarParkGameRule rule, out ParkCarNode node);
        // The arrow hides while the state is GameState.准备 rather than running.
        rule.gameState = GameState.准备;
        Frames(0.1f);
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
        rule.gameState = GameState.运行;
        arrow.target.position = new Vector3(95, 0, 0);
        // At (95, 0, 0) the car is 5 units from the node and the arrow hides; at the origin, 100
        // units away, it shows again.
        Frames(0.1f);
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
        arrow.target.position = Vector3.zero;
        Frames(0.1f);
        Assert.Equal(Vector3.one, arrow.transform.localScale);
        // With the last node complete there is nothing to point at, so the arrow hides.
        node.MissionComplete();
        Frames(0.1f);
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
    }
}
