/*
 * Fires bullet rigidbodies from the crosshair on left mouse presses. A press sets the shared
 * coolingDown flag, and a button release clears it two seconds later.
 */
using UnityEngine;
using System.Collections;
public class spawning : MonoBehaviour {

    public Rigidbody theBullet;
    public int speed;
    public Transform crosshair;

    private bool coolingDown;
    Touch touch;
    public Transform gun;

    public Transform rota;
    void Update()
    {
        // A new coroutine starts every frame, and each one reads input only in the frame it
        // starts.
        StartCoroutine("bullet");


    }
    IEnumerator bullet()
    {
        if (Input.GetMouseButtonDown(0) && !coolingDown)
        {
          
            Rigidbody clone = Instantiate(theBullet, crosshair.position, crosshair.rotation) as Rigidbody;

           
            // The bullet moves along the crosshair's forward axis at speed units per second.
            clone.velocity = clone.transform.TransformDirection(Vector3.forward * speed);
            Destroy(clone.gameObject, 2);
            coolingDown = true;
            StopCoroutine("bullet");

        }
        else if (Input.GetMouseButtonDown(0) && coolingDown)
        {
            // Presses while cooling down fire one second late.
            yield return new WaitForSeconds(1.0f);
            Rigidbody clone = Instantiate(theBullet, crosshair.position, crosshair.rotation) as Rigidbody;


            clone.velocity = clone.transform.TransformDirection(Vector3.forward * speed);
            Destroy(clone.gameObject, 2);
            yield break;
        }

        if (Input.GetMouseButtonUp(0))
        {
            yield return new WaitForSeconds(2.0f);
            // Each release schedules its own reset, even if the button was pressed again since.
            coolingDown = false;
        }
        

    }
 

}
