/*
 * Runs a frame-stepped transfer from the mixer slider to the pump slider. Entering an object whose
 * root is tagged "Stationed Mixer and Pump" shows the pump slider and enables the dumper button,
 * pressing the button starts the transfer, and leaving cancels it. Once the mixer value falls
 * below 0.1 while the pump value exceeds 99, doneFilling latches, stopping both the transfer and
 * the trigger handlers, and the final parking spot appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumpingForStation_Mixer : MonoBehaviour
{

    public GameObject dumperButton;
    public GameObject mixerSlider;
    public GameObject pumpSlider;

    public GameObject parkingSpotFinal;

    public bool pumpAndMixerSlider = false;

    public bool doneFilling;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(pumpAndMixerSlider == true && doneFilling==false)
        {
            // Steps are per frame, with no deltaTime. Starting from mixer 100 and pump 0, the pump
            // passes 99 after about 496 frames, but the mixer drops below 0.1 only after about
            // 1000 frames, so the mixer sets the finish.
            mixerSlider.GetComponent<Slider>().value -= 0.1f;

            pumpSlider.GetComponent<Slider>().value += 0.2f;

            dumperButton.GetComponent<Button>().interactable = false;

        }

        if(doneFilling == false)
        {
            if (mixerSlider.GetComponent<Slider>().value < 0.1f && pumpSlider.GetComponent<Slider>().value > 99f)
            {
                doneFilling = true;
                pumpAndMixerSlider = false;

                parkingSpotFinal.SetActive(true);
            }

        }
        
        
    }


    // The dumper button, made interactable at the station, starts the transfer.
    public void dumper_button_pressed()
    {
        pumpAndMixerSlider = true;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Stationed Mixer and Pump" && doneFilling == false)
        {
            pumpSlider.SetActive(true);
            dumperButton.GetComponent<Button>().interactable = true;


        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.transform.root.tag == "Stationed Mixer and Pump" && doneFilling == false)
        {
            pumpSlider.SetActive(false);
            pumpAndMixerSlider = false;
            dumperButton.GetComponent<Button>().interactable = false;



        }
    }


}
