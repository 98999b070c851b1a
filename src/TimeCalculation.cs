using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeCalculation : MonoBehaviour {
	public Text time;
	float tm;
	bool timeUp;
	public Gameplay_Script_Handler gps;
	// Use this for initialization
	void Start () {
		// Seconds allowed per scene name; unlisted scenes keep tm at zero.
		if(Application.loadedLevelName == "Level1")
		{
			tm = 180f;
			// Other levels get their label from the first Update.
			time.text = string.Empty + tm;
		}
		else if(Application.loadedLevelName == "Level2")
		{
			tm = 500f;
		}
		else if(Application.loadedLevelName == "Level3")
		{
			tm = 240f;
		}
		else if(Application.loadedLevelName == "Level4")
		{
			tm = 240f;
		}
		else if(Application.loadedLevelName == "Level5")
		{
			tm = 440f;
		}
		else if(Application.loadedLevelName == "Level6")
		{
			tm = 440f;
		}
		else if(Application.loadedLevelName == "Level7")
		{
			tm = 400f;
		}
		else if(Application.loadedLevelName == "Level8")
		{
			tm = 300f;
		}
		else if(Application.loadedLevelName == "Level9")
		{
			tm = 300f;
		}
		else if(Application.loadedLevelName == "Level10")
		{
			tm = 120f;
		}
		else if(Application.loadedLevelName == "Level11")
		{
			tm = 400f;
		}
		else if(Application.loadedLevelName == "Level12")
		{
			tm = 440f;
		}
	}

	// Update is called once per frame
	void Update () {
		tm = tm - Time.deltaTime;
		// Rounded to whole seconds, so 179.6 displays as 180.
		time.text = string.Empty + Mathf.Round(tm);

		// Under one second left, the fail dialog opens one second later.
		if(tm <= 1 && !timeUp)
		{
			timeUp = true;
			StartCoroutine("delay");
		}
	}

	IEnumerator delay()
	{
		yield return new WaitForSeconds(1.0f);
		gps.level_fail_dailoug();
	}
}
