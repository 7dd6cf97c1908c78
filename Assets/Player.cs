/*
 * Drives a tank-style robot from input each frame: it moves and turns the transform, lifts the
 * Rigidbody while fuel lasts, and fires a projectile prefab on a cooldown. Update also picks an
 * animation state and hands it to AnimationController at the end of the frame. Trigger contacts
 * count pickups or end the run, and OnGUI draws fuel, life and crystal icons from the same fields.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    // PlayerStates
    private enum playerStates{
    Andar, Danca, Leventar, Parado, ParaTras, Tiro, Voo
    }
    /// <summary>
    /// Rewritten every frame by Update, and later input checks overwrite earlier ones, so the last
    /// matching branch wins (W plus A held gives Parado).
    /// </summary>
    private playerStates estadoAtual;


    /// <summary>
    /// Start takes this from the object tagged "Robo", not from this object.
    /// </summary>
    private Animation anime;

    public GameObject RoboMMM, RoboBBB, RoboNNN;
    public Transform RoboMM, RoboBB, RoboNN, RoboAtual;

    public GameObject Tiro, Postiro;
    /// <summary>
    /// Cooldown accumulator: it grows 0.7 per second and resets after passing 1, so a cycle lasts
    /// about 1.43 s and runs whether or not a shot was fired.
    /// </summary>
    public float tiroTemp;
    public bool podeDarTiro = true;

    public float velocidadeMov, velocidadeRot;

    public AudioClip crysatalSound;
    public AudioClip keySound;

    public int CrystalVerde, CrystalRosa, CrystalLilas, key;

    public string map;

    private bool isFalling;

    /// <summary>
    /// Fuel drains 10 per second while lifting and refills 2 per second otherwise, so a full 100
    /// gives about 10 s of lift and refilling from empty takes about 50 s.
    /// </summary>
    public float gas;
    public Texture2D gasTexture, vidaTexture, CrystalVerdeTexture, CrystalRosaTexture, CrystalLilasTexture;
    public float vida = 3;



    public Rigidbody myRigid;
    public Transform otarios;

    void Start () {
        estadoAtual = playerStates.Andar;
        velocidadeMov = 5.0f;
        velocidadeRot = 150.0f;
        // Scene that the fade loads once vida reaches zero.
        map = "GameOver";
        gas = 100.0f;
        anime =GameObject.FindGameObjectWithTag("Robo").animation;
	}
	
	void Update () {
        if(vida <= 0)
        {
            Destroy(transform.gameObject);
            AutoFade.LoadLevel(map,3,1,Color.red);
        }

        // Idle unless the input below picks a state, or the shot clip is still playing.
        if (!anime.animation.IsPlaying("Tiro")) estadoAtual = playerStates.Parado;

        // flutuar ou volar
        if (Input.GetButton("Jump") || Input.GetKeyDown(KeyCode.Space) && isFalling)
        {
           // The condition above groups as Jump held, or Space pressed while isFalling, because &&
           // binds tighter than ||.
           if(gas> 0)
            {
                // Velocity is replaced, not added, so the climb rate is a fixed 1 unit per second
                // upward.
                myRigid.velocity = new Vector3(0.0f, 1.0f, 0.0f);
                isFalling = false;
                gas -= 10 * Time.deltaTime;
                 estadoAtual = playerStates.Voo;
            }
        }
        else
        {
            // Refills only while no lift input is held; from 99.99 one step can pass 100.
            if(gas<100)gas += 2 * Time.deltaTime;
        }
        
        // Movimentação estilo "Tanque"
        if (Input.GetButton("W")){
            // Local-space translation, so W moves along the robot's facing at 5 units per second.
            transform.Translate(0.0f, 0.0f, velocidadeMov * Time.deltaTime);
            estadoAtual = playerStates.Andar;
        }
        if (Input.GetButton("S")){
            transform.Translate(0.0f, 0.0f, -velocidadeMov * Time.deltaTime);
            estadoAtual = playerStates.ParaTras;
        }
        if (Input.GetButton("A")){   
            // Turns at 150 degrees per second about Y; turning shows the idle clip.
            transform.Rotate(0.0f, (-velocidadeRot * Time.deltaTime), 0.0f);
            estadoAtual = playerStates.Parado;
        }
        if (Input.GetButton("D"))
        {
            transform.Rotate(0.0f, (velocidadeRot * Time.deltaTime), 0.0f);
            estadoAtual = playerStates.Parado;
        }

        //Tiro
        if (Input.GetButton("Fire1") && !anime.animation.IsPlaying("Tiro")&& podeDarTiro)
        {
            // Cleared here and set back only when the cooldown below wraps.
            podeDarTiro = false;
            estadoAtual = playerStates.Tiro;
            // Spawns at Postiro's pose; the projectile pushes itself forward in its own Start.
            Instantiate(Tiro, Postiro.transform.position, Postiro.transform.rotation);
        }
        if(tiroTemp <= 1) // cooldown entretiro
        {
            tiroTemp += 0.7f * Time.deltaTime ;
        }
        else
        {
            tiroTemp = 0;
            podeDarTiro = true;
        }

        // Levantar
		if (Input.GetButton("R")){
            // Checked last, so R overrides walking, flying and even a shot fired this frame.
            estadoAtual = playerStates.Leventar;
        }



        // Controle de animação
        AnimationController();

	}

    /// <summary>
    /// Each state plays the clip of the same name; CrossFade blends from the current clip.
    /// </summary>
    void AnimationController(){
        switch(estadoAtual){
            case playerStates.Andar: anime.animation.CrossFade("Andar"); 
                break;
            case playerStates.Danca: anime.animation.CrossFade("Danca");
                break;
            case playerStates.Leventar: anime.animation.CrossFade("Leventar");
                break;
            case playerStates.Parado: anime.animation.CrossFade("Parado");
                break;
            case playerStates.ParaTras: anime.animation.CrossFade("ParaTras");
                break;
            // Play starts the shot clip at once instead of blending.
            case playerStates.Tiro: anime.animation.Play("Tiro");
                break;
            case playerStates.Voo: anime.animation.CrossFade("Voo");
                break;
        }
    }
    //colisões
    void OnTriggerEnter(Collider other)
    {
        // The checks are separate ifs, so a collider is tested against every tag.
        if (other.tag.Equals("Kill") )
        {
            Destroy(this.gameObject);
            Application.LoadLevel(0);
        }
        if (other.tag.Equals("Crystal_Verde"))
        {
            Debug.Log("OnTriggerEnter tag entrou no Cristal");
            CrystalVerde++;
            // The sound is played at a point rather than on the pickup, which is destroyed right
            // after.
            AudioSource.PlayClipAtPoint(crysatalSound, transform.position);
            Destroy(other.gameObject);
        }
        if (other.tag.Equals("Crystal_Rosa"))
        {
            Debug.Log("OnTriggerEnter tag entrou no Cristal");
            CrystalRosa++;
            AudioSource.PlayClipAtPoint(crysatalSound, transform.position);
            Destroy(other.gameObject);
        }
        if (other.tag.Equals("Crystal_Lilas"))
        {
            Debug.Log("OnTriggerEnter tag entrou no Cristal");
            CrystalLilas++;
            AudioSource.PlayClipAtPoint(crysatalSound, transform.position);
            Destroy(other.gameObject);
        }
        if (other.tag.Equals("Key"))
        {
            Debug.Log("OnTriggerEnter tag entrou no Key");
            key++;
            AudioSource.PlayClipAtPoint(keySound, transform.position);
            Destroy(other.gameObject);
        }
    }
    void OnCollisionStay(Collision other)
    {
        // Any contact clears isFalling.
        isFalling = false;
    }
    void OnGUI()
    {
        // The bar's top sits at mid-screen and it grows downward, 200 pixels tall at 100 fuel.
        if(gas > 0)GUI.DrawTexture(new Rect(Screen.width - 60, Screen.height / 2, 40, gas * 2), gasTexture);
        float offset_x = 0;
        // One icon per started life point, 90 pixels apart: vida 3 gives icons at x 20, 110 and
        // 200, and vida 2.5 also gives three.
        for(int i = 0; i < vida;i++)
        {
            GUI.DrawTexture(new Rect(20 + offset_x, 20, 80, 20), vidaTexture);
            offset_x += 90;
        }
        
        // Each icon shows only that the count is above zero, not the count.
        if(CrystalVerde > 0)GUI.DrawTexture(new Rect(30, 60, 20, 20), CrystalVerdeTexture);
        if (CrystalRosa> 0) GUI.DrawTexture(new Rect(70, 60, 20, 20), CrystalRosaTexture);
        if (CrystalLilas > 0) GUI.DrawTexture(new Rect(110, 60, 20, 20), CrystalLilasTexture);
    }
}
