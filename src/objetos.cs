/*
 * Runs the player's answer row for a round. Start creates one slot per target item counted by
 * Mannager. clicou fills the leftmost slot still tagged "blank" with the pressed button's tag and
 * sprite; limpar can set a slot back to "blank" so that it fills again. confirmar compares slot
 * tags with Mannager's target tags in order. A full match adds 10 points and loads the next scene;
 * otherwise it raises the loss flag that Bancodedados handles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class objetos : MonoBehaviour
{

    /// <summary>
    /// Answer slots in left-to-right order. Slot i is compared with Mannager tags[i], and a slot
    /// tagged "blank" counts as empty.
    /// </summary>
    public List<GameObject> preencher;
    /// <summary>
    /// Prefab for each slot. clicou needs a SpriteRenderer on it and a BoxCollider2D on it or on a
    /// child.
    /// </summary>
    public GameObject a;
    GameObject espaco;
    BoxCollider2D colisao;

    public List<string> tags;

    /// <summary>
    /// Button nbotao reads entry nbotao - 1, whose tag and SpriteRenderer sprite are copied into a
    /// slot.
    /// </summary>
    public List<Button> botoesobjetos;
    public List<string> objetivos;

    // Use this for initialization
    void Start()
    {
        // Built fresh in each Start, so it holds only this scene's slots.
        preencher = new List<GameObject>();
        for (int i = 0; i < Mannager.managiar.qtditens; i++)
        {

           
            // Only espaco goes into preencher. covers is placed at the same spot but is not
            // tracked, so clicou and confirmar never touch it.
            espaco = Instantiate(a);
            GameObject covers = Instantiate(a);
            preencher.Add(espaco);
            // Same x layout as Mannager's spawned targets but at y -2, so each slot lies below its
            // target; e.g. three items give x -2, 0 and 2. Any other count leaves both copies
            // where Instantiate put them.
            if (Mannager.managiar.qtditens == 2)
            {
                espaco.transform.position = new Vector3(-1.3f+ 2.6f * i, -2f);
                covers.transform.position = new Vector3(-1.3f + 2.6f * i, -2f);
            }
            if(Mannager.managiar.qtditens == 3)
            {
                espaco.transform.position = new Vector3(-2f + 2f*i, -2f);
                covers.transform.position = new Vector3(-2f + 2f * i, -2f);
            }
            if(Mannager.managiar.qtditens == 4)
            {
                espaco.transform.position = new Vector3(-3f + 2f * i, -2f);
                covers.transform.position = new Vector3(-3f + 2f * i, -2f);
            }
            
            espaco.transform.rotation = Quaternion.identity;
            covers.transform.rotation = Quaternion.identity;

        }
        

    }


    // Update is called once per frame
    void Update()
    {
       


    }
    public void confirmar()
    {
        // n counts slots whose tag equals the target tag at the same index, so order matters:
        // targets A,B with slots B,A give n = 0.
        int n = 0;
        // Loops by qtditens, so both preencher and Mannager's tags need at least that many
        // entries.
        for (int i = 0; i < Mannager.managiar.qtditens ; i++)
        {
            
          
            if(preencher[i].tag == Mannager.managiar.tags[i])
            {
                n++;
               
            }
            

        }
        // Runs before either branch, so vazio is removed on a win and on a loss alike.
        Destroy(GameObject.Find("vazio"));
        // Only a full match, e.g. 3 of 3, scores. Any mismatch sets the static flag that
        // Bancodedados checks every frame; it then stores the score in the table, resets the
        // points and loads the high score scene.
        if (n == Mannager.managiar.qtditens)
        {
            loop.pontos += 10;
            
            Application.LoadLevel("ingredientes");
        }
        else
        {
            Bancodedados.conditionloser = true; 
        }
       

    }

    #region Acoes

    /// <summary>
    /// Fills at most one slot per press: the first blank slot in preencher order gets the button's
    /// tag and sprite, and break ends the loop. With no blank slot nothing changes. nbotao is
    /// 1-based, from 1 to 16. Any other value leaves the first blank slot untouched but still ends
    /// the loop. The branches differ only in slot scale and collider size.
    /// </summary>
    public void clicou(int nbotao)
    {

        for(int i=0; i < preencher.Count; i++)
        {
            if(preencher[i].tag == "blank" )
            {
                if(nbotao == 1)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    // Copying the tag is what confirmar checks; the sprite is only what the player
                    // sees.
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    // Each button sets its own slot scale. When limpar clears the slot, it puts
                    // the scale back to 0.26.
                    preencher[i].transform.localScale = new Vector3(0.46f, 0.36f);
                    // GetComponentInChildren checks the slot itself before its children. This is
                    // the collider that limpar shrinks to 0.1 when it clears the slot, so it is
                    // grown again here.
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    // Button 1 uses a 1.5 collider; every other button uses 2.
                    colisao.size = new Vector2(1.5f, 1.5f);
                } 
                if (nbotao == 2)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.4f, 0.4f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 3)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.3f, 0.3f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 4)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 5)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 6)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 7)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 8)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    // Button 8 has the smallest scale of all the branches, 0.3 by 0.29.
                    preencher[i].transform.localScale = new Vector3(0.3f, 0.29f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 9)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 10)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 11)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    // Buttons 11 and 12 share width 0.46 but differ in height, 0.4 against 0.5.
                    preencher[i].transform.localScale = new Vector3(0.46f, 0.4f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 12)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.46f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 13)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 14)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 15)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                if (nbotao == 16)
                {
                    preencher[i].tag = botoesobjetos[nbotao - 1].tag;
                    preencher[i].GetComponent<SpriteRenderer>().sprite = botoesobjetos[nbotao - 1].GetComponent<SpriteRenderer>().sprite;
                    preencher[i].transform.localScale = new Vector3(0.56f, 0.5f);
                    colisao = preencher[i].GetComponentInChildren<BoxCollider2D>();
                    colisao.size = new Vector2(2f, 2f);
                }
                // Stopping at the first blank slot is what fills the slots from left to right, one
                // per press.
                break;
            }
        }

    }

    #endregion




}
