/*
 * An empty component: no fields, no methods, no behaviour.
 */
using UnityEngine;

public class GST_AmbientMusic : MonoBehaviour
{
}
