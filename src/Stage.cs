/*
 * One stage button on the level-select grid: it grows in from zero scale when enabled, shrinks out
 * when the controller sets isDisappear, and loads gameplay when tapped. Taps are ignored while
 * StageController.moving is true, which is the case right after a swipe.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage : MonoBehaviour
{
    public byte stage;
    public static byte total;

    public bool isDisappear, isAppear;
    public byte part;
    /// <summary>
    /// Static, so the chosen stage number is still there after the gameplay scene loads; it starts
    /// at 1.
    /// </summary>
    public static byte value = 1;

    Vector2 scale;
    /// <summary>
    /// Makes the shrink start from full size once after each enable, even if the grow-in had not
    /// finished.
    /// </summary>
    bool isFirst;
    // Use this for initialization
    public void OnStart(byte stage, byte part)
    {
        this.stage = stage;
        this.part = part;
        if (GetComponentInChildren<Text>())
        {
            GetComponentInChildren<Text>().text = stage.ToString();
        }
    }
    void OnEnable()
    {
        scale = Vector2.zero;
        transform.localScale = scale;
        isFirst = true;
        isAppear = true;
    }
    public void OnClick()
    {
        if (!StageController.moving)
        {
            Controller.main.SoundButton();
            value = stage;
            Controller.LoadGamePlayScene();
        }
    }

    void Update()
    {
        if (isDisappear)
        {
            if (isFirst)
            {
                isFirst = false;
                scale = Vector2.one;
                transform.localScale = scale;
            }
            // Scale changes by 2 per second, so a shrink or a grow takes about half a second.
            scale.x -= Time.deltaTime * 2;
            scale.y = scale.x;
            transform.localScale = scale;
            if (scale.x <= 0)
            {
                // Deactivating here means the next SetActive(true) runs OnEnable again, which
                // restarts the grow-in from zero.
                gameObject.SetActive(false);
                isDisappear = false;
            }
        }
        else if (isAppear)
        {
            scale.x += Time.deltaTime * 2;
            scale.y = scale.x;
            if (scale.x > 1)
            {
                scale.y = scale.x = 1;
                isAppear = false;
            }
            transform.localScale = scale;
        }
    }

}
