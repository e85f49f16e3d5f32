/*
 * Shows a prompt while the crosshair is on the picture and the character is within range. Holding
 * the mouse button in range, not just pressing it, marks the picture triggered and sets
 * system.locket. From then on, Update lifts the parent object with growing speed and plays the
 * sound once. Leaving the crosshair hides the prompt.
 */
using UnityEngine;

public class PictureTrigger : TriggerAbstract
{
    public float distanceThreshold = 2f;
    public bool isTriggered = false;
    public GameObject character;
    public MainState system;
    public GameObject UIEffect;
    public bool soundPlayed = false;
    public float accelerationAccum = 0;
    public AudioSource sound;
    public override void TriggerEvent(){
        if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ){
            UIEffect.SetActive(true);
        }

        if ((Input.GetMouseButton(0)) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ) {
            isTriggered = true;
            system.locket = true;
            
}}

    public void Update(){
        if (isTriggered == true ){
            accelerationAccum += Time.deltaTime;
            // accelerationAccum counts the seconds since triggering, so the upward speed is 10
            // times that value. After 2 seconds the parent rises 20 units per second. isTriggered
            // is never cleared here.
            transform.parent.position += new Vector3(0,accelerationAccum*10,0)*Time.deltaTime;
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
