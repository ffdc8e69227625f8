using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.PostProcessing;
// universal player class for things that are global between the both brothers
public class Player : MonoBehaviour
{
    /// <summary>
    /// Global access point set in Awake, so other scripts can use it from their Start onward.
    /// </summary>
    public static Player player;

    public PostProcessProfile pppDanger;
    public PostProcessProfile pppNormal;
    public PostProcessVolume ppVolume;

    public PlayerAkin playerAkin;
    public PlayerIberu playerIberu;
    
    public bool playerAlive;

    private void Awake()
    {
        player = this;
    }

    // Start is called before the first frame update
    void Start()
    {
            playerAlive = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Either brother dropping below zero HP ends the game.
        if (playerAkin.HPAkin < 0 || playerIberu.HPIberu < 0){
            playerAlive = false;
        }
        // Low-health screen effect is driven only by Akin's HP, switching below 5.
        if (playerAkin.HPAkin < 5) {
            ppVolume.profile = pppDanger;
        } else {
            ppVolume.profile = pppNormal;
        }
    }

    void OnTriggerEnter2D (Collider2D collision) {
        // frutita
        if (collision.name.Contains("PowerUp"))
        {
            Destroy(collision.gameObject);
        } 
    }

    // ouch ouch 
    public void takeDamage (int Damage, bool toAkinTrueOrIberuFalse) {
        if (toAkinTrueOrIberuFalse){
            playerAkin.HPAkin -= Damage;
        } else {
            playerIberu.HPIberu -= Damage;
        }
        for (ushort i = 0; i < Damage; i++)
        {
            if (playerAkin.HPAkin < playerAkin.HPAkin/2 || playerIberu.HPIberu < playerIberu.HPIberu/2 ){
                ppVolume.profile = pppDanger;
            }
            if (playerAkin.HPAkin < 0 || playerIberu.HPIberu < 0){
                playerAlive = false;
            }
        }
    }
    // check if the brothers are very close to each other (for cameras and the close up attack)
    public bool areBrothersClose () {
        // Close means under 3 world units apart; this gates the room camera switching.
        return Vector3.Distance(playerAkin.Akin.transform.position, playerIberu.Iberu.transform.position) < 3;
    }

    public void regenLives(int up)
    {
        // Only Akin's HP is raised, with no upper limit.
        playerAkin.HPAkin += up;
    }
}
