/*
 * Builds a paged grid of level buttons by cloning a template object. Awake records the template's
 * anchored position as the grid origin and, with autoMaker set, calls MakeList. MakeList clones
 * the template the requested number of times and adds one cloned page background per page, then
 * lays every clone out with FreashPosition and destroys both templates. Pages run along x, or
 * along y when useYDir is set; with freashPosition set, Update repeats the layout each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelListMaker : MonoBehaviour
{
    public int tileX = 5;
    public int tileY = 2;
    public GameObject copyLevel;
    public GameObject pagebg;
    public float tileXDistance = 10;
    public float tileYDistance = 10;
    public float pageDistance = 1280;
    public int makeNumber = 30;
    [HideInInspector]
    public Vector2 positionOffset;
    public bool useYDir;
    public bool autoMaker;
    public bool freashPosition;
    List<GameObject> list = new List<GameObject>();
    // Use this for initialization
    void Awake()
    {
        // Read before MakeList destroys the template; every grid position is offset by it.
        positionOffset = copyLevel.GetComponent<RectTransform>().anchoredPosition;
        if (autoMaker)
        {
            MakeList(makeNumber);
        }
    }

    public int GetPageCountPer() {
        return tileX * tileY;
    }

    /// <summary>
    /// Zero-based page holding a one-based level, found by integer division. With the default 5x2
    /// grid, level 10 gives 9 / 10 = 0 and level 11 gives 10 / 10 = 1.
    /// </summary>
    public int GetLevelPage(int nowlevel) {
        return Mathf.CeilToInt((nowlevel - 1) / GetPageCountPer());
    }

    public List<GameObject> MakeList(int number)
    {
        list.Clear();
        int nowMakeCount = 0;
        int makeBgCount = 0;
        // The loop bound is only a cap; the function returns from inside once number clones exist.
        // Because the check follows the first clone, a number of zero or less still yields one
        // block.
        for (int i = 0; i < 1000000; i++)
        {
            //添加关卡块
            var levelBlock = GameObject.Instantiate(copyLevel);
            levelBlock.transform.SetParent(copyLevel.transform.parent);
            levelBlock.transform.localScale = copyLevel.transform.localScale;
            levelBlock.name = copyLevel.name + "_" + nowMakeCount;
            list.Add(levelBlock);
            nowMakeCount++;
            if (number <= nowMakeCount)
            {
                FreashPosition();
                Destroy(copyLevel);
                Destroy(pagebg);
                return list;
            }
            //换背景图
            if (pagebg != null && (i+1) / (tileX * tileY) == makeBgCount)
            {
                var bg = Instantiate(pagebg);
                bg.transform.parent = pagebg.transform.parent;
                bg.transform.localScale = pagebg.transform.localScale;
                bg.name = pagebg.name + "_" + makeBgCount;
                if (useYDir)
                {
                    bg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, makeBgCount * pageDistance);
                }
                else {
                    bg.GetComponent<RectTransform>().anchoredPosition = new Vector2(makeBgCount * pageDistance, 0);
                }
                // Index 0 puts the background behind the level blocks under the same parent.
                bg.GetComponent<RectTransform>().SetSiblingIndex(0);
                makeBgCount++;
            }


        }
        return list;
    }

    /// <summary>
    /// Fills columns, then rows, then pages. Example with the defaults (5x2, spacing 10, page width
    /// 1280, horizontal): index 11 is page 1, row 0, column 1, so it sits at (1280 + 10, 0) plus
    /// positionOffset.
    /// </summary>
    void FreashPosition()
    {
        int index = 0;
        for (int pageIndex = 0; pageIndex < 1000000; pageIndex++)
        {
            for (int yIndex = 0; yIndex < tileY; yIndex++)
            {
                for (int xIndex = 0; xIndex < tileX; xIndex++)
                {
                    if (useYDir)
                    {
                        list[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(tileXDistance * xIndex, pageDistance * pageIndex + tileYDistance * yIndex) + positionOffset;
                    }
                    else
                    {
                        list[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(pageDistance * pageIndex + tileXDistance * xIndex, tileYDistance * yIndex) + positionOffset;
                    }
                    index++;
                    if (index >= list.Count)
                    {
                        return;
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // FreashPosition indexes list[0] unconditionally, so it must not run before MakeList has
        // built something.
        if (list.Count == 0) return;
        if (freashPosition)
        {
            FreashPosition();
        }
    }
}
