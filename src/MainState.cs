/*
 * Holds shared progress: the current region, the item flags set by pickups, and invertState, which
 * CharacterInput reads. It also animates worldHousing. StartRotate and StartRotateB store the
 * character's position as a pivot and raise a flag. Update then turns the housing about that pivot
 * until 180 or 90 degrees have accumulated. Reset restores the character, world and walls,
 * reactivates furniture only for uncollected items, and leaves the item flags unchanged.
 */
using UnityEngine;

public class MainState : MonoBehaviour
{
    public enum RegionState{
        CELL, BACKWALL, CORRIDOR, WATER, INVERT, WATER_CORRIDOR, FALL,SPIN
    };
    public RegionState currentState = RegionState.CELL;
    public bool objectExit = false;
    /// <summary>
    /// true makes CharacterInput's step-up ray test layer 9, and false makes it test layer 8.
    /// </summary>
    public bool invertState = true;
    public bool electric = false;
    public bool phone = false;
    public bool locket = false;
    public bool blanket = false;
    public GameObject worldHousing;
    public Transform pointAxis;
    public GameObject character;
    public Vector3 characterInit;

    public bool rotating = false;
    public float roatateAccum = 0;
    public bool rotatingB = false;
    public float roatateBAccum = 0;

    public Vector3 rotateRef;
    public Vector3 rotateRefB;

    public float flipSpeed = 0;
    public float flipSpeedB = 60;

    public Vector3 worldInitPosition;
    public Quaternion worldInitRotation;

    public GameObject dissapearingWall;
    public GameObject outletWall;
    public Vector3 outletWallPos;


    public GameObject bed;
    public GameObject dresser;
    public GameObject shelf;
    public GameObject phoneS;
    public GameObject locketS;


    public void Start(){
        // The respawn point is fixed at (0, 15, 0) here, replacing any value set in the inspector.
        characterInit = new Vector3(0,15,0);
        // These starting placements are captured once, so Reset can restore them later.
        outletWallPos = outletWall.transform.position;
        worldInitPosition = worldHousing.transform.position;
        worldInitRotation = worldHousing.transform.rotation;


    }

    public void Update(){
        if (rotating){
            // With flipSpeed left at its default of 0, the accumulator never grows and the flip
            // never ends. The check comes before the step, so the total can pass 180 by up to one
            // frame's step.
            if (roatateAccum >= 180){
                    rotating = false;
                }
                else {
                    roatateAccum += Time.deltaTime*flipSpeed;
                    // The axis is this object's right vector, not the housing's, and the pivot is
                    // the character position stored by StartRotate.
                    worldHousing.transform.RotateAround(rotateRef,transform.right,Time.deltaTime*flipSpeed);
                }
            }
        if (rotatingB){
            if (roatateBAccum >= 90){
                    rotatingB = false;
                }
            else {
                    roatateBAccum += Time.deltaTime*flipSpeedB;
                    // The negative angle turns about this object's forward axis. At the default 60
                    // degrees per second, reaching 90 takes about 1.5 seconds.
                    worldHousing.transform.RotateAround(rotateRefB,transform.forward,Time.deltaTime*-flipSpeedB);
                }
            }
        }

    public void StartRotate(){
        // Calling this again mid-flip moves the pivot without clearing roatateAccum.
        rotateRef = character.transform.position;
        rotating = true;
        return;
    }
    public void StartRotateB(){
        rotateRefB = character.transform.position;
        rotatingB = true;
        return;
    }

    public void Reset(){
        character.transform.position = characterInit;
        rotating = false;
        rotatingB = false;
        // Clearing both accumulators lets each flip run again from zero.
        roatateBAccum = 0;
        roatateAccum = 0;
        worldHousing.transform.position = worldInitPosition;
        worldHousing.transform.rotation = worldInitRotation;
        outletWall.transform.position = outletWallPos;
        dissapearingWall.SetActive(true);
        outletWall.SetActive(false);
        // Furniture reappears only for items still missing. The shelf and phoneS both depend on
        // electric.
        if(blanket == false && bed != null){
            bed.SetActive(true);
        }
        if(electric == false && shelf != null){
            shelf.SetActive(true);
        }
        if((locket == false) && dresser != null){
            dresser.SetActive(true);
            locketS.SetActive(true);
        }
        if((electric == false) && phoneS != null){
            phoneS.SetActive(true);
        }
        // Returning to CELL also makes OutletWall clear its istriggered flag.
        currentState = RegionState.CELL;
        return;
    }
    
}
