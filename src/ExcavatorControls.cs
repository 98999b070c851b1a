using System;
using UnityEngine;
using CnControls;

public class ExcavatorControls : MonoBehaviour {

    public SimpleJoystick simpleJoystick_Horizontal, simpleJoystick_Vertical;
    public bool using_escavatorControls;

    public bool escavatorHandDown;

    public bool escavatorHandUp;

    public float rotationValue;
    public float rotationValueArm;
    public float clamp_valueForeArm, clamp_valueArm;

    public GameObject escavatorBody;
    public GameObject escavatorForeArm;
    public GameObject escavatorArm;
    public GameObject escavatorHand;
    public GameObject escavator_escavateCamera;

    public int escavatorCounter;
    public int ForArmMaxUp, ForArmMaxDown;
    public float ForeArmMoveSpeed, ArmMoveSpeed, handMoveSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
    void LateUpdate()
    {
        // Runs in LateUpdate so joystick values set during Update are already current for this
        // frame.
        if (using_escavatorControls == true)
        {
            //* Body Rotation *//
            if ((simpleJoystick_Horizontal.HorizintalAxis_Value > 0.3f) && simpleJoystick_Horizontal.joystickPress_state == true && (simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal")))
            {
                // Only y is kept; x and z are forced to zero on every turn step, so the body can
                // never tilt.
                escavatorBody.transform.localEulerAngles = new Vector3(0, escavatorBody.transform.localEulerAngles.y + (rotationValue), 0);
            }
            else if (simpleJoystick_Horizontal.HorizintalAxis_Value < -0.3f && simpleJoystick_Horizontal.joystickPress_state == true && (simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal")))
            {
                escavatorBody.transform.localEulerAngles = new Vector3(0, escavatorBody.transform.localEulerAngles.y - (rotationValue), 0);
            }



            //* Arm Movements *//
            if (simpleJoystick_Horizontal.VerticalAxis_Value > 0.3f && simpleJoystick_Horizontal.joystickPress_state == true && (simpleJoystick_Horizontal.VerticalAxis.Name.Equals("Vertical")))
            {
                // Euler x is read back in 0 to 360, so the allowed range wraps: 0 up to 80 plus a
                // step, or above 271. Subtracting ArmMoveSpeed from 0 gives a value near 360, still
                // inside.
                if ((escavatorHand.transform.localEulerAngles.x >= 0 && escavatorHand.transform.localEulerAngles.x < 80 + ArmMoveSpeed) || (escavatorHand.transform.localEulerAngles.x > 271 && escavatorHand.transform.localEulerAngles.x < 360))
                {
                    escavatorHand.transform.localEulerAngles = new Vector3(escavatorHand.transform.localEulerAngles.x - ArmMoveSpeed, 0, 0);
                    escavatorHandUp = true;
                    escavatorHandDown = false;

                }
            }

            else if ((simpleJoystick_Horizontal.VerticalAxis_Value < -0.3f) && simpleJoystick_Horizontal.joystickPress_state == true && (simpleJoystick_Horizontal.VerticalAxis.Name.Equals("Vertical")))
            {
                // Each direction's range reaches one step past the other's edges, so a step that
                // lands past an edge can still be undone by the opposite stick.
                if ((escavatorHand.transform.localEulerAngles.x >= 0 && escavatorHand.transform.localEulerAngles.x < 80) || (escavatorHand.transform.localEulerAngles.x >= 271 - ArmMoveSpeed && escavatorHand.transform.localEulerAngles.x < 360))
                {
                    escavatorHand.transform.localEulerAngles = new Vector3(escavatorHand.transform.localEulerAngles.x + ArmMoveSpeed, 0, 0);
                    escavatorHandDown = true;
                    escavatorHandUp = false;
                }
            }


            //* Fore Arm Movements *//

            if ((simpleJoystick_Vertical.VerticalAxis_Value) > 0.2f && simpleJoystick_Vertical.joystickPress_state == true && (simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical")))
            {
                // Fore arm range wraps around zero: 0 to 15 plus a step, or above 341. Once a step
                // pushes it past an edge, that direction stops and only the other direction can
                // bring it back.
                if ((escavatorForeArm.transform.localEulerAngles.x >= 0 && escavatorForeArm.transform.localEulerAngles.x < 15 + ForeArmMoveSpeed) || (escavatorForeArm.transform.localEulerAngles.x > 341 && escavatorForeArm.transform.localEulerAngles.x < 360))
                {
                    escavatorForeArm.transform.localEulerAngles = new Vector3(escavatorForeArm.transform.localEulerAngles.x - ForeArmMoveSpeed, 0, 0);
                }
            }
            else if ((simpleJoystick_Vertical.VerticalAxis_Value) < -0.2f && simpleJoystick_Vertical.joystickPress_state == true && (simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical")))
            {
                if ((escavatorForeArm.transform.localEulerAngles.x >= 0 && escavatorForeArm.transform.localEulerAngles.x < 15) || (escavatorForeArm.transform.localEulerAngles.x > 341 - ForeArmMoveSpeed && escavatorForeArm.transform.localEulerAngles.x < 360))
                {
                    escavatorForeArm.transform.localEulerAngles = new Vector3(escavatorForeArm.transform.localEulerAngles.x + ForeArmMoveSpeed, 0, 0);
                }
            }



            // The vertical-purpose joystick's horizontal axis drives the arm, with a 0.2 dead zone
            // against 0.3 on the other stick.
            if ((simpleJoystick_Vertical.HorizintalAxis_Value) > 0.2f && simpleJoystick_Vertical.joystickPress_state == true && (simpleJoystick_Vertical.HorizintalAxis.Name.Equals("Horizontal")))
            {
                if ((escavatorArm.transform.localEulerAngles.x >= 0 && escavatorArm.transform.localEulerAngles.x < handMoveSpeed) || (escavatorArm.transform.localEulerAngles.x > 271 && escavatorArm.transform.localEulerAngles.x <= 360))
                {
                    // Allowed range 0 to a step or above 271: starting at 0 and subtracting
                    // handMoveSpeed wraps to near 360, inside the range.
                    escavatorArm.transform.localEulerAngles = new Vector3(escavatorArm.transform.localEulerAngles.x - handMoveSpeed, 0, 0);

                }
            }
            else if ((simpleJoystick_Vertical.HorizintalAxis_Value) < -0.2f && simpleJoystick_Vertical.joystickPress_state == true && (simpleJoystick_Vertical.HorizintalAxis.Name.Equals("Horizontal")))
            {
                // The first half can never be true, so this direction only moves while x is above
                // 271 less a step and below 360; at exactly 0 only the other direction applies.
                if ((escavatorArm.transform.localEulerAngles.x >= 0 && escavatorArm.transform.localEulerAngles.x < 0) || (escavatorArm.transform.localEulerAngles.x > 271 - handMoveSpeed && escavatorArm.transform.localEulerAngles.x < 360))
                {
                    escavatorArm.transform.localEulerAngles = new Vector3(escavatorArm.transform.localEulerAngles.x + handMoveSpeed, 0, 0);
                }
            }
        }
    }
}
