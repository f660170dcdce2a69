/*
 * Moves its object by the input direction times walkSpeed each frame and runs a jump by hand, with
 * the upward speed losing gravity per second.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterMotor : MonoBehaviour
{
    public Vector3 inputMoveDirection;
    public bool inputJump;
    public float walkSpeed = 6;
    public float jumpSpeed = 8;
    public float gravity = 20;
    private bool jumping;
    private float groundHeight;
    private float verticalSpeed;

    public virtual void Update()
    {
        Vector3 position = transform.position + inputMoveDirection * walkSpeed * Time.deltaTime;
        if (inputJump && !jumping)
        {
            jumping = true;
            groundHeight = position.y;
            verticalSpeed = jumpSpeed;
        }
        if (jumping)
        {
            // Height rises before speed drops, so with the defaults and 0.1 s frames y goes 0.8,
            // 1.4, 1.8, 2.0, 2.0, 1.8 … and is back about nine frames in.
            position.y += verticalSpeed * Time.deltaTime;
            verticalSpeed -= gravity * Time.deltaTime;
            // Lands back at the height it jumped from.
            if (position.y <= groundHeight)
            {
                position.y = groundHeight;
                jumping = false;
            }
        }
        transform.position = position;
    }
}
