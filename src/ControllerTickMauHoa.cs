/*
 * Drives seven colour progress bars. On scene start it reveals the icon of every flower type with
 * saved progress above zero. It then copies the current type's saved progress from CsLuuTickCacHoa
 * into the static bar value that type maps to and redraws all the bars. CsBongHoa calls selectMau
 * after each cut to add one eighth to a bar. The static giatrimau values outlive scene loads, so
 * bars that showtick doesn't touch keep what they last held.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerTickMauHoa : MonoBehaviour {
	/// <summary>
	/// Set in Start; CsBongHoa reaches the bars through it, so this component must be in the scene
	/// before a flower is cut.
	/// </summary>
	public static ControllerTickMauHoa tickdiem;
	public Image[] mauhoa;
	public static float giatrimau0, giatrimau1, giatrimau2,giatrimau3,giatrimau4,
	giatrimau5, giatrimau6;

	public GameObject[] hoa;
	// Use this for initialization
	void Start () {
		tickdiem = this;
		//bat hoa da choi roi 
		if (CsLuuTickCacHoa.th0 > 0) {
			hoa [0].SetActive (true);
		} if (CsLuuTickCacHoa.th1 > 0) {
			hoa [1].SetActive (true);
		} if (CsLuuTickCacHoa.th2 > 0) {
			hoa [2].SetActive (true);
		} if (CsLuuTickCacHoa.th3 > 0) {
			hoa [3].SetActive (true);
		} if (CsLuuTickCacHoa.th4 > 0) {
			hoa [4].SetActive (true);
		} if (CsLuuTickCacHoa.th5 > 0) {
			hoa [5].SetActive (true);
		} if (CsLuuTickCacHoa.th6 > 0) {
			hoa [6].SetActive (true);
		} if (CsLuuTickCacHoa.th7 > 0) {
			hoa [7].SetActive (true);
		} if (CsLuuTickCacHoa.th8 > 0) {
			hoa [8].SetActive (true);
		} if (CsLuuTickCacHoa.th9 > 0) {
			hoa [9].SetActive (true);
		} if (CsLuuTickCacHoa.th10 > 0) {
			hoa [10].SetActive (true);
		} if (CsLuuTickCacHoa.th11 > 0) {
			hoa [11].SetActive (true);
		} if (CsLuuTickCacHoa.th12 > 0) {
			hoa [12].SetActive (true);
		} if (CsLuuTickCacHoa.th13 > 0) {
			hoa [13].SetActive (true);
		} if (CsLuuTickCacHoa.th14 > 0) {
			hoa [14].SetActive (true);
		} if (CsLuuTickCacHoa.th15 > 0) {
			hoa [15].SetActive (true);
		} if (CsLuuTickCacHoa.th16 > 0) {
			hoa [16].SetActive (true);
		} if (CsLuuTickCacHoa.th17 > 0) {
			hoa [17].SetActive (true);
		} if (CsLuuTickCacHoa.th18 > 0) {
			hoa [18].SetActive (true);
		} if (CsLuuTickCacHoa.th19 > 0) {
			hoa [19].SetActive (true);
		}
		showtick (ControllerLoaiHoa.mahoa);
	}
	/// <summary>
	/// Several flower types share a bar (types 3, 8, 9, 13, 14 and 15 all use bar 6), so a bar
	/// shows the current type's saved value rather than a total. This type-to-bar table must match
	/// the selectMau calls in CsBongHoa.TickHoa, or the bar shown on start will differ from the one
	/// the cuts fill.
	/// </summary>
	void showtick(int idhoa){
	switch (idhoa) {
		case 0:
			giatrimau2 = CsLuuTickCacHoa.th0;
			break;
		case 1:
			giatrimau4 = CsLuuTickCacHoa.th1;
			break;
		case 2:
			giatrimau3 = CsLuuTickCacHoa.th2;
			break;
		case 3:
			giatrimau6 = CsLuuTickCacHoa.th3;
			break;
		case 4:
			giatrimau5 = CsLuuTickCacHoa.th4;
			break;
		case 5:
			giatrimau1 = CsLuuTickCacHoa.th5;
			break;
		case 6:
			giatrimau5 = CsLuuTickCacHoa.th6;
			break;
		case 7:
			giatrimau1 = CsLuuTickCacHoa.th7;
			break;
		case 8:
			giatrimau6 = CsLuuTickCacHoa.th8;
			break;
		case 9:
			giatrimau6 = CsLuuTickCacHoa.th9;
			break;
		case 10:
			giatrimau4 = CsLuuTickCacHoa.th10;
			break;
		case 11:
			giatrimau4 = CsLuuTickCacHoa.th11;
			break;
		case 12:
			giatrimau5 = CsLuuTickCacHoa.th12;
			break;
		case 13:
			giatrimau6 = CsLuuTickCacHoa.th13;
			break;
		case 14:
			giatrimau6 = CsLuuTickCacHoa.th14;
			break;
		case 15:
			giatrimau6 = CsLuuTickCacHoa.th15;
			break;
		case 16:
			giatrimau2 = CsLuuTickCacHoa.th16;
			break;
		case 17:
			giatrimau0 = CsLuuTickCacHoa.th17;
			break;
		case 18:
			giatrimau2 = CsLuuTickCacHoa.th18;
			break;
		case 19:
			giatrimau3 = CsLuuTickCacHoa.th19;
			break;
		}	
		mauhoa[0].GetComponent<Image>().fillAmount = giatrimau0;
		mauhoa[1].GetComponent<Image>().fillAmount = giatrimau1;
		mauhoa[2].GetComponent<Image>().fillAmount = giatrimau2;
		mauhoa[3].GetComponent<Image>().fillAmount = giatrimau3;
		mauhoa[4].GetComponent<Image>().fillAmount = giatrimau4;
		mauhoa[5].GetComponent<Image>().fillAmount = giatrimau5;
		mauhoa[6].GetComponent<Image>().fillAmount = giatrimau6;
	}
		/// <summary>
		/// Each call adds 0.125, so eight cuts take a bar from 0 to 1. Image.fillAmount is clamped
		/// to 0–1, and CsBongHoa stops calling once the saved value reaches 1.
		/// </summary>
		public void selectMau(int idMauTick){
		switch (idMauTick) {
		case 0:
			mauhoa[0].GetComponent<Image>().fillAmount = giatrimau0;
			giatrimau0 += 0.125f;
			break;
		case 1:
			mauhoa[1].GetComponent<Image>().fillAmount = giatrimau1;
			giatrimau1 += 0.125f;
			break;
		case 2:
			mauhoa[2].GetComponent<Image>().fillAmount = giatrimau2;
			giatrimau2 += 0.125f;
			break;
		case 3:
			mauhoa[3].GetComponent<Image>().fillAmount = giatrimau3;
			giatrimau3 += 0.125f;
			break;
		case 4:
			mauhoa[4].GetComponent<Image>().fillAmount = giatrimau4;
			giatrimau4 += 0.125f;
			break;
		case 5:
			mauhoa[5].GetComponent<Image>().fillAmount = giatrimau5;
			giatrimau5 += 0.125f;
			break;
		case 6:
			mauhoa[6].GetComponent<Image>().fillAmount = giatrimau6;
			giatrimau6 += 0.125f;
			break;
		}	
		// The bars are redrawn after the increment, so they show the new value: a bar at 0.25
		// reads 0.375 after this call.
		mauhoa[0].GetComponent<Image>().fillAmount = giatrimau0;
		mauhoa[1].GetComponent<Image>().fillAmount = giatrimau1;
		mauhoa[2].GetComponent<Image>().fillAmount = giatrimau2;
		mauhoa[3].GetComponent<Image>().fillAmount = giatrimau3;
		mauhoa[4].GetComponent<Image>().fillAmount = giatrimau4;
		mauhoa[5].GetComponent<Image>().fillAmount = giatrimau5;
		mauhoa[6].GetComponent<Image>().fillAmount = giatrimau6;
	}
}
