using UnityEngine;

/// <summary>
/// Opens the door once every enemy under enemiesParent is gone.
/// </summary>
public class Puzzle2 : MonoBehaviour
{

    public GameObject enemiesParent;
    public GameObject puerta;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // childCount is checked every frame, so this only works if enemies are spawned under this
        // parent.
        if (enemiesParent.transform.childCount == 0) {
            puerta.SetActive(false);
        }
    }
}
