using UnityEngine;
using UnityEngine.SceneManagement;

// loads the scene if the player is dead
public class GameManager : MonoBehaviour
{

    public static GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        // Static handle set in Start, so it is only usable after this object has started.
        gameManager = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Player.player.playerAlive) {
            // Reloads the World scene on any frame where the player is flagged dead.
            SceneManager.LoadScene("World");
        }
    }
}
