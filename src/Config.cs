using UnityEngine;

public class Config
{
    public const int SCORE_COMBO = 10;
    public const int SCORE_MAX_COMBO = 5;
    /// <summary>
    /// Seconds between two kills for the combo to go on.
    /// </summary>
    public const float SCORE_MAX_COMBO_DELAY = 1.5f;
    /// <summary>
    /// True only when the game runs inside the portal.
    /// </summary>
    public static bool IS_IN_DORSALIA = false;
    public const string NOMDUJEU = "TankInvaders";

    public static void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
}
