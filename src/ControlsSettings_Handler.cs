using UnityEngine;

/// <summary>
/// Toggles each vehicle's control panel; meant to be called from UI events or other scripts with
/// true to show and false to hide.
/// </summary>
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


    public void escavatorParentControls_Status(bool a)
    {
        // Toggles the shared parent, so this shows or hides both excavator panels at once,
        // assuming the escavating panel sits under the same parent.
        escavatorMovementControls.transform.parent.gameObject.SetActive(a);
    }


    public void escavatorMovementControls_Status(bool a)
    {
        escavatorMovementControls.SetActive(a);
    }

    public void escavatorEscavatingControls_Status(bool a)
    {
        escavatorEscavatingControls.SetActive(a);
    }


    public void dumperMovementControls_Status(bool a)
    {
        dumperMovementControls.SetActive(a);
    }

    public void craneMovementControls_Status(bool a)
    {
        craneMovementControls.SetActive(a);
    }

    public void roadRollerMovementControls_Status(bool a)
    {
        roadRollerMovementControls.SetActive(a);
    }

    public void mixerTruckMovement_Status(bool a)
    {
        mixerTruckMovement.SetActive(a);
    }

    public void busMovementControls_Status(bool a)
    {
        busMovementControls.SetActive(a);
    }

    public void roadPainterMovementControls_Status(bool a)
    {
        roadPainterMovementControls.SetActive(a);
    }












}
