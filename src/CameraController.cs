using UnityEngine;

/// <summary>
/// Follows the player only along x, moving by the player's per-frame x change so the starting
/// offset between camera and player is kept.
/// </summary>
public class CameraController : MonoBehaviour //CameraController: mover a câmara relativamente ao movimento do jogador
{
    [SerializeField]
    private CharMovement myChar; //Aceder ao script do jogador

    //Últimas coordenadas do jogador
    private Vector3 lastPlayerPosition; 

    //Distância a deslocar-se relativamente à câmara
    private float distanceToMove;

    void Start()
    {
        // Overwrites the Inspector reference with the first CharMovement found in the scene.
        myChar = FindObjectOfType<CharMovement>(); // Ir procurar as coordenadas do jogador
        lastPlayerPosition = myChar.transform.position;
    }

    private void Update()
    {
        // Ir buscar a distância entre o jogador e a "última posição dele" para conseguir movimentar a câmara para a frente nessa distância
        distanceToMove = myChar.transform.position.x - lastPlayerPosition.x;

        //Posição da câmara a ser definida na nova distância entre o jogador e a câmara
        transform.position = new Vector3(transform.position.x + distanceToMove, transform.position.y, transform.position.z);

        // Atualizar as coordenadas da última posição do jogador
        lastPlayerPosition = myChar.transform.position;
    }
}
