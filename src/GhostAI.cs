/*
 * Moves the object through the node waypoints in order, then back to its spawn point, and repeats;
 * currentNode of -1 marks the trip back.
 */
using UnityEngine;

public class GhostAI : MonoBehaviour {
    public Transform[] node;
    Transform startNode;
    int currentNode;
    float step;

    public float speed = 1f;
    // Start is called before the first frame update
    void Start () {
        startNode = new GameObject ("Node").transform;
        startNode.position = transform.position;
    }

    // Update is called once per frame
    void Update () {
        // The distance moved per frame scales with frame time, so speed 1 with 0.02 s frames moves
        // 0.02 units.
        step = speed * Time.deltaTime;
        if (currentNode == -1) {
            transform.position = Vector3.MoveTowards (transform.position, startNode.position, step);
            // Exact equality holds because MoveTowards lands exactly on the target once it is
            // within one step.
            if (transform.position == startNode.position) {
                currentNode++;

            }

            return;

        }
        transform.position = Vector3.MoveTowards (transform.position, node[currentNode].position, step);
        if (transform.position == node[currentNode].position) {

            currentNode++;

            if (currentNode >= node.Length) {

                // Later frames take the return-to-spawn branch above.
                currentNode = -1;
            }

        }

    }
}
