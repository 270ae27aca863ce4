/*
 * Clears a filled slot on click: if the parent slot is not tagged "blank", it takes the Mannager's
 * placeholder sprite, is retagged "blank" and shrunk, and this collider is made tiny.
 */
using UnityEngine;

public class limpar : MonoBehaviour
{
    public GameObject original;
    BoxCollider2D boxc;

    // Use this for initialization
    void Start()
    {
      

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {

        if(transform.parent.tag != "blank")
        {
            Debug.Log("a");
            GetComponentInParent<SpriteRenderer>().sprite = Mannager.managiar.sprite.sprite;
            transform.parent.tag = "blank";
            transform.parent.localScale = new Vector3(0.26f, 0.26f);
            boxc = GetComponent<BoxCollider2D>();
            boxc.size = new Vector2(0.1f, 0.1f);

        }


    }
}
