/*
 * Holds the ordered waypoints that Path follows.
 */
using UnityEngine;

public class PathInfo : MonoBehaviour
{
    public Transform[] pathNodes;
}
