/*
 * Has no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;

public class AI_World : MonoBehaviour
{
}
