/*
 * Lets the player tip and drag a watering can. A press tilts it over 0.2 s and starts the water
 * sound and particles, and the chaynuoc coroutine then shows the water box and makes the water
 * loop. Dragging moves the can with the pointer while keo is true. A release stops the sound,
 * hides the box and turns the can upright. Nothing in this class sets keo back to false;
 * boxTuoiHoaTrong does that when watering is done.
 */
using UnityEngine;
using System.Collections;

public class KeoBinhTuoi : MonoBehaviour
{
    public GameObject nuoc;
    public GameObject boxnuoc;
    private Vector2 offset;
    private Vector3 posStart;
    public bool keo;

    void OnMouseDown()
    {
        if (gameObject.GetComponent<Collider2D>().enabled == true)
        {
            ControllerSound.sound.Amthanh1(0);
            nuoc.GetComponent<AudioSource>().enabled = true;
            BtMuaVoiNuoc.muanuoc.kodcdungnua();
            gameObject.GetComponent<Animator>().enabled = false;
            nuoc.GetComponent<ParticleSystem>().Play();
            // The first burst runs once; looping is switched on only when chaynuoc runs after the
            // tilt.
            nuoc.GetComponent<ParticleSystem>().loop = false;
            iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 180, -37), "time", 0.2f, "easetype", iTween.EaseType.linear));
            keo = true;
            // Storing this gap keeps the grab point under the pointer. For example, with the can
            // at (2,1) and the pointer at (1.5,1), the offset is (0.5,0), so the can stays half a
            // unit to the right of the pointer while dragged.
            offset = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            posStart = transform.position;
            StartCoroutine("chaynuoc");
        }
    }
    IEnumerator chaynuoc()
    {
        // Waits 0.2 s to match the tilt time before showing the water box; a release before then
        // stops it.
        yield return new WaitForSeconds(0.2f);
        boxnuoc.SetActive(true);
        nuoc.GetComponent<ParticleSystem>().Play();
        nuoc.GetComponent<ParticleSystem>().loop = true;
    }
    void OnMouseDrag()
    {
        if (keo == true)
        {
            Vector2 po1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(po1.x, po1.y) + offset;
        }

    }
    void OnMouseUp()
    {
        if (keo == true)
        {
            nuoc.GetComponent<AudioSource>().enabled = false;
            // The coroutine is started by name, so it has to be stopped by that same name for this
            // call to work.
            StopCoroutine("chaynuoc");
            ControllerSound.sound.Amthanh1(1);
            boxnuoc.SetActive(false);
            nuoc.GetComponent<ParticleSystem>().loop = false;
            iTween.RotateTo(transform.gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.2f, "easetype", iTween.EaseType.linear));
        }
    }
}
