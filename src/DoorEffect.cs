/*
 * Shows a prompt while the crosshair is on the door and the character is within distanceThreshold.
 * A click in range checks system.electric, locket and blanket. Unless all three are set, it plays
 * the sound, hides roomClear if the region is still CELL and moves the region to BACKWALL. When
 * all three are set, it starts Update swinging doorObj open. Leaving the crosshair hides the
 * prompt.
 */
using UnityEngine;

public class DoorEffect : TriggerAbstract
{
    public float distanceThreshold = 2f;
    public bool doorOpening = false;
    public float doorOpenSpeed = 1f;
    public float doorAccum = 0f;
    public GameObject dissapearingWall;
    public GameObject[] roomClear;
    public GameObject character;
    public MainState system;
    public GameObject UIEffect;
    public GameObject doorObj;
    public AudioSource sound;
    public override void TriggerEvent(){
        if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ){
            UIEffect.SetActive(true);
        }

        if ((Input.GetMouseButtonDown(0)) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold ) {

            if ((!((system.electric) && (system.locket) && (system.blanket)))){
                sound.Play();
                if (system.currentState == MainState.RegionState.CELL){
                    for(int i=0;i<roomClear.Length;i++){
                        roomClear[i].SetActive(false);
                    }
                }
                system.currentState = MainState.RegionState.BACKWALL;
            }
            else {
                doorOpening = true;
            }
        }

    }

    public void Update(){
        if (doorOpening==true){
            // The accumulator grows by the same angle as each rotation step. The check comes
            // before the step, so the final step can carry the total slightly past 90.
            if (doorAccum < 90){
                doorAccum += doorOpenSpeed * Time.deltaTime;
                // The pivot lies 4 units along the door's negative right axis, so the door swings
                // about that edge rather than its centre.
                doorObj.transform.RotateAround(doorObj.transform.position + doorObj.transform.right * -4f, doorObj.transform.up, doorOpenSpeed * Time.deltaTime);
            }
            
        }
        
    }

    public override void ExitTriggerEvent(){
        UIEffect.SetActive(false);
    }
}
