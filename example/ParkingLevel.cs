// The host's part that Unity's scene and prefabs would play: builds the parking level from the
// game's own classes, as its scene would hold them. Objects are built inactive and woken by Open,
// so every field is set before Awake, as Unity's scene loading does.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingLevel
{
    /// <summary>
    /// Program reads these: it moves truck, hands parkCube's Collider to the triggers, drives to
    /// guidePoint, bodyCenter and unloadCenter, and reads body's Rigidbody to tell whether the body
    /// is hitched.
    /// </summary>
    public GameObject root, truck, parkCube, guidePoint, body, bodyCenter, unloadCenter;
    public CarParkGameRule rule;

    /// <summary>
    /// Makes a new object named name holding a fresh T, parented under parent and placed at its
    /// origin. Callers that need a world position set it afterwards, as Area and the start and
    /// guide nodes do.
    /// </summary>
    public static T Add<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = Vector3.zero;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Makes a UITween whose finished Show sends messFunction to messTarget. With the default null
    /// target, ShowOver sends nothing, so the show just ends.
    /// </summary>
    static UITween Tween(string name, Transform parent, GameObject messTarget = null, string messFunction = "")
    {
        UITween tween = Add<UITween>(name, parent);
        tween.messTarget = messTarget;
        tween.messFunction = messFunction;
        return tween;
    }

    /// <summary>The "Dialog" prefab of InfoWindowsCtrl, registered with Resources.</summary>
    public static InfoWindowsCtrl Dialog()
    {
        GameObject go = new GameObject("Dialog");
        EngineHost.RegisterResource("Dialog", go);
        InfoWindowsCtrl dialog = go.AddComponent<InfoWindowsCtrl>();
        Transform t = go.transform;
        // The background's show shows the text, whose show shows the buttons.
        dialog.bgImage = Tween("bgImage", t, go, "PlayButton");
        dialog.info = Tween("info", t, go, "PlayButton2").gameObject.AddComponent<Text>();
        dialog.moneyInfo = Add<Text>("moneyInfo", t);
        dialog.body = Add<Transform>("body", t);
        dialog.ok = Tween("ok", t).gameObject;
        dialog.yes = Tween("yes", t).gameObject;
        dialog.no = Tween("no", t).gameObject;
        dialog.closeButton = Add<Button>("closeButton", t).gameObject;
        dialog.buyOBJ = Tween("buyOBJ", t).gameObject;
        dialog.watchOBJ = Tween("watchOBJ", t).gameObject;
        dialog.itembuyText = Add<Text>("itembuyText", t);
        dialog.buttonimage = Add<Image>("buttonimage", t);
        dialog.noad = new Sprite { name = "noad" };
        dialog.havead = new Sprite { name = "havead" };
        dialog.haveoil = new Sprite { name = "haveoil" };
        ((RectTransform)dialog.ok.transform).anchoredPosition = new Vector2(0, -100);
        return dialog;
    }

    /// <summary>
    /// Builds a ParkArea with a ParkAreaCenter child named Center, the object whose triggers see
    /// the ParkCube. position is a world position, applied after parenting.
    /// </summary>
    static ParkArea Area(string name, Transform parent, Vector3 position)
    {
        ParkArea area = Add<ParkArea>(name, parent);
        area.transform.position = position;
        area.center = Add<ParkAreaCenter>("Center", area.transform);
        return area;
    }

    /// <summary>
    /// Sets nodeName, which MissionNode uses to rename the node while it runs, and appends the node
    /// to nodes. The order of these calls is therefore the order CheckPointManage runs the nodes
    /// in.
    /// </summary>
    static T Node<T>(string name, Transform parent, List<MissionNode> nodes) where T : MissionNode
    {
        T node = Add<T>(name, parent);
        node.nodeName = name;
        nodes.Add(node);
        return node;
    }

    /// <summary>The mini-map panel, its four limits 100 units from its centre, and the "coupEffect" prefab of its ripples.</summary>
    public static MiniMap MiniMapPanel(Transform parent)
    {
        MiniMap miniMap = Add<Image>("MiniMap", parent).gameObject.AddComponent<MiniMap>();
        miniMap.center = Add<RectTransform>("Center", miniMap.transform);
        miniMap.map = Add<RectTransform>("Map", miniMap.center);
        // Index 0 is the top limit, 1 the bottom, 2 the left and 3 the right, each 100 units from
        // the origin.
        Vector3[] sides = { new Vector3(0, 100, 0), new Vector3(0, -100, 0), new Vector3(-100, 0, 0), new Vector3(100, 0, 0) };
        miniMap.limits = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            miniMap.limits[i] = Add<Transform>("Limit" + i, miniMap.transform);
            miniMap.limits[i].position = sides[i];
        }
        miniMap.drager = miniMap.gameObject.AddComponent<ScrollRect>();
        miniMap.closeButton = Add<Button>("Close", miniMap.transform);
        miniMap.useRange = true;
        miniMap.followPlayer = true;
        miniMap.isAngleFollowPlayer = true;
        miniMap.circle = new Sprite { name = "circle" };
        miniMap.block = new Sprite { name = "block" };
        GameObject ripple = new GameObject("coupEffect");
        EngineHost.RegisterResource("coupEffect", ripple);
        ripple.AddComponent<Image>();
        // MapRipple.Play looks up the Image on rect's object, so rect must be the ripple's own
        // transform, which carries the Image added just above.
        ripple.AddComponent<MapRipple>().rect = (RectTransform)ripple.transform;
        miniMap.coupEffect = ripple;
        return miniMap;
    }

    public ParkingLevel()
    {
        root = new GameObject("Level");
        root.SetActive(false);
        Transform level = root.transform;
        // The dialog is left outside the level's hierarchy and the return value is dropped; it
        // stays reachable as the registered "Dialog" resource.
        Dialog();

        Transform window = new GameObject("FWindow").transform;
        window.SetParent(level);
        // UITween's static calls find tweens by object name, hidden ones included, so these names
        // are how the scripts reach them; Door starts at zero scale, the hidden state its Show
        // grows from.
        Tween("UIShow", window);
        Tween("StartTime", window);
        Tween("Door", window).transform.localScale = Vector3.zero;
        MiniMapPanel(window);

        FollowCamera rig = Add<FollowCamera>("CameraRig", level);
        rig.cameras = new GameObject[] { Add<Transform>("Camera1", rig.transform).gameObject, Add<Transform>("Camera3", rig.transform).gameObject };
        // Only Camera1 starts active. Program reports Camera1 or Camera3 by whether
        // GameObject.Find("Camera1") returns it, and ChangeCameraByName switches between cameras
        // by these same names.
        rig.cameras[1].SetActive(false);

        // The truck is a root of the scene: the scripts find its parts through transform.root.
        truck = new GameObject("Truck") { tag = "Player" };
        // The truck sits outside root, so it is not woken with the level; Open wakes it
        // separately, after root.
        truck.SetActive(false);
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<PartyBus>();
        truck.AddComponent<MiniMapPoint>().type = MiniMapPoint.MiniPointType.Player;
        // ParkAreaCenter accepts a collider only on an object named exactly "ParkCube", so this
        // name must not change.
        parkCube = Add<Collider>("ParkCube", truck.transform).gameObject;
        // This point is four units behind the truck in its own space; Program moves a hitched body
        // onto it at every step of a drive.
        Add<Transform>("Connect", truck.transform).localPosition = new Vector3(0, 0, -4);
        Add<MissionArrow>("MissionArrow", level).target = truck.transform;

        rule = Add<CarParkGameRule>("GameRule", level);
        rule.userCar = truck.AddComponent<UserCar>();
        rule.userCar.canControl = true;
        rule.cameraList.Add("Camera1");
        rule.followCamera = rig;

        body = new GameObject("Body");
        body.transform.SetParent(level);
        body.transform.position = new Vector3(0, 0, 100);
        body.AddComponent<CharacterJoint>();
        // The body starts kinematic. Program treats a non-kinematic body as hitched, and only then
        // drags it to the truck's Connect point.
        body.AddComponent<Rigidbody>().isKinematic = true;
        body.AddComponent<ConnectBodyToTruck>().body = body;
        body.AddComponent<MiniMapPoint>();

        List<MissionNode> nodes = new List<MissionNode>();
        Transform points = new GameObject("CheckPoints").transform;
        points.SetParent(level);
        SetCarPositionNode start = Node<SetCarPositionNode>("SetCarPosition", points, nodes);
        start.transform.position = new Vector3(0, 0, -20);
        start.view = Add<Transform>("View", start.transform).gameObject;
        Node<CountDownNode>("CountDown", points, nodes);
        Node<DoorNode>("OpenDoor", points, nodes);
        GuidePointNode guide = Node<GuidePointNode>("GuidePoint", points, nodes);
        // Program drives the truck here and sends OnTriggerEnter, with the ParkCube collider, to
        // this node's object.
        guide.transform.position = new Vector3(0, 0, 50);
        guide.view = Add<Transform>("View", guide.transform).gameObject;
        guidePoint = guide.gameObject;
        GetBodyNode getBody = Node<GetBodyNode>("GetBody", points, nodes);
        // The area is parented under body, so world z 104 puts it 4 units ahead of the body at z
        // 100. Its ParkOK, sent upwards, reaches the ConnectBodyToTruck on body.
        getBody.parkAre = Area("BodyArea", body.transform, new Vector3(0, 0, 104));
        bodyCenter = getBody.parkAre.center.gameObject;
        UnlockBodyNode unlock = Node<UnlockBodyNode>("UnlockBody", points, nodes);
        // This area is under level rather than body, so no ConnectBodyToTruck sits above it. Its
        // ParkOK is sent with DontRequireReceiver and goes unanswered without error.
        unlock.parckAre = Area("UnloadArea", level, new Vector3(0, 0, 150));
        unloadCenter = unlock.parckAre.center.gameObject;
        TipNode tip = Node<TipNode>("Tip", points, nodes);
        tip.tip = Add<Text>("TipText", tip.transform).gameObject;
        Node<SuccessNode>("Success", points, nodes);
        // nodes is set only after AddComponent. This works because points sits under the inactive
        // root, so CheckPointManage.Awake, which calls MissionInit on every node, waits for Open
        // instead of meeting a null array.
        points.gameObject.AddComponent<CheckPointManage>().nodes = nodes.ToArray();
    }

    /// <summary>Wakes the level, then the truck, as loading the scene would.</summary>
    public void Open()
    {
        root.SetActive(true);
        truck.SetActive(true);
    }
}
