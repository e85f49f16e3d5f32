/*
 * Hides dissapearingWall when triggered, but only after the region state has become BACKWALL,
 * which DoorEffect sets. Exiting does nothing.
 */
using UnityEngine;

public class DoorWall : TriggerAbstract
{
    public GameObject dissapearingWall;
    public GameObject dissapearingWallB;
    public GameObject dissapearingWallC;
    public MainState system;
    public override void TriggerEvent(){
        if (system.currentState == MainState.RegionState.BACKWALL){
            dissapearingWall.SetActive(false);
        }
    }
    public override void ExitTriggerEvent(){
        return;
    }
}
