/*
 * Moves an enemy along one axis and reverses it when a probe circle touches the chosen layers. It
 * also trades damage and healing with the brothers on trigger contact. FixedUpdate samples the
 * probe into isObstacle. Update reads that flag, sets no velocity while blocked, and destroys the
 * enemy with a death effect once HPEnemy drops below zero.
 */
using UnityEngine;

public class BasicEnemy : MonoBehaviour
{
    public int powerEnemy;
    public int HPEnemy;
    public float checkRadious;
    public float movement;
    public float speed;
    private float maxlife = 12;
    public bool updownTRUE_leftrightFALSE; 
    public LayerMask whatIsDefault; 

    public Transform obstacleCheck;

    public GameObject enemyDeaht;

    private bool isObstacle;
    private Rigidbody2D rb2d;


    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Zero HP keeps the enemy alive; only a negative value kills it.
        if (HPEnemy < 0) {
            enemyDie();
            Destroy(gameObject);
        } 
        if (!isObstacle)
        {
            if (!updownTRUE_leftrightFALSE)
            {
                 moveForward();
            }
            else 
            {
                 moveUpward();
            }
            
        }
    }

    void FixedUpdate()
    {
       isObstacle = Physics2D.OverlapCircle(obstacleCheck.position, checkRadious, whatIsDefault);
       if (isObstacle) {
            if (updownTRUE_leftrightFALSE)
                {
                    flipUp();
                }
            else 
                {
                    flip();
                }
       }
    }

    // damage or heal
    void OnTriggerEnter2D(Collider2D collision)
    {
        // damage for akin 
        if (collision.name.Equals("Akin"))
        {
            Player.player.takeDamage(powerEnemy, true);
        } 
        // damage for iberu
        else if (collision.name.Equals("Iberu"))
        {
             Player.player.takeDamage(powerEnemy, false);
        } 
        // akin attack
        else if (collision.name.Contains("Damage"))
        {
            // Attack colliders are recognised by a name fragment: Akin's power lowers HP and
            // Iberu's heal raises it.
            takeDamageEnemy(Player.player.playerAkin.power);
        } 
        // iberu attack
        else if (collision.name.Contains("Heal"))
        {
             takeHealEnemy(Player.player.playerIberu.heal);
        }
    }

    // if obstacle flip rotation
    void flip() 
    {
        rb2d.velocity = Vector2.zero;
        movement *= -1;
        transform.Rotate(0f, 180f, 0f);
    }
    // if obstacle flip vertical
    void flipUp() 
    {
        rb2d.velocity = Vector2.zero;
        // Vertical movers never rotate, so flipUp mirrors the probe's local y to the new leading
        // side instead, for example 0.5 becomes -0.5.
        movement *= -1;
        Vector3 localPosition = obstacleCheck.localPosition;
        localPosition.y *= -1;
        obstacleCheck.localPosition = localPosition; 
    }

    void moveForward() 
    {
        // Only x is driven; y keeps its current value, so other forces on that axis are left
        // alone.
        rb2d.velocity = new Vector2(movement * speed, rb2d.velocity.y);
    }

    void moveUpward() 
    {
        rb2d.velocity = new Vector2(rb2d.velocity.x, movement * speed);
    }

    void enemyDie () 
    {
        Instantiate(enemyDeaht, transform.position, Quaternion.identity);
    }

    // if takes damage
    void takeDamageEnemy(int damage)  
    {
        HPEnemy -= damage;
    }

    void takeHealEnemy(int heal) 
    {
        HPEnemy += heal;
        // Clamps into -4..maxlife (12): HP 11 healed by 2 becomes 12, and HP -10 healed by 2
        // becomes -4, which is still below zero, so the enemy still dies.
        HPEnemy = (int)Mathf.Clamp(HPEnemy, -4 , maxlife);
    }

    // draw Gizmos
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the probe circle in the editor so checkRadious can be matched to the level.
        Gizmos.DrawSphere(obstacleCheck.position, checkRadious);
    }
}
