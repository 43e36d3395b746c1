using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fills a map preview card: Show sets the title and image, and a locked map gets the lock icon and
/// a gray tint, while an unlocked map is white with no icon.
/// </summary>
public class MapViewInfo : MonoBehaviour {
    public Text name;
    public Image view;
    public Image lockImage;
    // Use this for initialization
    void Start()
    {

    }
    public void Show(Sprite image, string map,bool lockmap)
    {
        Debug.Log("ggg");
        name.text = map;
        view.sprite = image;
        if (lockmap)
        {
            lockImage.enabled = true;
            view.color = Color.gray;
        }
        else
        {
            lockImage.enabled = false;
            view.color = Color.white;
        }
    }
}
