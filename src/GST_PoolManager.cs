/*
 * Recycles game objects per type. CreatePool builds, for each prefab in tObjects, a list of
 * inactive available copies and an empty in-use list, indexed by position. Because of that
 * indexing, eObjectInPool, tObjects and tiNbObjectInPool must line up. GetObject moves the first
 * available item to the in-use list and resets it, growing the pool when a type runs dry.
 * FreeObject moves an item back using its stored type index.
 */
using UnityEngine;
using System.Collections.Generic;

public class GST_PoolManager : MonoBehaviour
{
    public AI_PoolItem[] tObjects;

    /// <summary>
    /// Holds the initial copy count per prefab; it needs at least as many entries as tObjects.
    /// </summary>
    public int[] tiNbObjectInPool;

    List<List<AI_PoolItem>> lAllListsAvailableObjects;

    List<List<AI_PoolItem>> lAllListsUnAvailableObjects;

    public enum eObjectInPool
    {
        INVADER_EYE1,
        INVADER_EYE2,
        INVADER_EYE3,
        INVADER_PIG1,
        INVADER_PIG2,
        INVADER_PIG3,
        INVADER_RHINO1,
        INVADER_TROLL1,
        INVADER_TROLL2,
        COIN,
        BULLET1,
        BULLET2,
        BULLET3,
        BULLET4,
        BULLETFIRE,
        BULLETELECTRIC,
        HEART
    }

    void Awake()
    {
        CreatePool();
    }

    public void CreatePool()
    {
        lAllListsAvailableObjects = new List<List<AI_PoolItem>>();
        lAllListsUnAvailableObjects = new List<List<AI_PoolItem>>();

        int _iNbObject = tObjects.Length;

        List<AI_PoolItem> _lAvailable = null;
        List<AI_PoolItem> _lUnavailable = null;


        for (int _iCount = 0; _iCount < _iNbObject; _iCount++)
        {
            _lAvailable = new List<AI_PoolItem>();
            _lUnavailable = new List<AI_PoolItem>();

            FillArrayList(_lAvailable, _lUnavailable, tiNbObjectInPool[_iCount], tObjects[_iCount], _iCount);
        }
    }

    void FillArrayList(List<AI_PoolItem> _lListToFill, List<AI_PoolItem> _lListUnavailable, int _iNbObj, AI_PoolItem _goObjToInstantiate, int _iType)
    {
        FillAvailableList(_lListToFill, _iNbObj, _goObjToInstantiate, _iType);

        lAllListsAvailableObjects.Add(_lListToFill);

        lAllListsUnAvailableObjects.Add(_lListUnavailable);
    }

    void FillAvailableList(List<AI_PoolItem> _lListToFill, int _iNbObj, AI_PoolItem _goObjToInstantiate, int _iType)
    {
        AI_PoolItem _goObjToStore = null;
        for (int _iObj = 0; _iObj < _iNbObj; _iObj++)
        {
            // Each copy records its type index so FreeObject can find its lists, and is parked
            // inactive under the manager's transform.
            _goObjToStore = Instantiate(_goObjToInstantiate) as AI_PoolItem;
            _goObjToStore.type = _iType;
            _goObjToStore.spawnedByPoolManager = true;
            _goObjToStore.gameObject.SetActiveRecursively(false);
            _lListToFill.Add(_goObjToStore);
            _goObjToStore.transform.parent = gameObject.transform;
        }
    }
    AI_PoolItem GetObject(List<AI_PoolItem> _ListAvailable, List<AI_PoolItem> _ListUnAvailable)
    {
        AI_PoolItem returnedObj = _ListAvailable[0];
        _ListAvailable.Remove(returnedObj);
        _ListUnAvailable.Add(returnedObj);
        return returnedObj;
    }

    public AI_PoolItem GetObject(eObjectInPool _eType)
    {
        int _iType = (int)_eType;

        if (lAllListsAvailableObjects[_iType].Count == 0)
        {
            // An empty type grows by a quarter of its initial count, but at least 1: an initial
            // count of 20 adds 5 more, and 3 adds 1.
            FillAvailableList(lAllListsAvailableObjects[_iType], Mathf.Clamp(tiNbObjectInPool[_iType] / 4, 1, tiNbObjectInPool[_iType]), tObjects[_iType], _iType);
        }

        AI_PoolItem returnedObj = lAllListsAvailableObjects[_iType][0];
        lAllListsAvailableObjects[_iType].Remove(returnedObj);
        lAllListsUnAvailableObjects[_iType].Add(returnedObj);

        // Reset is called on every item handed out, whether new or reused.
        returnedObj.Reset();
        return returnedObj;
    }

    public AI_PoolItem GetObject(int _iType)
    {
        AI_PoolItem returnedObj = lAllListsAvailableObjects[_iType][0];
        lAllListsAvailableObjects[_iType].Remove(returnedObj);
        lAllListsUnAvailableObjects[_iType].Add(returnedObj);

        returnedObj.Reset();
        return returnedObj;
    }

    public void FreeObject(AI_PoolItem _goObj)
    {
        // Freed items return under the manager's transform, undoing parent changes such as the
        // detach done by GST_ItemSpawner.
        _goObj.transform.parent = gameObject.transform;
        lAllListsAvailableObjects[_goObj.type].Add(_goObj);
        lAllListsUnAvailableObjects[_goObj.type].Remove(_goObj);
    }
}
