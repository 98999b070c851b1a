/*
 * Responds when a carried object with an exact name enters this hint. It places the real object,
 * hides the carried copy, and moves the player to the next hint. Concrete boards and brick panels
 * are guarded by the per-instance once flag, and rubbish is not. A hint with a specific final name
 * ends its chain: the final board hint switches the player to the brick stage, and the final brick
 * or rubbish hint starts the level-complete sequence.
 */
using UnityEngine;
using System.Collections;

public class HintDetected_SpawnSecond : MonoBehaviour {

	public GameObject original_concretePanel;
	public GameObject onHand_Concrete;
	public GameObject onGround_Concrete;
	public GameObject otherHint,Upper_Board;
	public GameObject hintedRoof;
	public GameObject hint1stBrick;



	public GameObject original_bricks;
	public GameObject onHand_bricks;
	public GameObject onGround_bricks;
	public GameObject otherHint_bricks;
	public GameObject levelCompleteCamera;
	public GameObject onGroundRubbish,originalRubbish,onHand_Rubbish,otherHint_rubbish,otherHint_rubbishShower;
	public Gameplay_Script_Handler gsh;
	public bool once;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.name.Equals("Upper Board on Hand") && !once ) {
			once = true;
			original_concretePanel.SetActive (true);
			onHand_Concrete.SetActive (false);

			// Both checks below depend on this object's name, so exactly one of them applies to
			// the final board hint.
			if(transform.name != "Upper Board Part Hint 1 (3)" && otherHint!= null )
			{
				onGround_Concrete.SetActive(true);
				otherHint.SetActive (true);
			}
			if(transform.name == "Upper Board Part Hint 1 (3)")
			{
				Upper_Board.SetActive(true);
				hintedRoof.SetActive(false);
				onGround_bricks.SetActive(true);
				hint1stBrick.SetActive(true);
				// Looks up the handler by scene object name instead of using the gsh field.
				GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().secondaryDailoug("Now use crane and drop the roof tiles on the roof");
				once = false;
			}


			// Deactivating the hint stops it from firing again. This happens for the final board
			// hint too.
			gameObject.SetActive (false);
		}
		if (col.transform.name.Equals("All Bricks Panel-On Hand") && !once) {
			once = true;
			original_bricks.SetActive(true);
			onHand_bricks.SetActive(false);

			if(transform.name != "All Bricks Panel Hint (3)" && otherHint_bricks!= null )
			{
				onGround_bricks.SetActive(true);
				otherHint_bricks.SetActive(true);
			}
			if(transform.name == "All Bricks Panel Hint (3)")
			{
				// The final hint stays active, because a coroutine stops when its GameObject is
				// deactivated.
				StartCoroutine(delayed_levelComplete(gameObject));
			}else
				
			{
				gameObject.SetActive(false);
			}

		}
		// Nothing prevents this rubbish branch from firing on repeated entries before the object
		// is deactivated.
		if (col.transform.name.Equals("Rubbish-InHand")) {

			onHand_Rubbish.SetActive(false);
			originalRubbish.SetActive(true);
			otherHint_rubbishShower.SetActive(false);

			if(transform.name != "Rubbish_Bin_01 (5)" && otherHint_rubbish!= null )
			{
				onGroundRubbish.SetActive(true);
				otherHint_rubbish.SetActive(true);
			}
			if(transform.name == "Rubbish_Bin_01 (5)")
			{
				StartCoroutine(delayed_levelComplete(gameObject));
			}else
			{
				gameObject.SetActive(false);
			}
		}
	}
	IEnumerator delayed_levelComplete(GameObject hint)
	{
		levelCompleteCamera.SetActive(true);
		if(Application.loadedLevelName == "Level3")
		{
			// In Level3 the first nine children are hidden, so this object must have at least nine
			// children or GetChild will fail.
			for(int i=0;i<9;i++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		gsh.hide_all_game_play_buttons();
		yield return new WaitForSeconds(5.0f);
		gsh.level_complete_dailoug();
		
	}
	
}
