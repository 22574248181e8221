using UnityEngine;

public class UFOFall : MonoBehaviour
{
    private Rigidbody rb;
    private Vector3 StartPosition;
    public AudioClip FlyUFO;
    private AudioSource Engine;
    public float Energy = 5;
    private Vector3 StartPos;
    
    // Start is called before the first frame update
    void Start()
    {
        // Get the Rigidbody component attached to the GameObject
        rb = GetComponent<Rigidbody>();

        // Save the starting position of the GameObject
        StartPosition = transform.position;
        
        //getting the audio file 
        Engine = GetComponent<AudioSource>();
        //playing the audio file 
        Engine.PlayOneShot(FlyUFO, 0.5f);

        // Holds the same value as StartPosition; reset uses this one.
        StartPos = transform.position;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.R))
        {
            transform.position = StartPos;
            rb.velocity = new Vector3(0, 0, 0);
        }
        if (Input.GetKey(KeyCode.W))
        {
            rb.AddForce(transform.forward * Energy);
        }
        
        if (Input.GetKey(KeyCode.D))
        {
            rb.AddForce(transform.right * Energy);
        }
        
        if (Input.GetKey(KeyCode.S))
        {
            rb.AddForce(-transform.forward * Energy);
        }
        
        if (Input.GetKey(KeyCode.A))
        {
            rb.AddForce(-transform.right * Energy);
        }
        
        // Apply downward force if the Q key is pressed
        if (Input.GetKey(KeyCode.Q))
        {
            rb.AddForce(-transform.up * Energy);
        }

        // Apply upward force if the E key is pressed
        if (Input.GetKey(KeyCode.E))
        {
            rb.AddForce(transform.up * Energy);
        }

        // Add drag if the shift key is pressed
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // At 50 steps a second, velocity falls to about 8% after one second held.
            rb.velocity *= 0.95f;
        }
    }
}
