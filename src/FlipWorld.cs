/*
 * Starts MainState's 180-degree world flip about the character's current position each time it is
 * triggered. The sound plays only on the first trigger. Exiting does nothing.
 */
using UnityEngine;

public class FlipWorld : TriggerAbstract
{
    public bool soundPlayed = false;
    public MainState worldState;

    public AudioSource sound;
    public override void TriggerEvent(){
        worldState.StartRotate();
        if (soundPlayed == false){
            sound.Play();
            soundPlayed = true;
        }
        return;
    }

    public override void ExitTriggerEvent(){
        return;
    }
}
