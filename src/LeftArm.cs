/*
 * Moves a hand object over a bounded floor area from a stick input and lets it pick up, carry and
 * drop an ingredient found by a child Detector. Input callbacks only store the stick value or
 * change the grab state, and only while the GameManager allows input. FixedUpdate turns the stored
 * stick value into movement and clamps the position. Update swaps the open and grab hand models
 * and moves any held ingredient onto the hand. Grabbing lowers the hand by 0.65 and releasing
 * raises it by the same amount, so each grab needs exactly one matching release.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class LeftArm : MonoBehaviour
{
    /// <summary>
    /// Units per second, scaled by the stick value and Time.deltaTime.
    /// </summary>
    [SerializeField]
    float speed = 7.0f;
    public GameObject openHand;
    public GameObject grabHand;
    /// <summary>
    /// Either "open" or "grab"; any other value leaves both hand models unchanged.
    /// </summary>
    private string model;
    private InputMaster inputMaster;
    private Vector2 moveAxis;
    private Detector detector;
    /// <summary>
    /// Kept in step with the Detector's own IsGrabbing flag on every grab and release.
    /// </summary>
    private bool isGrabbing;
    private AudioManager myAM;
    private GameManager gameManager;

    private void OnEnable()
    {
        // Relies on inputMaster being created in Awake, which Unity runs before OnEnable.
        inputMaster.Hands.MoveLeftHand.performed += HandleMove;
        inputMaster.Hands.MoveLeftHand.Enable();

        inputMaster.Hands.LeftHandGrabRelease.performed += HandleGrab;
        inputMaster.Hands.LeftHandGrabRelease.Enable();

        myAM = FindObjectOfType<AudioManager>();
    }

    private void OnDisable()
    {
        inputMaster.Hands.MoveLeftHand.performed -= HandleMove;
        inputMaster.Hands.MoveLeftHand.Disable();

        inputMaster.Hands.LeftHandGrabRelease.performed -= HandleGrab;
        inputMaster.Hands.LeftHandGrabRelease.Disable();
    }

    private void Awake()
    {
        inputMaster = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();
        // The Detector must sit on the first child; later code relies on this and reads it again
        // from there.
        detector = transform.GetChild(0).GetComponent<Detector>();
        model = "open";

    }

    void ModelSelect()
    {
        switch (model)
        {
            case "open":
                openHand.SetActive(true);
                grabHand.SetActive(false);
                break;
            case "grab":
                openHand.SetActive(false);
                grabHand.SetActive(true);
                break;
        }
    }

    void FixedUpdate()
    {
        // Dead zone: movement only happens if either stick component exceeds 0.5 in size. For
        // example, (0.4, 0.3) gives no movement, but (0.6, 0.1) moves along both axes.
        if (moveAxis.x > 0.5f || moveAxis.x < -0.5f || moveAxis.y > 0.5f || moveAxis.y < -0.5f)
            transform.position += new Vector3(moveAxis.x * Time.deltaTime * speed, 0.0f, moveAxis.y * Time.deltaTime * speed);

        // Keeps x within -4.5 to 0 and z within -6 to 0.5; an x of 0.2, for example, is snapped to
        // 0.
        if (transform.position.x < -4.5f)
        {
            transform.position = new Vector3(-4.5f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > 0.0f)
        {
            transform.position = new Vector3(0.0f, transform.position.y, transform.position.z);
        }

        if (transform.position.z < -6.0f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -6.0f);
        }
        else if (transform.position.z > 0.5f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, 0.5f);
        }
    }

    void Update()
    {

        // Runs before model is updated below, so the visible hand changes one frame after the grab
        // state does.
        ModelSelect();
        if (isGrabbing == true)
        {
            model = "grab";

            // ingredient follows hand
            if(detector.GetDetectedIngredient().gameObject.tag == "Ingredient") {
                detector.GetDetectedIngredient().transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            } else {
                isGrabbing = false;
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.65f, transform.position.z);
                detector.IsGrabbing = false;
            }
        }
        else
        {
            model = "open";
        }
    }

    private void HandleMove(InputAction.CallbackContext context)
    {
        // While input is blocked the stored stick value is left as it was.
        if (!gameManager.AllowInput) return;
        moveAxis = context.ReadValue<Vector2>();
    }

    private void HandleGrab(InputAction.CallbackContext context)
    {
        if (!gameManager.AllowInput) return;

        // for holding ingredients
        if (detector.DetectedIngredient && !isGrabbing
        && context.ReadValue<float>() > 0.95f && detector.GetDetectedIngredient().GetComponent<Ingredient>().IsPickable)
        {
            Debug.Log(context.ReadValue<float>());
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.65f, transform.position.z);
            
            isGrabbing = true;
            
            gameObject.transform.GetChild(0).GetComponent<Detector>().IsGrabbing = true;
            // Zeroing both velocities stops the physics body from carrying old motion while it is
            // held.
            detector.GetDetectedIngredient().GetComponent<Rigidbody>().velocity = Vector3.zero;
            detector.GetDetectedIngredient().GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

            PlayGrabSound();
        }
        // Release happens below 0.95; a value of exactly 0.95 neither grabs nor releases.
        if(context.ReadValue<float>() < 0.95f && isGrabbing)
        {
            isGrabbing = false;
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.65f, transform.position.z);
            gameObject.transform.GetChild(0).GetComponent<Detector>().IsGrabbing = false;
            detector.GetDetectedIngredient().GetComponent<Rigidbody>().velocity = Vector3.zero;
            
            PlayGrabSound();
        }
    }

    public bool IsGrabbing {
        get { return isGrabbing; }
    }

    void PlayGrabSound() {
        // The integer upper bound is exclusive, so this picks a sound from ItemNoise1 to
        // ItemNoise6.
        int itemNoise = Random.Range(1, 7);

        myAM.Play("ItemNoise" + itemNoise.ToString());
    }

}
