/*
 * Turns keyboard polling and GUI button callbacks into C# events. A lazily created singleton
 * checks the arrow keys and the space bar every frame and forwards each button click to its
 * matching event. GST_Game and other listeners subscribe to these events.
 */
using UnityEngine;

public class GST_Input : MonoBehaviour {

    private static GST_Input _instance;
	/// <summary>
	/// Creates the component on a new object under the scene object named "GSTs", which must exist.
	/// A destroyed cached instance compares equal to null in Unity, so a fresh one is made in the
	/// next scene.
	/// </summary>
	public static GST_Input Instance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("(Dynamic)GST_Input").AddComponent<GST_Input>();
            _instance.transform.parent = GameObject.Find("GSTs").transform;
        }
        return _instance;
    }

    //===========
	// Evenements
    //===========

    public event System.Action OnClickHome;
    public event System.Action OnClickResume;
    public event System.Action OnClickRetry;
    public event System.Action OnClickPause;
    public event System.Action OnClickHelp;
    public event System.Action OnClickFire;
    public event System.Action OnClickMagic;

    public event System.Action PressArrowLeft;
    public event System.Action PressArrowRight;
    public event System.Action PressSpaceBar;


    void Update()
    {
        // The arrows use GetKey and fire every frame while held, for continuous input; space uses
        // GetKeyDown and fires once per press.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            SendEvent(PressArrowLeft);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            SendEvent(PressArrowRight); 
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            SendEvent(PressSpaceBar);
        }
    }

	/// <summary>
	/// Raising an event with no subscribers does nothing instead of throwing.
	/// </summary>
	void SendEvent(System.Action evt)
    {
        if (evt != null)
        {
            evt();
        }
    }

    /// <summary>
    /// These private click methods are reached by name, as the GUI buttons' targets.
    /// </summary>
    void ClickHome()
    {
        Debug.Log("click home");
        SendEvent(OnClickHome);
    }

    void ClickResume()
    {
        Debug.Log("click Resume");
        SendEvent(OnClickResume);
    }

    void ClickRetry()
    {
        Debug.Log("click Retry");
        SendEvent(OnClickRetry);
    }

    void ClickPause()
    {
        Debug.Log("click pause");
        SendEvent(OnClickPause);
    }

    void ClickHelp()
    {
        Debug.Log("click help");
        SendEvent(OnClickHelp);
    }

    void ClickMagic()
    {
        Debug.Log("click tir magic");
        SendEvent(OnClickMagic);
    }

    void ClickFire()
    {
        Debug.Log("click Tir Feu");
        SendEvent(OnClickFire);
    }


    #region ADVERGAME

    public void DORSALIA_INGAME()
    {
        // The portal link opens only when Config.IS_IN_DORSALIA is clear, using the same query
        // layout as the matching menu button in AI_Interface.
        if (!Config.IS_IN_DORSALIA)
        {
			Config.OpenUrl("http://www.portal.example/?utm_source=["+Application.absoluteURL+"]&utm_medium=logoingame&utm_campaign=["+Config.NOMDUJEU+"]");
        }
    }

    public void MoreGame_ENDGAME()
    {
        Debug.Log("MoreGame_ENDGAME");
        if (!Config.IS_IN_DORSALIA)
        {
            Config.OpenUrl("http://www.portal.example/?utm_source=[" + Application.absoluteURL + "]&utm_medium=moregamesendlevel&utm_campaign=[" + Config.NOMDUJEU + "]");
        }
    }

    #endregion

}
