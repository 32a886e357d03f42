/*
 * Moves a hand over the desk from the right-hand input actions and lets it pick up and carry
 * ingredients. The input callbacks store the stick axis and act on the grab trigger only while
 * GameManager.AllowInput is true; FixedUpdate moves and clamps the hand, and Update keeps a held
 * ingredient on the hand and swaps the open and grab models. The Detector on child 0 supplies the
 * ingredient under the hand and is told when a grab starts or ends.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class RightArm : MonoBehaviour
{
    public GameObject openHand;
    public GameObject grabHand;
    /// <summary>
    /// Which model ModelSelect shows, "open" or "grab"; any other value leaves both models as they
    /// are.
    /// </summary>
    string model;

    /// <summary>
    /// Created in Awake, which runs before OnEnable, so the subscriptions there find it set.
    /// </summary>
    private InputMaster inputMaster;

    [SerializeField]
    private float speed = 7f;

    private Vector2 moveAxis;

    private Detector detector;
    private bool isGrabbing;

    AudioManager myAM;

    GameManager gameManager;

    private void OnEnable()
    {
        inputMaster.Hands.MoveRightHand.performed += HandleMove;
        inputMaster.Hands.MoveRightHand.Enable();
        inputMaster.Hands.RightHandGrabRelease.performed += HandleGrab;
        inputMaster.Hands.RightHandGrabRelease.Enable();
        myAM = FindObjectOfType<AudioManager>();
    }

    private void OnDisable()
    {
        inputMaster.Hands.MoveRightHand.performed -= HandleMove;
        inputMaster.Hands.MoveRightHand.Disable();
        inputMaster.Hands.RightHandGrabRelease.performed -= HandleGrab;
        inputMaster.Hands.RightHandGrabRelease.Disable();
    }

    private void Awake()
    {
        inputMaster = new InputMaster();
    }
    

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();

        detector = transform.GetChild(0).GetComponent<Detector>();
        model = "open";
    }

    private void ModelSelect()
    {
        switch(model)
        {
            case "open":
                openHand.SetActive(true);
                grabHand.SetActive(false);
                break;
            case "grab":
                openHand.SetActive(false);
                grabHand.SetActive(true);
                break;
            default:
                break;
        }
    }

    private void FixedUpdate()
    {
        // Axis parts within ±0.5 are a dead zone: (0.4, 0.3) leaves the hand still, while (0.6, 0)
        // moves it 0.6 * speed units per second along x.
        if(moveAxis.x > 0.5f || moveAxis.x < -0.5f || moveAxis.y > 0.5f || moveAxis.y < -0.5f)
        transform.position += new Vector3(moveAxis.x * Time.deltaTime * speed, 0, moveAxis.y * Time.deltaTime * speed);

        //Lock horizontal movement to desk
        if (transform.position.x > 4.5f)
        {
            // Together these clamp x to [0, 4.5] and z to [-6, 0.5].
            transform.position = new Vector3(4.5f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x < 0)
        {
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }

        //Lock vertical movement to desk
        if (transform.position.z < -6f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
        }
        else if (transform.position.z > .5f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, .5f);
        }
    }

    public bool IsGrabbing { get { return isGrabbing; } }

    void Update()
    {
        // Runs before model is updated below, so the shown model trails the grab state by one
        // frame.
        ModelSelect();

        if (isGrabbing == true)
        {
            model = "grab";
            // While grabbing, the detected ingredient is put at the hand every frame; if the
            // detected object is no longer tagged "Ingredient", the grab ends and the hand rises
            // 0.65 back to its normal height.
            if (detector.GetDetectedIngredient().gameObject.tag == "Ingredient")
            {
            detector.GetDetectedIngredient().transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            } else
            {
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
        if (!gameManager.AllowInput) return;

        moveAxis = context.ReadValue<Vector2>();
    }

    private void HandleGrab(InputAction.CallbackContext context)
    {
        if (!gameManager.AllowInput) return;

        if (detector.DetectedIngredient == true && isGrabbing == false)
        {
            // A grab needs the trigger past 0.95 and a pickable ingredient; the hand drops 0.65
            // and the ingredient's velocities are zeroed.
            if (context.ReadValue<float>() > 0.95f && detector.GetDetectedIngredient().GetComponent<Ingredient>().IsPickable == true)
            {
                Debug.Log(context.ReadValue<float>());
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.65f, transform.position.z);
                isGrabbing = true;
                gameObject.transform.GetChild(0).GetComponent<Detector>().IsGrabbing = true;
                detector.GetDetectedIngredient().GetComponent<Rigidbody>().velocity = Vector3.zero;
                detector.GetDetectedIngredient().GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                PlayGrabSound();
            }
        }
        // Releases once the trigger falls below 0.95, raising the hand by the same 0.65; a value
        // of exactly 0.95 neither grabs nor releases.
        if (context.ReadValue<float>() < 0.95f && isGrabbing == true)
        {
            isGrabbing = false;
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.65f, transform.position.z);
            gameObject.transform.GetChild(0).GetComponent<Detector>().IsGrabbing = false;
            detector.GetDetectedIngredient().GetComponent<Rigidbody>().velocity = Vector3.zero;
            PlayGrabSound();
        }
    }

    void PlayGrabSound()
    {
        // The integer Range excludes its upper bound, so this plays one of ItemNoise1 to
        // ItemNoise6.
        int rand = Random.Range(1, 7);

        myAM.Play("ItemNoise" + rand);
    }
}
