/*
 * Relays trigger contacts to the level 1 cut scene by collider tag. Car tags raise
 * Cut_Scene_Handler's spawn flags for its Update to consume, and person tags call its animation
 * methods directly. A transform has one tag, so one contact matches at most one branch.
 */
using UnityEngine;

public class Cut_Scene_Triggers : MonoBehaviour
{
    public Cut_Scene_Handler csh;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnTriggerEnter(Collider col)
    {
        if(col.transform.tag== "Buyer_CutScene")
        {
            csh.buyer_spawn = true;
        }

        if (col.transform.tag == "Buyer")
        {
            csh.buyer_PersonAnim_Change(1);
        }


        if (col.transform.tag == "ContractorCar")
        {
            csh.contractor_spawn = true;
        }

        if (col.transform.tag == "Contractor")
        {
            csh.contractor_PersonAnim_Change();
        }






    }







}
