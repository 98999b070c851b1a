/*
 * Fills the excavator hand with sand. While an object whose name contains "Hand" stays in this
 * trigger, vcs.hand_up is true and inHandSand is inactive, it shows inHandSand. Only the first
 * fill shrinks this object by 0.5 on every axis, guarded by once. With turn_on_hand_dumper_Script
 * set, it also enables Hand_Over_Dump_Truck and trigger mode on inHandSand's parent.
 */
using UnityEngine;

public class Escavator_Hand_Sand_Detector : MonoBehaviour
{
    public Vehicle_Controls_Selected vcs;
    public GameObject inHandSand;
    public bool once;
    public bool turn_on_hand_dumper_Script;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider col)
    {
        

        if (col.transform.name.Contains("Hand") && vcs.hand_up && !inHandSand.activeInHierarchy)
        {

            if(once==false)
            {
                once = true;

                gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.5f, gameObject.transform.localScale.y - 0.5f, gameObject.transform.localScale.z - 0.5f);

            }

            
            inHandSand.SetActive(true);

            if (turn_on_hand_dumper_Script == true)
            {
                inHandSand.transform.parent.GetComponent<Hand_Over_Dump_Truck>().enabled = true;
                inHandSand.transform.parent.GetComponent<MeshCollider>().isTrigger = true;
            }
                

        }




    }







}
