/*
 * Quits the built application when SalirJuego is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Salir : MonoBehaviour
{
    public void SalirJuego(){
        Application.Quit();
    } 
    
}
