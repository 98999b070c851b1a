/*
 * Drives the gameplay handler and the level scripts through whole level flows, with no real scene
 * loaded. Scene.Gameplay or Scene.Load starts each test: it clears PlayerPrefs and the ad log,
 * builds the wired objects and reactivates the three buttons and the main camera. The tests then
 * set PlayerPrefs keys, call handler methods directly and advance PlayerLoop by amounts that
 * straddle each expected delay, such as 1.9 s and then 0.2 s to pin a 2-second wait. The
 * assertions read activeSelf, PlayerPrefs, the ConsoliAds log and Application.loadedLevelName.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene's state is static and the assembly turns off parallel runs, so each test relies on its own
/// Load to wipe what the previous one left.
/// </summary>
public class LevelFlowTests
{
	[Fact]
	public void Level1_starts_with_the_loading_screen_then_the_objective_and_buttons_after_OK ()
	{
		// Scene.Gameplay has just switched gp_1..gp_3 on, so finding them off after one frame
		// shows that the level start hides them behind the loading screen.
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		PlayerLoop.Frame ();
		Assert.True (g.loadingScreenObject.activeSelf);
		Assert.False (g.gp_1.activeSelf || g.gp_2.activeSelf || g.gp_3.activeSelf);

		// A total of 7.1 s is past the point where the test expects the loading screen to give way
		// to the objective dialog.
		PlayerLoop.Run (7.1f);
		Assert.False (g.loadingScreenObject.activeSelf);
		Assert.True (g.objective_dailoug.activeSelf);
		Assert.Contains ("Clear the land", Scene.TextOf (g.objective_dailoug));

		g.Ok_dailoug_pressed ();
		Assert.False (g.objective_dailoug.activeSelf);
		// 1.9 s and then 0.2 s bracket a 2-second delay after OK: the buttons are still hidden at
		// 1.9 s and all three are shown by 2.1 s.
		PlayerLoop.Run (1.9f);
		Assert.False (g.gp_1.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (Scene.Shown (g.gp_1, g.gp_2, g.gp_3));
	}

	[Fact]
	public void Dialog_buttons_appear_in_turn ()
	{
		// Only the dialog scripts are built here, with no gameplay handler, so their own timing is
		// checked.
		Scene.Load ("Level3");
		levelDialoge d = Scene.Script<levelDialoge> ("Level Dialog");
		objectiveDialoge o = Scene.Script<objectiveDialoge> ("Objective Dialog");
		// The runs add up to 0.3, 0.7 and 1.3 s: b1 is shown by 0.3 s, b2 by 0.7 s while b3 and OK
		// are still hidden, and b3 and OK are both shown by 1.3 s.
		PlayerLoop.Run (0.3f);
		Assert.True (d.b1.activeSelf);
		Assert.False (d.b2.activeSelf);
		PlayerLoop.Run (0.4f);
		Assert.True (d.b2.activeSelf);
		Assert.False (d.b3.activeSelf || o.OkBtn.activeSelf);
		PlayerLoop.Run (0.6f);
		Assert.True (Scene.Shown (d.b3, o.OkBtn));
	}

	[Fact]
	public void A_saved_first_part_resumes_Level1_and_Level2_at_their_second_part ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		// A saved Level1Part1 marker makes the start resume at the second part, so after one frame
		// the truck must take TruckPostion's position and rotation.
		PlayerPrefs.SetString ("Level1Part1", "done");
		g.TruckPostion.transform.position = new Vector3 (4, 0, 9);
		g.TruckPostion.transform.eulerAngles = new Vector3 (0, 90, 0);
		// These three are switched on first, so that seeing them off afterwards proves the resume
		// path turned them off.
		foreach (GameObject go in new[] { g.cutSceneLevel1, g.parkingSpot_withEscavator, g.escavatorSand })
			go.SetActive (true);
		PlayerLoop.Frame ();
		Assert.True (g.truck.transform.position == new Vector3 (4, 0, 9) && g.truck.transform.eulerAngles == new Vector3 (0, 90, 0));
		Assert.True (Scene.Shown (g.mudOnTruck, g.destinationHelpers));
		Assert.False (g.cutSceneLevel1.activeSelf || g.parkingSpot_withEscavator.activeSelf || g.escavatorSand.activeSelf);

		// Level2 runs twice. With playLevel2 set to "yes" it plays from the start: the truck stays
		// put and the objective dialog shows. With an empty value it resumes: the truck moves to
		// (1,2,3), the final spot, slider and secondary dialog show, and the first spot is hidden.
		foreach (string playLevel2 in new[] { "yes", "" }) {
			g = Scene.Gameplay ("Level2");
			PlayerPrefs.SetString ("Level1Part2", "done");
			PlayerPrefs.SetString ("playLevel2", playLevel2);
			ParkingTruck_Mixer mixer = Scene.Script<ParkingTruck_Mixer> ("Mixer Truck");
			mixer.gsh = g;
			// Scene.Script leaves components for the test to add, so the mixer objects get the
			// Animator and Rigidbody here; parkingSpot is turned on so that its hiding can be
			// seen.
			mixer.MixerTruck.AddComponent<Animator> ();
			mixer.Truck_Cement.AddComponent<Rigidbody> ();
			mixer.parkingSpot.SetActive (true);
			// The handler's truck points at the mixer, so the position check reads the vehicle
			// being resumed.
			g.truck = mixer.gameObject;
			g.TruckPostion.transform.position = new Vector3 (1, 2, 3);
			PlayerLoop.Run (3.1f);
			bool resumed = playLevel2 != "yes";
			Assert.Equal (resumed, g.truck.transform.position == new Vector3 (1, 2, 3));
			Assert.Equal (resumed, Scene.Shown (mixer.parkingSpotFinal, mixer.concreteSolution_Slider, g.secDialoug));
			Assert.Equal (resumed, !mixer.parkingSpot.activeSelf);
			Assert.Equal (!resumed, g.objective_dailoug.activeSelf);
		}
		// After the loop g is the resumed Level2 run, whose secondary dialog holds the second-part
		// text; OK on it must bring all three buttons back.
		Assert.Equal ("Dump the concrete mixture on the construction site", Scene.TextOf (g.secDialoug));
		g.okSecondaryDialoug ();
		Assert.True (Scene.Shown (g.gp_1, g.gp_2, g.gp_3));
	}

	[Fact]
	public void Pause_freezes_and_mutes_resume_undoes_it_restart_and_home_load_levels ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level12");
		// The objective is dismissed after 1.1 s so that Escape pauses normal play and not the
		// opening dialog.
		PlayerLoop.Run (1.1f);
		g.Ok_dailoug_pressed ();
		Input.PressKey (KeyCode.Escape);
		PlayerLoop.Frame ();
		// The test expects a pause to set the listener volume to 0, disable the first audio
		// listener, hide the buttons, show the pause dialog, drop timeScale to near 0 and request
		// exactly one ad with the argument 3.
		Assert.Equal (0f, AudioListener.volume);
		Assert.False (g.audio [0].enabled || g.gp_1.activeSelf);
		Assert.True (g.pause_dailoug.activeSelf && Time.timeScale < 0.001f);
		Assert.Equal (new[] { "ShowAd 3" }, ConsoliAds.Instance.log);
		// Three seconds run while paused and the buttons stay hidden, so no delayed button show
		// fires during a pause.
		PlayerLoop.Run (3f);
		Assert.False (g.gp_1.activeSelf);

		g.resume_game_play ();
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (g.audio [0].enabled && Scene.Shown (g.gp_1, g.gp_2, g.gp_3) && Time.timeScale == 1);
		Assert.False (g.pause_dailoug.activeSelf);

		// With RemoveAds at 1, a second pause must not request another ad, so the log keeps its
		// single entry.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		g.pause_game_play ();
		Assert.Single (ConsoliAds.Instance.log);
		// A restart from the paused state must reload Level12, leave no handler object behind and
		// put timeScale back to 1.
		g.restart_game_play ();
		Assert.Equal ("Level12", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("Gameplay_Script"));
		Assert.Equal (1, Time.timeScale);

		Scene.Gameplay ("Level12").home ();
		Assert.Equal ("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Completing_Level3_unlocks_Level4_and_asks_for_a_rating_the_first_time_only ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level3");
		// The stored step 3 is the one before Level4, so completing Level3 raises both unlockLevel
		// and already_level_unlocked to 4 (3 + 1). The first completion also shows the rate dialog
		// and requests an ad with the argument 2.
		PlayerPrefs.SetInt ("already_level_unlocked", 3);
		g.level_complete_dailoug ();
		Assert.Equal (4, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal (4, PlayerPrefs.GetInt ("already_level_unlocked"));
		Assert.True (g.level_complete.activeSelf && g.rate_us_dialoug.activeSelf);
		Assert.Equal (new[] { "ShowAd 2" }, ConsoliAds.Instance.log);
		g.rateUSButton ();
		Assert.Equal ("market://details?id=" + Application.identifier, Application.openedURL);

		// With the complete panel hidden again, another complete call and a fail call must both
		// leave their panels hidden, so the handler ignores outcomes once a result has been shown.
		g.level_complete.SetActive (false);
		g.level_complete_dailoug ();
		g.level_fail_dailoug ();
		Assert.False (g.level_complete.activeSelf || g.level_fail.activeSelf);

		g = Scene.Gameplay ("Level3");
		PlayerPrefs.SetInt ("already_level_unlocked", 3);
		// A rate_dialoug value of 1 marks the rating as already asked, so a fresh Level3
		// completion keeps the rate dialog hidden.
		PlayerPrefs.SetInt ("rate_dialoug", 1);
		g.level_complete_dailoug ();
		Assert.False (g.rate_us_dialoug.activeSelf);
	}

	[Fact]
	public void Unlocking_needs_the_previous_step_and_Level1_needs_its_tasks_done ()
	{
		Scene.Gameplay ("Level2");
		// Completing Level2 while 5 is already unlocked must leave 5 in place and leave
		// unlockLevel at PlayerPrefs' default of 0, so nothing is lowered or skipped.
		PlayerPrefs.SetInt ("already_level_unlocked", 5);
		GameObject.Find ("Gameplay_Script").GetComponent<Gameplay_Script_Handler> ().level_complete_dailoug ();
		Assert.Equal (5, PlayerPrefs.GetInt ("already_level_unlocked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("unlockLevel"));

		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		// In a fresh Level1 play without Level1Tasks, completion unlocks nothing. It clears
		// playLevel1 to "" and saves Level1Tasks as done, and only the next completion, with the
		// tasks done, sets unlockLevel to 2.
		PlayerPrefs.SetString ("playLevel1", "yes");
		g.level_complete_dailoug ();
		Assert.Equal (0, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal ("", PlayerPrefs.GetString ("playLevel1"));
		Assert.Equal ("done", PlayerPrefs.GetString ("Level1Tasks"));

		g = Scene.Gameplay ("Level1");
		PlayerPrefs.SetString ("Level1Tasks", "done");
		g.level_complete_dailoug ();
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
	}

	[Fact]
	public void Next_saves_its_marker_and_loads_the_next_level ()
	{
		// Next moves to the following level and saves that level's marker: Level1 saves
		// Level1Part1, Level5 saves comingFromGp, and declining the rating on Level9 also
		// advances. Level12, the last, goes back to the first scene in the build.
		Scene.Gameplay ("Level1").next_button_pressed ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal ("done", PlayerPrefs.GetString ("Level1Part1"));

		Scene.Gameplay ("Level5").next_button_pressed ();
		Assert.Equal ("Level6", Application.loadedLevelName);
		Assert.Equal ("yes", PlayerPrefs.GetString ("comingFromGp"));

		Scene.Gameplay ("Level9").not_now_rate ();
		Assert.Equal ("Level10", Application.loadedLevelName);

		Scene.Gameplay ("Level12").next_button_pressed ();
		Assert.Equal (Application.scenesInBuild [0], Application.loadedLevelName);
	}

	[Fact]
	public void A_dump_truck_falling_fails_the_level_two_seconds_later ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level6");
		PlayerLoop.Frame ();
		LevelFail_FellDown zone = Scene.Script<LevelFail_FellDown> ("Fall Zone");
		// The zone and the camera controller are pointed at the handler's camera and truck, so the
		// clearing of the camera target can be observed.
		zone.mainCamera = g.main_camera;
		g.main_camera.GetComponent<EVP.VehicleCameraController> ().target = g.truck.transform;

		// A body tagged Buyer must change nothing even after 2.1 s. The collider that counts is
		// untagged itself but sits under a root tagged Dump_Truck, which clears the camera target
		// at once and shows the fail panel between 1.9 s and 2.1 s with time frozen and one ad
		// requested.
		Scene.Trigger ("OnTriggerEnter", zone.gameObject, Scene.Body ("Car", "Buyer"));
		PlayerLoop.Run (2.1f);
		Assert.NotNull (g.main_camera.GetComponent<EVP.VehicleCameraController> ().target);
		Assert.False (g.level_fail.activeSelf);

		Scene.Trigger ("OnTriggerEnter", zone.gameObject, Scene.Body ("Wheel", "Untagged", Scene.Body ("Truck", "Dump_Truck")));
		Assert.Null (g.main_camera.GetComponent<EVP.VehicleCameraController> ().target);
		PlayerLoop.Run (1.9f);
		Assert.False (g.level_fail.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (g.level_fail.activeSelf && Time.timeScale < 0.001f);
		Assert.Equal (new[] { "ShowAd 2" }, ConsoliAds.Instance.log);
	}

	[Fact]
	public void The_Level10_timer_counts_down_from_120_and_fails_the_level_when_it_runs_out ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level10");
		TimeCalculation t = Scene.Script<TimeCalculation> ("Timer");
		// Scene.Script gives the timer no Text component, so the test adds one for the countdown
		// to write into.
		t.time = Scene.Obj ("Time").AddComponent<Text> ();
		t.gps = g;
		// After 10 s the text reads "110", that is 120 − 10 as a whole number. At 118.9 s (10 +
		// 108.9) the level has not failed yet; by 120.1 s it has.
		PlayerLoop.Run (10f);
		Assert.Equal ("110", t.time.text);
		PlayerLoop.Run (108.9f);
		Assert.False (g.level_fail.activeSelf);
		PlayerLoop.Run (1.2f);
		Assert.True (g.level_fail.activeSelf);
	}

	[Fact]
	public void Camera_perspectives_cycle_through_the_current_set ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level4");
		GameObject main = g.main_camera, second = g.second_camera, third = g.third_camera;
		// The default order is main → second → third → main, with exactly one of the three active
		// after each press.
		g.change_camera_prespective ();
		Assert.True (second.activeSelf && !main.activeSelf && !third.activeSelf);
		g.change_camera_prespective ();
		Assert.True (third.activeSelf && !second.activeSelf);
		g.change_camera_prespective ();
		Assert.True (main.activeSelf && !third.activeSelf);

		// change_cameras2 swaps in the temp2 set, so two presses reach third_camera_temp2 with the
		// original second camera off, and a third press returns to main.
		g.change_cameras2 ();
		g.change_camera_prespective ();
		g.change_camera_prespective ();
		Assert.True (g.third_camera_temp2.activeSelf && !g.second_camera_temp2.activeSelf && !second.activeSelf);
		g.change_camera_prespective ();
		Assert.True (main.activeSelf);
		// change_cameras points second and third at the temp set and keeps main. After
		// change_cameras_Esc, a press with main_camera_temp active moves on to second_camera_temp
		// and hides main_camera_temp.
		g.change_cameras ();
		Assert.True (g.second_camera == g.second_camera_temp && g.third_camera == g.third_camera_temp && g.main_camera == main);
		g.change_cameras_Esc ();
		g.main_camera_temp.SetActive (true);
		g.change_camera_prespective ();
		Assert.True (g.second_camera_temp.activeSelf && !g.main_camera_temp.activeSelf);

		// Only the three objects the fields hold at this point are checked.
		g.turn_off_all_cameras ();
		Assert.False (g.main_camera.activeSelf || g.second_camera.activeSelf || g.third_camera.activeSelf);
	}

	[Fact]
	public void The_secondary_objective_shows_its_text_and_OK_brings_the_buttons_back_but_on_Level10 ()
	{
		// Level5 and Level10 both show the given text and hide the dialog on OK, but only Level5
		// gets its buttons back. okButtonForBus hides the dialog and leaves the buttons hidden on
		// both levels.
		foreach (string level in new[] { "Level5", "Level10" }) {
			Gameplay_Script_Handler g = Scene.Gameplay (level);
			g.hide_all_game_play_buttons ();
			g.secondaryDailoug ("Park the bus");
			Assert.True (g.secDialoug.activeSelf);
			Assert.Equal ("Park the bus", Scene.TextOf (g.secDialoug));
			g.okSecondaryDialoug ();
			Assert.False (g.secDialoug.activeSelf);
			Assert.Equal (level != "Level10", g.gp_1.activeSelf);

			g.hide_all_game_play_buttons ();
			g.secondaryDailoug ("Next");
			g.okButtonForBus ();
			Assert.False (g.secDialoug.activeSelf || g.gp_1.activeSelf);
		}
	}

	[Fact]
	public void The_Level1_cutscene_brings_the_buyer_and_the_contractor_to_the_contract ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		Cut_Scene_Handler c = Scene.Script<Cut_Scene_Handler> ("Cut Scene");
		c.level1 = true;
		c.gsh = g;
		c.carIdleAudio = new AudioClip ();
		// Each person in a car is put under its own Car object, with an AudioSource for the idle
		// sound and a disabled splineMove, so that starting a car shows as its mover being
		// enabled.
		foreach (GameObject person in new[] { c.buyer_PersonINCAR, c.contractor_PersonINCAR }) {
			GameObject car = Scene.Obj ("Car");
			car.AddComponent<AudioSource> ();
			car.AddComponent<SWS.splineMove> ().enabled = false;
			person.transform.SetParent (car.transform);
		}
		c.buyer_carWheels = new[] { Scene.Obj ("Wheel") };
		c.contractor_carWheels = new[] { Scene.Obj ("Wheel") };
		foreach (GameObject wheel in new[] { c.buyer_carWheels [0], c.contractor_carWheels [0] })
			wheel.AddComponent<WheelRoation_ForCar> ().stopRotation = true;
		c.buyer_Person.AddComponent<Animator> ();
		c.contractor_Person.AddComponent<Animator> ();
		GameObject triggers = Scene.Body ("Triggers");
		// The Triggers body forwards its trigger messages to c; Scene.Trigger sends each message
		// to both objects, so one call reaches it.
		triggers.AddComponent<Cut_Scene_Triggers> ().csh = c;
		GameObject buyerCar = c.buyer_PersonINCAR.transform.parent.gameObject;

		c.initalizeCutScene_Level1 ();
		PlayerLoop.Frame ();
		Assert.True (buyerCar.GetComponent<SWS.splineMove> ().enabled && c.camera_1.activeSelf);
		Assert.NotEqual (0f, c.buyer_carWheels [0].transform.localEulerAngles.x);

		// The tags drive the steps in order. Buyer_CutScene parks the buyer car: the wheels stop,
		// the idle clip plays and the view switches to camera 2, and 2.1 s later the buyer is out
		// of the car and the contractor car starts moving. The Buyer tag sets reached_destination.
		// ContractorCar brings the contractor out within 2.1 s. The Contractor tag makes both
		// people Talk.
		Scene.Trigger ("OnTriggerEnter", triggers, Scene.Body ("Buyer Car", "Buyer_CutScene"));
		PlayerLoop.Frame ();
		Assert.True (c.buyer_carWheels [0].GetComponent<WheelRoation_ForCar> ().stopRotation);
		Assert.True (buyerCar.GetComponent<AudioSource> ().isPlaying && buyerCar.GetComponent<AudioSource> ().clip == c.carIdleAudio);
		Assert.True (c.camera_2.activeSelf && !c.camera_1.activeSelf);
		PlayerLoop.Run (2.1f);
		Assert.True (c.buyer_Person.activeSelf && !c.buyer_PersonINCAR.activeSelf);
		Assert.True (c.contractor_PersonINCAR.transform.parent.GetComponent<SWS.splineMove> ().enabled);

		Scene.Trigger ("OnTriggerEnter", triggers, Scene.Body ("Buyer", "Buyer"));
		Assert.True (c.buyer_Person.GetComponent<Animator> ().GetBool ("reached_destination"));
		Scene.Trigger ("OnTriggerEnter", triggers, Scene.Body ("Contractor Car", "ContractorCar"));
		PlayerLoop.Run (2.1f);
		Assert.True (c.contractor_Person.activeSelf && c.contractor_carWheels [0].GetComponent<WheelRoation_ForCar> ().stopRotation);
		Scene.Trigger ("OnTriggerEnter", triggers, Scene.Body ("Contractor", "Contractor"));
		Assert.True (c.buyer_Person.GetComponent<Animator> ().GetBool ("Talk") && c.contractor_Person.GetComponent<Animator> ().GetBool ("Talk"));
		// The contract page is up by 1.1 s and the done button appears between 1.1 s and 2.6 s;
		// cut_scene1 is saved as 1 once the scene has played.
		PlayerLoop.Run (1.1f);
		Assert.True (c.contractPage.activeSelf);
		Assert.False (c.done_Button.activeSelf);
		PlayerLoop.Run (1.5f);
		Assert.True (c.done_Button.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("cut_scene1"));

		// A new cutscene on Level1 sees the saved cut_scene1 and shows its skip button after one
		// frame. Skipping hides the contractor car's root and the button, and brings back the main
		// camera and buttons.
		Cut_Scene_Handler next = Scene.Script<Cut_Scene_Handler> ("Cut Scene");
		next.level1 = true;
		PlayerLoop.Frame ();
		Assert.True (next.skip_button.activeSelf);
		c.skipButton ();
		Assert.False (c.contractor_PersonINCAR.transform.root.gameObject.activeSelf || c.skip_button.activeSelf);
		Assert.True (g.main_camera.activeSelf && g.gp_1.activeSelf);
	}

	[Fact]
	public void The_Level9_landslide_hands_over_the_excavator ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level9");
		g.directionalLight.AddComponent<Animator> ();
		Cut_Scene_Handler c = Scene.Script<Cut_Scene_Handler> ("Cut Scene");
		c.gameObject.AddComponent<BoxCollider> ();
		c.level9 = true;
		c.gsh = g;
		c.vcs = g.vcs;
		g.vcs.escavator = Scene.Obj ("Escavator");
		c.camera1.SetActive (true);
		c.camera2.AddComponent<ShakeCamera> ().enabled = false;
		// The 38 stones start inactive and kinematic under stonesParent, so after the slide every
		// entry in c.stones being active and non-kinematic shows the landslide released them.
		for (int i = 0; i < 38; i++)
			Scene.Obj ("Stone", c.stonesParent, false).AddComponent<Rigidbody> ().isKinematic = true;
		PlayerLoop.Run (1.1f);

		// Timing after the trigger: camera 2 replaces camera 1 by 3.1 s; by 5.1 s the shake and
		// the LandSliding sound are on, while the excavator controls are still off.
		Scene.Trigger ("OnTriggerEnter", c.gameObject, Scene.Body ("1st Camera"));
		PlayerLoop.Run (3.1f);
		Assert.True (c.camera2.activeSelf && !c.camera1.activeSelf);
		PlayerLoop.Run (2f);
		Assert.True (c.camera2.GetComponent<ShakeCamera> ().enabled && Scene.Playing ("LandSliding"));
		Assert.All (c.stones, s => Assert.True (s.activeSelf && !s.GetComponent<Rigidbody> ().isKinematic));
		Assert.False (g.vcs.using_escavatorControls);

		// By 20.1 s the excavator is in control, with the camera following it, the objective text
		// set and cut_scene9 saved; the lighting flag comes on 2.1 s later.
		PlayerLoop.Run (15f);
		Assert.True (g.vcs.using_escavatorControls && g.main_camera.activeSelf && g.gp_1.activeSelf && c.throwDownStuff.activeSelf);
		Assert.Equal (g.vcs.escavator.transform, g.main_camera.GetComponent<EVP.VehicleCameraController> ().target);
		Assert.Equal ("Use Escavator and clear the path to build road on dirt road.", Scene.TextOf (g.secDialoug));
		Assert.Equal (1, PlayerPrefs.GetInt ("cut_scene9"));
		PlayerLoop.Run (2.1f);
		Assert.True (g.directionalLight.GetComponent<Animator> ().GetBool ("lighting_effect"));

		// A second entry is skipped and its dialog dismissed, and after 20 s camera 2 and the
		// dialog are still off, so a skip cancels the steps still pending.
		Scene.Trigger ("OnTriggerEnter", c.gameObject, Scene.Body ("1st Camera"));
		c.skipButton ();
		g.okSecondaryDialoug ();
		PlayerLoop.Run (20f);
		Assert.False (c.camera2.activeSelf || g.secDialoug.activeSelf);
	}

	[Fact]
	public void The_Level11_explosion_hands_over_the_crane_and_the_skip_button_shows_once_played ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level11");
		// The skip button is turned on first so that its hiding on a first play can be seen.
		g.skip_button11.SetActive (true);
		PlayerLoop.Run (1.1f);
		Assert.False (g.skip_button11.activeSelf);
		// At 7.1 s the explosion shows while the crane is still off. By 9.1 s cut_SceneLevel11 is
		// saved and the crane controls and the objective are on.
		PlayerLoop.Run (6f);
		Assert.True (g.explosion.activeSelf);
		Assert.False (g.vcs.using_craneMachinery);
		PlayerLoop.Run (2f);
		Assert.Equal ("yes", PlayerPrefs.GetString ("cut_SceneLevel11"));
		Assert.True (g.vcs.using_craneMachinery && g.objective_dailoug.activeSelf);
		Assert.StartsWith ("The Vital City", Scene.TextOf (g.objective_dailoug));

		g = Scene.Gameplay ("Level11");
		// With the scene marked as played, the skip button shows after 1.1 s. Skipping and
		// pressing OK leaves both the explosion and the objective off 10 s later, while the
		// screaming sound keeps playing.
		PlayerPrefs.SetString ("cut_SceneLevel11", "yes");
		PlayerLoop.Run (1.1f);
		Assert.True (g.skip_button11.activeSelf);
		g.skip_Button_Level11 ();
		g.Ok_dailoug_pressed ();
		PlayerLoop.Run (10f);
		Assert.False (g.explosion.activeSelf || g.objective_dailoug.activeSelf);
		Assert.True (Scene.Playing ("People Screaming"));
	}

	[Fact]
	public void Weather_rains_and_thunders_and_the_lightning_repeats ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level9");
		PlayerLoop.Frame ();
		// Rain plays from the first frame and thunder by 5.1 s. The test stops the thunder; it
		// stays off at 11.9 s (5.1 + 6.8) and plays again by 12.1 s, which shows that it repeats.
		Assert.True (Scene.Playing ("Rain"));
		PlayerLoop.Run (5.1f);
		Assert.True (Scene.Playing ("ThunderStorm"));
		GameObject.Find ("ThunderStorm").GetComponent<AudioSource> ().Stop ();
		PlayerLoop.Run (6.8f);
		Assert.False (Scene.Playing ("ThunderStorm"));
		PlayerLoop.Run (0.2f);
		Assert.True (Scene.Playing ("ThunderStorm"));

		g = Scene.Gameplay ("Level11");
		// On Level11 thunder and rain both play by 2.1 s; by 4.1 s the screaming has started and
		// the rain has stopped.
		PlayerLoop.Run (2.1f);
		Assert.True (Scene.Playing ("ThunderStorm") && Scene.Playing ("Rain"));
		Assert.False (Scene.Playing ("People Screaming"));
		PlayerLoop.Run (2f);
		Assert.True (Scene.Playing ("People Screaming"));
		Assert.False (Scene.Playing ("Rain"));

		// The flag is set true first, so its clearing by callLightingEffect can be seen. It goes
		// true again between 0 and 2.1 s, false by 10.1 s and true again by 12.1 s.
		Animator light = g.directionalLight.AddComponent<Animator> ();
		light.SetBool ("lighting_effect", true);
		g.callLightingEffect ();
		Assert.False (light.GetBool ("lighting_effect"));
		PlayerLoop.Run (2.1f);
		Assert.True (light.GetBool ("lighting_effect"));
		PlayerLoop.Run (8f);
		Assert.False (light.GetBool ("lighting_effect"));
		PlayerLoop.Run (2f);
		Assert.True (light.GetBool ("lighting_effect"));
	}

	[Fact]
	public void The_bus_light_button_toggles_the_lights_and_its_sprite ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level5");
		Image button = g.busLightButton.AddComponent<Image> ();
		g.busLight_On = new Sprite ();
		g.busLight_Off = new Sprite ();
		// Presses alternate: presses 1 and 3 turn the lights on with the On sprite, and press 2
		// turns them off with the Off sprite.
		for (int press = 1; press <= 3; press++) {
			g.Bus_lightingCount ();
			Assert.Equal (press != 2, g.busLights.activeSelf);
			Assert.Same (press != 2 ? g.busLight_On : g.busLight_Off, button.sprite);
		}
	}

	[Fact]
	public void Control_panels_show_and_hide_and_the_excavator_switches_between_driving_and_digging ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level15");
		ControlsSettings_Handler c = Scene.Script<ControlsSettings_Handler> ("Controls");
		// The movement panel is put under a parent, because a _Status method that has no matching
		// field is checked against that parent.
		c.escavatorMovementControls.transform.SetParent (Scene.Obj ("Excavator Panels").transform);
		// Each public method ending in _Status is paired with the field whose name is the method
		// name without the suffix. It is called with true and then false, and the panel must
		// follow; the method name is the failure message.
		foreach (MethodInfo m in typeof (ControlsSettings_Handler).GetMethods ()) {
			if (!m.Name.EndsWith ("_Status"))
				continue;
			FieldInfo f = typeof (ControlsSettings_Handler).GetField (m.Name.Replace ("_Status", ""));
			GameObject panel = f == null ? c.escavatorMovementControls.transform.parent.gameObject : (GameObject)f.GetValue (c);
			m.Invoke (c, new object[] { true });
			Assert.True (panel.activeSelf, m.Name);
			m.Invoke (c, new object[] { false });
			Assert.False (panel.activeSelf, m.Name);
		}

		Rigidbody body = g.escavatorObject.AddComponent<Rigidbody> ();
		g.escavatorMovementControls.SetActive (true);
		// The first call switches from driving to digging: the digging panel, the using flag and
		// the digging camera go on and the body turns kinematic. The second call undoes all of
		// these.
		g.changeEscavatorControls ();
		Assert.True (g.escavatorEscavateControls.activeSelf && g.vcs.using_escavatorControls && g.vcs.escavator_escavateCamera.activeSelf && body.isKinematic);
		Assert.False (g.escavatorMovementControls.activeSelf);
		g.changeEscavatorControls ();
		Assert.True (g.escavatorMovementControls.activeSelf);
		Assert.False (g.escavatorEscavateControls.activeSelf || g.vcs.using_escavatorControls || g.vcs.escavator_escavateCamera.activeSelf || body.isKinematic);
	}

	[Fact]
	public void The_hint_button_is_offered_once_to_the_mixer_truck_until_its_first_part_is_done ()
	{
		Scene.Load ("Level2");
		Hint_Displayer_HelpUser h = Scene.Script<Hint_Displayer_HelpUser> ("Hint Zone");
		Rigidbody truck = h.truck.AddComponent<Rigidbody> ();
		GameObject mixer = Scene.Body ("Cabin", "Untagged", Scene.Body ("Mixer", "Mixer Truck"));
		// A Buyer-tagged body shows nothing. A child of a root tagged Mixer Truck shows the hint,
		// and it does so only once: after the button is hidden, the same mixer entering again
		// leaves it hidden.
		Scene.Trigger ("OnTriggerEnter", h.gameObject, Scene.Body ("Car", "Buyer"));
		Assert.False (h.hintButton.activeSelf);
		Scene.Trigger ("OnTriggerEnter", h.gameObject, mixer);
		Assert.True (h.hintButton.activeSelf);
		h.hintButton.SetActive (false);
		Scene.Trigger ("OnTriggerEnter", h.gameObject, mixer);
		Assert.False (h.hintButton.activeSelf);

		// Argument 1 opens the hint and freezes the truck; argument 2 closes it and lets the truck
		// move again.
		h.hintDisplay (1);
		Assert.True (h.Hint_dialoug.activeSelf && truck.isKinematic);
		h.hintDisplay (2);
		Assert.False (h.Hint_dialoug.activeSelf || truck.isKinematic);

		// Once Level2Part1 is saved as done, a new hint zone no longer offers the button to the
		// mixer.
		PlayerPrefs.SetString ("Level2Part1", "done");
		Hint_Displayer_HelpUser later = Scene.Script<Hint_Displayer_HelpUser> ("Hint Zone");
		Scene.Trigger ("OnTriggerEnter", later.gameObject, mixer);
		Assert.False (later.hintButton.activeSelf);
	}
}
