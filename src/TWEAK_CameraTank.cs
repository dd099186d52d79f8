/*
 * A tank camera run in timed steps: EnterIntro waits fIntroPhase1, raises
 * CameraIntroPhase2Handler, waits fIntroPhase2 and raises CameraIntroExitHandler; StartGame makes
 * Update track the tank, and GameOver stops tracking and raises CameraGameOverExitHandler after
 * fGameOverTime. Each event is skipped when nobody listens.
 */
using UnityEngine;
using System.Collections;

public class TWEAK_CameraTank : MonoBehaviour
{
    public event System.Action CameraIntroPhase2Handler;
    public event System.Action CameraIntroExitHandler;
    public event System.Action CameraGameOverExitHandler;

    public Transform trsfTank;
    public float fIntroPhase1 = 1.5f;
    public float fIntroPhase2 = 1.5f;
    public float fGameOverTime = 2.0f;
    private bool bFollow;

    void Update()
    {
        if (bFollow)
        {
            // Only x follows the tank; the camera keeps its own y and z.
            transform.position = new Vector3(trsfTank.position.x, transform.position.y, transform.position.z);
        }
    }

    public void EnterIntro()
    {
        StartCoroutine("IntroUpdate");
    }

    private IEnumerator IntroUpdate()
    {
        yield return new WaitForSeconds(fIntroPhase1);
        if (CameraIntroPhase2Handler != null)
        {
            CameraIntroPhase2Handler();
        }
        yield return new WaitForSeconds(fIntroPhase2);
        if (CameraIntroExitHandler != null)
        {
            CameraIntroExitHandler();
        }
    }

    public void StartGame()
    {
        bFollow = true;
    }

    public void GameOver()
    {
        bFollow = false;
        StartCoroutine("GameOverUpdate");
    }

    private IEnumerator GameOverUpdate()
    {
        yield return new WaitForSeconds(fGameOverTime);
        if (CameraGameOverExitHandler != null)
        {
            CameraGameOverExitHandler();
        }
    }
}
