/*
 * Animates a popup panel open and closed. OnEnable restarts UpdatePopup, which fades rImage in and
 * then grows content from zero to full size. It then polls about once a frame. When a subclass
 * sets isDisable, it shrinks content twice as fast, fades the image out and calls the virtual
 * EndPopup, which each subclass overrides.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Popup : MonoBehaviour
{
    public GameObject content;
    public bool isStart, isDisable;
    public RawImage rImage;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Each enable starts a new coroutine with zeroed local color and scale, so the opening
        // animation plays again every time the object is activated.
        isStart = true;
        isDisable = false;
        StartCoroutine(UpdatePopup());
    }
    IEnumerator UpdatePopup()
    {
        Vector4 color = Vector4.zero;
        Vector2 scale = Vector2.zero;
        // Unity's bool check on this turns false once the component is destroyed, which ends the
        // loop.
        while (this)
        {
            if (isStart)
            {
                content.transform.localScale = scale;
                while (color.w < 0.85f)
                {
                    // At 60 fps deltaTime is about 0.017, so alpha rises about 0.067 per step and
                    // passes 0.85 after 13 steps; it is not clamped, so it can end slightly above
                    // 0.85.
                    color.w += Time.deltaTime * 4;
                    rImage.color = color;
                    yield return new WaitForSeconds(Time.deltaTime);
                }
                while (scale.x < 1.0f)
                {
                    scale.x += Time.deltaTime * 4;
                    scale.y = scale.x;
                    if (scale.x > 1.0f)
                        scale.x = scale.y = 1.0f;
                    content.transform.localScale = scale;
                    yield return new WaitForSeconds(Time.deltaTime);
                }
                isStart = false;
            }
            else if (isDisable)
            {
                content.transform.localScale = scale;
                while (scale.x > 0.0f)
                {
                    scale.x -= Time.deltaTime * 8;
                    scale.y = scale.x;
                    if (scale.x < 0.0f)
                        scale.x = scale.y = 0.0f;
                    content.transform.localScale = scale;
                    yield return new WaitForSeconds(Time.deltaTime);
                }
                while (color.w > 0f)
                {
                    color.w -= Time.deltaTime * 8;
                    rImage.color = color;
                    yield return new WaitForSeconds(Time.deltaTime);
                }
                EndPopup();
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
    virtual public void EndPopup()
    {

    }

}
