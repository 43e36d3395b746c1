/*
 * Stores a current page number, starting at 0, and a page limit defaulting to 5.
 */
using UnityEngine;

public class PageSelect : MonoBehaviour {

    public int nowPage = 0;
    public int maxPage = 5;
}
