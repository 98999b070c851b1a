/*
 * Plays two scripted cut scenes chosen by the level1 and level9 flags. In level 1,
 * Cut_Scene_Triggers raises buyer_spawn and contractor_spawn and calls the animation methods.
 * Update consumes each flag once and starts a coroutine that swaps the in-car figure for the
 * standing person, and talking leads to the contract page and done button. In level 9, a trigger
 * runs a camera, shake and falling-stone sequence that ends in skipButton. A PlayerPrefs key per
 * scene, set when that scene completes, shows the skip button on later runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Cut_Scene_Handler : MonoBehaviour
{
    public Gameplay_Script_Handler gsh;
    public Vehicle_Controls_Selected vcs;

    public GameObject camera_1;
    public GameObject camera_2;
    public GameObject[] buyer_carWheels;
    public GameObject[] contractor_carWheels;
    public GameObject buyer_Person;
    public GameObject contractor_Person;
    public GameObject buyer_PersonINCAR;
    public GameObject contractor_PersonINCAR;
    public GameObject contractPage;
    public GameObject done_Button;

    public GameObject skip_button;
    public bool buyer_spawn;
    public bool contractor_spawn;
    public bool level1;
    public bool level9;
    public AudioClip carIdleAudio;

    public GameObject camera1;
    public GameObject camera2;
    public GameObject stonesParent;
    public GameObject mudslide;
    public GameObject throwDownStuff;
    public GameObject[] stones;

    // Start is called before the first frame update
    void Start()
    {
        if(level1)
        {
            // cut_scene1 becomes 1 once the contract page has shown. GetInt returns 0 for a
            // missing key, so a first play hides skip.
            if (PlayerPrefs.GetInt("cut_scene1") == 1)
                skip_button.SetActive(true);
            else
                skip_button.SetActive(false);
        }
            

        if(level9)
        {
            // GetChild throws for an index at or beyond childCount, so stonesParent needs at least
            // 38 children.
            stones = new GameObject[38];

            for (int i =0;i<stones.Length;i++)
            {
                stones[i] = stonesParent.transform.GetChild(i).gameObject;
            }

            if (PlayerPrefs.GetInt("cut_scene9") == 1)
                skip_button.SetActive(true);
            else
                skip_button.SetActive(false);



        }













    }

    // Update is called once per frame
    void Update()
    {

        if(level1)
        {
            if (buyer_spawn)
            {
                // Cleared at once so the audio, wheel stop and coroutine fire once per trigger,
                // not on every frame.
                buyer_spawn = false;
                buyer_PersonINCAR.transform.parent.GetComponent<AudioSource>().clip = carIdleAudio;
                buyer_PersonINCAR.transform.parent.GetComponent<AudioSource>().Play();

                for (int i = 0; i < buyer_carWheels.Length; i++)
                {
                    // Sets stopRotation on each WheelRoation_ForCar; initalizeCutScene_Level1 and
                    // contractor_Initalizer set it back to false when a car moves off.
                    buyer_carWheels[i].GetComponent<WheelRoation_ForCar>().stopRotation = true;
                }

                StartCoroutine(delayed_Spawn_Buyer());
            }

            if (contractor_spawn)
            {
                contractor_spawn = false;
                contractor_PersonINCAR.transform.parent.GetComponent<AudioSource>().clip = carIdleAudio;
                contractor_PersonINCAR.transform.parent.GetComponent<AudioSource>().Play();

                for (int i = 0; i < contractor_carWheels.Length; i++)
                {
                    contractor_carWheels[i].GetComponent<WheelRoation_ForCar>().stopRotation = true;
                }

                StartCoroutine(delayed_Spawn_Contractor());
            }
        }


        
    }

    /// <summary>
    /// Ends the running scene early. In level 1 it hides the contractor car's root and goes
    /// straight to gsh.Ok_Contract_Pressed. In level 9 it stops the camera coroutine, hides the
    /// mudslide and both cut-scene cameras, and restores the main camera and excavator controls.
    /// delayedCutScene_CameraHandler also calls it at its end.
    /// </summary>
    public void skipButton()
    {
        skip_button.SetActive(false);

        if(level1)
        {
            contractor_PersonINCAR.transform.root.gameObject.SetActive(false);
            gsh.Ok_Contract_Pressed();
        }


        if(level9)
        {
            // String-based StopCoroutine only stops coroutines started with the string overload,
            // which is why OnTriggerEnter starts this one by name.
            StopCoroutine("delayedCutScene_CameraHandler");
            vcs.escavator_camera_settings();
            mudslide.SetActive(false);
            camera2.SetActive(false);
            camera1.SetActive(false);
            vcs.using_escavatorControls = true;
            vcs.escavator_camera_settings();
            gsh.main_camera.SetActive(true);

            gsh.show_all_game_play_buttons();
            gsh.callLightingEffect();

            throwDownStuff.SetActive(true);
            gsh.secondaryDailoug("Use Escavator and clear the path to build road on dirt road.");



        }
    }

    /// <summary>
    /// Chains the two arrivals: the contractor's car starts moving only after the buyer has stood
    /// outside the car for two seconds.
    /// </summary>
    IEnumerator delayed_Spawn_Buyer()
    {
        camera_1.SetActive(false);
        camera_2.SetActive(true);

        yield return new WaitForSeconds(2f);
        buyer_Person.SetActive(true);
        buyer_PersonINCAR.SetActive(false);

        contractor_Initalizer();

    }

    /// <summary>
    /// Starts the level 1 scene by freeing the buyer car's wheels, showing camera_1 and enabling
    /// the car's splineMove. The Buyer_CutScene trigger later raises buyer_spawn.
    /// </summary>
    public void initalizeCutScene_Level1()
    {
        if (level1)
        {
            for (int i = 0; i < buyer_carWheels.Length; i++)
            {
                buyer_carWheels[i].GetComponent<WheelRoation_ForCar>().stopRotation = false;
            }

            camera_1.SetActive(true);
            camera_2.SetActive(false);

            buyer_PersonINCAR.transform.parent.gameObject.GetComponent<SWS.splineMove>().enabled = true;
        }
            
    }


    public void contractor_Initalizer()
    {
        if (level1)
        {
            for (int i = 0; i < contractor_carWheels.Length; i++)
            {
                contractor_carWheels[i].GetComponent<WheelRoation_ForCar>().stopRotation = false;
            }


            contractor_PersonINCAR.transform.parent.gameObject.GetComponent<SWS.splineMove>().enabled = true;
        }
    }



    IEnumerator delayed_Spawn_Contractor()
    {
        if (level1)
        {
            yield return new WaitForSeconds(2f);
            contractor_Person.SetActive(true);
            contractor_PersonINCAR.SetActive(false);
        }
        

    }

    /// <summary>
    /// State 1 sets reached_destination and state 2 sets Talk. Any other value does nothing, and
    /// nothing here sets either bool back to false.
    /// </summary>
    public void buyer_PersonAnim_Change(int state)
    {
        if(level1)
        {
            if (state == 1)
                buyer_Person.GetComponent<Animator>().SetBool("reached_destination", true);

            if (state == 2)
                buyer_Person.GetComponent<Animator>().SetBool("Talk", true);
        }
        
    }

    public void contractor_PersonAnim_Change()
    {
        if (level1)
        {
            contractor_Person.GetComponent<Animator>().SetBool("Talk", true);
            buyer_Person.transform.LookAt(contractor_Person.transform);
            contractor_Person.transform.LookAt(buyer_Person.transform);
            buyer_PersonAnim_Change(2);

            StartCoroutine(delayed_Contract_Spawn());
        }
        
    }

    /// <summary>
    /// Skip is hidden once the contract shows. cut_scene1 is saved only after the done button
    /// appears, 2.5 seconds after talking began.
    /// </summary>
    IEnumerator delayed_Contract_Spawn()
    {
        if(level1)
        {
            yield return new WaitForSeconds(1f);
            contractPage.SetActive(true);

            skip_button.SetActive(false);

            yield return new WaitForSeconds(1.5f);
            done_Button.SetActive(true);

            PlayerPrefs.SetInt("cut_scene1", 1);
        }
        

    }


    private void OnTriggerEnter(Collider col)
    {

        if(level9)
        {
            if (col.transform.name == "1st Camera")
            {
                StartCoroutine("delayedCutScene_CameraHandler");
            }
        }
        

    }


    /// <summary>
    /// Timeline: 3 s on camera1, then a switch to camera2. Two seconds later it enables the shake,
    /// plays the LandSliding audio and makes every cached stone active and non-kinematic so physics
    /// moves it. After 15 s more it ends through skipButton and stores cut_scene9.
    /// </summary>
    IEnumerator delayedCutScene_CameraHandler()
    {
        yield return new WaitForSeconds(3f);
        camera1.SetActive(false);
        camera2.SetActive(true);

        yield return new WaitForSeconds(2f);
        camera2.GetComponent<ShakeCamera>().enabled = true;

        GameObject.Find("LandSliding").GetComponent<AudioSource>().Play();

        for (int i = 0; i < stones.Length; i++)
        {
            stones[i].SetActive(true);
            stones[i].GetComponent<Rigidbody>().isKinematic = false;
        }


        yield return new WaitForSeconds(15f);

        skipButton();


        PlayerPrefs.SetInt("cut_scene9", 1);


    }










}
