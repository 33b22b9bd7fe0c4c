/*
 * Runs the base item event only when secure storage holds Y for App_sys_passward_clear; otherwise
 * shows a message.
 */
using UnityEngine;

public class csEventController_2_42_PuzzleBoard: csHaveItemEvent
{
    public override void Action()
    {
        if (csPlayerSecure.GetInstance().GetString("App_sys_passward_clear") == "Y")
        {
            base.Action();
        }
        else
        {
            this.mPlayController.ShowMessagePopup(LO.String("text_2_42_18"), null);
        }
    }
}
