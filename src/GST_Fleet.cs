/*
 * Wave spawning: StartFleets starts the FleetUpdate coroutine by name and EndFleets stops it by
 * the same name. Each wave takes invaders from the pool, moves them to the root and adds the item
 * spawner's handler to their death event.
 */
using UnityEngine;
using System.Collections;

public class GST_Fleet : MonoBehaviour
{
    public GST_PoolManager.eObjectInPool[] eInvaders;
    public int iFleetSize = 5;
    public float fFleetTime = 4.0f;
    public float fWidth = 8.0f;
    public float fHeight = 10.0f;

    public void StartFleets()
    {
        StartCoroutine("FleetUpdate");
    }

    public void EndFleets()
    {
        StopCoroutine("FleetUpdate");
    }

    /// <summary>
    /// Every fFleetTime seconds a row of invaders, of random kinds, spread over fWidth at fHeight above the tank.
    /// </summary>
    private IEnumerator FleetUpdate()
    {
        GST_Locator gstLocator = GST_Static.GetLocator();
        while (true)
        {
            for (int i = 0; i < iFleetSize; i++)
            {
                AI_Invader aiInvader = (AI_Invader)gstLocator.gstPoolManager.GetObject(eInvaders[Random.Range(0, eInvaders.Length)]);
                aiInvader.transform.parent = null;
                // Slots are centred on x = 0: width 8 and 5 invaders give -3.2, -1.6, 0, 1.6, 3.2.
                aiInvader.transform.position = new Vector3(fWidth * ((i + 0.5f) / iFleetSize - 0.5f), gstLocator.aiTank.transform.position.y + fHeight, 0);
                aiInvader.InvaderDeadHandler += gstLocator.aiItemSpawner.InvaderDeadHandler;
            }
            yield return new WaitForSeconds(fFleetTime);
        }
    }
}
