/*
 * Opens a door once both levers report triggered and E is pressed in the same frame. solved then
 * hides the door and both levers, shows the two final levers and, if one is assigned, the
 * teleport. Both lever objects need a Palanca component, which Start fetches once.
 */
using UnityEngine;

public class Puzzle1 : MonoBehaviour
{
    public GameObject puerta;
    public GameObject palanca1;
    public GameObject palanca2;
    public GameObject palancaFin1;
    public GameObject palancaFin2;
    public GameObject teleport;

    Palanca palancaA;
    Palanca palancaB;

    // Start is called before the first frame update
    void Start()
    {
        palancaA = palanca1.GetComponent<Palanca>();
        palancaB = palanca2.GetComponent<Palanca>();
    }

    // Update is called once per frame
    void Update()
    {
        if (palancaA.triggered && palancaB.triggered && Input.GetKeyDown(KeyCode.E)) {
            solved();
        }
    }

    void solved() {
        puerta.SetActive(false);
        palanca1.SetActive(false);
        palanca2.SetActive(false);
        palancaFin1.SetActive(true);
        palancaFin2.SetActive(true);
        if (teleport != null)
        {
            teleport.SetActive(true);   
        }
     
    }
}
