/*
 * A coin whose catch adds one tank life instead of a coin.
 */
using UnityEngine;

public class AI_Heart : AI_Coin
{
    protected override void Catch(AI_Tank aiTank)
    {
        aiTank.iLife++;
        Debug.Log("Tank lives: " + aiTank.iLife);
    }
}
