using UnityEngine;

public class AI_WorldInterface : MonoBehaviour
{
    public Transform[] trsfParallax;
    
    public float[] fParrallax;
    public TWEAK_CameraInterface twCamera;

    public float _speed;
    float fDiff;
    int iParallaxCount;

    private void Awake()
    {
        iParallaxCount = trsfParallax.Length;
    }

    /// <summary>
    /// Spin per frame is speed times frame time. The wrap into -180 to 180 only matters when one
    /// frame's step exceeds half a turn.
    /// </summary>
    void Update()
    {
        fDiff = Time.deltaTime * _speed;
        if (fDiff > 180.0f) // Si il fait plus de 180, il faut faire le tour dans l'autre sens 
        {
            fDiff -= 360.0f;
        }
        if (fDiff < -180.0f) // Si il fait moins de -180, il faut faire le tour dans l'autre sens 
        {
            fDiff += 360.0f;
        }
        for (int i = 0; i < iParallaxCount; i++)
        {
            // The layer named "Fond" spins around the forward axis; every other layer spins around
            // the right axis, each scaled by its own fParrallax entry.
            if (trsfParallax[i].gameObject.name == "Fond")
            {
                trsfParallax[i].Rotate(Vector3.forward, fDiff * fParrallax[i]);
            }
            else
            {
                trsfParallax[i].Rotate(Vector3.right, fDiff * fParrallax[i]);
            }
        }
    }
}
