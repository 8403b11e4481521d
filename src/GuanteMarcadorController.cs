/*
 * Counts a hit from an object tagged "pelota" as one save: it raises OnParadaConGuantes for
 * subscribers and makes the glove's renderer swap shaders for 1.5 seconds. The parada flag blocks
 * further events until the coroutine switches the shader back and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuanteMarcadorController : MonoBehaviour
{
    public delegate void ParadaConGuantes();
    public ParadaConGuantes OnParadaConGuantes;

    /// <summary>
    /// Stays true from the first counted hit until the coroutine ends, so a ball that touches the
    /// glove several times within 1.5 s is reported once.
    /// </summary>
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

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Choque con: "+col.gameObject.tag);
        // Every collision is logged, but only the first ball contact while parada is false starts
        // the glow and fires the event.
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
        // The shader is toggled rather than set. Toggling twice restores the starting shader only
        // if the material begins on one of the two shaders found in Start.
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
