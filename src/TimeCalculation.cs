/*
 * Counts down a time limit chosen by scene name, showing the remaining seconds rounded in a Text
 * every frame. When the time reaches one second or less, it waits one more second and then reports
 * level failure through gps, a single time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeCalculation : MonoBehaviour {
	public Text time;
	float timeLeft;
	bool timeUp;
	public Gameplay_Script_Handler gps;
	// Use this for initialization
	void Start () {
		// Seconds allowed per scene name; unlisted scenes keep timeLeft at zero.
		if(Application.loadedLevelName == "Level1")
		{
			timeLeft = 180f;
			// Only Level1 shows its starting value here; the other levels first show theirs in the
			// first Update.
			time.text = string.Empty + timeLeft;
		}
		else if(Application.loadedLevelName == "Level2")
		{
			timeLeft = 500f;
		}
		else if(Application.loadedLevelName == "Level3")
		{
			timeLeft = 240f;
		}
		else if(Application.loadedLevelName == "Level4")
		{
			timeLeft = 240f;
		}
		else if(Application.loadedLevelName == "Level5")
		{
			timeLeft = 440f;
		}
		else if(Application.loadedLevelName == "Level6")
		{
			timeLeft = 440f;
		}
		else if(Application.loadedLevelName == "Level7")
		{
			timeLeft = 400f;
		}
		else if(Application.loadedLevelName == "Level8")
		{
			timeLeft = 300f;
		}
		else if(Application.loadedLevelName == "Level9")
		{
			timeLeft = 300f;
		}
		else if(Application.loadedLevelName == "Level10")
		{
			timeLeft = 120f;
		}
		else if(Application.loadedLevelName == "Level11")
		{
			timeLeft = 400f;
		}
		else if(Application.loadedLevelName == "Level12")
		{
			timeLeft = 440f;
		}
	}

	// Update is called once per frame
	void Update () {
		timeLeft = timeLeft - Time.deltaTime;
		time.text = string.Empty + Mathf.Round(timeLeft);

		// timeUp latches, so the failure coroutine starts only once while the countdown keeps
		// falling below zero. In an unlisted scene it starts on the first frame.
		if(timeLeft <= 1 && !timeUp)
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
