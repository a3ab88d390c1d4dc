/*
 * Loads the scene whose name is stored in goToMainMenu when QuitToMainMenu is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{
    public string goToMainMenu;

    public void QuitToMainMenu()
    {
        SceneManager.LoadScene(goToMainMenu);
    }
}
