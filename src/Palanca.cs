/*
 * Lever whose triggered flag shows whether Akin or Iberu, matched by exact name, touches it
 * through a trigger or a solid collider. It is one bool, not a count, so either brother leaving
 * clears it even if the other stays.
 */
using UnityEngine;

public class Palanca : MonoBehaviour
{

    public bool activated;
    public bool triggered;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name.Equals("Akin") || collision.name.Equals("Iberu"))
        {
            triggered = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name.Equals("Akin") || collision.name.Equals("Iberu"))
        {
            triggered = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name.Equals("Akin") || collision.gameObject.name.Equals("Iberu"))
        {
            triggered = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.name.Equals("Akin") || collision.gameObject.name.Equals("Iberu"))
        {
            triggered = false;
        }
    }
}
