/*
 * Win popup that moves to the next stage after its close animation, but only when
 * GameController.main exists.
 */
using UnityEngine;

public class PopupWin : Popup
{
    override public void EndPopup()
    {
        if (GameController.main)
            GameController.main.NextStage();
    }
}
