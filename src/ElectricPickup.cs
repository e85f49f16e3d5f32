/*
 * Pickup for electric. While the crosshair is on it and the character is in range, the prompt
 * shows. A click in range deactivates this object and sets system.electric. MainState.Reset checks
 * that flag before restoring the shelf and phoneS.
 */
using UnityEngine;

public class ElectricPickup : TriggerAbstract
{
    public float distanceThreshold = 2f;
    public bool isTriggered = false;
    public GameObject character;
    public MainState system;
    public GameObject UIEffect;
    public bool soundPlayed = false;
    public AudioSource sound;
    public override void TriggerEvent(){
        if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ){
            UIEffect.SetActive(true);
        }

        if ((Input.GetMouseButtonDown(0)) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ) {
            gameObject.SetActive(false);
            Debug.Log("electric pickup sound");
            system.electric = true;
            // The flag plays the sound once, even if this object is reactivated and clicked again.
            if (soundPlayed == false){
                sound.Play();
                soundPlayed = true;
            }
        }
    }

    public override void ExitTriggerEvent(){
        UIEffect.SetActive(false);
    }
}
