/*
 * Handles the title menu buttons. Each navigation button loads a GUI scene through _gui, picking
 * the plain scene name when Config.IS_IN_DORSALIA is set and the "_nodorsalia" variant otherwise.
 * The link buttons open external pages only when that flag is clear.
 */
using UnityEngine;

public class AI_Interface : MonoBehaviour
{
    public TWEAK_CameraInterface _mainCamera;
    public GST_GUI _gui;
    void Start()
    {
        // Restores normal time, because the in-game pause sets timeScale to 0 and that value
        // outlives a scene change.
        Time.timeScale = 1.0f;
        _gui.EnableGui();

        if (Config.IS_IN_DORSALIA)
        {
            _gui.LoadGuiScene("scene1");
        }
        else
        {
            _gui.LoadGuiScene("scene1_nodorsalia");
        }
    }

    // Autres méthodes

    public void btnPlayClick()
    {
		Debug.Log ("btnPlayClick");
		if (Config.IS_IN_DORSALIA)
		{
			_gui.LoadGuiScene("scene2");
		}
		else
		{
			_gui.LoadGuiScene("scene2_nodorsalia");
		}
    }
    
	/// <summary>
	/// All three level buttons load the same scene3 screen; none of them passes a level choice on.
	/// </summary>
	public void btnLevel1()
	{
		Debug.Log ("btnLevel1");
		if (Config.IS_IN_DORSALIA)
		{
			_gui.LoadGuiScene("scene3");
		}
		else
		{
			_gui.LoadGuiScene("scene3_nodorsalia");
		}
	}

	public void btnLevel2()
	{
		Debug.Log ("btnLevel2");
		if (Config.IS_IN_DORSALIA)
		{		
			_gui.LoadGuiScene("scene3");
		}
		else
		{		
			_gui.LoadGuiScene("scene3_nodorsalia");
		}
	}

	public void btnLevel3()
	{
		Debug.Log ("btnLevel3");
		if (Config.IS_IN_DORSALIA)
		{
			_gui.LoadGuiScene("scene3");
		}
		else
		{
			_gui.LoadGuiScene("scene3_nodorsalia");
		}
	}

    /// <summary>
    /// Removes the menu GUI and starts the camera's closing transition.
    /// </summary>
    public void LoadGame()
    {
        _gui.DestroyGui();
        _mainCamera.CloseEnter();
    }

	#region  ADVERGAME

	public void Facebook()
	{
		Config.OpenUrl("http://www.facebook.com/ExamplePortal");
	}
	
	/// <summary>
	/// The tracking query carries the page's own URL as source, a per-button medium tag and
	/// Config.NOMDUJEU as campaign, so each button's clicks can be told apart.
	/// </summary>
	public void DORSALIA_MENU()
    {
        if (!Config.IS_IN_DORSALIA)
        {         
			Config.OpenUrl("http://www.portal.example/?utm_source=["+Application.absoluteURL+"]&utm_medium=smallbuttonmenu&utm_campaign=["+Config.NOMDUJEU+"]");
        }
    }
	
	public void DORSALIA_INGAME()
	{
		if (!Config.IS_IN_DORSALIA)
		{
			Config.OpenUrl("http://www.portal.example/?utm_source=["+Application.absoluteURL+"]&utm_medium=logoingame&utm_campaign=["+Config.NOMDUJEU+"]");
		}
	}
	
	public void MoreGame_ENDGAME()
	{
		if (!Config.IS_IN_DORSALIA)
		{
			Config.OpenUrl("http://www.portal.example/?utm_source=["+Application.absoluteURL+"]&utm_medium=moregamesendlevel&utm_campaign=["+Config.NOMDUJEU+"]");
		}
	}
	
	public void MoreGame_MENU()
	{
		if (!Config.IS_IN_DORSALIA)
		{
			Config.OpenUrl("http://www.portal.example/?utm_source=["+Application.absoluteURL+"]&utm_medium=moregames&utm_campaign=["+Config.NOMDUJEU+"]");
		}
	}

    #endregion


}
