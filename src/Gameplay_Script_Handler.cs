/*
 * Runs the UI and flow of one gameplay scene. On load it restores saved mid-level progress from
 * PlayerPrefs, starts weather sounds in rain scenes and plays a staged loading screen. It then
 * runs a per-scene cutscene timer that ends by opening the objective dialog, whose OK button
 * brings back the gameplay buttons. Application.loadedLevelName picks almost every branch. During
 * play, UI buttons call camera cycling, excavator control switching, bus lights and secondary
 * dialogs. Pause, fail and complete freeze time and show dialogs, completion advances unlock
 * counters, and the next button writes the flags that Awake reads on a later load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour {

	public GameObject objective_dailoug;

	/// <summary>
	/// The three gameplay button groups; they are always hidden or shown together by
	/// hide_all_game_play_buttons and show_all_game_play_buttons.
	/// </summary>
	public GameObject gp_1,gp_2,gp_3;

    //camera controls
	public GameObject main_camera,second_camera,third_camera;
	/// <summary>
	/// Replacement cameras that change_cameras and change_cameras_Esc copy into the live camera
	/// fields; copying swaps only the references and activates nothing.
	/// </summary>
	public GameObject main_camera_temp,second_camera_temp,third_camera_temp;
	/// <summary>
	/// Second set of replacements, used by change_cameras2 in place of the _temp pair.
	/// </summary>
	public GameObject second_camera_temp2,third_camera_temp2;


    public GameObject loadingScreenObject;

	public GameObject pause_dailoug,level_fail,level_complete;

	public GameObject GP_sound;

    /// <summary>
    /// Guard that lets only the first of level_fail_dailoug or level_complete_dailoug run for a
    /// scene; once set, neither dialog can show again until the scene reloads and the component
    /// starts from its serialized value.
    /// </summary>
    public bool level_complete_or_fail_event = false;
	public bool displayAdsOnce;



    //test
    public bool level_complete_test = false;
    public bool level_fail_test = false;



	/// <summary>
	/// Listeners that pause_game_play disables and resume_game_play re-enables, one by one.
	/// </summary>
	public AudioListener[] audio;

	public GameObject rate_us_dialoug;
	public GameObject escavatorMovementControls,escavatorEscavateControls;

	/// <summary>
	/// Vehicle control component told when the excavator switches modes and when the Level11
	/// cutscene hands control to the crane.
	/// </summary>
	public Vehicle_Controls_Selected vcs;

	public bool displayObjectiveDialoug;
	public bool level9 = false;
	public bool roadRollerState = false;

	public bool painterStateDone = false;

	public GameObject contract_image;

	public GameObject directionalLight;

	public GameObject escavatorObject;

	public GameObject secDialoug,cutSceneCamera,cutSceneGameObject;

	public GameObject explosion,cutSceneObject,skip_button11;


	public GameObject busLights, busLightButton;
	/// <summary>
	/// Tap counter for the bus light button; it only ever holds 0 or 1 between calls because
	/// reaching 2 resets it.
	/// </summary>
	public int busLight_Count;
	public Sprite busLight_On, busLight_Off;

	public GameObject mudOnTruck, destinationHelpers;
	/// <summary>
	/// TruckPostion supplies the position and rotation the truck is moved to when a part-two resume
	/// is set up.
	/// </summary>
	public GameObject truck, TruckPostion;
	public GameObject parkingSpot_withEscavator, escavatorSand;
	public GameObject cutSceneLevel1;
	public GameObject mixer_truckparkingSpot_withFiller;
	public GameObject cutSceneLevel2;





    /// <summary>
    /// Runs before Start and before loadScreenDisplay begins, so the part-two scene state is
    /// already in place when the loading screen and objective flow run.
    /// </summary>
    void Awake()
    {
		// Resets the global time scale, because a pause or fail dialog in the previous scene may
		// have left it near zero and the value carries over between scene loads.
		Time.timeScale = 1;

		PlayerPrefs.SetInt ("ChartBoastPart", 1);

		// Resumes Level1 at its second part when Level1Part1 was saved as done by
		// next_button_pressed, unless playLevel1 is "yes", which asks for a full replay.
		if(PlayerPrefs.GetString("Level1Part1") == "done" && Application.loadedLevelName == "Level1" && PlayerPrefs.GetString("playLevel1") != "yes")
		{
			level1Part2();
		}

		// Same resume rule for Level2, keyed on Level1Part2; loadScreenDisplay uses the exact
		// opposite test to decide whether to play the Level2 cutscene, so only one of the two
		// paths runs.
		if(PlayerPrefs.GetString("Level1Part2") == "done" && Application.loadedLevelName == "Level2" && PlayerPrefs.GetString("playLevel2") != "yes")
		{
			level2Part2();
		}






		// Level9 Rain and Thunder Script

		if(Application.loadedLevelName == "Level9" )
		{
			// Assumes the scene has an object named Rain with an AudioSource; GameObject.Find
			// returns null otherwise and the GetComponent call throws.
			GameObject.Find("Rain").GetComponent<AudioSource>().Play();
			StartCoroutine(delayedThunder());
		}

		// On Level 11 Very ThunderStrom
		if(Application.loadedLevelName == "Level11" )
		{
			GameObject.Find("Rain").GetComponent<AudioSource>().Play();
			StartCoroutine(delayedThunder_Hurricane());
		}

		StartCoroutine(loadScreenDisplay());


    }

	/// <summary>
	/// Skips the Level1 cutscene and puts the scene into its second phase: main camera on, mud
	/// loaded on the truck, destination helpers shown, and the excavator parking spot and sand
	/// removed.
	/// </summary>
	void level1Part2()
	{
		main_camera.SetActive(true);
		cutSceneLevel1.SetActive(false);
		mudOnTruck.SetActive(true);
		destinationHelpers.SetActive(true);
		parkingSpot_withEscavator.SetActive(false);
		escavatorSand.SetActive(false);
		// Copies position and rotation from the TruckPostion marker component by component.
		truck.transform.position = new Vector3(TruckPostion.transform.position.x,TruckPostion.transform.position.y,TruckPostion.transform.position.z);
		truck.transform.eulerAngles = new Vector3(TruckPostion.transform.eulerAngles.x,TruckPostion.transform.eulerAngles.y,TruckPostion.transform.eulerAngles.z);
	}

	/// <summary>
	/// Second-phase setup for Level2; it also makes the mixer truck component run its own
	/// level2_Part2 setup after the truck has been moved.
	/// </summary>
	void level2Part2()
	{
		main_camera.SetActive(true);
		cutSceneLevel2.SetActive(false);
		destinationHelpers.SetActive(true);
		parkingSpot_withEscavator.SetActive(false);

		show_all_game_play_buttons();

		truck.transform.position = new Vector3(TruckPostion.transform.position.x,TruckPostion.transform.position.y,TruckPostion.transform.position.z);
		truck.transform.eulerAngles = new Vector3(TruckPostion.transform.eulerAngles.x,TruckPostion.transform.eulerAngles.y,TruckPostion.transform.eulerAngles.z);

		truck.GetComponent<ParkingTruck_Mixer>().level2_Part2();

		show_all_game_play_buttons();
	}


	/// <summary>
	/// Restarts itself after each run, so thunder plays every 7 seconds (5 s wait, play, 2 s wait)
	/// for as long as this component lives.
	/// </summary>
	IEnumerator delayedThunder()
	{
		yield return new WaitForSeconds (5f);
		GameObject.Find("ThunderStorm").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (2f);
		StartCoroutine(delayedThunder());
	}

	// On Level 11 Very ThunderStrom
	IEnumerator delayedThunder_Hurricane()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find("ThunderStorm").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (2f);
		GameObject.Find("ThunderStorm").GetComponent<AudioSource>().Play();
		GameObject.Find("People Screaming").GetComponent<AudioSource>().Play();
		GameObject.Find("Rain").GetComponent<AudioSource>().Stop();
	}

    /// <summary>
    /// Turns on each child of the loading screen in turn, 0.2 s apart, so the length depends on the
    /// child count; with 5 children the screen stays up for 1 second before it hides.
    /// </summary>
    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
		hide_all_game_play_buttons();
        // WaitForSeconds uses scaled time, which Awake has just set to 1, so the steps run in real
        // time.
        for (int i = 0; i < loadingScreenObject.transform.childCount; i++)
        {
            loadingScreenObject.transform.GetChild(i).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.2f);
        }
        loadingScreenObject.SetActive(false);

		// With displayObjectiveDialoug set, the objective opens right away and the per-scene
		// cutscenes below are skipped.
		if(displayObjectiveDialoug)
		{
			display_objective_dailoug();
		}
		else
		{

			if (Application.loadedLevelName == "Level1")
			{
				hide_all_game_play_buttons();
				StartCoroutine(delayed_cutScene1());
			}

			if (Application.loadedLevelName == "Level2")
			{
				// Plays the cutscene only for a first run or an explicit replay; otherwise Awake
				// has already called level2Part2.
				if(PlayerPrefs.GetString("Level1Part2") != "done" || PlayerPrefs.GetString("playLevel2") == "yes")
				{
					hide_all_game_play_buttons();
					StartCoroutine(delayed_cutScene2());
				}
			}

			if (Application.loadedLevelName == "Level3")
			{
				hide_all_game_play_buttons();
				StartCoroutine(delayed_cutScene3());
			}

			if (Application.loadedLevelName == "Level4")
			{
				hide_all_game_play_buttons();
				StartCoroutine(delayed_cutScene4());
			}

			// Level 11
			if (Application.loadedLevelName == "Level11")
			{
				hide_all_game_play_buttons();
				// The skip button appears only after the Level11 cutscene has played to the end
				// once, because delayed_cutScene_level11 saves the key only at its end.
				if(PlayerPrefs.GetString("cut_SceneLevel11") =="yes")
				{
					skip_button11.SetActive(true);
				}
				else
				{
					skip_button11.SetActive(false);
				}

				// Started by name so that skip_Button_Level11 can stop it through StopCoroutine
				// with the same string.
				StartCoroutine("delayed_cutScene_level11");
			}


		}


    }

	#region cut scenes

	/// <summary>
	/// Gives the Level1 cutscene 6 seconds, then hides the cutscene object and opens the objective
	/// dialog.
	/// </summary>
	IEnumerator delayed_cutScene1()
	{

		hide_all_game_play_buttons();
		yield return new WaitForSeconds (6f);
		cutSceneGameObject.SetActive(false);
		display_objective_dailoug();
	}

	IEnumerator delayed_cutScene2()
	{
		hide_all_game_play_buttons();
		yield return new WaitForSeconds (2f);
		display_objective_dailoug();
	}

	IEnumerator delayed_cutScene3()
	{
		hide_all_game_play_buttons();
		yield return new WaitForSeconds (2f);
		display_objective_dailoug();
	}

	IEnumerator delayed_cutScene4()
	{
		hide_all_game_play_buttons();
		yield return new WaitForSeconds (2f);
		display_objective_dailoug();
	}

	/// <summary>
	/// 6 s into the cutscene the explosion shows, and 2 s later the run counts as watched and
	/// control passes to the same handler the skip button uses.
	/// </summary>
	IEnumerator delayed_cutScene_level11()
	{
		yield return new WaitForSeconds (6f);
		explosion.SetActive(true);
		yield return new WaitForSeconds (2f);

		// Saved before the hand-off so that the skip button is offered on every later load of
		// Level11.
		PlayerPrefs.SetString("cut_SceneLevel11","yes");

		skip_Button_Level11();
	}

	#endregion

	/// <summary>
	/// Ends the Level11 cutscene either from the skip button or at the end of
	/// delayed_cutScene_level11; in both cases the gameplay buttons, main camera, crane control
	/// flag and objective dialog are set the same way.
	/// </summary>
	public void skip_Button_Level11()
	{
		StopCoroutine("delayed_cutScene_level11");
		cutSceneObject.SetActive(false);
		show_all_game_play_buttons();
		main_camera.SetActive(true);
		skip_button11.SetActive(false);
		vcs.using_craneMachinery = true;
		display_objective_dailoug();
	}

	/// <summary>
	/// Each call starts a separate, endless loop; calling it twice runs two loops that both drive
	/// the same Animator.
	/// </summary>
	public void callLightingEffect()
	{
		StartCoroutine(delayedLightinigEffect());
	}

	/// <summary>
	/// Each cycle sets lighting_effect false, waits 2 s, sets it true, waits 8 s and starts the
	/// next cycle, so one flash comes every 10 seconds.
	/// </summary>
	IEnumerator delayedLightinigEffect()
	{
		
		directionalLight.GetComponent<Animator>().SetBool("lighting_effect",false);
		yield return new WaitForSeconds (2f);
		directionalLight.GetComponent<Animator>().SetBool("lighting_effect",true);

		yield return new WaitForSeconds (8f);
		StartCoroutine(delayedLightinigEffect());
	}


	/// <summary>
	/// Toggles the bus lights per tap: the first tap raises the count to 1 and turns them on, the
	/// second raises it to 2, turns them off and resets it to 0, so the next tap turns them on
	/// again.
	/// </summary>
	public void Bus_lightingCount()
	{
		busLight_Count++;
		if(busLight_Count ==1 )
		{
			busLightButton.GetComponent<Image>().sprite = busLight_On;
			busLights.SetActive(true);
		}

		if(busLight_Count ==2 )
		{
			busLightButton.GetComponent<Image>().sprite = busLight_Off;
			busLights.SetActive(false);
			busLight_Count=0;
		}	
	}



    void Start()
    {

    }

    void Update()
    {
        // The Escape key, which is also the Android back button, opens the pause dialog.
        if (Input.GetKeyDown(KeyCode.Escape) )
        {
            pause_game_play();
        }

        // test
        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug();
        }

        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }

		print (PlayerPrefs.GetString("Level2Part1") + PlayerPrefs.GetString("playLevel2"));
    }


	/// <summary>
	/// Opens the app's own store page on Android, built from the running app's identifier.
	/// </summary>
	public void rateUSButton()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive(false);
		gp_2.SetActive(false);
		gp_3.SetActive(false);
	}


	public void show_all_game_play_buttons()
	{		
		gp_1.SetActive(true);
		gp_2.SetActive(true);
		gp_3.SetActive(true);
	
	}

	void display_objective_dailoug()
	{
		objective_dailoug.SetActive(true);
		objective_text();
	}


	/// <summary>
	/// Writes the objective into the Text on the dialog's first grandchild; scenes not listed, such
	/// as Level3 and Level9, keep the text already set on that object.
	/// </summary>
	void objective_text()
	{
		if (Application.loadedLevelName == "Level1")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Clear the land";
		}
		if (Application.loadedLevelName == "Level2")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Take this dunp truck to the excavator";
		}
		if (Application.loadedLevelName == "Level4")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Pickup concrete blocks and place them on the house using crane.";
		}

		if (Application.loadedLevelName == "Level4a")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Select your color scheme as you require.";
		}
		if (Application.loadedLevelName == "Level5")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Pickup the road constructors and transport them to offroad area.";
		}
		if (Application.loadedLevelName == "Level6")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Dump the tar on the dirt patch to start road pavement.";
		}
		if (Application.loadedLevelName == "Level7")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Use the Road Roller and damp down the dumped tar.";
		}
		if (Application.loadedLevelName == "Level8")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Use the Road Painter and paint the road lines.";
		}
		if (Application.loadedLevelName == "Level10")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Offroad path has been damaged build a complete road to connect the two cities.";
		}

		if (Application.loadedLevelName == "Level11")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "The Vital City has been damaged quite badly you need to resurrect this city by first clearing the debris from the road to be build again.";
		}

		if (Application.loadedLevelName == "Level12")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Use Dump truck to dump the tar on the damaged road to start first phase of rebuilding.";
		}

		if (Application.loadedLevelName == "Level13")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Use the road roller to pave the tar on road.";
		}

		if (Application.loadedLevelName == "Level14")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Use the painter manchine to paint the road indication lines.";
		}

		if (Application.loadedLevelName == "Level15")
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Clear the sand piles from the damaged roads.";
		}


	}

	public void turn_off_all_cameras()
	{
		main_camera.SetActive (false);
		second_camera.SetActive (false);
		third_camera.SetActive (false);
	}


	/// <summary>
	/// Only re-points the second and third camera fields; the change takes effect the next time
	/// change_camera_prespective or turn_off_all_cameras uses them.
	/// </summary>
	public void change_cameras()
	{
		second_camera = second_camera_temp;
		third_camera = third_camera_temp;
	}

	public void change_cameras_Esc()
	{
		main_camera = main_camera_temp;
		second_camera = second_camera_temp;
		third_camera = third_camera_temp;	
	}

	public void change_cameras2()
	{
		second_camera = second_camera_temp2;
		third_camera = third_camera_temp2;
	}


	/// <summary>
	/// Switches the excavator between driving and digging by whichever panel is showing. While
	/// digging, its rigidbody is kinematic so physics does not move the body. escavatorObject is
	/// optional, and the null check skips the physics change when it is not assigned.
	/// </summary>
	public void changeEscavatorControls()
	{
		if (escavatorMovementControls.activeSelf)
		{
			escavatorMovementControls.SetActive (false);
			escavatorEscavateControls.SetActive (true);
			vcs.escavator_EscavateControls_Initialize();

			if(escavatorObject != null)
			{
				escavatorObject.GetComponent<Rigidbody>().isKinematic = true;
			}
		} 
		else
		{
			escavatorMovementControls.SetActive (true);
			escavatorEscavateControls.SetActive (false);
			vcs.escavator_EscavateControls_Off();

			if(escavatorObject != null)
			{
				escavatorObject.GetComponent<Rigidbody>().isKinematic =false;
			}
		}
	}




	/// <summary>
	/// Closes the contract screen and hands control back: main camera on, cutscene and contract
	/// image hidden, and the gameplay buttons shown at once with no delay.
	/// </summary>
	public void Ok_Contract_Pressed()
	{



		main_camera.SetActive(true);
		cutSceneGameObject.SetActive(false);
		contract_image.SetActive(false);
		show_all_game_play_buttons();
	}

	/// <summary>
	/// Hides the objective dialog and shows the gameplay buttons 2 seconds later.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		

	    objective_dailoug.SetActive(false);

		if (Application.loadedLevelName == "Level1")
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
		if (Application.loadedLevelName == "Level2")
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
		if (Application.loadedLevelName == "Level3")
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
		if (Application.loadedLevelName == "Level4")
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
		if (Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6"||Application.loadedLevelName == "Level7" )
		{
			if(Application.loadedLevelName != "Level4")
			{
				StartCoroutine(delayed_show_game_play_buttons(2f));
			}
		}
		// This if/else starts the delayed show for every scene, so Level1 to Level7, matched above
		// as well, start it twice; each run just shows the same buttons.
		if (Application.loadedLevelName == "Level8")
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
		else
		{
			StartCoroutine(delayed_show_game_play_buttons(2f));
		}
	}

	/// <summary>
	/// For Level5 and Level6 the main camera is also switched on here, after the delay.
	/// </summary>
	IEnumerator delayed_show_game_play_buttons(float delay)
	{
		yield return new WaitForSeconds (delay);

		if (Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6" )
		{
			main_camera.SetActive(true);
		}

		show_all_game_play_buttons();
	}

	/// <summary>
	/// Moves to the next camera in the order main, second, third, then back to main. Main is
	/// checked first, so if two cameras are active the first one found wins, and if none is active
	/// nothing changes.
	/// </summary>
	public void change_camera_prespective()
	{
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();




		// In Level8 the first camera change also frees the painter's rigidbody and stops the
		// animation on the second button group.
		if (Application.loadedLevelName == "Level8")
		{
			GameObject.Find ("Road Painter").GetComponent<Rigidbody> ().isKinematic = false;
			gp_2.GetComponent<Animator> ().enabled = false;
		}

		if (main_camera.activeSelf)
		{
			
			main_camera.SetActive (false);
			second_camera.SetActive (true);
			third_camera.SetActive (false);
		}

		else if (second_camera.activeSelf)
		{
			
			main_camera.SetActive (false);
			second_camera.SetActive (false);
			third_camera.SetActive (true);
		}

		else if (third_camera.activeSelf)
		{
			
			main_camera.SetActive (true);
			second_camera.SetActive (false);
			third_camera.SetActive (false);
		}



	}




	/// <summary>
	/// Shows a mid-level message; the gameplay buttons are not hidden here, and okSecondaryDialoug
	/// shows them again when it closes.
	/// </summary>
	public void secondaryDailoug(string objective)
	{
		secDialoug.SetActive(true);
		secDialoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = objective;
	}


    public void okSecondaryDialoug()
    {
		secDialoug.SetActive(false);

		// Level10 keeps the gameplay buttons as they are when the message closes.
		if(Application.loadedLevelName != "Level10")
		{
			show_all_game_play_buttons();
		}
    }

	/// <summary>
	/// Closes the message without touching the gameplay buttons.
	/// </summary>
	public void okButtonForBus()
	{
		secDialoug.SetActive(false);
	}





    /// <summary>
    /// Pause mutes global audio, disables each listener in audio, hides the buttons and slows time
    /// almost to a stop. The near-zero time scale also holds back every scaled WaitForSeconds
    /// coroutine until resume_game_play sets it back to 1.
    /// </summary>
    public void pause_game_play()
    {
		AudioListener.volume = 0.0f;
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();

		foreach (AudioListener aud in audio) 
		{
			aud.enabled = false;
		}

		hide_all_game_play_buttons ();
        Time.timeScale = 0.0000001f;
        pause_dailoug.SetActive(true);


		// Passes 3 to the ad helper, where level end passes 2 through showAds.
		ConsoliGSSUtills.showAd(3);



    }

    public void resume_game_play()
    {
		AudioListener.volume = 1.0f;
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();

		foreach (AudioListener aud in audio) 
		{
			aud.enabled = true;
		}

		show_all_game_play_buttons ();
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }



	/// <summary>
	/// Reloads the current scene by name after putting time and volume back to normal, since both
	/// values carry over the load.
	/// </summary>
	public void restart_game_play()
	{
		AudioListener.volume = 1.0f;
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName); 
	}

	public void home()
	{
		AudioListener.volume = 1.0f;
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Application.LoadLevel("Main_Menu"); 
	}

	/// <summary>
	/// The "not now" choice on the rate dialog advances exactly as the next button does.
	/// </summary>
	public void not_now_rate()
	{
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		next_button_pressed();
	}





    /// <summary>
    /// Runs only if no fail or complete has happened in this scene. It freezes time through the
    /// same near-zero scale as pause and, unlike level completion, saves no progress.
    /// </summary>
    public void level_fail_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;

            GameObject.Find("Level Fail Sound").GetComponent<AudioSource>().Play();

            hide_all_game_play_buttons();

            Handheld.Vibrate();
            Time.timeScale = 0.0000001f;
            level_fail.SetActive(true);

            showAds();

        }
    }

	/// <summary>
	/// Completion raises unlockLevel only when already_level_unlocked equals the step before this
	/// scene and unlockLevel is below 15. For example, Level4 with already_level_unlocked at 4
	/// saves unlockLevel 5 and marker 5 and unlocks world 2; replaying Level4 later fails the
	/// marker check and changes nothing.
	/// </summary>
	public void level_complete_dailoug()
	{
		if (!level_complete_or_fail_event)
		{
			level_complete_or_fail_event = true;

            // Only this check reads already_level_unlocked with a default of 1, so a fresh install
            // with no saved marker can progress from Level1; the later checks read the default 0.
            if (Application.loadedLevelName == "Level1" && PlayerPrefs.GetInt("already_level_unlocked",1) == 1  && PlayerPrefs.GetInt("unlockLevel") < 15 )
			{
				// Level1 unlocks level 2 only once Level1Tasks is "done". The playLevel1 check below
				// sets that key when playLevel1 is "yes", and it runs after this check, so that
				// completion unlocks on a later one.
				if(PlayerPrefs.GetString("Level1Tasks") == "done")
				{
					PlayerPrefs.SetInt ("unlockLevel", 2);
					PlayerPrefs.SetInt("already_level_unlocked",2);
				}
            }

            else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt("already_level_unlocked") == 2 && PlayerPrefs.GetInt("unlockLevel") < 15)
            {
				if(PlayerPrefs.GetString("Level2Tasks") == "done")
				{
					PlayerPrefs.SetInt ("unlockLevel", 3);
					PlayerPrefs.SetInt("already_level_unlocked",3);
				}
            }

			else if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt("already_level_unlocked") == 3 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				// The rate dialog shows once, on the first Level3 unlock; rate_dialoug stays 1
				// afterwards.
				if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt("rate_dialoug") == 0)
				{
					PlayerPrefs.SetInt ("rate_dialoug", 1);
					rate_us_dialoug.SetActive (true);
				}
				PlayerPrefs.SetInt ("unlockLevel", 4);
				PlayerPrefs.SetInt("already_level_unlocked",4);
			}

			else if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt("already_level_unlocked") == 4 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 5);
				PlayerPrefs.SetInt("already_level_unlocked",5);
				PlayerPrefs.SetString("unlockWorld2","yes");
			}

			else if (Application.loadedLevelName == "Level5" && PlayerPrefs.GetInt("already_level_unlocked") == 5  && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 6);
				PlayerPrefs.SetInt("already_level_unlocked",6);
			}

			else if (Application.loadedLevelName == "Level7" && PlayerPrefs.GetInt("already_level_unlocked") == 6 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 7);
				PlayerPrefs.SetInt("already_level_unlocked",7);
			}

			else if (Application.loadedLevelName == "Level8" && PlayerPrefs.GetInt("already_level_unlocked") ==7 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 8);
				PlayerPrefs.SetInt("already_level_unlocked",8);
			}

			else if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetInt("already_level_unlocked") == 8  && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 9);
				PlayerPrefs.SetInt("already_level_unlocked",9);
			}

			else if (Application.loadedLevelName == "Level10" && PlayerPrefs.GetInt("already_level_unlocked") == 9 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 10);
				PlayerPrefs.SetInt("already_level_unlocked",10);
				PlayerPrefs.SetString("unlockWorld3","yes");
			}

			else if (Application.loadedLevelName == "Level11" && PlayerPrefs.GetInt("already_level_unlocked") == 10 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 12);
				PlayerPrefs.SetInt("already_level_unlocked",11);
			}

			else if (Application.loadedLevelName == "Level12" && PlayerPrefs.GetInt("already_level_unlocked") == 11 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 13);
				PlayerPrefs.SetInt("already_level_unlocked",12);
			}

			else if (Application.loadedLevelName == "Level13" && PlayerPrefs.GetInt("already_level_unlocked") == 12 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 14);
				PlayerPrefs.SetInt("already_level_unlocked",13);
			}

			else if (Application.loadedLevelName == "Level14" && PlayerPrefs.GetInt("already_level_unlocked") == 13 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 15);
				PlayerPrefs.SetInt("already_level_unlocked",14);
			}

			else if (Application.loadedLevelName == "Level15" && PlayerPrefs.GetInt("already_level_unlocked") == 14 && PlayerPrefs.GetInt("unlockLevel") < 15)
			{
				PlayerPrefs.SetInt ("unlockLevel", 16);
				PlayerPrefs.SetInt("already_level_unlocked",15);
			}

			// A full replay started with playLevel1 "yes" ends here: the replay key is removed and
			// the tasks are recorded as done for the unlock check above on a later completion.
			if(Application.loadedLevelName == "Level1" && PlayerPrefs.GetString("playLevel1") == "yes")
			{
				PlayerPrefs.DeleteKey("playLevel1");
				PlayerPrefs.SetString("Level1Tasks","done");
			}

			// Same for a Level2 replay, which marks Level1Part2 as done so later loads of Level2
			// resume at part two.
			if(Application.loadedLevelName == "Level2" && PlayerPrefs.GetString("playLevel2") == "yes")
			{
				PlayerPrefs.DeleteKey("playLevel2");
				PlayerPrefs.SetString("Level1Part2","done");
			}


            Handheld.Vibrate();
            GameObject.Find("Level Complete Sound").GetComponent<AudioSource>().Play();

			hide_all_game_play_buttons ();

            level_complete.SetActive(true);

            // The complete dialog stays on top while the ad call runs; time is not slowed here,
            // unlike on fail.
            showAds();
		}
	}


	/// <summary>
	/// Loads the scene after the current one and saves the flags that later loads read. Level1
	/// marks Level1Part1 done, and Level2 and Level3 mark Level1Part2 done, so Awake resumes those
	/// levels at part two. Level5 to Level12 set comingFromGp. Level12 loads build index 0. Level13
	/// and later have no branch, so there the button only plays its sound.
	/// </summary>
	public void next_button_pressed()
	{
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();

		if (Application.loadedLevelName == "Level1")
		{
			PlayerPrefs.SetString("Level1Part1","done");
			Application.LoadLevel("Level2");
		}
		else if (Application.loadedLevelName == "Level2")
		{
			print ("i am here");
			PlayerPrefs.SetString("Level1Part2","done");
			Application.LoadLevel("Level3");
		}
		else if (Application.loadedLevelName == "Level3")
		{
			print ("i am here");
			PlayerPrefs.SetString("Level1Part2","done");
			Application.LoadLevel("Level4");
		}
		else if (Application.loadedLevelName == "Level4")
		{
			Application.LoadLevel("Level5");
		}
		else if (Application.loadedLevelName == "Level5")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level6");
		}
		else if (Application.loadedLevelName == "Level6")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level7");
		}
		else if (Application.loadedLevelName == "Level7")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level8");
		}
		else if (Application.loadedLevelName == "Level8")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level9"); 
		}
		else if (Application.loadedLevelName == "Level9")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level10"); 
		}
		else if (Application.loadedLevelName == "Level10")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level11");
		}
		else if (Application.loadedLevelName == "Level11")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
			Application.LoadLevel("Level12");
		}
		else if (Application.loadedLevelName == "Level12")
		{
			PlayerPrefs.SetString("comingFromGp","yes");
		    // Loads by build index rather than by name, so what opens depends on the scene order
		    // in the build settings.
		    Application.LoadLevel(0);
		}
	}

    /// <summary>
    /// Shared by the fail and complete dialogs, and runs once per scene because of the completion
    /// guard.
    /// </summary>
    void showAds()
    {
		ConsoliGSSUtills.showAd(2);
    }

}
