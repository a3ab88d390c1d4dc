using UnityEngine;

/// <summary>
/// Handles end and restart of a run within the scene, using start positions recorded in Start.
/// </summary>
public class GameManager : MonoBehaviour //Game Manager: restart no jogo, definir que os valores guardados são os valores atuais, mostrar/esconder objetos no écran
{
    //Começar o mapa onde a personagem começou o jogo
    public Transform platformGenerator;
    private Vector3 platformStartPoint;
    public CharMovement thePlayer;
    private Vector3 playerStartPoint;
    private PlatformDestroyer[] platformList;
    //Score
    private ScoreManager sm;
    private PowerUpManager pum;
    //Esconder objetos e mostrar o menu da morte da personagem
    public DeathMenu deathMenu;
    public GameObject pauseButton;
    public GameObject score;
    public GameObject coinImage;
    public GameObject coinCount;
    //Nuvens
    public Transform cloudGenerator;
    private Vector3 cloudStartPoint;


    void Start()
    {
        // Start positions are captured once so Reset can rewind the generators and player.
        platformStartPoint = platformGenerator.position;
        playerStartPoint = thePlayer.transform.position;
        cloudStartPoint = cloudGenerator.position;

        //Chamar outros scripts para obter a informação necessária
        sm = FindObjectOfType<ScoreManager>();
        pum = FindObjectOfType<PowerUpManager>();
    }

    void Update()
    {
        
    }

    //Ao morrer, parar o score de contar e esconder parte do menu
    public void RestartGame()
    {
        // Stops scoring, hides the HUD and player, and shows the death menu.
        sm.scoreIncreasing = false;
        thePlayer.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);
        score.gameObject.SetActive(false);
        coinCount.gameObject.SetActive(false);
        coinImage.gameObject.SetActive(false);
        thePlayer.vida1.gameObject.SetActive(false);
        thePlayer.vida2.gameObject.SetActive(false);
        thePlayer.vida3.gameObject.SetActive(false);
        pum.powerupLenghtCounter = 0f;
        deathMenu.gameObject.SetActive(true);

        //Guardar as moedas para estarem disponíveis caso o jogador queira fazer uma compra na loja
        sm.totalCoins = sm.totalCoins + sm.coinCountInGame;

        //Guardar as moedas para os objetivos
        sm.totalCoinsAchiv = sm.totalCoinsAchiv + sm.coinCountInGame;

        //Guardar o score total obtido por jogo
        sm.scoreTotal = sm.scoreTotal + sm.scoreCount;
    }
    //Reiniciar o jogo
    public void Reset()
    {
        deathMenu.gameObject.SetActive(false);

        //Fazer aparecer parte que o menu da morte tinha escondido
        pauseButton.gameObject.SetActive(true);
        score.gameObject.SetActive(true);
        coinCount.gameObject.SetActive(true);
        coinImage.gameObject.SetActive(true);
        thePlayer.vidas = 3;
        thePlayer.vida1.gameObject.SetActive(true);
        thePlayer.vida2.gameObject.SetActive(true);
        thePlayer.vida3.gameObject.SetActive(true);

        //Reset a todo o percurso onde a personagem tinha andado
        platformList = FindObjectsOfType<PlatformDestroyer>();
        // Deactivating returns every spawned platform to its pool, clearing the track before the
        // generators are rewound.
        for (int i = 0; i < platformList.Length; i++)
        {
            platformList[i].gameObject.SetActive(false);
        }

        //Personagem volta à posição inicial
        thePlayer.transform.position = playerStartPoint;
        cloudGenerator.position = cloudStartPoint;
        platformGenerator.position = platformStartPoint;
        // Player is moved while inactive and reactivated after the generators, so the track
        // regenerates from the start point.
        thePlayer.gameObject.SetActive(true);

        //Dar reset ao score
        sm.scoreCount = 0;
        sm.scoreIncreasing = true;
        sm.coinCountInGame = 0; 
    }
}
