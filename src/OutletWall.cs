/*
 * On its first trigger, this activates appearingWall and records the wall's offset from the
 * character and the character's position. While armed, Update keeps the wall at that x offset from
 * the character, but only when the character is beyond the recorded x. Once the region returns to
 * CELL, istriggered is cleared so the wall can be armed again.
 */
using UnityEngine;

public class OutletWall : TriggerAbstract
{
    public GameObject appearingWall;
    public GameObject character;
    public Vector3 characterlast;
    public bool istriggered = false;
    public MainState system;

    public Vector3 wallOffset;
    public override void TriggerEvent(){
        if (istriggered != true){
            Debug.Log("outletAppeared");
            appearingWall.SetActive(true);
            istriggered = true;
            wallOffset = appearingWall.transform.position - character.transform.position;
            characterlast = character.transform.position;
        }
        
    }

    public void Update(){
        if (system.currentState == MainState.RegionState.CELL){
            istriggered = false;
        }
        if (istriggered == true){
            // The wall follows only in the positive x direction. For example, with characterlast.x
            // at 5 and an offset of 3, a character at x 7 puts the wall at 10. Stepping back below
            // x 5 leaves the wall where it was.
            if (character.transform.position.x > characterlast.x){
                appearingWall.transform.position = new Vector3(character.transform.position.x+wallOffset.x, appearingWall.transform.position.y, appearingWall.transform.position.z);
            }
        }
    }

    public override void ExitTriggerEvent(){
        return;
    }
}
