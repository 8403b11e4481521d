using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gloves pinned to the screen centre in front of the main camera once SetApplicationReady(true) is
/// called. They share the 1.5 s glow and single report per hit of the marker gloves.
/// </summary>
public class GuantesController : MonoBehaviour
{
    public float separacionGuantesPantalla;
    public delegate void ParadaConGuantes();
    public ParadaConGuantes OnParadaConGuantes;

    private bool applicationReady = false;
    private bool parada = false;

    //Shader
    private Shader shader1;
    private Shader shader2;
    private Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();

        //Shader
        shader1 = Shader.Find("Standard");
        shader2 = Shader.Find("Custom/GlowShader");
    }

    void Update()
    {
        //Solo actualizamos la posición de los guantes si la aplicación está isntanciada
        //Y esto se hace para que se queden fijos en el centro de la pantalla
        //delante de la cámara
        if (applicationReady)
        {
            // Screen.width / 2 is integer division, so a 1081 px width gives 540. Depth is
            // measured from the camera: a nearClipPlane of 0.3 plus a separacionGuantesPantalla of
            // 1 puts the gloves 1.3 units ahead. Camera.main must exist while ready is true.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane + separacionGuantesPantalla));
        }
    }

    //Solo actualizamos la posición de los guantes si el usuario ha pulsado en el
    //botón de VR o de no VR
    public void SetApplicationReady(bool state)
    {
        Debug.Log("SetApplicationReady");
        applicationReady = state;
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Choque con: " + col.gameObject.tag);
        // parada blocks repeat reports until the shader has been restored.
        if (col.gameObject.tag == "pelota" && !parada)
        {
            parada = true;

            //Cambiamos el aspecto de los guantes para que brillen durante un tiempo
            StartCoroutine(ChangeGuantesShader());

            if (OnParadaConGuantes != null)
            {
                Debug.Log("OnParadaConGuantes");
                OnParadaConGuantes();
            }
        }
    }

    IEnumerator ChangeGuantesShader()
    {
        // Accessing rend.material makes a per-renderer copy, so other objects sharing the material
        // keep their look.
        if (rend.material.shader == shader1)
        {
            rend.material.shader = shader2;
        }
        else
        {
            rend.material.shader = shader1;
        }

        yield return new WaitForSeconds(1.5f);

        if (rend.material.shader == shader1)
        {
            rend.material.shader = shader2;
        }
        else
        {
            rend.material.shader = shader1;
        }

        parada = false;
    }
}
