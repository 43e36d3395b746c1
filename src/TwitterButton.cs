/*
 * Opens a fixed web page in the browser when the pointer is released over this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class TwitterButton : MonoBehaviour,IPointerUpHandler {

    public void OnPointerUp(PointerEventData eventData) {
        Application.OpenURL("https://twitter.com/cydevik");
    }
}
