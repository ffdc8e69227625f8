/*
 * Handles one brother's input, animation, facing and shooting each frame, and moves the
 * Rigidbody2D with MovePosition in FixedUpdate. playerInput fills moveInput for FixedUpdate, and
 * both steps require canControl and Player.player.playerAlive. Shots come from a pool that grows
 * to projectileLimit and then recycles.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController playerController;

    public bool canControl; 

    public float moveSpeed;
    public float startTimeToShoot;

    public GameObject projectile;
    public GameObject projectileParent;
    public Transform shootPosition;

    private Rigidbody2D rb2d;
    private Animator animator;

    private Vector2 moveInput;

    private float timeToShoot;

    private int facing; // 0 = down, 1 = left, 2 = up, 3 = right

    private int facingShoot; // 0 = down, 1 = left, 2 = up, 3 = right

    /// <summary>
    /// After it is full, index 0 holds the projectile fired longest ago, because resetProjectile
    /// moves each reused one to the end.
    /// </summary>
    private List<GameObject> projectilePool;

    private int projectileLimit;

    // Start is called before the first frame update
    void Start()
    {
        playerController = this;
        canControl = true;
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        facing = 3;
        facingShoot = -1;
        timeToShoot = startTimeToShoot;
        projectileLimit = 12;
        projectilePool = new List<GameObject>();
    }
    // Update is called once per frame
    void Update()
    {
        playerInput();
        
           

    }

    // movement and input keys
    void playerInput()
    {
        if (canControl && Player.player.playerAlive)
        {
         
            moveInput.x = Input.GetAxisRaw("Horizontal");
            moveInput.y = Input.GetAxisRaw("Vertical");

            // Horizontal is sent as a magnitude; flip shows left versus right by rotating the
            // body.
            animator.SetFloat("Horizontal", Mathf.Abs(moveInput.x));
            animator.SetFloat("Vertical", moveInput.y);
            animator.SetBool("isMoving", moveInput.x != 0 || moveInput.y != 0);

            if (moveInput.x != 0) {
                facing = moveInput.x > 0 ? 3 : 1; // Right : Left
            } 
            // Vertical input is checked last, so it wins on diagonals: x 1 and y 1 gives facing 2
            // (up).
            if (moveInput.y != 0) {
                facing = moveInput.y > 0 ? 2 : 0; // Up : Down
            }

            facingShoot = facing;
            flip();
            // The cooldown counts down only while control is allowed. At zero it waits for a Fire1
            // press, and shoot restarts it.
            if (timeToShoot <= 0)
            {
                if (Input.GetButtonDown("Fire1"))
                {
                    shoot();

                }
            } else
            {
                timeToShoot -= Time.deltaTime;
            }
        }
    }

    void FixedUpdate()
    {
        if (canControl && Player.player.playerAlive)
        {
            rb2d.MovePosition(rb2d.position + moveInput * moveSpeed * Time.fixedDeltaTime);
        }
           
    }

    // shoot the projectile
    void shoot ()
    {
        timeToShoot = startTimeToShoot;
        // Below the limit a new projectile is created. At 12 the first inactive one is reused, and
        // if all are still flying, the oldest is pulled back and fired again.
        if (projectilePool.Count < projectileLimit)    
        {

            projectilePool.Add(Instantiate(projectile, shootPosition.position, shootPosition.rotation, projectileParent.transform));
        }
        else
        {
            foreach (var go in projectilePool)
            {
                if (!go.activeInHierarchy)
                 {
                     resetProjectile(go);
                     return;
                 }
            }
            // oldest projectile
            resetProjectile(projectilePool[0]);
        }
    }

    // reset the projectile if used
    void resetProjectile (GameObject go)
    {
        // Parenting the projectile and moving it to the muzzle before reset means its velocity is
        // taken from the new rotation.
        go.transform.SetParent(projectileParent.transform);
        go.transform.position = shootPosition.position;
        go.transform.rotation = shootPosition.rotation;
        go.SetActive(true);
        go.GetComponent<Projectile_Player>().reset();
        projectilePool.Remove(go); // this puts the fresh projectile at the end of the List
        projectilePool.Add(go);
    }

    void flip ()
    {
        switch (facing)
        {
            default:
                break;
            // Up and down only turn the muzzle to a world angle of ±90 degrees about Z; the body
            // keeps its last left or right rotation.
            case 0: // Down
                shootPosition.localPosition = new Vector3(0, -1.3f, 0);
                shootPosition.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
                break;
            case 1: // Left
                // Left uses the same local offset as right because the 180-degree Y rotation of
                // the body mirrors it to the left side.
                shootPosition.localPosition = new Vector3(0.7f, -0.25f, 0);
                transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                shootPosition.rotation = transform.rotation;
                break;
            case 2: // Up
                shootPosition.localPosition = new Vector3(0, 0.8f, 0);
                shootPosition.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
                break;
            case 3: // Right
                shootPosition.localPosition = new Vector3(0.7f, -0.25f, 0);
                shootPosition.rotation = Quaternion.identity;
                transform.rotation = Quaternion.identity;
                break;
        }
        
    }
}
