/*
 * Acts as the second half of GST_Static.LoadScene. On start it waits one frame, reads the scene
 * name saved under the "next" preference and loads that scene asynchronously; an empty or missing
 * name leaves this scene in place.
 */
using UnityEngine;
using System.Collections;

public class GST_SceneLoader : MonoBehaviour
{

    void Start()
    {
        Time.timeScale = 1.0f;
        StartCoroutine("DelayLoad");
    }

    IEnumerator DelayLoad()
    {
        yield return new WaitForSeconds(0.0f);
        string _level = PlayerPrefs.GetString("next");
        if (_level != string.Empty)
        {
            Application.LoadLevelAsync(_level);
        }
    }
}
