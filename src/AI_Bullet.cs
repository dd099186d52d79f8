/*
 * A bullet rises by fSpeed each frame and checks every active object tagged Invader; the first
 * within fRange takes iDamage and the bullet explodes, while one that passes fScreenTop unhit
 * leaves through BackToPool.
 */
using UnityEngine;

public class AI_Bullet : AI_PoolItem
{
    public int iDamage = 1;
    public float fSpeed = 10.0f;
    public float fRange = 0.5f;
    public float fScreenTop = 12.0f;

    /// <summary>
    /// Goes up; the first active invader within range takes the damage.
    /// </summary>
    void Update()
    {
        transform.position += Vector3.up * (fSpeed * Time.deltaTime);
        foreach (GameObject goInvader in GameObject.FindGameObjectsWithTag("Invader"))
        {
            if (Vector3.Distance(goInvader.transform.position, transform.position) < fRange)
            {
                goInvader.GetComponent<AI_Invader>().Hit(iDamage);
                Explode();
                // Leaving here means a bullet hits at most one invader.
                return;
            }
        }
        if (transform.position.y > fScreenTop)
        {
            BackToPool();
        }
    }

    public void Explode()
    {
        GST_Static.GetLocator().gstParticle.CreateParticle("Explosion", transform.position);
        BackToPool();
    }
}
