using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the mixer's exposed "Master" parameter; 0 dB is full volume and -80 dB is silent.
/// </summary>
public class AudioManager : MonoBehaviour //AudioManager: muda toda a música e os sons do jogo
{

    [SerializeField]
    private AudioMixer audioMixer;  //Aceder ao audiomixer
    private float masterVolume; //Dar um valor de preferência

    //Ler o volume atual do audiomixer
    private void Start()
    {
        // Syncs the cached value with the mixer's current setting; if "Master" is not exposed the
        // call fails and the field stays 0.
        audioMixer.GetFloat("Master", out masterVolume);
    }

    //Ligar/desligar o som pelo teclado
    private void Update()
    {
        //Clicar na tecla 5 para ligar o som e na tecla 6 para tirar o som do jogo
        if (Input.GetKey(KeyCode.Alpha5))
        {
            masterVolume = 0f;
            audioMixer.SetFloat("Master", masterVolume);
        }

        if (Input.GetKey(KeyCode.Alpha6))
        {
            masterVolume = -80f;
            audioMixer.SetFloat("Master", masterVolume);
        }
    }

    //Se o jogador clicar no botão do som do jogo, inicia a função Mute
    public void Mute()
    {
        masterVolume = -80f; // -80 em decibeis é verdadeiramente mudo
        audioMixer.SetFloat("Master", masterVolume);
    }

    //Se o jogador clicar no botão, repõe o som
    public void Unmute()
    {
        masterVolume = 0f;
        audioMixer.SetFloat("Master", masterVolume);
    }
}
