using UnityEngine;

public class GST_Score : MonoBehaviour
{
    /// <summary>
    /// Shows the end menu and counts its label up to the player's score.
    /// </summary>
    public void Load()
    {
        GST_Locator gstLocator = GST_Static.GetLocator();
        gstLocator.gui.LoadGuiScene("MenuEnd");
        GameObject goMenuEnd = GST_Static.getChildByName(gstLocator.gui._gui, "MenuEnd");
        goMenuEnd.GetComponentInChildren<AI_IncrementScore>().GoIncrement(gstLocator.gstGame.GetScore());
    }
}
