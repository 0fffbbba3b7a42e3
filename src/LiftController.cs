/*
 * Declares an empty component; nothing from UnityEngine.AI is used.
 */
using UnityEngine;
using UnityEngine.AI;

public class LiftController : MonoBehaviour
{
    
}
