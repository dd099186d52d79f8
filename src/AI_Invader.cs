/*
 * An invader falls at fSpeed and takes damage in Hit; Reset refills _life from iLife, so a reused
 * invader starts whole. At zero life it adds iScore, tells InvaderDeadHandler and goes back to the
 * pool, while landing at the tank's height hurts the tank instead.
 */
using UnityEngine;

public class AI_Invader : AI_PoolItem
{
    public int iLife = 1;
    public int iScore = 10;
    public float fSpeed = 1.0f;
    private int _life;

    public event System.Action<AI_Invader> InvaderDeadHandler;

    public override void Reset()
    {
        base.Reset();
        _life = iLife;
    }

    public int InitialLife()
    {
        return iLife;
    }

    /// <summary>
    /// Comes down; at the tank's height it hits the tank and leaves with no one listening.
    /// </summary>
    void Update()
    {
        transform.position -= Vector3.up * (fSpeed * Time.deltaTime);
        AI_Tank aiTank = GST_Static.GetLocator().aiTank;
        if (transform.position.y <= aiTank.transform.position.y)
        {
            aiTank.Hit();
            InvaderDeadHandler = null;
            BackToPool();
        }
    }

    public void Hit(int iDamage)
    {
        _life -= iDamage;
        // Overkill still counts: life 1 hit by 3 gives -2, a kill.
        if (_life <= 0)
        {
            GST_Static.GetLocator().gstGame.AddToScore(iScore, true);
            if (InvaderDeadHandler != null)
            {
                InvaderDeadHandler(this);
            }
            BackToPool();
        }
    }
}
