/*
 * Watches its trigger for Akin and Iberu, matched by exact name, and stores a flag and the object
 * for each. While both flags are set, Update moves each brother to its own destination every
 * frame.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public Transform newPositionAkin;
    public Transform newPositionIberu;

    bool iberu;
    bool akin;

    GameObject goAkin;
    GameObject goIberu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (iberu && akin) {
            teleport();
        }
    }

    // set start and end positions
    void OnTriggerEnter2D (Collider2D collision) {
        if (collision.name.Equals("Iberu")) {
            iberu = true;
            goIberu = collision.gameObject;
        }
        if (collision.name.Equals("Akin")) {
            akin = true;
            goAkin = collision.gameObject;
        }
    }

    void OnTriggerExit2D (Collider2D collision){
        if (collision.name.Equals("Iberu")) {
            iberu = false;
            // The reference is cleared along with the flag, and teleport runs only while both
            // flags are set, so it never moves a brother who has left.
            goIberu = null;
        }
        if (collision.name.Equals("Akin")) {
            akin = false;
            goAkin = null;
        }
    }

    void teleport() {
        goIberu.transform.position = newPositionIberu.position;
        goAkin.transform.position = newPositionAkin.position;
    }
}
