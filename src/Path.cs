/*
 * Moves this object along the path nodes in a loop at moveSpeed units per second, starting at the
 * first node.
 */
using UnityEngine;

public class Path : MonoBehaviour
{
    public PathInfo pathInfo;
    public float moveSpeed = 5f;

    private Transform[] points;
    private int pointsIndex = 0;


    // Start is called before the first frame update
    void Start()
    {
        points = pathInfo.pathNodes;
        // Snaps onto node 0, so pathInfo must be set before Start runs.
        transform.position = points[pointsIndex].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (pointsIndex <= points.Length - 1)
            {
            transform.position = Vector3.MoveTowards(transform.position, points[pointsIndex].transform.position, moveSpeed * Time.deltaTime);

            // MoveTowards lands exactly on the target once the remaining distance is within a
            // step, so exact equality is reached.
            if(transform.position == points[pointsIndex].transform.position)
            {
                pointsIndex += 1;
                Debug.Log("Moved to next point");
            }

            // With 3 nodes, reaching node 2 raises the index to 3, which wraps it to 0.
            if(pointsIndex == points.Length)
            {
                pointsIndex = 0;
                Debug.Log("Reached Start");
            }
        }

    }
}
