/*
 * Runs a customer scene in which three flower bunches are delivered to their targets, followed by
 * a result dialog. Start shows the customer khack[idkhack], reads three fill amounts from
 * CsLuuTickCacHoa.luuhoatick.ticktick at the idsocong indices, and colours each bunch and gauge by
 * its flower id. Each delivery calls nhanhoa, which animates the bunch away and hands off to xong.
 * The third xong judges the order, showing the happy or sad animation and the dialog, and on
 * success clears and saves the used ticktick entries.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NhanVatMuaHoa : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start so other scripts can call nhanhoa on this instance.
	/// </summary>
	public static NhanVatMuaHoa ngmua;

	public GameObject[] bohoa;
	public Transform[] posTarGetBay;
	public Image[] binhhoa;
	public Image[] binhtick;
	public Image[] mauvitriban;
	public int nb;
	public float[] socong;
	public Color[] mau;
	public int[] hoashow;

	GameObject effect;
	public GameObject[] khack;
	public GameObject DailogKetqua;

	public GameObject effectvui;

	/// <summary>
	/// Counts deliveries started through nhanhoa; xong reads it to tell which call is the third.
	/// </summary>
	int calculate;

	public static int idkhack;

	public static int hoashowban0;
	public static int hoashowban1;
	public static int hoashowban2;

	public static int idsocong0;
	public static int idsocong1;
	public static int idsocong2;

	float a;
	float b;
	float c;

	void Start()
	{
		ngmua = this;

		khack[idkhack].SetActive(true);

		a = CsLuuTickCacHoa.luuhoatick.ticktick[idsocong0];
		b = CsLuuTickCacHoa.luuhoatick.ticktick[idsocong1];
		c = CsLuuTickCacHoa.luuhoatick.ticktick[idsocong2];

		hoashow[0] = hoashowban0;
		hoashow[1] = hoashowban1;
		hoashow[2] = hoashowban2;

		socong[0] = a;
		socong[1] = b;
		socong[2] = c;



		effect = Resources.Load("Star2",typeof(GameObject)) as GameObject;

		// hoashow, socong and the image arrays are indexed by i, so each must be at least as long
		// as bohoa, and every hoashow entry must be a valid index into mau.
		for(int i = 0;i < bohoa.Length; i++)
		{
			bohoa[i].GetComponent<KeoHoaBan>().idanh = hoashow[i];
			binhhoa[i].GetComponent<Image>().color = mau[hoashow[i]];
			binhtick[i].GetComponent<Image>().color = mau[hoashow[i]];
			// The gauge starts holding this bunch's share, which xong later moves into the vase.
			binhtick[i].GetComponent<Image>().fillAmount = socong[i];
			mauvitriban[i].GetComponent<Image>().color = mau[hoashow[i]];
		}

		// With no share on any bunch there is nothing to deliver, so the colliders are disabled
		// and the sad result is shown.
		if(a + b + c <= 0)
		{
			for(int i = 0;i < bohoa.Length; i++)
			{
				bohoa[i].GetComponent<Collider2D>().enabled = false;
			}
			StartCoroutine(kodcroicung());
		}

	}

	IEnumerator kodcroicung() // nếu ko tick cho cây nào kho hiện dialog
	{
		yield return new WaitForSeconds(1);

		khack[idkhack].GetComponent<SkeletonAnimation>().AnimationName = "buon";
		khack[idkhack].GetComponent<SkeletonAnimation>().loop = false;
		DailogKetqua.GetComponent<DaiLogKetQua>().perfect = false;

		StartCoroutine(kodcroicung());

		yield return new WaitForSeconds(1);

		DailogKetqua.SetActive(true);
	}



	/// <summary>
	/// id is the bunch index; its drag flag and collider are turned off so it cannot be delivered
	/// twice.
	/// </summary>
	public void nhanhoa(int id)
	{

		nb = id;

		ControllerSound.sound.Amthanh1(2);

		calculate ++;
		bohoa[id].gameObject.GetComponent<KeoHoaBan>().keo = false;

		bohoa[id].GetComponent<Collider2D>().enabled = false;

		// The move, the spin to 720 degrees and the shrink to zero all last 0.5 seconds, the same
		// wait xong uses before destroying the bunch.
		iTween.MoveTo(bohoa[id].gameObject,iTween.Hash("position",posTarGetBay[id].position,"time",0.5f,"easetype",iTween.EaseType.linear));

		iTween.RotateTo(bohoa[id].gameObject,iTween.Hash("rotation",new Vector3(0,0,720),"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(bohoa[id].gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.5f,"easetype",iTween.EaseType.linear));

		StartCoroutine(xong(bohoa[id].gameObject, id));

	}

	IEnumerator xong(GameObject bohoa, int nb)
	{
		// The count as this bunch arrives, so only the third delivery's own call judges the order.
		int lan = calculate;

		yield return new WaitForSeconds(0.5f);

		Instantiate(effect,posTarGetBay[nb].position,Quaternion.identity);

		Destroy(bohoa.gameObject);

		// Example: a share of 0.4 raises the vase fill by 0.4 and drops the gauge from 0.4 to 0.
		binhhoa[nb].GetComponent<Image>().fillAmount += socong[nb];
		binhtick[nb].GetComponent<Image>().fillAmount -= socong[nb];

		yield return new WaitForSeconds(1.5f);

		if(lan == 3)
		{
			// A total of at least 2.99 counts as perfect, so three shares that sum to just under 3
			// through float rounding still pass.
			if(a + b + c >= 2.99)
			{
				khack[idkhack].GetComponent<SkeletonAnimation>().AnimationName = "vuive";
				Khack.dc = true;

				StartCoroutine(tatanimation());
				DailogKetqua.GetComponent<DaiLogKetQua>().perfect = true;

				yield return new WaitForSeconds(1);

				effectvui.SetActive(true);

				yield return new WaitForSeconds(1);

				DailogKetqua.SetActive(true);

				// The used entries are zeroed before luuthongtin writes all twenty, so the saved
				// values for these flowers become 0.
				CsLuuTickCacHoa.luuhoatick.ticktick[idsocong0] = 0f;
				CsLuuTickCacHoa.luuhoatick.ticktick[idsocong1] = 0f;
				CsLuuTickCacHoa.luuhoatick.ticktick[idsocong2] = 0f;
				luuthongtin();
			}
			else if(a + b  + c < 3)
			{
				khack[idkhack].GetComponent<SkeletonAnimation>().AnimationName = "buon";
				StartCoroutine(tatanimation());

				DailogKetqua.GetComponent<DaiLogKetQua>().perfect = false;

				yield return new WaitForSeconds(1);

				DailogKetqua.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Returns the customer to the bt animation 0.667 seconds after a result animation starts.
	/// </summary>
	IEnumerator tatanimation()
	{
		yield return new WaitForSeconds(0.667f);
		khack[idkhack].GetComponent<SkeletonAnimation>().AnimationName = "bt";
	}

	void luuthongtin()
	{
		// Writes ticktick[0] to ticktick[19] under keys hoa0 to hoa19, saving after each, so
		// ticktick needs at least twenty entries.
		PlayerPrefs.SetFloat("hoa0",CsLuuTickCacHoa.luuhoatick.ticktick[0]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa1" ,CsLuuTickCacHoa.luuhoatick.ticktick[1]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa2" ,CsLuuTickCacHoa.luuhoatick.ticktick[2]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa3",CsLuuTickCacHoa.luuhoatick.ticktick[3]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa4" ,CsLuuTickCacHoa.luuhoatick.ticktick[4]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa5"  ,CsLuuTickCacHoa.luuhoatick.ticktick[5]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa6",CsLuuTickCacHoa.luuhoatick.ticktick[6]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa7"  ,CsLuuTickCacHoa.luuhoatick.ticktick[7]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa8",CsLuuTickCacHoa.luuhoatick.ticktick[8]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa9"  ,CsLuuTickCacHoa.luuhoatick.ticktick[9]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa10" ,CsLuuTickCacHoa.luuhoatick.ticktick[10]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa11" ,CsLuuTickCacHoa.luuhoatick.ticktick[11]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa12" ,CsLuuTickCacHoa.luuhoatick.ticktick[12]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa13" ,CsLuuTickCacHoa.luuhoatick.ticktick[13]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa14" ,CsLuuTickCacHoa.luuhoatick.ticktick[14]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa15" ,CsLuuTickCacHoa.luuhoatick.ticktick[15]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa16" ,CsLuuTickCacHoa.luuhoatick.ticktick[16]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa17" ,CsLuuTickCacHoa.luuhoatick.ticktick[17]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa18" ,CsLuuTickCacHoa.luuhoatick.ticktick[18]);
		PlayerPrefs.Save();

		PlayerPrefs.SetFloat("hoa19" ,CsLuuTickCacHoa.luuhoatick.ticktick[19]);
		PlayerPrefs.Save();
	}

}
