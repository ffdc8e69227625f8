using UnityEngine;

/// <summary>
/// Pooled player projectile that is hidden and disabled instead of destroyed, then reused through
/// reset.
/// </summary>
public class Projectile_Player : MonoBehaviour
{
    public float speed;
    public GameObject projectileDeath;

    float lifeTime;
    float initialLifeTime = 3f;

    GameObject originalParent;
    Rigidbody2D rb2d;
    SpriteRenderer sp;

    void Start()
    {
        lifeTime = initialLifeTime;
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = transform.right * speed; // shoot gun
        // The first parent is remembered so recycled projectiles return to the pool container.
        originalParent = transform.parent.gameObject;
        sp = GetComponent<SpriteRenderer>();
        
    }

    void Update()
    {
        if (lifeTime > 0)
        {
            lifeTime -= Time.deltaTime;
        }
        else
        {
            resetParent();
            // After 3 seconds the projectile is deactivated, which marks it free for reuse by the
            // pool.
            gameObject.SetActive(false);
        }
    }
    // if shoot the other brother, damage player, if shoot something else, throw projectile deat           
    void OnTriggerEnter2D(Collider2D collision)
    {
       // A shot that already hit something takes no more contacts from the same step, such as a
       // brother's second collider.
       if (!gameObject.GetComponent<BoxCollider2D>().enabled) return;
       // Shooter is told apart by the projectile's name, so prefab names must contain Akin or
       // Iberu.
       if (gameObject.name.Contains("Akin") && collision.name.Contains("Iberu"))
        {
            Player.player.playerIberu.HPIberu -= Player.player.playerAkin.power;
        }
        if (gameObject.name.Contains("Iberu") && collision.name.Contains("Akin"))
        {  
            Player.player.playerAkin.HPAkin += Player.player.playerIberu.heal;
            // Iberu's shots heal Akin, capped at 30 HP.
            Player.player.playerAkin.HPAkin = Mathf.Clamp(Player.player.playerAkin.HPAkin, 0, 30);
        }

        if (collision.CompareTag("Enemy") || collision.CompareTag("Ground") || collision.CompareTag("Player")) {
            shootDown ();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // if it shoots outside of the room, reset it (avoids out of map projectiles to be shooted later)
        if (collision.name.Contains("Room")) {
            shootDown();
        }
    }

    // die die die die
    void shootDown () {
        // Hitting something only hides the projectile and stops physics; it stays active until its
        // lifetime ends.
        rb2d.Sleep();
        sp.enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        Instantiate(projectileDeath, transform.position, transform.rotation);
    }
    // used to avoid losing the projectile and destroying it
    public void resetParent()
    {
        transform.SetParent(originalParent.transform);
    }


    // reset projectile 
    public void reset() {
        resetParent();
        lifeTime = initialLifeTime;
        // WakeUp undoes the Sleep from shootDown; velocity is then set again along the new facing.
        rb2d.WakeUp();
        rb2d.velocity = Vector3.zero;
        rb2d.velocity = transform.right * speed; // shoot gun
        sp.enabled = true;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
}
