/*
 * On a press, plays a sound and shrinks the object to 0.9 scale, then after 0.1 s grows it back
 * over 0.2 s and loads the Home scene.
 */
using UnityEngine;
using System.Collections;

public class BtHomeSelect : MonoBehaviour 
{
    void OnMouseDown()
    {
        if (gameObject.GetComponent<Collider2D>().enabled)
        {
            ControllerSound.sound.Amthanh1(1);
            // With the collider off, later presses fail the check above, so the scene load is
            // started only once.
            gameObject.GetComponent<Collider2D>().enabled = false;
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0), "time", 0.1f, "easetype", iTween.EaseType.linear));
            StartCoroutine(ve());
        }
    }

    IEnumerator ve()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel("Home");
    }


}
