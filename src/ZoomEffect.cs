/*
 * Grows the object's scale by 0.1 while the pointer hovers over it, and shrinks it back after the
 * pointer leaves. The pointer handlers only set the enable flag. A coroutine started in Start
 * checks that flag about once a frame and changes the scale by one unit per second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZoomEffect : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler 
{
	public bool enable;

	void Start ()
	{
		StartCoroutine (Effect ());
	}

	System.Collections.IEnumerator Effect ()
	{
		// Loops until the component is destroyed.
		while (this) {
						if (enable) {
								// The base scale is read again on every hover, and only x is read,
								// so x and y end up equal.
								float minScale = transform.localScale.x;
								float maxScale = minScale + 0.1f;
								Vector3 currentScale = new Vector3 (minScale, minScale, transform.localScale.z);
								// Growth is not interrupted when the pointer leaves. At one unit
								// per second, the 0.1 step takes about 0.1 s.
								while (currentScale.x < maxScale) {
										currentScale.x += Time.deltaTime;
										currentScale.y = currentScale.x;
										transform.localScale = currentScale;
										if (currentScale.x > maxScale) {
												currentScale.x = maxScale;
												currentScale.y = currentScale.x;
												transform.localScale = currentScale;
										}
										yield return new WaitForSeconds (Time.deltaTime);
								}
								while (enable) {
										yield return new WaitForSeconds (Time.deltaTime);
								}
								while (currentScale.x > minScale) {
										currentScale.x -= Time.deltaTime;
										currentScale.y = currentScale.x;
										transform.localScale = currentScale;
										if (currentScale.x < minScale) {
												currentScale.x = minScale;
												currentScale.y = currentScale.x;
												transform.localScale = currentScale;
										}
										yield return new WaitForSeconds (Time.deltaTime);
								}
						}

						yield return new WaitForSeconds (Time.deltaTime);
				}
	}

	public void OnPointerEnter (PointerEventData eventData) 
	{
		enable = true;
	}
	    
	public void OnPointerExit (PointerEventData eventData) 
	{
		enable = false;
	}
}
