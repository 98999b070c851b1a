/*
 * Reacts when this trigger leaves road patch colliders. It swaps each tagged patch's own mesh for
 * its first child's mesh. For specially named patches, it advances the hint objects and reveals
 * the final parking spot. The tag check and the name checks run independently, so a named patch
 * that also carries the tag gets both effects.
 */
using UnityEngine;

public class Detecting_Road_Collider_Under : MonoBehaviour
{
    public GameObject finalParking;
    public GameObject hint_1stPart;
    public GameObject hint_2ndPart;

    public GameObject hintArrow1;
    public GameObject hintArrow2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.transform.tag == "Road Tar Patch")
        {
            // Hides the patch mesh and shows the mesh on child 0. GetChild throws if a tagged
            // patch has no children.
            col.transform.gameObject.GetComponent<MeshRenderer>().enabled = false;
            col.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = true;
        }


        

        if (col.transform.name == "Road Tar Patch 1st Final")
        {
            hint_1stPart.SetActive(false);
            hint_2ndPart.SetActive(true);
        }

        if (col.transform.name == "Road Tar Patch final")
        {
            hint_1stPart.SetActive(false);
            hint_2ndPart.SetActive(false);
            finalParking.SetActive(true);

        }





        // Unlike the other final patches, this leaves hint_1stPart as it is and turns hint_2ndPart
        // on rather than off.
        if (col.transform.name == "Road Tar Patch final - LEVEL 10")
        {
            finalParking.SetActive(true);

            hint_2ndPart.SetActive(true);

        }


        if (col.transform.name == "Road Tar Patch (15)-Left Side Last")
        {
            hint_1stPart.SetActive(false);
            hint_2ndPart.SetActive(true);


            hintArrow1.SetActive(false);
            hintArrow2.SetActive(true);

        }

        if (col.transform.name == "Road Tar Patch (15)-Final")
        {
            hint_1stPart.SetActive(false);
            hint_2ndPart.SetActive(false);

            hintArrow1.SetActive(false);
            hintArrow2.SetActive(false);

            finalParking.SetActive(true);

        }




    }



}
