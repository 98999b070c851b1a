/*
 * When an object tagged "cube" leaves this trigger, the shared CountStone.scount counter goes up
 * and the bar's Image fill grows.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoneExitScript : MonoBehaviour {
	public GameObject bar;
	public Gameplay_Script_Handler gps;
	// Use this for initialization
	void Start () 
	{
	}
	void Update () 
	{
		
	}


	void OnTriggerExit(Collider col)
	{ 
		if(col.gameObject.tag == "cube")
		{
			CountStone.scount ++;
			// Image clamps fillAmount to the 0 to 1 range, so 14 exits (14 × 0.076 ≈ 1.06) fill
			// the bar completely.
			bar.GetComponent<Image>().fillAmount += 0.076f;
		}
	}
}
