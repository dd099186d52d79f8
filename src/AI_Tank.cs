/*
 * The player's tank: StartGame ties five input events to moving and shooting, and Boom unties the
 * same five, shows an explosion and deactivates the tank. A second StartGame before Boom adds each
 * handler again, so each input would act twice. Shots take a bullet of the chosen kind from the
 * pool and place it at the tank; Hit counts lives down.
 */
using UnityEngine;

public class AI_Tank : MonoBehaviour
{
    public event System.Action PlayerDeadHandler;

    public int iLife = 3;
    public float fSpeed = 5.0f;
    public GST_PoolManager.eObjectInPool eBullet;
    public GST_PoolManager.eObjectInPool eMagicBullet;

    public AI_TankAnimator GetAnimator()
    {
        return GetComponent<AI_TankAnimator>();
    }

    public void StartGame()
    {
        GST_Input.Instance().PressArrowLeft += MoveLeft;
        GST_Input.Instance().PressArrowRight += MoveRight;
        GST_Input.Instance().PressSpaceBar += Fire;
        GST_Input.Instance().OnClickFire += Fire;
        GST_Input.Instance().OnClickMagic += FireMagic;
    }

    private void MoveLeft()
    {
        // Each call moves fSpeed times the frame time: 5 × 0.02 gives 0.1 units in a 0.02-second
        // frame.
        transform.position -= Vector3.right * (fSpeed * Time.deltaTime);
    }

    private void MoveRight()
    {
        transform.position += Vector3.right * (fSpeed * Time.deltaTime);
    }

    private void Fire()
    {
        Shoot(eBullet);
    }

    private void FireMagic()
    {
        Shoot(eMagicBullet);
    }

    private void Shoot(GST_PoolManager.eObjectInPool eType)
    {
        AI_PoolItem aiBullet = GST_Static.GetLocator().gstPoolManager.GetObject(eType);
        // At the root, the bullet's position is its world position and no parent moves it.
        aiBullet.transform.parent = null;
        aiBullet.transform.position = transform.position;
    }

    /// <summary>
    /// An invader landed; losing the last life raises PlayerDeadHandler, and a dead tank is hit no more.
    /// </summary>
    public void Hit()
    {
        if (iLife > 0)
        {
            iLife--;
            Debug.Log("Tank lives: " + iLife);
            if (iLife == 0 && PlayerDeadHandler != null)
            {
                PlayerDeadHandler();
            }
        }
    }

    public void Boom()
    {
        GST_Input.Instance().PressArrowLeft -= MoveLeft;
        GST_Input.Instance().PressArrowRight -= MoveRight;
        GST_Input.Instance().PressSpaceBar -= Fire;
        GST_Input.Instance().OnClickFire -= Fire;
        GST_Input.Instance().OnClickMagic -= FireMagic;
        GST_Static.GetLocator().gstParticle.CreateParticle("Explosion", transform.position);
        gameObject.SetActiveRecursively(false);
    }
}
