/*
 * Serves audio clips by name from a table built in Awake, and tracks audio sources that pause and
 * resume together. DisableSound mutes all audio through the global listener volume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GST_Sound : MonoBehaviour
{
    public AudioClip[] acSounds;
    Hashtable hshTableSounds;

    ArrayList alPausableSound;

    void Awake()
    {
        hshTableSounds = new Hashtable();
        alPausableSound = new ArrayList();

        for (int iEntry = 0, iMaxSound = acSounds.Length; iEntry < iMaxSound; iEntry++)
        {
            hshTableSounds.Add(acSounds[iEntry].name, acSounds[iEntry]);
        }
    }

	public AudioClip GetSoundByName(string _sSoundName)
    {
        if (hshTableSounds.ContainsKey(_sSoundName))
        {
            return hshTableSounds[_sSoundName] as AudioClip;
        }

        Debug.LogWarning("SOUND NOT REGISTERED : " + _sSoundName);
        // An unknown name logs a warning and falls back to the clip named "_default", or null if
        // no clip has that name.
        return hshTableSounds["_default"] as AudioClip;
    }

    public bool Contains(string _sSoundName)
    {
        return hshTableSounds.ContainsKey(_sSoundName);
    }

    public void AddSoundToPausable(AudioSource _asSound)
    {
        alPausableSound.Add(_asSound);
    }

    public void RemoveSoundFromPausable(AudioSource _asSound)
    {
        alPausableSound.Remove(_asSound);
    }


	public void PauseAllSound()
    {
        foreach(AudioSource source in alPausableSound)
        {
            source.Pause();
        }
    }

    public void UnpauseAllSound()
    {
        foreach (AudioSource source in alPausableSound)
        {
            // Calls Play on every registered source, including ones that PauseAllSound did not
            // pause.
            source.Play();
        }
    }

    public void DisableSound(bool _bDisabled)
    {
        AudioListener.volume = _bDisabled ? 0 : 1;
    }
}
