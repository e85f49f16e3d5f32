/*
 * Pickup that sets system.blanket, working like the locket pickup with a click in range and no
 * sound. MainState.Reset checks the blanket flag before reactivating the bed.
 */
using UnityEngine;

public class RopePickup : TriggerAbstract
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
            Debug.Log("rope pickup sound");
            system.blanket = true;
        }

    }

    public override void ExitTriggerEvent(){
        UIEffect.SetActive(false);
    }
}
