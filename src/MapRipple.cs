using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// A ripple on a mini-map marker: it grows to its size while it fades, then removes itself.
/// </summary>
public class MapRipple : MonoBehaviour {
	public RectTransform rect;
	public float time = 0.5f;
	public void Play(float size, Color color){
		Image image = rect.GetComponent<Image>();
		image.color = color;
		rect.localScale = Vector3.zero;
		rect.DOScale(Vector3.one * size, time);
		image.DOFade(0, time).OnComplete(() => Destroy(gameObject));
	}
}
