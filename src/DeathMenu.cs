using UnityEngine;
using UnityEngine.SceneManagement; //Mudar de cenas

/// <summary>
/// Buttons on the death screen; restarting resets the run in place instead of reloading the scene.
/// </summary>
public class DeathMenu : MonoBehaviour //DeathMenu: menu que aparece quando a personagem morre
{

    public string goToMainMenu; //Botão para voltar ao menu inicial
    [SerializeField]
    private AudioSource source; //Dar play ao som
    [SerializeField]
    private AudioClip pressButton; //Prepara o clip de som


    //Botão de reiniciar o jogo é clicado 
    public void RestartGame()
    {
        FindObjectOfType<GameManager>().Reset(); //Ir aos scripts de GameManager
        source.PlayOneShot(pressButton); //Fazer o som de pressionar os botões dos menus
    }

    //Botão para clicar para ir ao menu inicial
    public void QuitToMainMenu()
    {
        // Sound is started after the scene load call; the load happens at the end of the frame.
        SceneManager.LoadScene(goToMainMenu);
        source.PlayOneShot(pressButton);
    }
}
