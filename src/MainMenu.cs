/*
 * StartGame loads the scene named GameSpace, which replaces the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void StartGame(){
        SceneManager.LoadScene("GameSpace");
        return;
    }

}
