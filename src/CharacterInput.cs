/*
 * Turns mouse and keyboard input into body yaw, camera pitch and physics movement, and decides
 * which interactive object the player is aiming at. Update reads the axes and stores moveState,
 * moveNormal and moveMagnitudeMerged, and FixedUpdate then turns those into Rigidbody forces. Each
 * frame a camera ray on layer 10 finds a TriggerAbstract under the crosshair. It calls
 * TriggerEvent on that target and ExitTriggerEvent on the previous frame's target. Physical
 * trigger volumes that are entered or left reach their TriggerAbstract the same way.
 */
using UnityEngine;

public class CharacterInput : MonoBehaviour
{
    public MainState systemCtrl;
    public float rotationSpeed = 1;
    public float moveSpeed = 1;
    public float vRotationOffset = 10;
    public float vUpLimit = 30;
    public float vDownLimit = 30;
    public Vector3 moveNormal;
    public Vector2 lastMouse;
    public Rigidbody rigidbodySelf;
    public GameObject CameraObject;
    public TriggerAbstract sightEvent;
    public bool groundedState = false;
    public bool rotateState = false;
    public bool vRotateState = false;
    public bool moveState = false;
    public float rotateMagnitude = 0;
    public float vRotateMagnitude = 0;
    /// <summary>
    /// Running pitch total, kept strictly between -vDownLimit and vUpLimit by HandleRotation.
    /// </summary>
    public float vTrack = 0;
    public float moveMagnitudePrograde = 0;
    public float moveMagnitudeAnitnormal = 0;
    public float moveMagnitudeMerged = 0;
    // Start is called before the first frame update
    void Start()
    {
        rigidbodySelf = gameObject.GetComponent<Rigidbody>();
        // Locking the cursor keeps it at the screen centre while the mouse axes keep reporting
        // movement.
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        HandleRotation();
        HandleMove();
        Reticle();
    }

    protected void Reticle(){

        // The previous frame's target always gets its exit call before the new ray is cast. An
        // object aimed at over consecutive frames therefore gets an exit and then a trigger every
        // frame.
        if (sightEvent != null){
            sightEvent.ExitTriggerEvent();
            sightEvent = null;
        }
        int layerMask = 1 << 10;
            RaycastHit hit;
            if (Physics.Raycast(CameraObject.transform.position, CameraObject.transform.forward, out hit, Mathf.Infinity, layerMask))
            {
                // Every collider on layer 10 is expected to carry a TriggerAbstract. The result is
                // stored so the next frame can call its exit.
                sightEvent = hit.transform.gameObject.GetComponent(typeof(TriggerAbstract)) as TriggerAbstract;
                sightEvent.TriggerEvent();
            }
    }

    /// <summary>
    /// The entering collider is expected to carry a TriggerAbstract.
    /// </summary>
    public void OnTriggerEnter(Collider col){
        (col.gameObject.GetComponent(typeof(TriggerAbstract)) as TriggerAbstract).TriggerEvent();
        return;
    }

    public void OnTriggerExit(Collider col){
        (col.gameObject.GetComponent(typeof(TriggerAbstract)) as TriggerAbstract).ExitTriggerEvent();
        return;
    }

    protected void HandleRotation(){
        // vRotateState is not cleared here. After the first vertical mouse movement the pitch
        // block runs every frame, with a step of 0 while the mouse is still.
        vRotateMagnitude = 0;
        rotateMagnitude = 0;
        rotateState = false;
        rotateMagnitude = 0;
        if (Input.GetAxis("Mouse X") != 0){
            rotateMagnitude = Input.GetAxis("Mouse X");
            rotateState = true;
        }
        if (Input.GetAxis("Mouse Y") != 0){
            vRotateMagnitude = Input.GetAxis("Mouse Y");
            vRotateState = true;
        }

        if ((vRotateState == true)){
            // The step is rejected whole rather than clamped. For example, with vTrack at 29, a
            // step of 2 and vUpLimit at 30, the total of 31 is not below 30, so no pitch is
            // applied and vTrack stays at 29.
            if (((vTrack) + vRotateMagnitude*Time.deltaTime*rotationSpeed*vRotationOffset) < vUpLimit &&((vTrack + vRotateMagnitude*Time.deltaTime*rotationSpeed*vRotationOffset) > -vDownLimit)){


                vTrack += vRotateMagnitude*Time.deltaTime*rotationSpeed*vRotationOffset;
                // The rotation angle is the negated vTrack step, about the camera's own right axis
                // through its own position.
                CameraObject.transform.RotateAround(CameraObject.transform.position,CameraObject.transform.right,-vRotateMagnitude*Time.deltaTime*rotationSpeed*vRotationOffset);

                }
            
            }
        if (rotateState == true){
            // Yaw turns the whole body about its up axis and carries an extra factor of 2, so it
            // turns twice as fast as pitch for the same mouse input.
            transform.RotateAround(transform.position,transform.up,rotateMagnitude*2*rotationSpeed*Time.deltaTime*vRotationOffset);
            };
        
    }


    protected void HandleMove(){
        moveState = false;
        moveMagnitudePrograde = 0;
        moveMagnitudeAnitnormal = 0;
        // With no input, moveNormal and moveMagnitudeMerged keep their old values, but moveState
        // stays false, so FixedUpdate adds no force.
        if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0){
            moveMagnitudePrograde = Input.GetAxis("Vertical");
            moveMagnitudeAnitnormal = Input.GetAxis("Horizontal");
            moveNormal = (moveMagnitudePrograde * transform.forward + moveMagnitudeAnitnormal * transform.right).normalized;
            // Forward and right are orthogonal unit vectors, so full diagonal input (1, 1) gives a
            // magnitude of about 1.414, while a single axis gives 1.
            moveMagnitudeMerged = (moveMagnitudePrograde * transform.forward + moveMagnitudeAnitnormal * transform.right).magnitude;
            moveState = true;
        }
    }
    
    public void FixedUpdate(){
    
        if (moveState == true){
            int layerMask;
            // invertState chooses which obstacle layer, 9 or 8, the step-up ray checks.
            layerMask = 1 << 8;
            if (systemCtrl.invertState == true){
                layerMask = 1 << 9;
            }
            // The ray starts half a unit below the body centre and reaches
            // moveMagnitudeMerged*moveSpeed ahead. For example, input 1 with moveSpeed 10 checks
            // 10 units.
            if (Physics.Raycast(transform.position - transform.up*0.5f, moveNormal, moveMagnitudeMerged*moveSpeed, layerMask)){
                    // When something is ahead, 1.5 times the body's up vector is added to the push
                    // so the body climbs. For example, magnitude 1 and moveSpeed 10 gives
                    // (moveNormal + 1.5*up)*10.
                    rigidbodySelf.AddForce((moveNormal + transform.up*1.5f) * moveMagnitudeMerged * moveSpeed);
                }
            
            else
                {
                    rigidbodySelf.AddForce(moveNormal * moveMagnitudeMerged * moveSpeed);
                }
            }
                
    }
}
