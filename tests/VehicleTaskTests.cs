/*
 * Drives the vehicle task scripts, such as parking, loading, paving, painting and crane drops,
 * through triggers and simulated time. Spot, Truck and Stick build the pieces several tests share.
 * Each test wires a script to the gameplay handler and vehicle controls from Scene.Gameplay and
 * fires Scene.Trigger messages in task order. It then reads activeSelf, flags and transforms.
 * Delays are pinned by pairs of runs just under and just over the expected time.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTaskTests
{
	/// <summary>
	/// A parking spot is a collider with a MeshRenderer whose material the truck swaps. Marker is
	/// child 0 and Arrow child 1, and the tests check them by index.
	/// </summary>
	static GameObject Spot (string name, bool active = true)
	{
		GameObject spot = Scene.Body (name);
		spot.SetActive (active);
		spot.AddComponent<MeshRenderer> ();
		Scene.Obj ("Marker", spot);
		Scene.Obj ("Arrow", spot);
		return spot;
	}

	/// <summary>
	/// The level flag named by flag is set through reflection, so one helper serves each level. The
	/// tipper button starts non-interactable so that its enabling can be seen, and the movement
	/// panel gets a parent, as the controls handler's panel toggles use one. One frame passes
	/// before the truck is returned.
	/// </summary>
	static Parking_Truck Truck (Gameplay_Script_Handler g, string name, string flag)
	{
		Parking_Truck pt = Scene.Script<Parking_Truck> (name);
		pt.gameObject.AddComponent<Rigidbody> ();
		pt.gameObject.AddComponent<BoxCollider> ();
		pt.gameObject.AddComponent<EVP.VehicleStandardInput> ();
		typeof (Parking_Truck).GetField (flag).SetValue (pt, true);
		pt.gsh = g;
		pt.vcs = g.vcs;
		pt.green = new Material ();
		pt.red = new Material ();
		pt.csh = Scene.Script<ControlsSettings_Handler> ("Controls");
		pt.csh.escavatorMovementControls.transform.SetParent (Scene.Obj ("Excavator Panels").transform);
		pt.dumperTipperButton.AddComponent<Button> ().interactable = false;
		PlayerLoop.Frame ();
		return pt;
	}

	/// <summary>
	/// A joystick held down at fixed axis values, so that each frame moves the arm by the same
	/// amount.
	/// </summary>
	static SimpleJoystick Stick (float horizontal, float vertical)
	{
		SimpleJoystick s = Scene.Obj ("Joystick").AddComponent<SimpleJoystick> ();
		s.joystickPress_state = true;
		s.HorizintalAxis_Value = horizontal;
		s.VerticalAxis_Value = vertical;
		return s;
	}

	[Fact]
	public void The_excavator_arm_follows_the_joysticks_within_its_ranges_only_while_digging ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		ExcavatorControls e = Scene.Script<ExcavatorControls> ("Escavator");
		g.vcs.excavatorControls = e;
		e.simpleJoystick_Horizontal = Stick (1, 1);
		e.simpleJoystick_Vertical = Stick (1, 1);
		e.rotationValue = 2;
		e.ArmMoveSpeed = e.ForeArmMoveSpeed = e.handMoveSpeed = 2;
		PlayerLoop.Frame ();
		// Before the digging controls are initialised, a frame with both sticks pushed moves
		// nothing.
		Assert.Equal (0f, e.escavatorBody.transform.localEulerAngles.y + e.escavatorHand.transform.localEulerAngles.x + e.escavatorArm.transform.localEulerAngles.x);

		// After one frame the body has turned +2 and the hand, forearm and arm −2, which Unity
		// reports as 358. By 2.4 s more they stop at their limits: hand 270 (−90), forearm 340
		// (−20) and arm 270 (−90).
		g.vcs.escavator_EscavateControls_Initialize ();
		PlayerLoop.Frame ();
		Assert.Equal (2f, e.escavatorBody.transform.localEulerAngles.y);
		Assert.Equal (358f, e.escavatorHand.transform.localEulerAngles.x);
		Assert.Equal (358f, e.escavatorForeArm.transform.localEulerAngles.x);
		Assert.Equal (358f, e.escavatorArm.transform.localEulerAngles.x);
		Assert.True (e.escavatorHandUp);
		PlayerLoop.Run (2.4f);
		Assert.True (g.vcs.hand_up);
		Assert.Equal (new Vector3 (270, 0, 0), e.escavatorHand.transform.localEulerAngles);
		Assert.Equal (340f, e.escavatorForeArm.transform.localEulerAngles.x);
		Assert.Equal (270f, e.escavatorArm.transform.localEulerAngles.x);

		e.simpleJoystick_Horizontal = Stick (-1, -1);
		e.simpleJoystick_Vertical = Stick (-1, -1);
		float body = e.escavatorBody.transform.localEulerAngles.y;
		PlayerLoop.Run (4f);
		// The body has no limit, so its expected angle is the start minus 400, with 720 added
		// before the modulo to keep it within 0–360. The hand, forearm and arm stop at the other
		// ends of their ranges: 80, 16 and 0.
		Assert.Equal ((body - 400 + 720) % 360, e.escavatorBody.transform.localEulerAngles.y);
		Assert.Equal (80f, e.escavatorHand.transform.localEulerAngles.x);
		Assert.Equal (16f, e.escavatorForeArm.transform.localEulerAngles.x);
		Assert.Equal (0f, e.escavatorArm.transform.localEulerAngles.x);
		Assert.True (e.escavatorHandDown && !e.escavatorHandUp && !g.vcs.hand_up);

		// Once digging is turned off the sticks no longer move the hand, which stays at 80.
		g.vcs.escavator_EscavateControls_Off ();
		PlayerLoop.Run (1f);
		Assert.Equal (80f, e.escavatorHand.transform.localEulerAngles.x);
	}

	[Fact]
	public void Three_scoops_load_the_dump_truck_which_is_handed_back ()
	{
		foreach (string level in new[] { "Level1", "Level2" }) {
			Gameplay_Script_Handler g = Scene.Gameplay (level);
			Parking_Truck pt = Truck (g, "Dump Truck", "levelNumber_1");
			GameObject arm = Scene.Obj ("Escavator Arm");
			arm.AddComponent<MeshCollider> ();
			GameObject hand = Scene.Obj ("Escavator Hand", arm);
			hand.AddComponent<MeshCollider> ();
			Hand_Over_Dump_Truck h = hand.AddComponent<Hand_Over_Dump_Truck> ();
			h.enabled = false;
			h.pt = pt;
			h.gsh = g;
			h.inDumpTruck = true;
			h.sandDumped_Tipper = Scene.Obj ("Heap", null, false);
			h.levelCompleteCamera = Scene.Obj ("Level Complete Camera", null, false);
			// Three hidden loads stand for the sand in the truck bed, one for each scoop.
			h.sands_InDumpTruck = new[] { Scene.Obj ("Load", null, false), Scene.Obj ("Load", null, false), Scene.Obj ("Load", null, false) };
			Escavator_Hand_Sand_Detector pile = Scene.Script<Escavator_Hand_Sand_Detector> ("Sand Pile");
			pile.gameObject.AddComponent<BoxCollider> ();
			pile.vcs = g.vcs;
			pile.turn_on_hand_dumper_Script = true;
			pile.inHandSand = Scene.Obj ("Sand In Hand", hand, false);
			Scene.Obj ("Sand Particles", hand, false);
			GameObject bed = Scene.Body ("Sand_Getting_Dump_Truck_Escavator");
			hand.transform.eulerAngles = new Vector3 (260, 0, 0);
			g.vcs.hand_up = true;

			// Each scoop: staying in the pile scales it to 0.5 in y and fills the hand, enables h
			// and makes the hand collider a trigger. Staying on the bed shows the particles (child
			// 1 after Sand In Hand). By 1.1 s the count has risen and that load shows.
			for (int load = 1; load <= 3; load++) {
				Scene.Trigger ("OnTriggerStay", pile.gameObject, hand);
				Assert.Equal (0.5f, pile.transform.localScale.y);
				Assert.True (pile.inHandSand.activeSelf && h.enabled && hand.GetComponent<MeshCollider> ().isTrigger);
				PlayerLoop.Frame ();
				Scene.Trigger ("OnTriggerStay", hand, bed);
				Assert.True (hand.transform.GetChild (1).gameObject.activeSelf);
				PlayerLoop.Run (1.1f);
				Assert.Equal (load, h.sands_InDumpTruckLength);
				Assert.True (h.sands_InDumpTruck [load - 1].activeSelf && !pile.inHandSand.activeSelf);
			}
			// After the third load the final parking appears and digging ends; only Level2 shows
			// the secondary dialog. Two seconds later the heap shows and the loads hide, and only
			// Level1 completes.
			Assert.True (pt.finalParkingStuff.activeSelf && !g.vcs.using_escavatorControls);
			Assert.Equal (level == "Level2", g.secDialoug.activeSelf);
			PlayerLoop.Run (2f);
			Assert.True (h.sandDumped_Tipper.activeSelf && !arm.GetComponent<MeshCollider> ().enabled && !h.sands_InDumpTruck [0].activeSelf);
			Assert.Equal (level == "Level1", g.level_complete.activeSelf);
		}
		// The handler found by name is the Level2 one from the last pass.
		Assert.Equal ("Now Dump the sand in the mixing area to make concrete mixture", Scene.TextOf (GameObject.Find ("Gameplay_Script").GetComponent<Gameplay_Script_Handler> ().secDialoug));
	}

	[Fact]
	public void The_third_mud_throw_clears_the_mud_and_completes_the_level ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level9");
		GameObject hand = Scene.Obj ("Escavator Hand");
		hand.AddComponent<MeshCollider> ();
		Hand_Over_Dump_Truck h = hand.AddComponent<Hand_Over_Dump_Truck> ();
		h.level9 = true;
		h.gsh = g;
		h.mudFall = Scene.Obj ("Mud Fall", null, false);
		h.mudPatch = Scene.Obj ("Mud Patch");
		h.levelCompleteCamera = Scene.Obj ("Level Complete Camera", null, false);
		GameObject sand = Scene.Obj ("Sand In Hand", hand);
		Scene.Obj ("Sand Particles", hand, false);
		hand.transform.eulerAngles = new Vector3 (300, 0, 0);
		PlayerLoop.Frame ();
		// Each throw: the hand is tilted to 300 with sand in it, so staying on the quick-sand
		// collider shows the mud fall, which hides with the sand by 2.1 s. The mud patch stays
		// until the third throw, and the level completes 2 s after it.
		for (int throws = 1; throws <= 3; throws++) {
			sand.SetActive (true);
			Scene.Trigger ("OnTriggerStay", hand, Scene.Body ("Quick Sand_Getting_Dump_Truck_Escavator"));
			Assert.True (h.mudFall.activeSelf);
			PlayerLoop.Run (2.1f);
			Assert.False (h.mudFall.activeSelf || sand.activeSelf);
			Assert.Equal (throws < 3, h.mudPatch.activeSelf);
		}
		PlayerLoop.Run (2f);
		Assert.True (g.level_complete.activeSelf);
	}

	[Fact]
	public void Level1_parking_starts_the_excavator_and_the_final_spot_allows_tipping ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		Parking_Truck pt = Truck (g, "Dump Truck", "levelNumber_1");
		GameObject spot = Spot ("Parking Spot");
		// Entering turns the spot green. The truck is still free at 0.4 s and frozen by 0.6 s,
		// with digging started, the truck camera on, the marker hidden and the text set. Leaving
		// turns the spot red.
		Scene.Trigger ("OnTriggerEnter", pt.gameObject, spot);
		Assert.Same (pt.green, spot.GetComponent<MeshRenderer> ().material);
		PlayerLoop.Run (0.4f);
		Assert.False (pt.GetComponent<Rigidbody> ().isKinematic);
		PlayerLoop.Run (0.2f);
		Assert.True (pt.GetComponent<Rigidbody> ().isKinematic && g.vcs.using_escavatorControls && pt.truckCamera.activeSelf);
		Assert.False (spot.transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("Now use escavator and dump sand in the dumper truck", Scene.TextOf (g.secDialoug));
		Scene.Trigger ("OnTriggerExit", pt.gameObject, spot);
		Assert.Same (pt.red, spot.GetComponent<MeshRenderer> ().material);

		// The final spot enables tipping and hides its marker; leaving it undoes both.
		GameObject final = Spot ("Parking Spot Final");
		Scene.Trigger ("OnTriggerEnter", pt.gameObject, final);
		Assert.True (pt.dumperTipperButton.GetComponent<Button> ().interactable);
		Assert.False (final.transform.GetChild (0).gameObject.activeSelf);
		Scene.Trigger ("OnTriggerExit", pt.gameObject, final);
		Assert.False (pt.dumperTipperButton.GetComponent<Button> ().interactable);
		Assert.True (final.transform.GetChild (0).gameObject.activeSelf);

		// A helper under a root tagged Destination_Helper is hidden 1.1 s after the truck enters
		// it.
		GameObject helper = Scene.Body ("Helper", "Untagged", Scene.Body ("Helpers", "Destination_Helper"));
		Scene.Trigger ("OnTriggerEnter", pt.gameObject, helper);
		PlayerLoop.Run (1.1f);
		Assert.False (helper.activeSelf);
	}

	[Fact]
	public void Parking_on_the_final_spot_brakes_and_completes_after_the_levels_wait ()
	{
		// On each of these levels the final spot brakes the truck and shows the completion camera
		// at once. The level completes at 2 s, except Level8, which completes at 16 s (15.9 then
		// 16.1).
		foreach (int level in new[] { 5, 6, 8, 12, 13, 14 }) {
			Gameplay_Script_Handler g = Scene.Gameplay ("Level" + level);
			Parking_Truck pt = Truck (g, "Dump Truck", "levelNumber_" + level);
			Scene.Trigger ("OnTriggerEnter", pt.gameObject, Spot ("Parking Spot Final"));
			Assert.True (pt.GetComponent<EVP.VehicleStandardInput> ().brake && pt.levelCompleteCamera.activeSelf);
			PlayerLoop.Run (level == 8 ? 15.9f : 1.9f);
			Assert.False (g.level_complete.activeSelf);
			PlayerLoop.Run (0.2f);
			Assert.True (g.level_complete.activeSelf, "Level" + level);
		}
	}

	[Fact]
	public void Level10_hands_the_final_spots_to_the_road_roller_then_the_painter_then_completes ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level10");
		Parking_Truck pt = Truck (g, "Dump Truck", "levelNumber_10");
		foreach (GameObject vehicle in new[] { pt.roadRoller, pt.roadPainter }) {
			vehicle.AddComponent<Rigidbody> ().isKinematic = true;
			vehicle.AddComponent<EVP.VehicleStandardInput> ().enabled = false;
			// Each pass adds 15 parts to the vehicle and 15 to the dumper truck, so the dumper
			// ends with 30.
			for (int i = 0; i < 15; i++) {
				Scene.Obj ("Part", vehicle);
				Scene.Obj ("Part", pt.dumperTruck);
			}
		}
		g.vcs.road_roller = pt.roadRoller;
		g.vcs.roadPainter = pt.roadPainter;
		EVP.VehicleCameraController camera = g.main_camera.GetComponent<EVP.VehicleCameraController> ();

		// The first final spot hands over to the road roller: its input is enabled, the camera
		// follows it and the text is set. The second spot hands over to the painter, turns the
		// roller off and hides the road patches. The third completes the level at 12 s (11.9 then
		// 12.1).
		Scene.Trigger ("OnTriggerEnter", pt.gameObject, Spot ("Parking Spot Final"));
		Assert.True (g.vcs.using_roadRollerControls && g.roadRollerState && pt.roadRoller.GetComponent<EVP.VehicleStandardInput> ().enabled);
		Assert.Same (pt.roadRoller.transform, camera.target);
		Assert.Equal ("Use road roller to pave and strengthen the road", Scene.TextOf (g.secDialoug));

		Scene.Trigger ("OnTriggerEnter", pt.gameObject, Spot ("Parking Spot Final (1)"));
		Assert.True (g.vcs.using_RoadPainter && g.painterStateDone && pt.painterHint.activeSelf && pt.roadForPainting.activeSelf);
		Assert.False (g.vcs.using_roadRollerControls || pt.roadPatches.activeSelf);
		Assert.Same (pt.roadPainter.transform, camera.target);
		Assert.False (pt.levelCompleteCamera.activeSelf);

		Scene.Trigger ("OnTriggerEnter", pt.gameObject, Spot ("Parking Spot Final (2)"));
		PlayerLoop.Run (11.9f);
		Assert.False (g.level_complete.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (g.level_complete.activeSelf);
	}

	[Fact]
	public void Level15_parks_the_excavator_then_loads_the_dumper_then_allows_tipping ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level15");
		Parking_Truck excavator = Truck (g, "Escavator", "levelNumber_15");
		Parking_Truck dumper = Truck (g, "Dumper Truck", "levelNumber_15");
		excavator.dumperTruck = dumper.gameObject;
		g.vcs.dumper_truck = dumper.gameObject;
		g.vcs.escavator = excavator.gameObject;
		// The dumper's input starts disabled, so its enabling on the excavator's arrival can be
		// seen.
		dumper.GetComponent<EVP.VehicleStandardInput> ().enabled = false;

		// The excavator parks and freezes, disables its script, shows the second spot and enables
		// the dumper; by 1.1 s the dumper has control and the camera.
		Scene.Trigger ("OnTriggerEnter", excavator.gameObject, Spot ("Parking Spot Final"));
		Assert.True (excavator.GetComponent<Rigidbody> ().isKinematic && excavator.parkingSpot2.activeSelf && dumper.GetComponent<EVP.VehicleStandardInput> ().enabled);
		Assert.False (excavator.enabled);
		PlayerLoop.Run (1.1f);
		Assert.True (g.vcs.using_dumper_truck && excavator.csh.dumperMovementControls.activeSelf);
		Assert.Same (dumper.transform, g.main_camera.GetComponent<EVP.VehicleCameraController> ().target);

		GameObject loading = Spot ("Parking Spot Final (2)");
		// The loading spot disables its own collider so that it fires once; by 1.1 s digging is on
		// with the main camera off and tipping not allowed.
		Scene.Trigger ("OnTriggerEnter", dumper.gameObject, loading);
		Assert.False (loading.GetComponent<BoxCollider> ().enabled);
		PlayerLoop.Run (1.1f);
		Assert.True (g.vcs.using_escavatorControls && dumper.vcs.escavator_escavateCamera.activeSelf && dumper.csh.escavatorEscavatingControls.activeSelf);
		Assert.False (dumper.dumperTipperButton.GetComponent<Button> ().interactable || g.main_camera.activeSelf);

		// escavator_deInitalizing returns control to the dumper for the drive to the site, and the
		// third spot then allows tipping.
		dumper.escavator_deInitalizing ();
		Assert.True (dumper.dumpingOnSite && g.vcs.using_dumper_truck && dumper.parkingSpot3.activeSelf && dumper.arrowLeaving.activeSelf);
		Scene.Trigger ("OnTriggerEnter", dumper.gameObject, Spot ("Parking Spot Final (3)"));
		Assert.True (dumper.dumperTipperButton.GetComponent<Button> ().interactable);
	}

	[Fact]
	public void The_mixer_truck_fills_on_its_spot_and_starts_the_pump_on_the_final_spot ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level2");
		ParkingTruck_Mixer m = Scene.Script<ParkingTruck_Mixer> ("Mixer Truck");
		m.gameObject.AddComponent<Rigidbody> ();
		m.gsh = g;
		m.MixerTruck = m.gameObject;
		m.Truck_Cement.AddComponent<Rigidbody> ();
		m.mixerBelt.AddComponent<Animator> ().enabled = false;
		Slider slider = m.concreteMixerSlider.AddComponent<Slider> ();
		slider.maxValue = 100;
		GameObject spot = Spot ("Parking Spot");
		PlayerLoop.Frame ();
		// One stay message, then 0.2 s, puts the slider at 1.5 with the mixture and sound on.
		// Leaving keeps it at 1.5 for a second and hides the mixture, so filling happens only
		// while the truck is on the spot.
		Scene.Trigger ("OnTriggerStay", m.gameObject, spot);
		PlayerLoop.Run (0.2f);
		Assert.Equal (1.5f, slider.value, 3);
		Assert.True (m.concreteMixture.activeSelf && Scene.Playing ("Dumper Dumping Sound"));
		Scene.Trigger ("OnTriggerExit", m.gameObject, spot);
		PlayerLoop.Run (1f);
		Assert.Equal (1.5f, slider.value, 3);
		Assert.False (m.concreteMixture.activeSelf);

		Scene.Trigger ("OnTriggerStay", m.gameObject, spot);
		// A further 13.2 s fills it to the maximum of 100 and saves Level2Part1; the level
		// completes 2 s later.
		PlayerLoop.Run (13.2f);
		Assert.Equal (100f, slider.value);
		Assert.Equal ("done", PlayerPrefs.GetString ("Level2Part1"));
		PlayerLoop.Run (2f);
		Assert.True (g.level_complete.activeSelf);

		// The truck must take the pose of the object named Spawn Here when it enters the final
		// spot.
		GameObject pose = Scene.Obj ("Spawn Here");
		pose.transform.position = new Vector3 (7, 0, 3);
		pose.transform.eulerAngles = new Vector3 (0, 180, 0);
		Scene.Trigger ("OnTriggerEnter", m.gameObject, Spot ("Parking Spot Final"));
		Assert.True (m.pumperMachineryCamera.activeSelf && m.mixerPumpButton.activeSelf && m.mixerBelt.GetComponent<Animator> ().enabled);
		Assert.True (m.transform.position == pose.transform.position && m.transform.eulerAngles == pose.transform.eulerAngles);
		Assert.Equal ("done", PlayerPrefs.GetString ("Level2Tasks"));
	}

	[Fact]
	public void The_dumper_button_moves_the_mix_to_the_pump_while_at_the_station ()
	{
		Scene.Load ("Level2");
		DumpingForStation_Mixer d = Scene.Script<DumpingForStation_Mixer> ("Mixer Dumper");
		Button button = d.dumperButton.AddComponent<Button> ();
		button.interactable = false;
		Slider mix = d.mixerSlider.AddComponent<Slider> (), pump = d.pumpSlider.AddComponent<Slider> ();
		mix.maxValue = pump.maxValue = 100;
		mix.value = 100;
		GameObject station = Scene.Body ("Pump", "Untagged", Scene.Body ("Station", "Stationed Mixer and Pump"));

		// Entering a child of a root tagged Stationed Mixer and Pump shows the pump slider and
		// enables the button. One frame after a press, mix is 99.9 and pump 0.2, so the pump gains
		// twice what the mixer loses; the button is disabled again.
		Scene.Trigger ("OnTriggerEnter", d.gameObject, station);
		Assert.True (d.pumpSlider.activeSelf && button.interactable);
		d.dumper_button_pressed ();
		PlayerLoop.Frame ();
		Assert.Equal (99.9f, mix.value, 3);
		Assert.Equal (0.2f, pump.value, 3);
		Assert.False (button.interactable);
		// Leaving stops the transfer, keeps the pump at 0.2 and hides its slider.
		Scene.Trigger ("OnTriggerExit", d.gameObject, station);
		PlayerLoop.Frame ();
		Assert.Equal (0.2f, pump.value, 3);
		Assert.False (d.pumpSlider.activeSelf);

		// A second press finishes filling between 19 s and 21 s and shows the final spot.
		Scene.Trigger ("OnTriggerEnter", d.gameObject, station);
		d.dumper_button_pressed ();
		PlayerLoop.Run (19f);
		Assert.False (d.parkingSpotFinal.activeSelf);
		PlayerLoop.Run (2f);
		Assert.True (d.parkingSpotFinal.activeSelf && d.doneFilling);
	}

	[Fact]
	public void The_bus_boards_the_workers_and_drops_them_at_the_site ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level5");
		PlayerLoop.Run (1.1f);
		Parking_BusDetector bus = Scene.Script<Parking_BusDetector> ("Bus");
		bus.gameObject.AddComponent<BoxCollider> ();
		bus.gameObject.AddComponent<Rigidbody> ();
		bus.vsi = bus.gameObject.AddComponent<EVP.VehicleStandardInput> ();
		bus.tag = "Pickup Bus";
		bus.gsh = g;
		bus.vcs = g.vcs;
		bus.gamePlayButtons = new[] { g.gp_1 };
		bus.doorOpeningButton.AddComponent<Button> ().interactable = false;
		bus.parkingSpot = Spot ("Parking Spot");
		ConstructorWorkerWalking_State[] workers = new ConstructorWorkerWalking_State[2];
		for (int i = 0; i < 2; i++) {
			workers [i] = Scene.Script<ConstructorWorkerWalking_State> ("Worker");
			workers [i].gameObject.AddComponent<BoxCollider> ();
			workers [i].gameObject.AddComponent<Animator> ();
			workers [i].walkingSpeed = 5;
			workers [i].target = Scene.Obj ("Target").transform;
			workers [i].target.position = new Vector3 (10, 0, 0);
		}
		// worker 0 waits outside to board, and worker 1 sits hidden in the bus waiting to be
		// dropped off.
		workers [1].gameObject.SetActive (false);
		bus.allPersons = new[] { workers [0].gameObject };
		bus.allPersonInBus = new[] { workers [1].gameObject };
		g.show_all_game_play_buttons ();

		// The spot brakes the bus, enables the door button and hides the buttons. After the door
		// opens, worker 0 walks within 0.6 s while the bus freezes. After 6 s the worker is
		// between x 4 and 6 and faces +x (about 90°), toward the target at x 10.
		Scene.Trigger ("OnTriggerEnter", bus.gameObject, bus.parkingSpot);
		Assert.True (bus.doorOpeningButton.GetComponent<Button> ().interactable && bus.vsi.brake);
		Assert.False (g.gp_1.activeSelf);
		g.vcs.busDoor_button_pressed ();
		PlayerLoop.Run (0.6f);
		Assert.True (workers [0].GetComponent<Animator> ().GetBool ("constructorWorker_Walk") && bus.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (workers [0].startWalking);
		PlayerLoop.Run (6f);
		Assert.InRange (workers [0].transform.position.x, 4f, 6f);
		Assert.InRange (workers [0].transform.eulerAngles.y, 89f, 91f);
		// Touching the bus seats the worker and hides them. Within 6.5 s the bus drives again with
		// the main camera and the transport text.
		Scene.Trigger ("OnTriggerEnter", workers [0].gameObject, bus.gameObject);
		Assert.True (workers [0].inBusSitting.activeSelf && !workers [0].gameObject.activeSelf);
		PlayerLoop.Run (6.5f);
		Assert.Equal ("Transport the road constructors to the construction area.", Scene.TextOf (g.secDialoug));
		Assert.True (g.main_camera.activeSelf && !bus.vsi.brake && !bus.GetComponent<Rigidbody> ().isKinematic);

		// Opening the door before arriving drops no one. Opening it at the final spot lets worker
		// 1 out walking within 0.6 s; the completion camera follows by 2 s and completion 5 s
		// later.
		g.vcs.busDoor_button_pressed ();
		Scene.Trigger ("OnTriggerEnter", bus.gameObject, Spot ("Parking Spot Final"));
		PlayerLoop.Run (1f);
		Assert.False (workers [1].gameObject.activeSelf);
		g.vcs.busDoor_button_pressed ();
		PlayerLoop.Run (0.6f);
		Assert.True (workers [1].gameObject.activeSelf && workers [1].startWalking);
		PlayerLoop.Run (2f);
		Assert.True (bus.levelCompleteCamera.activeSelf);
		PlayerLoop.Run (5f);
		Assert.True (g.level_complete.activeSelf);
	}

	[Fact]
	public void Leaving_road_patches_tars_them_and_the_last_ones_move_the_hints_on ()
	{
		Scene.Load ("Level15");
		Detecting_Road_Collider_Under d = Scene.Script<Detecting_Road_Collider_Under> ("Dump Truck");
		// Leaving any tar patch hides it, shows its Tarred child and hides the first hint.
		// hint_2ndPart then shows except for the final patch, hintArrow2 only for the name
		// containing 15, and the final parking only for the final patch.
		foreach (string name in new[] { "Road Tar Patch 1st Final", "Road Tar Patch (15)-Left Side Last", "Road Tar Patch final" }) {
			d.hint_1stPart.SetActive (true);
			foreach (GameObject shown in new[] { d.hint_2ndPart, d.hintArrow2, d.finalParking })
				shown.SetActive (false);
			GameObject patch = Scene.Body (name, "Road Tar Patch");
			patch.AddComponent<MeshRenderer> ();
			Scene.Obj ("Tarred", patch).AddComponent<MeshRenderer> ().enabled = false;
			Scene.Trigger ("OnTriggerExit", d.gameObject, patch);
			Assert.False (patch.GetComponent<MeshRenderer> ().enabled || d.hint_1stPart.activeSelf);
			Assert.True (patch.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled);
			Assert.Equal (name != "Road Tar Patch final", d.hint_2ndPart.activeSelf);
			Assert.Equal (name.Contains ("15"), d.hintArrow2.activeSelf);
			Assert.Equal (name == "Road Tar Patch final", d.finalParking.activeSelf);
		}
	}

	[Fact]
	public void The_road_painter_paints_the_hints_and_parks_to_complete ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level8");
		GameObject painter = Scene.Body ("Body", "Untagged", Scene.Body ("Road Painter", "Road Painter"));
		painter.transform.root.gameObject.AddComponent<Rigidbody> ();
		PainterDetectionScript[] hints = new PainterDetectionScript[2];
		for (int i = 0; i < 2; i++) {
			// The hints sit under Part 1 (21) with Yellow as child 0 and White as child 1; the
			// expected parking spot shows for hint (22) and not for hint (3).
			hints [i] = Scene.Script<PainterDetectionScript> (i == 0 ? "Road Painter Hint (22)" : "Road Painter Hint (3)");
			hints [i].transform.SetParent (Scene.Obj ("Part 1 (21)").transform);
			hints [i].gameObject.AddComponent<BoxCollider> ();
			hints [i].gameObject.AddComponent<MeshRenderer> ();
			Scene.Obj ("Yellow", hints [i].gameObject, false);
			Scene.Obj ("White", hints [i].gameObject, false);
		}
		hints [0].paintColor_White = true;
		hints [1].paintColor_Yellow = true;
		PlayerLoop.Frame ();

		// The white hint turns on white paint, shows its White child and hides its own renderer.
		// It disables its collider by 0.6 s and turns the paint off when the painter leaves.
		Scene.Trigger ("OnTriggerEnter", hints [0].gameObject, painter);
		Assert.True (hints [0].paintColor_W.activeSelf && hints [0].transform.GetChild (1).gameObject.activeSelf && hints [0].parkingSpot.activeSelf);
		Assert.False (hints [0].paintColor_Y.activeSelf || hints [0].GetComponent<MeshRenderer> ().enabled);
		PlayerLoop.Run (0.6f);
		Assert.False (hints [0].GetComponent<BoxCollider> ().enabled);
		Scene.Trigger ("OnTriggerExit", hints [0].gameObject, painter);
		Assert.False (hints [0].paintColor_W.activeSelf);
		Scene.Trigger ("OnTriggerEnter", hints [1].gameObject, painter);
		Assert.True (hints [1].paintColor_Y.activeSelf && hints [1].transform.GetChild (0).gameObject.activeSelf);
		Assert.False (hints [1].parkingSpot.activeSelf);

		PainterDetectionScript final = Scene.Script<PainterDetectionScript> ("Parking Spot Final");
		final.gameObject.AddComponent<MeshRenderer> ();
		final.gameObject.AddComponent<BoxCollider> ();
		final.gsh = g;
		// The painter's root tagged Road Painter completes the level from the final spot within
		// 2.1 s.
		Scene.Trigger ("OnTriggerEnter", final.gameObject, painter);
		PlayerLoop.Run (2.1f);
		Assert.True (final.levelCompleteCamera.activeSelf && g.level_complete.activeSelf);

		PainterCamera_Effect tutorial = Scene.Script<PainterCamera_Effect> ("Painter Tutorial");
		Animator button = (tutorial.buttonAni = g.gp_2).AddComponent<Animator> ();
		button.enabled = false;
		// The tutorial zone starts the button animation and freezes the painter; a camera change
		// undoes both. A second entry leaves the animation off, so the tutorial runs once.
		Scene.Trigger ("OnTriggerEnter", tutorial.gameObject, painter);
		Assert.True (button.enabled && painter.transform.root.GetComponent<Rigidbody> ().isKinematic);
		g.change_camera_prespective ();
		Assert.False (button.enabled || painter.transform.root.GetComponent<Rigidbody> ().isKinematic || g.main_camera.activeSelf);
		Scene.Trigger ("OnTriggerEnter", tutorial.gameObject, painter);
		Assert.False (button.enabled);
	}

	[Fact]
	public void House_painting_keeps_one_panel_open_and_finishes_with_fireworks ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level4a");
		PainterScript_Handler p = Scene.Script<PainterScript_Handler> ("Painter");
		p.gsh = g;
		// Each button shows its own panel and hides the other two.
		p.roof_painter_button ();
		Assert.True (p.roofPainter_Panel.activeSelf && !p.wallPainter_Panel.activeSelf && !p.doorPainter_Panel.activeSelf);
		p.wall_painter_button ();
		Assert.True (p.wallPainter_Panel.activeSelf && !p.roofPainter_Panel.activeSelf && !p.doorPainter_Panel.activeSelf);
		p.door_painter_button ();
		Assert.True (p.doorPainter_Panel.activeSelf && !p.roofPainter_Panel.activeSelf && !p.wallPainter_Panel.activeSelf);

		// After donePainting: the fireworks sound and the second camera by 0.3 s, the third camera
		// by 1.8 s, main by 3.3 s, and the completion camera by 4.8 s. The level completes between
		// 12.6 s and 12.8 s, with the fireworks sound stopped.
		p.donePainting ();
		Assert.True (p.fireWorks.activeSelf && Scene.Playing ("Applying Paint Sound"));
		PlayerLoop.Run (0.3f);
		Assert.True (Scene.Playing ("FireWorks") && g.second_camera.activeSelf);
		PlayerLoop.Run (1.5f);
		Assert.True (g.third_camera.activeSelf);
		PlayerLoop.Run (1.5f);
		Assert.True (g.main_camera.activeSelf);
		PlayerLoop.Run (1.5f);
		Assert.True (p.levelCompleteCamera.activeSelf && !g.main_camera.activeSelf);
		PlayerLoop.Run (7.8f);
		Assert.False (g.level_complete.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (g.level_complete.activeSelf);
		Assert.False (Scene.Playing ("FireWorks"));
	}

	[Fact]
	public void The_crane_drop_zone_shows_the_hints_still_needed ()
	{
		foreach (string level in new[] { "Level3", "Level11" }) {
			Scene.Load (level);
			HandDetected_JumperCables j = Scene.Script<HandDetected_JumperCables> ("Drop Zone");
			Scene.Obj ("Panels Marker", j.gameObject, false);
			Scene.Obj ("Tiles Marker", j.gameObject, false);
			j.onGroundPanel.SetActive (true);
			j.concretePanel1.SetActive (true);
			j.concretePanel3.SetActive (true);
			// Level3 drops a child of a root tagged concrete_panels, and Level11 one tagged
			// rubbish_bin. With onGroundPanel, concretePanel1 and concretePanel3 active, Level3
			// shows hint arrows 1 and 3 and Level11 shows hintArrow. Both show the panels marker
			// (child 0) and hide the ground panel and arrows 2 and 4.
			Scene.Trigger ("OnTriggerEnter", j.gameObject, Scene.Body ("Panel", "Untagged", Scene.Body ("Panels", level == "Level3" ? "concrete_panels" : "rubbish_bin")));
			Assert.True (j.transform.GetChild (0).gameObject.activeSelf);
			Assert.False (j.onGroundPanel.activeSelf || j.hintArrow2.activeSelf || j.hintArrow4.activeSelf);
			Assert.Equal (level == "Level3", j.hintArrow1.activeSelf && j.hintArrow3.activeSelf);
			Assert.Equal (level == "Level11", j.hintArrow.activeSelf);
		}
		HandDetected_JumperCables z = Scene.Script<HandDetected_JumperCables> ("Drop Zone");
		Scene.Obj ("Panels Marker", z.gameObject, false);
		Scene.Obj ("Tiles Marker", z.gameObject, false);
		z.bricksPanels2.SetActive (true);
		// A tile drop, under a root tagged tile_panels, shows the tiles marker (child 1) and, with
		// bricksPanels2 active, bricksHint2, while leaving bricksHint1 and the panels marker
		// hidden.
		Scene.Trigger ("OnTriggerEnter", z.gameObject, Scene.Body ("Tile", "Untagged", Scene.Body ("Tiles", "tile_panels")));
		Assert.True (z.transform.GetChild (1).gameObject.activeSelf && z.bricksHint2.activeSelf);
		Assert.False (z.bricksHint1.activeSelf || z.transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void Crane_placements_chain_the_hints_and_the_last_bricks_and_rubbish_complete ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level3");
		HintDetected_SpawnSecond first = Scene.Script<HintDetected_SpawnSecond> ("Upper Board Part Hint 1 (1)");
		// Placing the first board shows the placed panel, the ground copy and the next hint, and
		// hides the one in hand and this hint. The last board shows the upper board and the first
		// brick hint, hides the roof hint and sets the roof-tile text.
		Scene.Trigger ("OnTriggerEnter", first.gameObject, Scene.Body ("Upper Board on Hand"));
		Assert.True (first.original_concretePanel.activeSelf && first.onGround_Concrete.activeSelf && first.otherHint.activeSelf);
		Assert.False (first.onHand_Concrete.activeSelf || first.gameObject.activeSelf);

		HintDetected_SpawnSecond last = Scene.Script<HintDetected_SpawnSecond> ("Upper Board Part Hint 1 (3)");
		last.hintedRoof.SetActive (true);
		Scene.Trigger ("OnTriggerEnter", last.gameObject, Scene.Body ("Upper Board on Hand"));
		Assert.True (last.Upper_Board.activeSelf && last.onGround_bricks.activeSelf && last.hint1stBrick.activeSelf && !last.hintedRoof.activeSelf);
		Assert.Equal ("Now use crane and drop the roof tiles on the roof", Scene.TextOf (g.secDialoug));

		HintDetected_SpawnSecond bricks = Scene.Script<HintDetected_SpawnSecond> ("All Bricks Panel Hint (3)");
		bricks.gsh = g;
		// Nine children are given so that child 8 can be checked. The brick drop hides it, keeps
		// the hint active and completes the level between 4.9 s and 5.1 s.
		for (int i = 0; i < 9; i++)
			Scene.Obj ("Brick", bricks.gameObject);
		Scene.Trigger ("OnTriggerEnter", bricks.gameObject, Scene.Body ("All Bricks Panel-On Hand"));
		Assert.True (bricks.original_bricks.activeSelf && bricks.levelCompleteCamera.activeSelf && bricks.gameObject.activeSelf);
		Assert.False (bricks.transform.GetChild (8).gameObject.activeSelf);
		PlayerLoop.Run (4.9f);
		Assert.False (g.level_complete.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (g.level_complete.activeSelf);

		g = Scene.Gameplay ("Level11");
		HintDetected_SpawnSecond bin = Scene.Script<HintDetected_SpawnSecond> ("Rubbish_Bin_01 (5)");
		bin.gsh = g;
		// The Level11 rubbish drop shows the placed rubbish, hides the other hint and completes
		// the level by 5.1 s.
		Scene.Trigger ("OnTriggerEnter", bin.gameObject, Scene.Body ("Rubbish-InHand"));
		Assert.True (bin.originalRubbish.activeSelf && !bin.otherHint_rubbish.activeSelf);
		PlayerLoop.Run (5.1f);
		Assert.True (g.level_complete.activeSelf);
	}

	[Fact]
	public void Thirteen_stones_cleared_fill_the_bar_and_complete_the_level ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level15");
		PlayerLoop.Run (1.1f);
		g.show_all_game_play_buttons ();
		// The static count is set to 5 first, so the 0 afterwards shows that completion resets it.
		CountStone.scount = 5;
		Scene.Script<CountStone> ("Counter").gps = g;
		StoneExitScript exit = Scene.Script<StoneExitScript> ("Road Exit");
		Image bar = exit.bar.AddComponent<Image> ();
		bar.fillAmount = 0;
		// Only exits of cube-tagged bodies count; the Buyer-tagged exits are ignored. The buttons
		// stay shown until the thirteenth stone.
		for (int i = 0; i < 13; i++) {
			PlayerLoop.Frame ();
			Assert.True (g.gp_1.activeSelf);
			Scene.Trigger ("OnTriggerExit", exit.gameObject, Scene.Body ("Car", "Buyer"));
			Scene.Trigger ("OnTriggerExit", exit.gameObject, Scene.Body ("Stone", "cube"));
		}
		// 0.988 matches 13 equal steps of 0.076. One frame later the buttons hide, and the level
		// completes between 1.9 s and 2.1 s.
		Assert.Equal (0.988f, bar.fillAmount, 3);
		PlayerLoop.Frame ();
		Assert.False (g.gp_1.activeSelf);
		Assert.Equal (0, CountStone.scount);
		PlayerLoop.Run (1.9f);
		Assert.False (g.level_complete.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (g.level_complete.activeSelf);
	}
}
