/*
 * Starts MainState's 90-degree second world rotation about the character each time it is
 * triggered. Exiting does nothing.
 */
using UnityEngine;

public class StartFall : TriggerAbstract
{
    public MainState worldState;
    public override void TriggerEvent(){
        worldState.StartRotateB();
        return;
    }

    public override void ExitTriggerEvent(){
        return;
    }
}
