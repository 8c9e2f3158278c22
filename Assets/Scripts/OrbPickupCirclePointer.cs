/*
 * Holds only a reference to an orb halo object.
 */
using UnityEngine;

public class OrbPickupCirclePointer : MonoBehaviour
{
    public GameObject orbHalo;
}
