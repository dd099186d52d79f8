using UnityEngine;
using System.Collections;

public class TWEAK_CameraInterface : MonoBehaviour
{
    public float fCloseTime = 1.0f;
    public float fCloseSpeed = 5.0f;

    /// <summary>
    /// The camera moves forward for fCloseTime seconds, then the game scene loads.
    /// </summary>
    public void CloseEnter()
    {
        StartCoroutine("CloseUpdate");
    }

    private IEnumerator CloseUpdate()
    {
        float fEnd = Time.time + fCloseTime;
        while (Time.time < fEnd)
        {
            transform.position += Vector3.forward * (fCloseSpeed * Time.deltaTime);
            yield return null;
        }
        GST_Static.LoadScene("Game");
    }
}
