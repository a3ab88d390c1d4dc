using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene navigation buttons and a mute toggle that swaps the on and off sound icons.
/// </summary>
public class MainMenu : MonoBehaviour //MainMenu: bottões e funções do menu inicial
{
    public string goToPlayLevel; //Começar o jogo
    public string goToTutorial; //Ir ao tutorial do jogo
    public string goToStore; //Ir à loja (cenário, consumíveis e cosméticos)
    public string goToAchievements; //Ir ao painel dos objetivos

    public AudioSource source; //Som
    public AudioClip pressPlay;

    //Mute/Unmute da música de fundo
    public AudioManager am;

    //Imagens de som
    public GameObject somON;
    public GameObject somOFF;

    public void Start()
    {
        //Imagem de som desligado começa escondida
        somOFF.gameObject.SetActive(false);
    }

    public void Update()
    {
    }

    //Clicar no botão play para começar o jogo e tocar o som
    public void PlayGame()
    {
        // Scene names come from the Inspector and must be in the build settings for the load to
        // work.
        SceneManager.LoadScene(goToPlayLevel);
        source.PlayOneShot(pressPlay);
    }

    //Clicar botão tutorial
    public void Tutorial()
    {
        SceneManager.LoadScene(goToTutorial);
        source.PlayOneShot(pressPlay);
    }

    //Clicar botão loja
    public void Shop()
    {
        SceneManager.LoadScene(goToStore);
        source.PlayOneShot(pressPlay);
    }

    //Clicar botão objetivos
    public void Achievements()
    {
        SceneManager.LoadScene(goToAchievements);
        source.PlayOneShot(pressPlay);
    }

    //Clicar botão de desligar o som
    public void Mute()
    {
        // Mixer change is done by AudioManager; here only the icons are swapped.
        am.Mute();
        somON.gameObject.SetActive(false);
        somOFF.gameObject.SetActive(true);
    }


    //Clicar botão para ativar o som
    public void Unmute()
    {
        am.Unmute();
        somON.gameObject.SetActive(true);
        somOFF.gameObject.SetActive(false);
    }

}
