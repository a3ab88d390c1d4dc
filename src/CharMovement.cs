using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Runs the character right at a speed that grows at x milestones, handles grounding, jumps, lives
/// and pooled projectiles.
/// </summary>
public class CharMovement : MonoBehaviour //CharMovement: mover o jogador no jogo e as definições dele
{
    [SerializeField]
    private float speed; //Velocidade predefinida
    /// <summary>
    /// The *Store fields keep the starting speed values so a death can restore them after
    /// milestones have changed them.
    /// </summary>
    private float speedStore; //Velocidade que é guardada
    public float speedMultiplier; //Multiplicador das velocidades
    public float speedIncreaseMilestone; //Número para definir quando é que a velocidade vai ser aumentada
    private float speedIncreaseMilestoneStore;
    private float speedMilestoneCount;
    private float speedMilestoneCountStore;

    [SerializeField]
    private float jumpForce; //Força que a personagem vai fazer quando saltar

    private Rigidbody2D myRigidbody2D; 
    private Animator myAnim;

    public bool grounded; //Detetar se a personagem está no chão
    [SerializeField]
    private LayerMask whatIsGround; //Define a layer onde a personagem consegue saltar
    public Transform groundCheck; //Transform para assegurar que a personagem faz um salto de raiz
    public float groundCheckRadius; 

    public GameManager gm; //Aceder ao Game Manager
    private bool canDoubleJump;

    //Shurikens
    [SerializeField]
    private Transform shootPoint; //Onde é que o projétil vai ser instanciado
    [SerializeField]
    private GameObject[] tiro; //Projétil a usar (shurikens/estrelas)
    [SerializeField]
    private int speedTiro = 5; //Velocidade do projéteis
    [SerializeField]
    private Transform playerProjectilesPool;
    /// <summary>
    /// Projectiles pre-created as inactive children of the pool; more are added on demand when all
    /// are in use.
    /// </summary>
    private int initialPoolProjectilesToBuild = 5;

    //Sons
    public AudioSource source;
    public AudioClip shoot;
    public AudioClip jump;

    //Vidas
    public int vidas;
    public GameObject vida1;
    public GameObject vida2;
    public GameObject vida3;

    //Tiros
    public int tiroSelecionado;

    void Start()
    {
        //Se existir a variável da shuriken a ser usada, guardar o valor na variável tiroSelecionado
        if (PlayerPrefs.HasKey("ShurikenSelecionado"))
        {
            // Index into tiro; a saved value outside the array makes the pool build below throw.
            tiroSelecionado = PlayerPrefs.GetInt("ShurikenSelecionado");
        }

        myRigidbody2D = GetComponent<Rigidbody2D>(); // Aceder ao componente do Rigidbody da personagem
        myAnim = GetComponent<Animator>(); // Aceder ao componente do Animator da personagem

        //Se a velocidade na milestone for atingida, aumenta a velocidade de movimento
        speedMilestoneCount = speedIncreaseMilestone;
        speedStore = speed;
        speedMilestoneCountStore = speedMilestoneCount;
        speedIncreaseMilestoneStore = speedIncreaseMilestone;

        for (int i = 0; i < initialPoolProjectilesToBuild; i++)
        {
            GameObject pooledObject = Instantiate(tiro[tiroSelecionado], shootPoint.position, Quaternion.identity,
                playerProjectilesPool);
            pooledObject.SetActive(false);
        }
    }

    private void Update()
    {
        // Written every frame so the choice persists even if another scene changed it.
        PlayerPrefs.SetInt("ShurikenSelecionado", tiroSelecionado); //Guardar qual a shuriken a ser usada

        //Aceder ao componente "grounded" do Animator e igualar ao parâmetro "Grounded"
        myAnim.SetBool("grounded", grounded);
    }

    private void FixedUpdate()
    {
        //Verifica se a personagem está no chão;
        grounded = Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
        
        //Se o jogador ultrapassar as coordenadas da milestone, velocidade aumenta
        if (transform.position.x > speedMilestoneCount)
        {
            speedMilestoneCount += speedIncreaseMilestone;
            speedIncreaseMilestone *= speedMultiplier;
            speed *= speedMultiplier;
        }

        //Mover o jogador
        myRigidbody2D.velocity = new Vector2(speed, myRigidbody2D.velocity.y);
    }

    //Quando encostar nas hitboxes...
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Se for a killbox reinicia o jogo
        if (other.gameObject.tag == "Killbox")
        {
            // Restores the base speed values after RestartGame so the next run starts from the
            // beginning pace.
            gm.RestartGame();
            speed = speedStore;
            speedMilestoneCount = speedMilestoneCountStore;
            speedIncreaseMilestone = speedIncreaseMilestoneStore;
        }

        //Caso chocar com o inimigo, perde uma vida
        if (other.gameObject.tag == "Enemy")
        {
            // Lives icons are hidden by count: 2 left hides vida3, 1 hides vida2, below 1 hides
            // vida1 and ends the run.
            vidas -= 1;

            //Ao bater no inimigo, retirar uma vida
            if (vidas == 2)
            {
                vida3.gameObject.SetActive(false);
            }
            if (vidas == 1)
            {
                vida2.gameObject.SetActive(false);
            }
            if (vidas < 1)
            {
                vida1.gameObject.SetActive(false);
                gm.RestartGame();
                speed = speedStore;
                speedMilestoneCount = speedMilestoneCountStore;
                speedIncreaseMilestone = speedIncreaseMilestoneStore;
            }
       
        }
    }

    //Disparar o projétil
    public void Shoot()
    {
        myAnim.SetTrigger("throw"); //Animação de disparar
        source.PlayOneShot(shoot); //Som de disparar
        // A pooled projectile is always returned; newly created ones come inactive and are
        // activated here.
        Transform proj = GetPoolProjectile(); //Vai buscar o projétil que está na pool
        if (proj != null)
        {
            proj.position = shootPoint.position;
            proj.gameObject.SetActive(true);
            // Direction follows the character's facing via transform.right.x.
            proj.GetComponent<Rigidbody2D>().velocity = new Vector2(speedTiro * transform.right.x, 0);
        }
    }

    //Função para buscar o projétil da pool
    private Transform GetPoolProjectile()
    {
        // First inactive child is reused; active ones are still in flight.
        for (int i = 0; i < playerProjectilesPool.childCount; i++)
        {
            if (!playerProjectilesPool.GetChild(i).gameObject.activeInHierarchy)
            {
                return playerProjectilesPool.GetChild(i);
            }
        }
        Transform newPooledProjectile = Instantiate(tiro[tiroSelecionado], shootPoint.position, Quaternion.identity,
            playerProjectilesPool).transform;
        newPooledProjectile.gameObject.SetActive(false);
        return newPooledProjectile;
    }


    public void Jump()
    {
        source.PlayOneShot(jump);
        // Grounded jump re-arms the double jump; the second check fails in the same call because
        // grounded is still true, so one call gives one jump.
        if (grounded)
        {
            myRigidbody2D.velocity = new Vector2(myRigidbody2D.velocity.x, jumpForce);
            canDoubleJump = true;
        }
        //Se a personagem ja estiver a saltar, ficar a poder fazer um double jump
        if (!grounded && canDoubleJump)
        {
            myRigidbody2D.velocity = new Vector2(myRigidbody2D.velocity.x, jumpForce);
            canDoubleJump = false;
        }
    }
}
