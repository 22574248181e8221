/*
 * Moves a player one grid unit per key press by shifting the Hitbox, then makes the Player model
 * and camera follow it. When this object's position matches a TNT or slime object, the Player
 * shrinks or grows, and that object is moved away.
 */
using UnityEngine;

public class BasicMovement : MonoBehaviour
{

    public GameObject[] TNTs;
    public GameObject[] Slimes;
    public GameObject Cam;
    public GameObject Hitbox;
    public GameObject Player;
    public AudioClip TNTBoom;
    public AudioClip SlimeHop;
    public AudioClip SlimeMove;
    private Vector3 Shrink;
    private Vector3 Grow;
    private AudioSource NoteBlock;
    private Vector3 Spawn;

    // Start is called before the first frame update
    void Start()
    {
        // Taken from this object's position at start; each TNT hit sends the Hitbox back to this
        // point.
        Spawn = transform.position;
        NoteBlock = GetComponent<AudioSource>();
        // Each TNT hit subtracts 0.25 on every axis, so a scale of 1 reaches 0 after four hits.
        Shrink = new Vector3(-0.25f, -0.25f, -0.25f);
        Grow = new Vector3(0.25f, 0.25f, 0.25f);
    }

    // Update is called once per frame
    void Update()
    {
        // This runs before this frame's key input, so the Player takes the Hitbox position from
        // the previous frame.
        Player.transform.position = Hitbox.transform.position;
        // GetKeyDown fires once per press, so holding a key still moves only one unit.
        if (Input.GetKeyDown(KeyCode.W))
        {
            Debug.Log("W key pressed");
            Hitbox.transform.position += Vector3.forward;
            NoteBlock.PlayOneShot(SlimeMove, 0.25f);
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            Debug.Log("A key pressed");
            Hitbox.transform.position += Vector3.left;
            NoteBlock.PlayOneShot(SlimeMove, 0.25f);
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            Debug.Log("S key pressed");
            Hitbox.transform.position += Vector3.back;
            NoteBlock.PlayOneShot(SlimeMove, 0.25f);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            Debug.Log("D key pressed");
            Hitbox.transform.position += Vector3.right;
            NoteBlock.PlayOneShot(SlimeMove, 0.25f);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("space key pressed");
            Hitbox.transform.position += Vector3.up;
            NoteBlock.PlayOneShot(SlimeHop, 0.5f);
        }

        for (int i = 0; i < TNTs.Length; i++)
        {
            // A hit counts only when this object and the TNT sit at practically the same point.
            if (transform.position == TNTs[i].transform.position)
            {
                Debug.Log("BOOM. you die");
                Player.transform.localScale += Shrink;
                Hitbox.transform.position = Spawn;
                NoteBlock.PlayOneShot(TNTBoom, 0.5f);
                // Moving the TNT 5 units below this object clears the spot so the same TNT cannot
                // trigger again next frame.
                TNTs[i].transform.position = new Vector3(transform.position.x, transform.position.y - 5, transform.position.z);
            }
        }

        for (int i = 0; i < Slimes.Length; i++)
        {
            if (transform.position == Slimes[i].transform.position)
            {
                Debug.Log("You got a slime!");
                Player.transform.localScale += Grow;
                NoteBlock.PlayOneShot(SlimeHop, 0.5f);
                Slimes[i].transform.position = new Vector3(transform.position.x, transform.position.y - 5, transform.position.z);
            }
        }

        
        // The camera sits 15 units above and 10 behind the Hitbox, so a Hitbox at (2,1,3) puts it
        // at (2,16,-7).
        Cam.transform.position = new Vector3(Hitbox.transform.position.x, Hitbox.transform.position.y + 15, Hitbox.transform.position.z - 10);
    }
}
