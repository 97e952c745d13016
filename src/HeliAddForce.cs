using UnityEngine;

public class HeliAddForce : MonoBehaviour
{

    public Rigidbody rigidBody;
    public GameObject explode;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {
        rigidBody = this.GetComponent<Rigidbody>();
        // Scaled by the fixed physics step, so this one-off launch is the same whatever the frame
        // rate; at a 0.02 s step the multiplier is 1200.
        rigidBody.AddForce(new Vector3(0.2f, 1, 0) * Time.fixedDeltaTime * 60000, ForceMode.Impulse);
        rigidBody.AddTorque(Vector3.right * Time.fixedDeltaTime * 40, ForceMode.Impulse);
        print("It is working");
    }
    void Awake()
    {

    }
    void OnEnable()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider hit)
    {
        print("Heli Collides with : " + hit.GetComponent<Collider>().name);
        if (hit.GetComponent<Collider>().tag.Equals("Water"))
        {
            print("Water Collides with me");
            explode.SetActive(true);
            // The whole root object is removed 2 seconds later, leaving the explosion visible
            // until then.
            Destroy(gameObject.transform.root.gameObject, 2f);
            if (Constants.isSoundOn())
            {
                AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position);
            }
        }
    }
}
