/*
 * Provides static helpers shared by the scenes: a cached lookup of the scene locator, searches for
 * child objects by tag or by name, and scene loading that always passes through the SceneLoader
 * scene.
 */
using UnityEngine;

public class GST_Static
{
    public int frameFreq = 30;
    void Update()
    {
        if (Time.frameCount % frameFreq == 0)
        {
            System.GC.Collect();
        }
    }

    private static GST_Locator gstLocator = null;

    public static GST_Locator GetLocator()
    {
        // The locator is cached in a static field. A failed lookup caches nothing, so the next
        // call searches again, and a destroyed locator counts as null, so a new scene is searched
        // afresh.
        if (gstLocator == null)
        {
            GameObject go = GameObject.FindGameObjectWithTag("Locator");

            if (go == null)
            {
                Debug.LogError("Aucun locator dans la scene, ou tag manquant : Locator");
                return null;
            }

            gstLocator = go.GetComponent<GST_Locator>();

            if (gstLocator == null)
            {
                Debug.LogError("GST_Locator game object présent mais ne contient pas le script");
            }

            return gstLocator;
        }

        return gstLocator;
    }

    public static GameObject getChildByTag(GameObject _goParent, string _strTagName)
    {
        Transform trsf_Childs = _goParent.transform;
        GameObject goTarget = null;
        // GetComponentsInChildren includes the parent itself and skips inactive objects, so an
        // inactive tagged child is never found.
        Transform[] trsfAllChilds = trsf_Childs.GetComponentsInChildren<Transform>();

        foreach (Transform t in trsfAllChilds)
        {
            if (t.gameObject.tag == _strTagName)
            {
                goTarget = t.gameObject;
                return goTarget;
            }
        }

        if (goTarget == null)
        {
            Debug.Log(" getChildByTag = null ");
        }
        return goTarget;
    }

    public static GameObject getChildByName(GameObject _goParent, string _strChildName)
    {
        Transform trsf_Childs = _goParent.transform;
        GameObject goTarget = null;
        // Searches depth-first: each direct child is tested, then its subtree, before the next
        // sibling. The parent itself is never matched, and inactive children are searched too.
        foreach (Transform child in trsf_Childs)
        {
            if (child.gameObject.name == _strChildName)
            {
                goTarget = child.gameObject;
                return goTarget;
            }

            goTarget = getChildByName(child.gameObject, _strChildName);
            if (goTarget != null)
            {
                return goTarget;
            }
        }
        return goTarget;
    }

    public static void ReloadCurrentScene()
    {
        LoadScene(Application.loadedLevelName);
    }

    public static void LoadScene(string name)
    {
        // The target name travels through PlayerPrefs to GST_SceneLoader, which reads the "next"
        // key once the intermediate scene starts.
        PlayerPrefs.SetString("next", name);
        Application.LoadLevelAsync("SceneLoader");
    }
}
