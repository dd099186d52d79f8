using UnityEngine;

public class AI_Coin : AI_PoolItem
{
    public float fSpeed = 3.0f;
    public float fCatchRange = 1.0f;

    public void FallEnter(Transform trsfStart)
    {
        transform.position = trsfStart.position;
    }

    /// <summary>
    /// Falls; at the tank's height it is caught when close to the tank, and leaves either way.
    /// </summary>
    void Update()
    {
        transform.position -= Vector3.up * (fSpeed * Time.deltaTime);
        AI_Tank aiTank = GST_Static.GetLocator().aiTank;
        if (transform.position.y <= aiTank.transform.position.y)
        {
            if (Vector3.Distance(transform.position, aiTank.transform.position) < fCatchRange)
            {
                Catch(aiTank);
            }
            destroyCoin();
        }
    }

    protected virtual void Catch(AI_Tank aiTank)
    {
        GST_Static.GetLocator().gstGame.AddCoin();
    }

    public void destroyCoin()
    {
        BackToPool();
    }
}
