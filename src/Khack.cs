/*
 * An option that, on a press, writes its id, three cachoacan values, three idhoatick values and
 * the reward picked at Start into statics on NhanVatMuaHoa, DaiLogKetQua and itself, then loads
 * the BanHoa scene. When this scene loads again while dc is true, the option whose idkhackbt
 * matches the saved nbSoSanh clears dc, scales in its tick and spawns the PhaoNo effect.
 */
using UnityEngine;
using System.Collections;

public class Khack : MonoBehaviour 
{
	public int[] cachoacan;
	public int idkhackbt;
	public int[] idhoatick;
	public int tiensosanh;
	int tienchuan;
	public static GameObject phaohoa;
	public GameObject tick;
	public static bool dc;
	public static int nbSoSanh;
	public Transform posshoaNo;
	// Use this for initialization
	void Start () 
	{
		phaohoa=Resources.Load("PhaoNo", typeof(GameObject)) as GameObject;
		// Integer Random.Range excludes the upper bound, so tiensosanh 100 gives 80 to 119.
		tienchuan=Random.Range(tiensosanh-20,tiensosanh+20);
		if(dc && nbSoSanh==idkhackbt)
		{
			// Cleared at once, so only one instance reacts, and only once for each time dc is set.
			dc=false;
			StartCoroutine(noPhao());
			iTween.ScaleTo(tick.gameObject,iTween.Hash("scale",new Vector3(1,1,0),"time",0.5f,"easetype",iTween.EaseType.linear) );
		}
	}

	IEnumerator noPhao()
	{
		yield return new WaitForSeconds(0.1f);
		ControllerSound.sound.Amthanh1(1);
		yield return new WaitForSeconds(0.9f);
		Instantiate(phaohoa,posshoaNo.position,Quaternion.identity);
	}

	void OnMouseDown()
	{
		if(GetComponent<Collider2D>().enabled)
		{	ControllerSound.sound.Amthanh1(1);
			nbSoSanh=idkhackbt;
			NhanVatMuaHoa.idkhack=idkhackbt;
			DaiLogKetQua.soxudccong=tienchuan;
			GetComponent<Animator>().enabled=false;
			GetComponent<Collider2D>().enabled=false;
			iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,0),"time",0.1f,"easetype",iTween.EaseType.linear));

        // cachoacan and idhoatick must each hold at least three elements.
        NhanVatMuaHoa.hoashowban0 = cachoacan[0];
        NhanVatMuaHoa.hoashowban1 = cachoacan[1];
        NhanVatMuaHoa.hoashowban2 = cachoacan[2];
        NhanVatMuaHoa.idsocong0 = idhoatick[0];
        NhanVatMuaHoa.idsocong1 =idhoatick[1];
        NhanVatMuaHoa.idsocong2 =idhoatick[2];

        StartCoroutine(tiep());
		}
	}

    IEnumerator tiep()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 0), "time", 0.1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("BanHoa");
    }
}
