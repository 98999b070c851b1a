/*
 * Holds references to each vehicle's on-screen control panels and gives one public toggle per
 * panel, so other scripts or UI events can show or hide a vehicle's controls by passing true or
 * false. Each toggle only calls SetActive on its stored object. Start and Update do nothing.
 */
using UnityEngine;

public class ControlsSettings_Handler : MonoBehaviour
{

    public GameObject escavatorMovementControls;
    public GameObject escavatorEscavatingControls;
    public GameObject dumperMovementControls;
    public GameObject craneMovementControls;
    public GameObject roadRollerMovementControls;
    public GameObject mixerTruckMovement;
    public GameObject busMovementControls;
    public GameObject roadPainterMovementControls;





    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Toggles the parent object of the excavator movement panel, not the panel itself. While that
    /// parent is inactive, its children stay hidden whatever their own active flags are, and those
    /// flags are kept for when it is reactivated.
    /// </summary>
    public void escavatorParentControls_Status(bool active)
    {
        escavatorMovementControls.transform.parent.gameObject.SetActive(active);
    }


    public void escavatorMovementControls_Status(bool active)
    {
        escavatorMovementControls.SetActive(active);
    }

    public void escavatorEscavatingControls_Status(bool active)
    {
        escavatorEscavatingControls.SetActive(active);
    }


    public void dumperMovementControls_Status(bool active)
    {
        dumperMovementControls.SetActive(active);
    }

    public void craneMovementControls_Status(bool active)
    {
        craneMovementControls.SetActive(active);
    }

    public void roadRollerMovementControls_Status(bool active)
    {
        roadRollerMovementControls.SetActive(active);
    }

    public void mixerTruckMovement_Status(bool active)
    {
        mixerTruckMovement.SetActive(active);
    }

    public void busMovementControls_Status(bool active)
    {
        busMovementControls.SetActive(active);
    }

    public void roadPainterMovementControls_Status(bool active)
    {
        roadPainterMovementControls.SetActive(active);
    }












}
