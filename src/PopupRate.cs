/*
 * Rating popup that destroys its whole GameObject when its close animation ends.
 */
using UnityEngine;

public class PopupRate : Popup
{
    override public void EndPopup()
    {
        Destroy(gameObject);
    }
}
