/*
 * Each public method loads one scene by fixed name in place of the current one, and each name must
 * match a scene in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChangerScript : MonoBehaviour
{
   public void SceneChangeHistoriaInicio(){

        SceneManager.LoadScene("HistoriaInicio");
   }
   public void SceneChangeHistoriaFin(){

        SceneManager.LoadScene("HistoriaFinal");
   }
   public void SceneChangeWorld(){

        SceneManager.LoadScene("World");
   }
   public void SceneChageMainMenu(){

        SceneManager.LoadScene("MainMenu");
   }
   public void SceneChageCreditos(){

        SceneManager.LoadScene("Credits");
   }
}
