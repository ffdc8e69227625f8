/*
 * Turns the room's virtual camera on when a brother's solid collider enters the room trigger and
 * off when it leaves, but only while the brothers are under 3 units apart.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public GameObject virtualCam;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Equals("Iberu") || other.name.Equals("Akin"))
        {
            if (!other.isTrigger && Player.player.areBrothersClose())
            {
                virtualCam.SetActive(true);
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name.Equals("Iberu") || other.name.Equals("Akin"))
        {          
            if (!other.isTrigger && Player.player.areBrothersClose())
            {
                virtualCam.SetActive(false);
            }
        }
    }
}
