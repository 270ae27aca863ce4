/*
 * Counts down once per second from the Mannager's relogio value and writes the remaining count
 * into a text field every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;

public class Contagem : MonoBehaviour
{
    public Text campocontador;
    public int contador;

    IEnumerator numerar()
    {
        // Stops once contador reaches 0, or as soon as it is set above relogio.
        while (contador <= Mannager.managiar.relogio && contador > 0)
        {
            yield return new WaitForSeconds(1);
            contador--;
        }
    }

    // Use this for initialization
    void Start()
    {
        contador = (Mannager.managiar.relogio);

        StartCoroutine(numerar());
    }

    // Update is called once per frame
    void Update()
    {
        campocontador.text = string.Empty + contador;
    }
}
