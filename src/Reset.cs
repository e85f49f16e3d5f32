/*
 * Calls MainState.Reset each time it is triggered, returning the character and world to their
 * starting state. Exiting does nothing.
 */
using UnityEngine;

public class Reset : TriggerAbstract
{
    public MainState worldState;
    public override void TriggerEvent(){
        worldState.Reset();
        return;
    }

    public override void ExitTriggerEvent(){
        return;
    }
}
