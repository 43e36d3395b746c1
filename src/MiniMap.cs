/*
 * Draws a top-down minimap in the UI. Each frame FreashPoints turns the world x and z of every
 * registered MiniMapPoint into an anchored position on the map panel and turns its marker by the
 * object's yaw. It also keeps always-shown markers inside a circle or a rectangle, and can slide
 * and rotate the map to track the player. Markers register through MiniMapPoint.ShowUI and
 * AddPoint, and static images through MiniMapKuai and AddMapKuai, both via the static
 * MiniMap.single set in Awake. A pointer press opens a larger draggable view through DOTween size
 * and position tweens, optionally pausing time, and the close button tweens back to the saved size
 * and place.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class MiniMap : MonoBehaviour,IPointerDownHandler
{
    //存储所有地图标志UI
    public List<MiniMapPoint> points;
    //Map的4个边界
    public Transform[] limits;

    public RectTransform map;
    public RectTransform center;
    public ScrollRect drager;

    /// <summary>
    /// A marker's anchored position is (centeroffset + (world x, world z)) * scale; for example,
    /// offset (0, 0), scale 2 and an object at x 10, z -5 give (20, -10).
    /// </summary>
    public Vector2 centeroffset;
    public float scale = 1;
    public bool followPlayer = false;
    public bool isAngleFollowPlayer = false;
    /// <summary>
    /// Holds isAngleFollowPlayer while the big map forces it off; CloseBigMap restores it.
    /// </summary>
    bool oldAngleFollowPlayer;
    /// <summary>
    /// True from the start of a close tween until CloseBigMapOver runs.
    /// </summary>
    bool inTweening;
    public bool setTimeScale;
    public static MiniMap single;
    public bool useRange;
    /// <summary>
    /// Radius of the circular clamp, recomputed in Start from the limits; for example, a top at
    /// world y 300 and a bottom at 100 give 100.
    /// </summary>
    public float range=1;
    public Button closeButton;
    private RectTransform _rectTransform;

    Vector2 oldPos;
    Vector2 oldSize;

    private Image mapImage;
    public Sprite circle;
    public Sprite block;

    bool isOpen;

    /// <summary>
    /// RectTransform of the last Player marker passed to AddPoint; markers with isFollowRotation
    /// copy its angles.
    /// </summary>
    RectTransform playerTarget;

    /// <summary>
    /// 获取UI面板的RectTransform
    /// </summary>
    private RectTransform GetRectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    
    void Awake()
    {
        _rectTransform=GetComponent<RectTransform>();
        single=this;
        // Dragging is enabled only while the big map is open.
        drager.enabled=false;
        closeButton.onClick.AddListener(OnClose);
        closeButton.gameObject.SetActive(false);
        // Starting size and place, used as the close target if the map closes before it has ever
        // opened.
        oldPos = GetRectTransform.anchoredPosition;
        oldSize = GetRectTransform.sizeDelta;
        mapImage = GetComponent<Image>();
    }

    void Start()
    {
        
        // Assumes limits[0] lies above limits[1]; range is in world units, matching the
        // world-space distances in FreashPoints.
        range = (limits[0].transform.position.y - limits[1].transform.position.y)/2;
        mapImage.sprite = circle;
    }
    
    void Update()
    {
        //刷新地图标志的位置（同时也旋转了小地图面板）
        FreashPoints();
       
    }

    /// <summary>
    /// 打开大地图
    /// </summary>
    [ContextMenu("Open")]
    public void OpenBigMap()
    {
        // Killing running tweens lets an open interrupt a close that is still animating.
        center.DOKill();
        GetRectTransform.DOKill();
        oldAngleFollowPlayer = isAngleFollowPlayer;
        
        // Saved on every open so closing returns the panel to wherever it was before; an open
        // during the close tween keeps the place saved before it.
        if (!inTweening)
        {
            oldPos = GetRectTransform.anchoredPosition;
            oldSize = GetRectTransform.sizeDelta;
        }
        isOpen = true;
        isAngleFollowPlayer = false;
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;
        center.DORotate(Vector3.zero, 0.5f);
        drager.enabled = true;
        mapImage.sprite = block;
        // The open view is 600 by 350 at anchored (400, -240), reached over 0.5 s; OpenOver runs
        // when the move finishes.
        GetRectTransform.DOSizeDelta(new Vector2(600, 350), 0.5f);
        GetRectTransform.DOAnchorPos(new Vector2(400, -240), 0.5f).OnComplete(OpenOver);
    }

    /// <summary>
    /// followPlayer is cleared only here, so the map can keep tracking the player during the open
    /// tween.
    /// </summary>
    void OpenOver() {
        followPlayer = false;
        closeButton.gameObject.SetActive(true);
        if (setTimeScale)
        {
            // CloseBigMap sets the time scale back to 1 before starting its tweens.
            Time.timeScale =0;
        }
    }

    /// <summary>
    /// 关闭大地图
    /// </summary>
    [ContextMenu("Close")]
    public void CloseBigMap()
    {
        center.DOKill();
        GetRectTransform.DOKill();
        isAngleFollowPlayer = oldAngleFollowPlayer;
        drager.enabled = false;
        isOpen = false;
        inTweening = true;
        GetRectTransform.DOSizeDelta(oldSize,0.5f);
        GetRectTransform.DOAnchorPos(oldPos, 0.5f).OnComplete(CloseBigMapOver);
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;
        // Turns the panel toward the angle FreashPoints applies each frame when following the
        // player's heading; otherwise it returns to upright.
        if (isAngleFollowPlayer)
        {
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].type == MiniMapPoint.MiniPointType.Player) {
                    center.DORotate(-points[i].inMiniMapUI.transform.localEulerAngles, 0.5f);
                }
            }
            
        }
        else {
            center.DORotate(Vector3.zero, 0.5f);
        }
        mapImage.sprite = circle;
        // The map tracks the player again from the first frame of the close.
        followPlayer = true;
        closeButton.gameObject.SetActive(false);
        // Reset even when setTimeScale is off.
        Time.timeScale = 1;
    }
    public void CloseBigMapOver()
    {
        inTweening = false;
    }

    /// <summary>
    /// 刷新地图标志的位置
    /// </summary>
    static Vector2 positionSave = Vector2.zero;
    /// <summary>
    /// Scratch values written and read within each FreashPoints iteration; being static, they are
    /// shared by every MiniMap.
    /// </summary>
    static Vector3 vec3Save = Vector3.zero;
    static float angleSave = 0;

    /// <summary>
    /// Clamping reads world positions, which depend on map.anchoredPosition. The player entry moves
    /// map within this same loop, so markers listed before it are clamped against the previous
    /// frame's map offset.
    /// </summary>
    void FreashPoints()
    {
        for (int i = 0; i < points.Count; i++)
        {
            //世界坐标转化为UI坐标（参考世界坐标和UI坐标的转化关系）
            positionSave.x = points[i].transform.position.x;
            // World z becomes the map's vertical axis.
            positionSave.y = points[i].transform.position.z;
            points[i].inMiniMapUI.rectTransform.anchoredPosition = (centeroffset + positionSave) * scale;
            //地图标志的方向改变（让地图标志正确指向它的方向）
            points[i].inMiniMapUI.transform.localEulerAngles = new Vector3(0, 0, -points[i].transform.eulerAngles.y);
            //判断地图标志的位置（确保它不会飘到地图外面去）
            if (points[i].alwaysShow)
            {
                vec3Save = points[i].inMiniMapUI.transform.position;
                // Minimized with useRange: the marker is pulled back onto a circle of radius range
                // around center, so with range 100 a marker 150 units out lands 100 units out
                // along the same direction. Otherwise each axis is clamped to the limits.
                if (useRange && !isOpen)
                {
                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;
                    }
                }
                else
                {
                    if (vec3Save.y > limits[0].position.y)
                    {
                        vec3Save.y = limits[0].position.y;
                    }
                    if (vec3Save.y < limits[1].position.y)
                    {
                        vec3Save.y = limits[1].position.y;
                    }
                    if (vec3Save.x < limits[2].position.x)
                    {
                        vec3Save.x = limits[2].position.x;
                    }
                    if (vec3Save.x > limits[3].position.x)
                    {
                        vec3Save.x = limits[3].position.x;
                    }
                }
                points[i].inMiniMapUI.transform.position = vec3Save;
            }
            //让地图跟随玩家移动
            if (followPlayer && points[i].type == MiniMapPoint.MiniPointType.Player)
            {
                // Cancels the player marker's offset: a marker at (20, -10) moves map to (-20,
                // 10), keeping the player where map's zero offset would sit.
                map.anchoredPosition = -points[i].inMiniMapUI.rectTransform.anchoredPosition;
            }
            //让地图面板跟随玩家方向一起旋转
            if (isAngleFollowPlayer && !isOpen)
            {
                if (points[i].type == MiniMapPoint.MiniPointType.Player)
                {
                    // Center gets the player's yaw while the marker holds its negative, so the
                    // player icon stays pointing up and the map turns around it.
                    center.localEulerAngles = -points[i].inMiniMapUI.transform.localEulerAngles;
                }
                else {
                    if (playerTarget&&points[i].isFollowRotation)
                    {
                        // Overrides the yaw set above for this marker.
                        points[i].inMiniMapUI.transform.localEulerAngles = playerTarget.localEulerAngles;
                    }
                }
            }
        }
    }
    
    public void RemovePoint(MiniMapPoint miniPoint)
    {
        for (int i = 0; i < points.Count; i++)
        {
            // AddPoint keeps the list free of duplicates, so at most one entry matches.
            if (points[i] == miniPoint) {
                Destroy(points[i].inMiniMapUI.gameObject);
                points.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Not checked for duplicates; MiniMapKuai decides when to call it. The image is placed once at
    /// local (world x, world z) without centeroffset or scale, and becoming the first sibling draws
    /// it beneath the markers.
    /// </summary>
    public void AddMapKuai(MiniMapKuai miniMapKuai) {
        GameObject p = new GameObject();
        p.name = miniMapKuai.gameObject.name;
        //添加Image组件
        miniMapKuai.inMiniMapUI = p.AddComponent<Image>();
        //赋予地图标志图片资源
        miniMapKuai.inMiniMapUI.sprite = miniMapKuai.mapSprite;
        //按要求放入Map的子节点
        p.transform.SetParent(map);
        //按要求调整地图标志的宽高
        miniMapKuai.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniMapKuai.size, miniMapKuai.size);
        //按规范修改地图标志的本地缩放值
        p.transform.localScale = Vector3.one;
        //调整地图标志的位置
        p.transform.localPosition = new Vector3(miniMapKuai.transform.position.x, miniMapKuai.transform.position.z, 0);
        p.transform.localEulerAngles = new Vector3(0, 0, -miniMapKuai.transform.eulerAngles.y);
        p.transform.SetAsFirstSibling();
        //设置地图标志的颜色
        miniMapKuai.inMiniMapUI.color = miniMapKuai.uiColor;
    }

    public void AddPoint(MiniMapPoint miniPoint) {
        //判断地图标志是否已经存在，存在则直接返回
        if (points.Contains(miniPoint))return;
        GameObject p = new GameObject();
        p.name = miniPoint.gameObject.name;
        //添加Image组件
        miniPoint.inMiniMapUI = p.AddComponent<Image>();
        //赋予地图标志图片资源
        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;
        //按要求放入Map的子节点
        p.transform.SetParent(map);
        //按要求调整地图标志的宽高
        miniPoint.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniPoint.width, miniPoint.height);
        //按规范修改地图标志的本地缩放值
        p.transform.localScale = Vector3.one;
        // A later Player marker replaces playerTarget.
        if (miniPoint.type == MiniMapPoint.MiniPointType.Player) {
            playerTarget = p.GetComponent<RectTransform>();
        }
        //设置地图标志的颜色
        miniPoint.inMiniMapUI.color = miniPoint.uiColor;
        //加入Points列表
        points.Add(miniPoint);
    }

    /// <summary>
    /// Presses on the open map are ignored; it closes through the close button.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        if (!isOpen)
        {
            OpenBigMap();
        }
    }
    public void OnClose() {
        
        CloseBigMap();
    }

    public GameObject coupEffect;

    /// <summary>
    /// Clones coupEffect under the marker's UI, centers it there and plays it with the marker's
    /// EffectSize and EffectColor.
    /// </summary>
    public void PlayRippleEffect(MiniMapPoint point) {
        
        var effect = Instantiate(coupEffect);
        effect.transform.parent = point.inMiniMapUI.transform;
        var ripple = effect.GetComponent<MapRipple>();
        ripple.rect.anchoredPosition = Vector3.zero;
        ripple.Play(point.EffectSize, point.EffectColor);
    }
}

/// <summary>
/// Static map image, created on OnEnable when a MiniMap exists, or on Start if OnEnable found none.
/// </summary>
public class MiniMapKuai : MonoBehaviour
{
    public Image inMiniMapUI;
    public Sprite mapSprite;
    public float size = 130;
    public Color uiColor = Color.white;
    void Start()
    {
        // OnEnable runs first; Start adds the image only if that call found no MiniMap and left
        // inMiniMapUI empty.
        if (MiniMap.single != null && inMiniMapUI == null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }

    void OnEnable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }
    void OnDisable()
    {
        if (MiniMap.single != null)
        {
            // A later re-enable builds a fresh image through OnEnable.
            Destroy(inMiniMapUI.gameObject);
        }
    }
}

public class MiniMapPoint : MonoBehaviour
{
    public enum MiniPointType { Player, Other };
    //小地图标志的类型
    public MiniPointType type = MiniPointType.Other;
    //小地图标志的图片
    public Sprite pointSptite;
    //小地图标志的颜色
    public Color uiColor = Color.white;
    /// <summary>
    /// When the minimap turns with the player, this marker copies the player marker's angles.
    /// </summary>
    public bool isFollowRotation;
    //小地图标志的宽度
    public float width = 32;
    //小地图标志的高度
    public float height = 32;
    //始终显示在小地图边界上
    public bool alwaysShow = true;
    //默认为自动显示
    public bool isAutoShow = true;
    //是否已经被显示
    private bool isActivate = false;
    //生成的小地图标志UI
    public Image inMiniMapUI;

    public float EffectSize = 0.5f;
    public Color EffectColor = Color.white;
    void Start()
    {
        // OnEnable runs before Start, so both may call ShowUI; AddPoint ignores the repeat.
        if (MiniMap.single != null && isAutoShow)
        {
            ShowUI();
        }
    }

    //强制显示在小地图上
    public void ShowUI() {
        // Requires MiniMap.single; unlike Start and OnEnable, it does not check it for null.
        isActivate = true;
        MiniMap.single.AddPoint(this);
    }

    //强制隐藏
    public void HideUI()
    {
        isActivate = false;
        MiniMap.single.RemovePoint(this);
    }

    void OnEnable()
    {
        if (MiniMap.single != null && isAutoShow)
        {
            ShowUI();
        }
    }
    void OnDisable()
    {
        // Only markers that were shown are removed, so a marker that was never shown skips
        // RemovePoint.
        if (MiniMap.single != null && isActivate)
        {
            HideUI();
        }
    }
}
