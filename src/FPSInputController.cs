/*
 * Each frame it reads the horizontal and vertical input axes and the jump button and passes them
 * to the CharacterMotor on the same GameObject. The motor is fetched once in Awake, so Update
 * needs Awake to have run first. Movement input is reshaped and then turned into world space with
 * the object's rotation.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputController : MonoBehaviour
{
    private CharacterMotor motor;

    public virtual void Awake()
    {
        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
    }

    public virtual void Update()
    {
        Vector3 directionVector;
        directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        // The zero check keeps the division below from dividing by a length of zero when there is
        // no input.
        if (directionVector != Vector3.zero)
        {
            float directionLength;
            directionLength = directionVector.magnitude;
            // Divide by length to get the direction, then scale by the capped length squared:
            // input (0.5,0,0) becomes (0.25,0,0), and diagonal (1,0,1) stays length 1.
            directionVector = directionVector / directionLength;
            directionLength = Mathf.Min(1, directionLength);
            directionLength = directionLength * directionLength;
            directionVector = directionVector * directionLength;
        }
        motor.inputMoveDirection = transform.rotation * directionVector;
        motor.inputJump = Input.GetButton("Jump");
    }
}
