/*
 * Walks a worker toward target each frame once startWalking is set. When it touches anything whose
 * root is tagged "Pickup Bus", it hides itself and shows the seated copy. With onFinalSpot set,
 * Start instead hides the seated copy and shows this worker.
 */
using UnityEngine;

public class ConstructorWorkerWalking_State : MonoBehaviour
{
    public bool startWalking = false;
    public bool onFinalSpot = false;
    public float walkingSpeed;
    public Transform target;
    public GameObject inBusSitting;
    public GameObject standingSpawn;

    // Start is called before the first frame update
    void Start()
    {
        if (onFinalSpot)
        {
            standingSpawn = this.gameObject;
            inBusSitting.SetActive(false);
            standingSpawn.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {
        if(startWalking && transform.position != target.position)
        {
            // Steps along local forward, so the LookAt below sets the heading that the next
            // frame's step uses.
            transform.Translate(Vector3.forward * Time.deltaTime * walkingSpeed);
            transform.LookAt(target.position);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Pickup Bus")
        {
            inBusSitting.SetActive(true);
            this.gameObject.SetActive(false);
        }
            
    }
}
