/*
 * Lets the player drag a seedling and plants it when the seedling touches an object named "HoDat".
 * A press arms dragging through the dcdc flag and stores a grab offset, and dragging then moves
 * the seedling. On contact the seedling hides itself and shows the planted plant and a "Star2"
 * effect. A coroutine then reveals two more objects and destroys the seedling.
 */
using UnityEngine;
using System.Collections;

public class keoCayGiog : MonoBehaviour {
    private Vector2 offset;
    bool dcdc;
    public GameObject caytrongho;
    public GameObject caicaodat;
    public GameObject btGa2;

    private GameObject effect;
    private GameObject caydctrong;
    private void Start()
    {
        effect = Resources.Load("Star2", typeof(GameObject)) as GameObject;
        caydctrong = gameObject.transform.GetChild(0).gameObject;
    }
    void OnMouseDown()
{
        // Presses are ignored once this object's own collider is disabled.
        if (GetComponent<Collider2D>().enabled == true)
        {
            ControllerSound.sound.Amthanh1(0);
            GetComponent<Animator>().enabled = false;
            dcdc = true;
            // Cursor-to-object offset: an object at (2,1) with the cursor at (1.5,1) gives
            // (0.5,0), so the seedling keeps its grab point instead of jumping under the cursor.
            offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
}

    void OnMouseDrag()
{
		if(dcdc)
        {
        Vector2 cursorPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector2(cursorPos.x, cursorPos.y) + offset;
        }
    }
    void OnMouseUp()
    {
        if(dcdc)
        {
            GetComponent<Animator>().enabled = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "HoDat")
        {
            ControllerSound.sound.Amthanh1(1);
            caydctrong.GetComponent<SpriteRenderer>().enabled = false;
            // Turning off the hole's collider stops any later seedling from planting in the same
            // hole.
            other.GetComponent<Collider2D>().enabled = false;
            // Clearing dcdc stops further drag movement, and OnMouseUp then leaves the Animator
            // disabled.
            dcdc = false;
            caytrongho.SetActive(true);
            Instantiate(effect, other.transform.position, Quaternion.identity);
            StartCoroutine(caicaora());
        }
    }
    IEnumerator caicaora()
    {
        yield return new WaitForSeconds(0.5f);
        btGa2.SetActive(true);
        caicaodat.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
