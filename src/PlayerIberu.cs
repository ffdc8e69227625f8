using UnityEngine;

/// <summary>
/// Iberu's stats; heal is added to whatever his attacks hit, enemies included.
/// </summary>
public class PlayerIberu : MonoBehaviour
{
    public GameObject Iberu;
    public int heal = 2;
    public int HPIberu = 20;
    // Start is called before the first frame update
    void Start()
    {
        Iberu = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
