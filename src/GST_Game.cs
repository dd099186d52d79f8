/*
 * Drives one play session. Start wires camera, tank and input events through the scene locator,
 * then either plays the camera intro or jumps straight into play. The intro's phase-two event
 * raises the tank's towers, and its exit event calls StartGame, which shows the in-game GUI and
 * starts camera, tank and fleets. Score and coins live here and are pushed to two AI_Label
 * components found by tag. Death runs the game-over camera, whose exit opens the end screen.
 */
using UnityEngine;
using System.Collections;

public class GST_Game : MonoBehaviour
{
    private GST_Locator gstLocator = null;
    public bool bSkipIntro;
    private int iPlayerScore;
    private int _coin = 0;   
    private float fLastEnemyKilledTime;
    private int iCurrentCombo; 

    private AI_Label _labelScore;
    private AI_Label _labelCoin;

    void Start()
    {
        Time.timeScale = 1.0f;
        gstLocator = GST_Static.GetLocator();
        // Mise en place des évènements
        gstLocator.cameraTank.CameraIntroPhase2Handler += CameraIntroPhase2Handler;
        gstLocator.cameraTank.CameraIntroExitHandler += CameraIntroExitHandler;
        gstLocator.aiTank.PlayerDeadHandler += PlayerDeadHandler;
        GST_Input.Instance().OnClickHome += ClickHome;
        GST_Input.Instance().OnClickResume += ClickResume;
        GST_Input.Instance().OnClickRetry += ClickRetry;
        GST_Input.Instance().OnClickPause += ClickPause;
        GST_Input.Instance().OnClickHelp += ClickHelp;
        
        // Definition du score actuel
        iCurrentCombo = 0;
        fLastEnemyKilledTime = 0.0f;
        iPlayerScore = 0;
        _coin = 0;
        gstLocator.gui.EnableGui();
        gstLocator.gui.LoadEmptyGuiScene();
        if (bSkipIntro)
        {
            // Skipping the intro still raises the towers, because the phase-two event that
            // normally triggers this never fires.
            StartCoroutine("DelayOpenTowers");
            StartGame();
        }
        else
        {
            gstLocator.gui.ShowStripes();
            gstLocator.cameraTank.EnterIntro();
        }
    }



    //=========
    // evenement
    //=========

    private void CameraIntroPhase2Handler()
    {
        StartCoroutine("DelayOpenTowers");
    }

    private void CameraIntroExitHandler()
    {
        StartGame();
    }

    private IEnumerator DelayOpenTowers()
    {
        // Staggers the left and right tower animations by 0.2 s after a 0.5 s pause; these waits
        // use scaled time.
        yield return new WaitForSeconds(0.5f);
        gstLocator.aiTank.GetAnimator().LeftUp();
        yield return new WaitForSeconds(0.2f);
        gstLocator.aiTank.GetAnimator().RightUp();
    }


    private void StartGame()
    {
        // supression de l'ecoute des evenements
        gstLocator.cameraTank.CameraIntroPhase2Handler -= CameraIntroPhase2Handler;
        gstLocator.cameraTank.CameraIntroExitHandler -= CameraIntroExitHandler;

        // acitvation des elements du jeu
        gstLocator.gui.EnableGui();
        gstLocator.gui.LoadGuiScene("InGame");
        gstLocator.gui.EnableGuiSceneTime("Help", 5.0f);
        gstLocator.cameraTank.StartGame();
        gstLocator.aiTank.StartGame();

        gstLocator.gstFleet.StartFleets();

        // The labels are looked up only once the InGame GUI scene is loaded, and AddToScore and
        // AddCoin use them, so neither may be called before StartGame.
        GameObject goScore = GST_Static.getChildByTag(gstLocator.gui._gui, "ScoreGui");
        _labelScore = goScore.GetComponent<AI_Label>();
        _labelScore.ChangeValue("" + iPlayerScore);

        goScore = GST_Static.getChildByTag(gstLocator.gui._gui, "CoinGui");
        _labelCoin = goScore.GetComponent<AI_Label>();
        _labelCoin.ChangeValue("" + _coin);

        if (!bSkipIntro)
        {
            gstLocator.gui.HideStripes();
        }
    }

    public void AddToScore(int iValue, bool bComboMultiplier)
    {
        if (bComboMultiplier)
        {
            // A combo kill more than SCORE_MAX_COMBO_DELAY after the previous one restarts the
            // chain, and the first kill of a chain earns no bonus. With a bonus of 10 per step and
            // a cap of 5, a 100-point third quick kill scores 100 + 2 × 10 = 120, and every kill
            // past the fifth adds 40.
            if (Time.time - fLastEnemyKilledTime > Config.SCORE_MAX_COMBO_DELAY)
            {   // on remet le combo à 0 car on a trop attendu... 
                iCurrentCombo = 0;
            }

            iCurrentCombo++;

            if (iCurrentCombo > Config.SCORE_MAX_COMBO)
            {
                iCurrentCombo = Config.SCORE_MAX_COMBO;
            }

            iValue += (iCurrentCombo - 1) * Config.SCORE_COMBO;

            fLastEnemyKilledTime = Time.time;
        }

        iPlayerScore += iValue;

        _labelScore.ChangeValue("" + iPlayerScore);
    }

    public void AddCoin()
    {
        _coin++;
        _labelCoin.ChangeValue("" + _coin);
    }

    /// <summary>
    /// Points added without the combo flag neither extend nor reset the combo timer.
    /// </summary>
    public void AddToScore(int iValue)
    {
        AddToScore(iValue, false);
    }

    public int GetScore()
    {
        return iPlayerScore;
    }


    private void PlayerDeadHandler()
    {
        gstLocator.gstFleet.EndFleets();
        gstLocator.cameraTank.CameraGameOverExitHandler += CameraGameOverExitHandler;
        gstLocator.cameraTank.GameOver();
        gstLocator.aiTank.Boom();
    }

    private void CameraGameOverExitHandler()
    {
        // Unsubscribes at once so the end screen opens only once per death.
        gstLocator.cameraTank.CameraGameOverExitHandler -= CameraGameOverExitHandler;
        StartCoroutine("DelayEnableMenuEnd");
    }

    private IEnumerator DelayEnableMenuEnd()
    {
        // A zero wait defers the end screen to the next frame.
        yield return new WaitForSeconds(0.0f);

        gstLocator.gstScore.Load();
        
        Time.timeScale = 1.0f;

        // desactiver les coin
        GameObject[] goArrayCoin = GameObject.FindGameObjectsWithTag("Coin");

        // Coins and bullets still in play are cleared through their own components, found by tag;
        // tagged objects lacking the component are skipped.
        foreach (GameObject goTarget in goArrayCoin)
        {
            AI_Coin aiCoin = goTarget.GetComponentInChildren<AI_Coin>();

            if (aiCoin != null)
            {
                aiCoin.destroyCoin();
            }
        }

        // exploser les boules
        GameObject[] goArrayTir = GameObject.FindGameObjectsWithTag("Bullet");
        foreach (GameObject goTarget in goArrayTir)
        {
            AI_Bullet _bullet = goTarget.GetComponentInChildren<AI_Bullet>();

            if (_bullet != null)
            {
                _bullet.Explode();
            }
        }
    }

    private IEnumerator DelayReloadScene()
    {
        yield return new WaitForSeconds(1.0f);
        GST_Static.ReloadCurrentScene();
    }

    private void ClickHome()
    {
        Time.timeScale = 1.0f;
        GST_Static.LoadScene("Interface");
    }

    private void ClickResume()
    {
        Time.timeScale = 1.0f;
        gstLocator.gui.LoadGuiScene("InGame");
    }

    private void ClickRetry()
    {
        // timeScale must be 1 before the one-second wait, since WaitForSeconds runs on scaled time
        // and would never finish while paused.
        Time.timeScale = 1.0f;
        gstLocator.gui.DestroyGui();
        StartCoroutine("DelayReloadScene");
    }

    void ClickPause()
    {
        // Freezing timeScale stops scaled movement; ClickResume, ClickRetry and ClickHome set it
        // back to 1.
        Time.timeScale = 0;
        gstLocator.gui.LoadGuiScene("MenuPause");
    }

    void ClickHelp()
    {
        gstLocator.gui.EnableGuiSceneTime("Help", 5.0f);
    }

}
