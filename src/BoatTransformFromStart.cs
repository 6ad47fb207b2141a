/*
 * Moves the boat from the backward marker to the forward marker at a random 15 to 20 units per
 * second. It then enables boatTransform and disables the component held in thisTransform. While
 * still enabled, it shuttles between the two markers at 1.5 to 2.5 units per second.
 */
using UnityEngine;

public class BoatTransformFromStart : MonoBehaviour
{
    public GameObject forwardPosition;
    public GameObject backwardPosition;
    enum boatState { forward, back }
    boatState stateOfBoat;
    public BoatTransformManager boatTransform;
    public BoatTransformFromStart thisTransform;
    public float speed= 10f;


    // Start is called before the first frame update
    void Start()
    {
        stateOfBoat = boatState.forward;
        speed= Random.Range(15f, 20f);
        // Snaps to the backward marker so the first leg always starts there.
        transform.position = backwardPosition.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by frame time, so speed means units per second.
        float move= speed*Time.deltaTime;
        if (stateOfBoat == boatState.forward)
        {
            // Arrival counts at 2 units or closer, so the boat stops short of the marker.
            if (Vector3.Distance(gameObject.transform.position, forwardPosition.gameObject.transform.position) > 2)
            {
                transform.position = Vector3.MoveTowards(transform.position, forwardPosition.transform.position, move);
            }
            else
            {
                boatTransform.enabled = true;
                thisTransform.enabled = false;
                stateOfBoat = boatState.back;
                speed= Random.Range(1.5f, 2.5f);
            }
        }
        else if (stateOfBoat == boatState.back)
        {
            if (Vector3.Distance(gameObject.transform.position, backwardPosition.gameObject.transform.position) > 2)
            {
                transform.position = Vector3.MoveTowards(transform.position, backwardPosition.transform.position, move);
            }
            else
            {
                // Returning forward keeps the slow range, so only the opening run is fast.
                stateOfBoat = boatState.forward;
                speed= Random.Range(1.5f, 2.5f);
            }
        }
    }
    }
