/*
 * Pickup for the locket, working like the other pickups but with no sound. A click in range
 * deactivates this object and sets system.locket. MainState.Reset checks that flag before
 * restoring the dresser and locket.
 */
using UnityEngine;

public class LocketPickup : TriggerAbstract
{
    public float distanceThreshold = 2f;
    public bool isTriggered = false;
    public GameObject character;
    public MainState system;
    public GameObject UIEffect;
    public override void TriggerEvent(){
        if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ){
            UIEffect.SetActive(true);
        }

        if ((Input.GetMouseButtonDown(0)) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ) {
            gameObject.SetActive(false);
            Debug.Log("locket pickup sound");
            system.locket = true;
        }
    }

    public override void ExitTriggerEvent(){
        UIEffect.SetActive(false);
    }
}
