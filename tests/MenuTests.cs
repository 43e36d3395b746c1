/*
 * Exercises menu and garage screens: the minimap, dialog windows, level list paging, the shop,
 * sound settings, the garage car, item skins, road tiles and the map preview. Panel builds the
 * minimap through the level's panel builder, and Point adds world objects that become markers on
 * it. Placeholder and Tile register objects with EngineHost.RegisterResource under paths such as
 * Skin/Tree and RoadMapData/0Road, then build the object under test. Each test advances time with
 * Frames and checks positions, sizes, sprites, time scale or what a listener recorded.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    MiniMap Panel()
    {
        // The canvas stays inactive while the panel is built and is activated afterwards, so the
        // panel's components are enabled only once the whole hierarchy exists.
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        MiniMap map = ParkingLevel.MiniMapPanel(canvas.transform);
        canvas.SetActive(true);
        return map;
    }

    static MiniMapPoint Point(string name, Vector3 position, MiniMapPoint.MiniPointType type = MiniMapPoint.MiniPointType.Other)
    {
        MiniMapPoint point = Add<MiniMapPoint>(name);
        point.type = type;
        point.transform.position = position;
        return point;
    }

    [Fact]
    public void MiniMapPlacesMarkersFollowsAndTurnsWithThePlayerAndOpensTheBigMap()
    {
        MiniMap map = Panel();
        map.setTimeScale = true;
        MiniMapPoint player = Point("Player", new Vector3(30, 0, 40), MiniMapPoint.MiniPointType.Player);
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        MiniMapKuai block = Add<MiniMapKuai>("Block");
        Frames(0.1f);
        // The player at world (30, 0, 40) gets marker (30, 40), and the map shifts by the
        // opposite, (-30, -40), to keep the player centred; the centre turns with the player's 90
        // degree heading.
        Assert.Equal(new Vector2(30, 40), player.inMiniMapUI.rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(-30, -40), map.map.anchoredPosition);
        Assert.Equal(90, map.center.localEulerAngles.z, 1);
        Assert.Same(map.map, block.inMiniMapUI.transform.parent);
        // Disabling the block removes its marker, leaving the player's Image as the only one under
        // the map.
        block.gameObject.SetActive(false);
        Frames(0.1f);
        Assert.Single(map.map.GetComponentsInChildren<Image>());
        // A press opens the big map at 600 by 350 and shows the close button; setTimeScale makes
        // it pause time. Closing restores time scale 1 at once and shrinks the map to zero within
        // 0.6 s.
        map.OnPointerDown(new PointerEventData());
        Frames(0.6f);
        Assert.Equal(new Vector2(600, 350), ((RectTransform)map.transform).sizeDelta);
        Assert.True(map.closeButton.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        map.closeButton.onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Frames(0.6f);
        Assert.Equal(Vector2.zero, ((RectTransform)map.transform).sizeDelta);
        // The ripple added to the player's marker destroys itself within 0.6 s.
        map.PlayRippleEffect(player);
        MapRipple ripple = player.inMiniMapUI.GetComponentsInChildren<MapRipple>()[0];
        Frames(0.6f);
        Assert.False(ripple);
        // Removing the point empties the list and destroys its marker.
        map.RemovePoint(player);
        Frames(0.1f);
        Assert.Empty(map.points);
        Assert.False(player.inMiniMapUI);
    }

    [Fact]
    public void MiniMapClampsMarkersToItsCircleWhenClosedAndToItsLimitsWhenOpenAddsAPointOnceAndDropsADestroyedOne()
    {
        // Late exists before the panel and is destroyed after the first frame; Far is created
        // after the panel and is then also added by hand.
        MiniMapPoint late = Point("Late", Vector3.zero);
        MiniMap map = Panel();
        MiniMapPoint far = Point("Far", new Vector3(300, 0, 400));
        Frames(0.1f);
        Object.Destroy(late.gameObject);
        map.AddPoint(far);
        Frames(0.1f);
        // The list ends holding Far once, with the destroyed Late dropped.
        Assert.Equal(new[] { far }, map.points);
        // Far, 500 units out at (300, 0, 400), is held 100 units from the centre while the map is
        // closed.
        Assert.Equal(100, Vector3.Distance(far.inMiniMapUI.transform.position, map.center.position), 1);
        map.OpenBigMap();
        Frames(0.6f);
        // Open, each axis is limited on its own instead: x 300 and y 400 both clamp to 100, giving
        // (100, 100) from the centre.
        Assert.Equal(new Vector3(100, 100, 0), far.inMiniMapUI.transform.position - map.center.position);
    }

    [Fact]
    public void DialogsCallBackTheirTarget()
    {
        ParkingLevel.Dialog();
        GameObject window = new GameObject("FWindow");
        Listener target = Add<Listener>("Target");
        // With false for the OK option, Yes shows at full scale and OK at zero, and the dialog is
        // placed under FWindow.
        InfoWindowsCtrl.AddInfo(target.gameObject, "Sure?", "Yes", false, "No");
        Frames(1);
        InfoWindowsCtrl dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
        Assert.Equal("Sure?", dialog.info.text);
        Assert.Same(window.transform, dialog.transform.parent);
        Assert.Equal(Vector3.one, dialog.yes.transform.localScale);
        Assert.Equal(Vector3.zero, dialog.ok.transform.localScale);
        // OnNo answers the target with No. The second dialog shows OK; after OnYes has answered, a
        // further OnNo adds nothing, so the record reads "No Yes " and no dialog is left.
        dialog.OnNo();
        InfoWindowsCtrl.AddInfo(target.gameObject, "Note", "Yes", true);
        Frames(1);
        dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
        Assert.Equal(Vector3.one, dialog.ok.transform.localScale);
        dialog.OnYes();
        dialog.OnNo();
        Frames(0.1f);
        Assert.Null(Object.FindObjectOfType<InfoWindowsCtrl>());
        Assert.Equal("No Yes ", target.heard);
    }

    [Fact]
    public void WatchAdDialogsRewardThroughTheAdOrSayThereIsNone()
    {
        ParkingLevel.Dialog();
        new GameObject("FWindow");
        Listener target = Add<Listener>("Target");
        // The oil dialog shows Buy and hides Watch; with no rewarded video ready, watching answers
        // Back and opens a "No Ad Available" message.
        InfoWindowsCtrl.AddOil(target.gameObject, "Fill up?", "100", "Buy", "Watch", "Back");
        Frames(0.1f);
        InfoWindowsCtrl dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
        Assert.True(dialog.buyOBJ.activeSelf);
        Assert.False(dialog.watchOBJ.activeSelf);
        dialog.OnWatchAd();
        Frames(0.1f);
        Assert.Equal("Back ", target.heard);
        Assert.StartsWith("No Ad Available", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
        // With a video marked ready, the watch dialog shows the havead sprite. Watching clears
        // readiness and completes inside the call, so Watch and then Back reach the target without
        // waiting a frame.
        ZallalinSDK.Instance().rewardVideoReady = true;
        InfoWindowsCtrl.AddWatchADInfo(target.gameObject, "Skin?", "500", "Buy", "Watch", "Back");
        Frames(0.1f);
        dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
        Assert.Same(dialog.havead, dialog.buttonimage.sprite);
        dialog.OnWatchAd();
        Assert.Equal("Back Watch Back ", target.heard);
    }

    [Theory]
    [InlineData(false, 110, 20, 100, 0)]
    [InlineData(true, 10, 120, 0, 100)]
    public void LevelListMakerLaysLevelsOutInPages(bool useYDir, float x4, float y4, float pageX, float pageY)
    {
        GameObject content = new GameObject("Content");
        LevelListMaker maker = Built<LevelListMaker>(m =>
        {
            m.copyLevel = Add<Image>("Level", content.transform).gameObject;
            ((RectTransform)m.copyLevel.transform).anchoredPosition = new Vector2(10, 20);
            m.pagebg = Add<Image>("Page", content.transform).gameObject;
            m.tileX = m.tileY = 2;
            m.makeNumber = 6;
            m.pageDistance = 100;
            m.autoMaker = true;
            m.useYDir = useYDir;
        });
        Frames(0.1f);
        // The template Level object is gone once the list is built.
        Assert.Null(GameObject.Find("Level"));
        Assert.Equal(new Vector2(20, 30), ((RectTransform)GameObject.Find("Level_3").transform).anchoredPosition);
        // Level_4 and Page_1 are offset by the page distance of 100, along x by default or along y
        // with useYDir: (110, 20) and (100, 0), or (10, 120) and (0, 100). Page_1 is first among
        // its siblings, six levels need no Page_2, and GetLevelPage puts level 4 on page 0 and
        // level 5 on page 1.
        Assert.Equal(new Vector2(x4, y4), ((RectTransform)GameObject.Find("Level_4").transform).anchoredPosition);
        Assert.Equal(new Vector2(pageX, pageY), ((RectTransform)GameObject.Find("Page_1").transform).anchoredPosition);
        Assert.Equal(0, GameObject.Find("Page_1").transform.GetSiblingIndex());
        Assert.Null(GameObject.Find("Page_2"));
        Assert.Equal(0, maker.GetLevelPage(4));
        Assert.Equal(1, maker.GetLevelPage(5));
    }

    [Fact]
    public void ShopFillsItsCashButtonsAndGoesBack()
    {
        Shop shop = Add<Shop>("Shop");
        // Pack i gets key "pack" + i, price i + 0.5 and 100 * i coins: the last is pack3 at $3.5
        // for 300 coins, its icon sized to the sprite's 64 by 32 rect.
        for (int i = 0; i < 4; i++)
        {
            BuyCashButton button = Add<BuyCashButton>("Pack" + i, shop.transform);
            button.icon = Add<Image>("Icon", button.transform);
            button.hotImage = Add<Image>("Hot", button.transform);
            button.priceText = Add<Text>("Price", button.transform);
            button.coinText = Add<Text>("Coins", button.transform);
            shop.itemsPurchaseKey.Add("pack" + i);
            shop.itemsPurchasePrice.Add(i + 0.5f);
            shop.itemsAddCoinCount.Add(100 * i);
            shop.cashButtonsIcons.Add(new Sprite { rect = new Rect(0, 0, 64, 32) });
        }
        // With hotCount 1 the last button is marked hot and the third is not.
        shop.hotCount = 1;
        shop.GetCashButtons();
        shop.FillInfos();
        BuyCashButton last = shop.cashButtons[3];
        Assert.Equal("pack3", last.key);
        Assert.Equal("$3.5", last.priceText.text);
        Assert.Equal("300", last.coinText.text);
        Assert.Same(shop.cashButtonsIcons[3], last.icon.sprite);
        Assert.Equal(new Vector2(64, 32), last.icon.rectTransform.sizeDelta);
        Assert.True(last.hotImage.gameObject.activeSelf);
        Assert.False(shop.cashButtons[2].hotImage.gameObject.activeSelf);
        // Back passes through Loading to lastSceneName and stores the scene it left. From Shop it
        // reaches Garage after 1.1 s with Shop stored, destroying this shop, and a second Back
        // returns to Shop with Garage stored.
        SceneManager.LoadScene("Shop");
        ChangeScene.lastSceneName = "Garage";
        shop.Back();
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Frames(1.1f);
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.Equal("Shop", ChangeScene.lastSceneName);
        Assert.False(shop);
        Add<Shop>("Shop").Back();
        Frames(2.1f);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal("Garage", ChangeScene.lastSceneName);
    }

    [Fact]
    public void SoundSettingsSetAndRestoreTheVolumes()
    {
        SoundSetting restored = Add<SoundSetting>();
        // The callbacks set the persisted volumes before any toggle exists: sound off gives mixer
        // volume 0, music on gives 1.
        restored.OnSound(false);
        restored.OnMusic(true);
        Assert.Equal(0f, PersistentAudioSettings.MixerVolume);
        Assert.Equal(1f, PersistentAudioSettings.MusicVolume);
        restored.sound = Add<Toggle>("Sound");
        restored.music = Add<Toggle>("Music");
        ONOFF onOff = restored.sound.gameObject.AddComponent<ONOFF>();
        onOff.on = Add<Image>("On");
        onOff.off = Add<Image>("Off");
        // Once enabled, the toggles show the stored settings, and the ONOFF on the sound toggle
        // shows its off image.
        Frames(0.1f);
        Assert.False(restored.sound.isOn);
        Assert.True(restored.music.isOn);
        Assert.False(onOff.on.enabled);
        Assert.True(onOff.off.enabled);
    }

    [Fact]
    public void GarageCarShowBlinksHopsAndBoostsOnEnableAndOnClick()
    {
        // On enable the car hops to y 0.5 and holds Fire2 down. By 0.2 s the button is released
        // and the sprite alpha is between 0.3 and 0.5, then between 0.1 and 0.3 by 0.6 s.
        GarageCarShow car = Built<GarageCarShow>(c => c.sprender = new[] { c.gameObject.AddComponent<SpriteRenderer>() }, "Car");
        Assert.Equal(0.5f, car.transform.position.y);
        Assert.True(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Fire2"));
        Frames(0.2f);
        Assert.False(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Fire2"));
        Assert.InRange(car.sprender[0].color.a, 0.3f, 0.5f);
        Frames(0.4f);
        Assert.InRange(car.sprender[0].color.a, 0.1f, 0.3f);
        // An OnCarClick post hops the car to y 1 at once, and 1.5 s later the sprite is fully
        // opaque again.
        NotificationCenter.DefaultCenter.PostNotification(car, "OnCarClick");
        Assert.Equal(1, car.transform.position.y);
        Frames(1.5f);
        Assert.Equal(1, car.sprender[0].color.a);
    }

    /// <summary>
    /// Registers Skin/Tree as a skin table whose entry at index 1 is Snow, using SnowTree at the
    /// given density. It places a placeholder under Forest at (3, 0, 4) with scale 2 and sets
    /// SceneChanger.index to 1, the position of the Snow entry in skinList.
    /// </summary>
    ItemSkin Placeholder(float density)
    {
        GameObject skins = new GameObject("Tree");
        EngineHost.RegisterResource("Skin/Tree", skins);
        GameObject snowTree = new GameObject("SnowTree");
        EngineHost.RegisterResource("Skin/SnowTree", snowTree);
        ItemSkin table = skins.AddComponent<ItemSkin>();
        table.skinList = new[] { new ItemSkinMember(), new ItemSkinMember { skinName = "Snow", skinList = new[] { snowTree }, density = density } };
        ItemSkin placeholder = Add<ItemSkin>("Placeholder", Add<Transform>("Forest"));
        placeholder.transform.position = new Vector3(3, 0, 4);
        placeholder.transform.localScale = new Vector3(2, 2, 2);
        SceneChanger.index = 1;
        return placeholder;
    }

    [Fact]
    public void ItemSkinReplacesThePlaceholderWithTheChosenSkinInTheGarage()
    {
        SceneManager.LoadScene("Garage");
        // In the Garage scene the placeholder is replaced by a SnowTree that takes its parent,
        // position and scale.
        Placeholder(1);
        Frames(0.1f);
        Assert.Null(GameObject.Find("Placeholder"));
        Transform tree = GameObject.Find("SnowTree").transform;
        Assert.Equal("Forest", tree.parent.name);
        Assert.Equal(new Vector3(3, 0, 4), tree.position);
        Assert.Equal(new Vector3(2, 2, 2), tree.localScale);
    }

    [Fact]
    public void ItemSkinStaysOutsideTheGarageAndGoesWithoutReplacementAtDensityZero()
    {
        // Outside the Garage the placeholder stays; ChangeSkin(1) at density 0 removes it without
        // creating a SnowTree.
        ItemSkin placeholder = Placeholder(0);
        Frames(0.1f);
        Assert.True(placeholder);
        placeholder.ChangeSkin(1);
        Frames(0.1f);
        Assert.False(placeholder);
        Assert.Null(GameObject.Find("SnowTree"));
    }

    /// <summary>
    /// Registers both road tables, each with one entry for incoming (0, 1). 0Road leaves at (0, 1)
    /// with no turn, and 90Road leaves at (1, 1) after a 90 degree turn. It then builds a tile with
    /// one renderer child.
    /// </summary>
    Map Tile(bool is90)
    {
        foreach (string table in new[] { "0Road", "90Road" })
        {
            GameObject data = new GameObject(table);
            EngineHost.RegisterResource("RoadMapData/" + table, data);
            data.AddComponent<Map>().mapDatas = new[] { new MapData { inMap = new Vector2(0, 1), outRotate = new[] { table == "0Road" ? 0f : 90f }, outMap = new[] { new Vector2(table == "0Road" ? 0 : 1, 1) } } };
        }
        return Built<Map>(m => { m.is90 = is90; Add<Renderer>("Road", m.transform); }, "Tile");
    }

    [Fact]
    public void RoadTilesTurnToAnAllowedExitAndShowAndHide()
    {
        Map tile = Tile(true);
        // The is90 tile ends as the 90Road entry describes: yaw 90 and exit (1, 1).
        tile.ChooseRotateRandom(new Vector2(0, 1));
        Assert.Equal(90, tile.transform.eulerAngles.y, 1);
        Assert.Equal(new Vector2(1, 1), tile.outMapVec);
        // SetDisVisibal and SetVisibal switch the child renderer off and on.
        tile.gameObject.SendMessage("SetDisVisibal");
        Assert.False(tile.GetComponentsInChildren<Renderer>()[0].enabled);
        tile.gameObject.SendMessage("SetVisibal");
        Assert.True(tile.GetComponentsInChildren<Renderer>()[0].enabled);
        Frames(0.2f);
    }

    [Fact]
    public void RoadTilesKeepTheirTurnWithNoEntryForTheIncomingDirection()
    {
        Map tile = Tile(false);
        tile.ChooseRotateRandom(new Vector2(0, 1));
        Assert.Equal(new Vector2(0, 1), tile.outMapVec);
        // No entry exists for (-1, 0), so the tile keeps the exit (0, 1) and yaw 0 from its
        // earlier choice.
        tile.ChooseRotateRandom(new Vector2(-1, 0));
        Assert.Equal(new Vector2(0, 1), tile.outMapVec);
        Assert.Equal(0, tile.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void MapPreviewShowsNameAndImageAndDimsLockedMaps()
    {
        MapViewInfo info = Add<MapViewInfo>();
        info.name = Add<Text>("Name");
        info.view = Add<Image>("View");
        info.lockImage = Add<Image>("Lock");
        Sprite beach = new Sprite();
        // A locked map shows the lock and dims the preview's red to 0.5; an unlocked one hides the
        // lock and leaves red at 1.
        info.Show(beach, "Beach", true);
        Assert.Equal("Beach", info.name.text);
        Assert.Same(beach, info.view.sprite);
        Assert.True(info.lockImage.enabled);
        Assert.Equal(0.5f, info.view.color.r);
        info.Show(beach, "Beach", false);
        Assert.False(info.lockImage.enabled);
        Assert.Equal(1, info.view.color.r);
    }
}
