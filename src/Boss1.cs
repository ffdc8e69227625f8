/*
 * Drives a boss on two independent countdowns. When the shoot timer runs out it fires one
 * projectile from every shoot position, and when the spawn timer runs out it places four enemies
 * around every spawn point. Named attack colliders damage or heal it, and it destroys itself once
 * bossHP goes negative.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss1 : MonoBehaviour
{
    public int bossPower;
    public int bossHP;
    public int maxLife;

    public float startTimeToShoot;
    public float startTimeToSpawn;
    public float startTimeToRest;
    public float startTimeToWait;

    public Transform parentEnemies;
    public GameObject boossProjectile;
    public List<GameObject> enemies;
    public List<Transform> spawns;
    public List<Transform> shootPositions;

    float timeToShoot;
    float timeToSpawn;
    float timeToRest;

    // Start is called before the first frame update
    void Start()
    {
        timeToShoot = startTimeToShoot;
        timeToSpawn = startTimeToSpawn;
        timeToRest = startTimeToRest;
        // Start indexes spawns 0 and 1, so the list needs at least two entries.
        spawns[0].transform.parent = gameObject.transform.root; // fake childs for not destroy them when enemy destroyed
        spawns[1].transform.parent = gameObject.transform.root;

    }

    // Update is called once per frame
    void Update()
    {
        // Each timer counts down by frame time, fires on the first frame it reads zero or less,
        // then restarts from its start value; a start of 2 gives about one shot every 2 seconds.
        if (timeToShoot > 0) {
            timeToShoot -= Time.deltaTime;
        } else {
            shoot();
            timeToShoot = startTimeToShoot;
        }
        // spawn time
        if (timeToSpawn > 0) {
            timeToSpawn -= Time.deltaTime;
        } else {
            spawn();
            timeToSpawn = startTimeToSpawn;
        }
        
        if (bossHP < 0) {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D (Collider2D collision) {
         // akin attack
        if (collision.name.Contains("Damage"))
        {
            takeDamageBoss(Player.player.playerAkin.power);
        } 
        // iberu attack
        else if (collision.name.Contains("Heal"))
        {
             takeHealBoss(Player.player.playerIberu.heal);
        }
    }
    //take damage stuff
    void takeDamageBoss(int damage)  
    {
        bossHP -= damage;
    }

    void takeHealBoss(int heal) 
    {
        bossHP += heal;
        bossHP = Mathf.Clamp(bossHP, -4 , maxLife);
    }

    // shoot stuff
    void shoot () {
        foreach (var i in shootPositions) {
        // Because the projectiles are parented to the boss, destroying the boss also removes them.
        Instantiate(boossProjectile, i.position, i.rotation, gameObject.transform);
        }
    }
    // spawn stuff

    void spawn () {
        foreach (var i in spawns) {
            // Each spawn point gets a plus shape one unit out: enemies[0] to the right and below,
            // enemies[1] above and to the left, so the list needs at least two prefabs.
            Instantiate(enemies[0], new Vector3(1f,0f,0f) + i.position, Quaternion.identity, parentEnemies);
            Instantiate(enemies[1], new Vector3(0f,1f,0f) + i.position, Quaternion.identity, parentEnemies);
            Instantiate(enemies[0], new Vector3(0f,-1,0f) + i.position, Quaternion.identity, parentEnemies);
            Instantiate(enemies[1], new Vector3(-1f ,0f,0f) + i.position, Quaternion.identity, parentEnemies);
        }
    }
}
