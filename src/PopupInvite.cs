/*
 * Invite popup whose shop button first closes it and then opens the shop, instead of only hiding
 * it.
 */
using UnityEngine;

public class PopupInvite : Popup
{
    private bool isEscape = true;
    public void ButtonShop()
    {

        isDisable = true;
        // With isEscape false, EndPopup opens the shop and then sets the flag back to true.
        isEscape = false;

    }
    override public void EndPopup()
    {
        if (isEscape)
            gameObject.SetActive(false);
        else
        {
            isEscape = true;
            if (GameController.main)
                Controller.main.OpenShop();
        }

    }
}
