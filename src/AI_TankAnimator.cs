/*
 * Each call lifts one tower by fTowerHeight; nothing here lowers them.
 */
using UnityEngine;

public class AI_TankAnimator : MonoBehaviour
{
    public Transform trsfLeftTower;
    public Transform trsfRightTower;
    public float fTowerHeight = 1.0f;

    public void LeftUp()
    {
        trsfLeftTower.position += Vector3.up * fTowerHeight;
    }

    public void RightUp()
    {
        trsfRightTower.position += Vector3.up * fTowerHeight;
    }
}
