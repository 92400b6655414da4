using UnityEngine;

/// <summary>
/// Moves between points in order and loops; needs at least two points, since it starts at points[0]
/// and heads for points[1].
/// </summary>
public class SoldierPetrol : MonoBehaviour
{

    // Points for the AI to patrol
    public Transform[] points;

    // Index of the next point to go to
    private int Destpoint = 0;

    // Start is called before the first frame update
    void Start()
    {
        //sets the transform of the gameObj to initially go to the first point
        this.transform.position = points[0].position;

        //sets destpoint to 1 so AI goes to the second patrol point
        Destpoint = 1;



    }

    // Update is called once per frame
    void Update()
    {
        
        // Within 1 unit the target advances and wraps: with 3 points the order is 1, 2, 0, 1.
        if (Vector3.Distance(gameObject.transform.position, points[Destpoint].position) < 1) {
            Destpoint = (Destpoint + 1) % points.Length;
        }

        // A fixed 0.05 units per frame, so speed follows frame rate: 3 units per second at 60 fps.
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, points[Destpoint].position, 0.05f);
        gameObject.transform.LookAt(points[Destpoint]);
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;
    }
}
