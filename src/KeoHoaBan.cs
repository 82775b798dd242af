/*
 * A draggable sprite that shows anhhoa[idanh] after a short delay. While held, it follows the
 * pointer with its sorting order raised to 5. On release it slides back over 0.3 s to where the
 * drag began, then restores its collider and original sorting order.
 */
using UnityEngine;
using System.Collections;

public class KeoHoaBan : MonoBehaviour 
{
    public int index;

    private Vector2 offset;
    private Vector3 posStart;
    private int oderStart;
	public bool keo;
	public int idanh;
	public Sprite[] anhhoa;
    void Start()
    {
		oderStart=GetComponent<SpriteRenderer>().sortingOrder;
		// Deferred by 0.01 s, so a value assigned to idanh just after Start is still used; idanh
		// must index into anhhoa.
		Invoke("upanh",0.01f);

    }

	void upanh()
	{
		GetComponent<SpriteRenderer>().sprite=anhhoa[idanh];
	}
	void OnMouseDown()
    {
		if(GetComponent<Collider2D>().enabled)
		{
        ControllerSound.sound.Amthanh1(0);
        keo = true;
        GetComponent<SpriteRenderer>().sortingOrder = 5;
        // The offset keeps the grab point under the pointer. For example, an object at (1,0)
        // grabbed at (0.8,0) stays 0.2 to the right of the pointer.
        offset =transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        posStart =transform.position;
		}
    }

	void OnMouseDrag()
    {
        if (keo)
        {
            Vector2 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(curPos.x,curPos.y)+ offset;
        }
    }

	void OnMouseUp()
    {
        if (keo)
        {
            keo = false;
            GetComponent<Collider2D>().enabled= false;
            ControllerSound.sound.Amthanh1(1);
            iTween.MoveTo(gameObject, iTween.Hash("position",posStart,"time",0.3f,"easetype",iTween.EaseType.linear));
            StartCoroutine(trabox());
        }
    }

    IEnumerator trabox()
    {
		yield return new WaitForSeconds(0.3f);
        GetComponent<Collider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sortingOrder = oderStart;
    }
}
