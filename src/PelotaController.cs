/*
 * Places a ball, launches it with a random impulse, and after a fixed wait reports it as a goal or
 * a save before destroying it and its shadow. A level setter must pick the spawn point and forces
 * before the launch, which is scheduled 2 s after Start. Update starts the 5 s timers for the
 * check and the removal. OnTriggerExit sets the goal flag that the check reads. Subscribers hear
 * about the launch, a goal (OnGameOver right away, OnGol at the check), or a save through the
 * delegate fields.
 */
using UnityEngine;

public class PelotaController : MonoBehaviour
{
    public delegate void GameOver();
    public GameOver OnGameOver;

    public delegate void LanzadaPelota();
    public LanzadaPelota OnLanzadaPelota;
    public delegate void ParadaPelota();
    public ParadaPelota OnParadaPelota;
    public delegate void Gol();
    public Gol OnGol;
    /// <summary>
    /// Set from outside the class; Start uses it at once to keep the ball still until the launch.
    /// </summary>
    public Rigidbody rb;

    //Añado una sombra para la pelota
    public GameObject sombra;

    private bool primeraParada = true;
    private bool parada = false; //Si la pelota ha sido parada por el guante
    private bool gol = false; //Si la pelota ha sido gol

    private Vector3 velocityAlDetener;
    private Vector3 angularVelocityAlDetener;

    private float x_position, y_position, z_position;
    private float x_force, y_force, z_force;

    private bool Playing = false;
    private bool PelotaLanzada = false;

    private float timer;
    private float timerMax = 5;
    /// <summary>
    /// The delay before ComprobarGol and EliminarPelota run. Start copies it from timerMax, so it
    /// is 5 seconds.
    /// </summary>
    private float tiempoEspera;

    void Start()
    {
        Debug.Log("Start PelotaController");
        // With gravity off and velocities zeroed, the ball hangs at its spawn point until
        // LanzarPelota turns gravity on.
        rb.useGravity = false;
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;

        parada = false;
        gol = false;

        tiempoEspera = timerMax;

        // Replaces the assigned prefab reference with a scene copy, so Update moves the copy and
        // EliminarPelota destroys the copy, not the prefab.
        sombra = Instantiate(sombra);
        
        // The launch event fires 0.2 s before the impulse. SetPelotaPosition or SetTestLevel has
        // to run before the 2 s mark; otherwise all three forces are still 0 and the ball only
        // drops under gravity.
        Invoke("OnLanzarPelota", 1.8f);
        Invoke("LanzarPelota", 2);
    }

    public void SetPelotaPosition()
    {
        Debug.Log("SetPelotaPosition");
        // Both bounds are 40, so the ball always spawns at x = 40.
        x_position = Random.Range(40.0f, 40.0f);
        y_position = Random.Range(1.0f, 3.0f);
        z_position = Random.Range(-5.0f, 5.0f);

        // Example: x 40 with factor 1.5 gives x_force 6; y 2 gives y_force 0.67 ± 0.5; z 3 gives
        // z_force -2 ± 0.5, so the sideways push points back toward z = 0.
        x_force = x_position * Random.Range(1.2f, 1.6f) / 10;
        y_force = y_position / 3 + Random.Range(-0.5f, 0.5f);
        z_force = z_position / (-1.5f) + Random.Range(-0.5f, 0.5f);

        transform.position = new Vector3(x_position, y_position, z_position);
    }

    /// <summary>
    /// Levels 3 to 6 fix the height or the side of the shot; any other level falls back to the
    /// fully random SetPelotaPosition. The difficulty argument is only logged here.
    /// </summary>
    public void SetTestLevel(int level_actual, string difficulty_actual, int indice_balon)
    {
        Debug.Log("SetTestLevel " + level_actual + ", "+difficulty_actual);
        //Prueba 3 fácil o difícil = balones rasos
        if(level_actual == 3)
        {
            x_position = Random.Range(40.0f, 40.0f);
            // A fixed low height of 1 gives y_force 0.33 ± 0.5, which can be slightly negative.
            y_position = 1.0f;
            z_position = Random.Range(-5.0f, 5.0f);

            x_force = x_position * Random.Range(1.2f, 1.6f) / 10;
            y_force = y_position / 3 + Random.Range(-0.5f, 0.5f);
            z_force = z_position / (-1.5f) + Random.Range(-0.5f, 0.5f);

            transform.position = new Vector3(x_position, y_position, z_position);
        }
        //Prueba 4 fácil o difícil = balones elevados
        else if (level_actual == 4)
        {
            x_position = Random.Range(40.0f, 40.0f);
            // A fixed height of 3 gives y_force 1 ± 0.5.
            y_position = 3.0f;
            z_position = Random.Range(-5.0f, 5.0f);

            x_force = x_position * Random.Range(1.2f, 1.6f) / 10;
            y_force = y_position / 3 + Random.Range(-0.5f, 0.5f);
            z_force = z_position / (-1.5f) + Random.Range(-0.5f, 0.5f);

            transform.position = new Vector3(x_position, y_position, z_position);
        }
        //Prueba 5 fácil o difícil = Parar 5 (fácil) o 6 (difícil) de 10 balones de 2 en 2
        else if (level_actual == 5)
        {
            x_position = Random.Range(40.0f, 40.0f);
            y_position = Random.Range(1.0f, 3.0f);
            
            // The side comes from the parity of indice_balon. For example, index 4 spawns at z =
            // -3 with z_force 2 ± 0.5, and index 5 spawns at z = 3 with z_force -2 ± 0.5.
            if (indice_balon % 2 == 0)
            {
                z_position = -3.0f;
            }
            else
            {
                z_position = 3.0f;
            }

            x_force = x_position * Random.Range(1.2f, 1.6f) / 10;
            y_force = y_position / 3 + Random.Range(-0.5f, 0.5f);
            z_force = z_position / (-1.5f) + Random.Range(-0.5f, 0.5f);

            transform.position = new Vector3(x_position, y_position, z_position);
        }
        //Prueba 6 fácil o difícil = balones alternando de lado
        else if (level_actual == 6)
        {
            x_position = Random.Range(40.0f, 40.0f);
            y_position = Random.Range(1.0f, 3.0f);

            if (indice_balon % 2 == 0)
            {
                // Even indices pick a spot from -5 to -2 and odd indices one from 2 to 5, so shots
                // never start within 2 units of the centre line.
                z_position = Random.Range(-5.0f, -2.0f);
            }
            else
            {
                z_position = Random.Range(2.0f, 5.0f);
            }

            x_force = x_position * Random.Range(1.2f, 1.6f) / 10;
            y_force = y_position / 3 + Random.Range(-0.5f, 0.5f);
            z_force = z_position / (-1.5f) + Random.Range(-0.5f, 0.5f);

            transform.position = new Vector3(x_position, y_position, z_position);
        }
        else
        {
            SetPelotaPosition();
        }
    }

    public void OnLanzarPelota()
    {
        // Callers must check that the delegate is not null before invoking it, since invoking a
        // null delegate throws.
        if (OnLanzadaPelota != null)
        {
            Debug.Log("OnLanzadaPelota");
            OnLanzadaPelota();
        }
    }

    public void LanzarPelota()
    {
        Playing = true;
        PelotaLanzada = true;

        rb.useGravity = true;
        // The impulse uses the forces stored by the last level setter call; calling this again
        // adds a second impulse on top of the current motion.
        rb.AddForce(x_force, y_force, z_force, ForceMode.Impulse);
    }

    void Update()
    {
        // On the first frame neither method is pending, so both are scheduled once. The wait is
        // counted from that frame, about 3 s after the launch at 2 s.
        if (!IsInvoking("ComprobarGol") && !IsInvoking("EliminarPelota"))
        {
            Invoke("ComprobarGol", tiempoEspera);
            Invoke("EliminarPelota", tiempoEspera);
            timer = 0;
        }

        timer += Time.deltaTime;

        // The shadow follows the ball's x and z and stays just above y = 0.
        sombra.transform.position = new Vector3(gameObject.transform.position.x, 0.0000001f, gameObject.transform.position.z);
    }

    public void EliminarPelota()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
            Destroy(sombra);
        }
    }

    //Una vez ha pasado el tiempo espera
    //Si no se ha llegado a parar o gol es que ha pasado de largo
    //la porteria, por lo que tenemos que actualizar nuestra puntuación
    //a esa pelota no vista.

    public void ComprobarGol()
    {
        Debug.Log("ComprobarGol"+gol);
        // A ball that never set gol, whether saved or sent wide, is reported through
        // OnParadaPelota.
        if (!gol)
        {
            if(OnParadaPelota != null)
            {
                Debug.Log("OnParadaPelota");
                OnParadaPelota();
            }
        }
        else
        {
            if (OnGol != null)
            {
                Debug.Log("OnGol");
                OnGol();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "areaGol")
        {
            // The ball is launched toward larger x, so leaving the area past its centre in that
            // direction counts as a goal. Leaving back out the near side does not.
            if (gameObject.transform.position.x > other.gameObject.transform.position.x)
            {
                gol = true;

                // OnGameOver fires immediately when the ball leaves the area, while OnGol waits
                // for the scheduled ComprobarGol.
                if (OnGameOver != null)
                {
                    Debug.Log("OnGameOver");
                    OnGameOver();
                }
            }
        }
    }
}
