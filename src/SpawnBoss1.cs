using UnityEngine;
using UnityEngine.SceneManagement;
public class SpawnBoss1 : MonoBehaviour
{
    public GameObject puertaEntrada;
    public GameObject puertaSalida;
    public GameObject Boss1;
    public GameObject location;
    public GameObject start;
    public GameObject Boss;


    bool isStarted;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // if you beat the game :)
        if (isStarted && Boss == null) {
            SceneManager.LoadScene("HistoriaFinal");
            this.enabled = false;
        } 
    }

    // start boss
    void OnTriggerEnter2D (Collider2D collision) {
        if (!isStarted)
        {
            puertaEntrada.SetActive(true);
            // The spawned instance replaces whatever Boss held, so a prefab set in the Inspector
            // is overwritten.
            Boss = Instantiate(Boss1, location.transform.position, Quaternion.identity);
            isStarted = true;
            // start needs at least two BoxCollider2D components, in the order solid collider then
            // trigger.
            start.GetComponents<BoxCollider2D>()[0].enabled = false; // colisionador
            start.GetComponents<BoxCollider2D>()[1].enabled = false; // trigger
        }    
    }
}
