/*
 * Activates appearingWall each time it is triggered, whether by the crosshair or by a trigger
 * volume. Exiting does nothing.
 */
using UnityEngine;

public class EndTrigger : TriggerAbstract
{
    public GameObject appearingWall;

    public Vector3 characterlast;

    public MainState system;

    public Vector3 wallOffset;
    public override void TriggerEvent(){   
        appearingWall.SetActive(true);
    }
    public override void ExitTriggerEvent(){
        return;
    }
    
}
