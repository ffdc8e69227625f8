using UnityEngine;

/// <summary>
/// Akin's stats; power is the damage his attacks deal to enemies and to Iberu.
/// </summary>
public class PlayerAkin : MonoBehaviour
{
    public GameObject Akin;
    public int power = 2;
    public int HPAkin = 20;
    // Start is called before the first frame update
    void Start()
    {
        Akin = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
