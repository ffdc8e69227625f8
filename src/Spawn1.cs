using System.Collections.Generic;
using UnityEngine;

public class Spawn1 : MonoBehaviour
{
    public Transform parentEnemies;
    public List<GameObject> enemies;
    public List<Transform> spawns;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Two random enemies per spawn point are created on the first trigger entry, whoever enters.
    /// </summary>
    void OnTriggerEnter2D (Collider2D collision) {
        if (!enabled) return;
        foreach (var i in spawns) {
            Instantiate(enemies[Random.Range(0,enemies.Count)], i.position, Quaternion.identity, parentEnemies);
            Instantiate(enemies[Random.Range(0,enemies.Count)], i.position, Quaternion.identity, parentEnemies);
        }
        // Disabled messages still arrive, so the check above keeps later entries from spawning.
        gameObject.GetComponent<Spawn1>().enabled = false;
    }
}
