/*
 * Drops pickups from dead invaders. Each death yields one pooled coin per point of the invader's
 * initial life. A heart joins them once a death counter reaches a random threshold drawn in Awake.
 */
using UnityEngine;

public class GST_ItemSpawner : MonoBehaviour {

    public GST_PoolManager.eObjectInPool eCoin;
    public GST_PoolManager.eObjectInPool eHeart;

    protected GST_PoolManager gstPool;

    protected AI_Invader aiInvader;
    private int ran;
    private int count;

    public  virtual void Awake ()
    {
        gstPool = GST_Static.GetLocator().gstPoolManager;
        count = 0;
        // Random.Range with ints excludes the upper bound, so a heart comes after 50 to 149
        // deaths; the threshold is never redrawn.
        ran = Random.Range(50, 150);
	}
	
	void Start ()
    {
	}
	
	void Update ()
    {
	}

    public void InvaderDeadHandler(AI_Invader _aiInvader)
    {
        // Unsubscribes first so each invader is counted only once.
        _aiInvader.InvaderDeadHandler -= InvaderDeadHandler;
        count++;

        for (int i = 0; i < _aiInvader.InitialLife(); i++)
        {
            AI_Coin _coin = (AI_Coin)gstPool.GetObject(eCoin);
            _coin.transform.parent = null;
            _coin.FallEnter(_aiInvader.transform.GetChild(0).transform);

            // The counter resets inside the loop, so at most one heart drops per death. An invader
            // with zero initial life drops nothing and leaves the heart for a later death.
            if (count >= ran)
            {
                AI_Heart _heart = (AI_Heart)gstPool.GetObject(eHeart);
                _heart.transform.parent = null;
                _heart.FallEnter(_aiInvader.transform.GetChild(0).transform);
                count = 0;
            }             
        }            
    }

}
