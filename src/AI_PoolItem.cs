using UnityEngine;

public class AI_PoolItem : MonoBehaviour
{
    public int type;
    public bool spawnedByPoolManager;

    /// <summary>
    /// Called by the pool when it hands the item out; subclasses reset their state too.
    /// </summary>
    public virtual void Reset()
    {
        gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// A pooled item goes back to the pool, inactive; any other is destroyed.
    /// </summary>
    protected void BackToPool()
    {
        if (spawnedByPoolManager)
        {
            gameObject.SetActiveRecursively(false);
            GST_Static.GetLocator().gstPoolManager.FreeObject(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
