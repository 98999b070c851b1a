/*
 * Responds when something enters this trigger. Based on the root tag of the entering object, it
 * hides an on-ground object, activates one of this object's first two children, and turns on hint
 * markers. Concrete panels and rubbish bins use child 0 and the arrow hints. Tile panels use child
 * 1 and the brick hints.
 */
using UnityEngine;

public class HandDetected_JumperCables : MonoBehaviour
{

	public GameObject onGroundPanel;
	public GameObject onGroundBricks;


	public GameObject hintArrow;
	public GameObject hintArrow1;
	public GameObject hintArrow2;
	public GameObject hintArrow3;
	public GameObject hintArrow4;

	public GameObject concretePanel1;
	public GameObject concretePanel2;
	public GameObject concretePanel3;
	public GameObject concretePanel4;

	public GameObject bricksPanels1;
	public GameObject bricksPanels2;
	public GameObject bricksHint1;
	public GameObject bricksHint2;


	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		// The tag is read from the root, so a collider on any child of a tagged object also
		// matches.
		if(col.transform.root.tag .Equals("concrete_panels") || col.transform.root.tag .Equals("rubbish_bin"))
		{
			onGroundPanel.SetActive(false);
			transform.GetChild(0).gameObject.SetActive (true);
			// In Level11 only the single hint arrow is shown. In every other level, each hint
			// arrow is shown only if the concrete panel with the same number is currently active.
			if(Application.loadedLevelName == "Level11")
			{
				hintArrow.SetActive (true);
			}else
			{
				if(concretePanel1.activeSelf)
				{
					hintArrow1.SetActive(true);
				}
				if(concretePanel2.activeSelf)
				{
					hintArrow2.SetActive(true);
				}
				if(concretePanel3.activeSelf)
				{
					hintArrow3.SetActive(true);
				}
				if(concretePanel4.activeSelf)
				{
					hintArrow4.SetActive(true);
				}
			}

		}
		if ( col.transform.root.tag .Equals ("tile_panels") ) {
			onGroundBricks.SetActive (false);
			// Brick hints follow the same pairing: hint 1 for brick panel 1 and hint 2 for brick
			// panel 2.
			transform.GetChild (1).gameObject.SetActive (true);
			if (bricksPanels1.activeSelf) {
				bricksHint1.SetActive (true);
			}
			if (bricksPanels2.activeSelf) {
				bricksHint2.SetActive (true);
			}
		}
	}
}
