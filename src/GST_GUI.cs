/*
 * LoadGuiScene turns on the child of _gui with the given name and turns off all others, so null or
 * an unknown name hides them all. EnableGuiSceneTime shows one child and hides it again after the
 * given seconds; the stripes object is switched separately, and DestroyGui removes _gui with all
 * its children.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The GUI scenes are the children of _gui; hiding one keeps its labels as they are.
/// </summary>
public class GST_GUI : MonoBehaviour
{
    public GameObject _gui;
    public GameObject goStripes;

    public void EnableGui()
    {
        _gui.SetActiveRecursively(true);
    }

    public void LoadGuiScene(string name)
    {
        foreach (Transform child in _gui.transform)
        {
            child.gameObject.SetActiveRecursively(child.name == name);
        }
    }

    public void LoadEmptyGuiScene()
    {
        LoadGuiScene(null);
    }

    public void EnableGuiSceneTime(string name, float time)
    {
        StartCoroutine(DelayDisableGuiScene(GST_Static.getChildByName(_gui, name), time));
    }

    private IEnumerator DelayDisableGuiScene(GameObject goScene, float time)
    {
        goScene.SetActiveRecursively(true);
        yield return new WaitForSeconds(time);
        goScene.SetActiveRecursively(false);
    }

    public void ShowStripes()
    {
        goStripes.SetActiveRecursively(true);
    }

    public void HideStripes()
    {
        goStripes.SetActiveRecursively(false);
    }

    public void DestroyGui()
    {
        Destroy(_gui);
    }
}
