/*
 * Spawns particle effect prefabs by name. Awake registers every prefab in goParticles under its
 * GameObject name. Each CreateParticle overload looks the name up and instantiates a copy,
 * optionally at a position and rotation and under a parent. An unregistered name logs a warning
 * and returns null, so callers must check the result.
 */
using UnityEngine;
using System.Collections;

public class GST_Particle : MonoBehaviour
{
    public GameObject[] goParticles;
    Hashtable hshTableParticles;


    void Awake()
    {
        hshTableParticles = new Hashtable();

        for (int iEntry = 0, iMaxParticle = goParticles.Length; iEntry < iMaxParticle; iEntry++)
        {
            // Two prefabs with the same name make Hashtable.Add throw, which stops registration.
            hshTableParticles.Add(goParticles[iEntry].name, goParticles[iEntry]);
        }
    }

    GameObject GetParticleByName(string _sParticleName)
    {
        if (hshTableParticles.ContainsKey(_sParticleName))
        {
            return hshTableParticles[_sParticleName] as GameObject;
        }

        Debug.LogWarning("PARTICLE NOT REGISTERED : " + _sParticleName);
        return null;
    }

    public GameObject CreateParticle(string _sParticleName)
    {
        GameObject go_Particle = GetParticleByName(_sParticleName);

        if (go_Particle == null)
        {
            return null;
        }

        // Without a position, the copy keeps the prefab's own position and rotation.
        return Instantiate(go_Particle) as GameObject;
    }

	public GameObject CreateParticle(string _sParticleName, Vector3 _vPos)
    {
        GameObject go_Particle = GetParticleByName(_sParticleName);

        if (go_Particle == null)
        {
            return null;
        }

        return Instantiate(go_Particle, _vPos, Quaternion.identity) as GameObject;
    }

    public GameObject CreateParticle(string _sParticleName, Vector3 _vPos, Transform _trsfParent)
    {
        
        Debug.Log("CreateParticle");
        GameObject go_Particle = GetParticleByName(_sParticleName);

        if (go_Particle == null)
        {
            Debug.Log("null");
            return null;
        }

        Debug.Log("Instantiate");

        go_Particle = Instantiate(go_Particle, _vPos, Quaternion.identity) as GameObject;
        // The parent is set after instantiation, which keeps the world position, so _vPos is in
        // world space rather than relative to the parent.
        go_Particle.transform.parent = _trsfParent;
        return go_Particle;
    }

    public GameObject CreateParticle(string _sParticleName, Vector3 _vPos, Quaternion _qRot)
    {
        GameObject go_Particle = GetParticleByName(_sParticleName);

        if (go_Particle == null)
        {
            return null;
        }

        return Instantiate(go_Particle, _vPos, _qRot) as GameObject;
    }

    public GameObject CreateParticle(string _sParticleName, Vector3 _vPos, Quaternion _qRot, Transform _trsfParent)
    {
        GameObject go_Particle = GetParticleByName(_sParticleName);

        if (go_Particle == null)
        {
            return null;
        }

        go_Particle = Instantiate(go_Particle, _vPos, _qRot) as GameObject;
        go_Particle.transform.parent = _trsfParent;
        return go_Particle;
    }
}
