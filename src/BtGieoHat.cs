/*
 * Seed button. Each paid sow takes gia coins, flies a seed sprite to bed marker pos[i], shows that
 * marker and marks the bed in ControllerGame through chuyentrangthai. OnMouseDown sows the next
 * bed in order, tracked by dem, and MoHoa(id) sows a chosen bed. dick counts sows, and at 7 the
 * button locks. dc stops MoHoa while a seed is in flight, and xet stops Update from moving dem
 * during a sow.
 */
using UnityEngine;
using System.Collections;

public class BtGieoHat : MonoBehaviour {
	public static BtGieoHat gieogieo;
	private GameObject  hatgiog;
	public GameObject[] pos;
	public GameObject[] bt;
	private GameObject hat;
	private int dem;
	private bool xet;
	public int gia;
	public int dick;
	private GameObject thongbaohettien;
	private bool dc=true;
	
	// Use this for initialization
	void Start () {
		gieogieo=this;
		gia=ControllerLoaiHoa.chonhoa.gia;
		hatgiog=Resources.Load("ImgHatGiog",typeof(GameObject))as GameObject;
		thongbaohettien=Resources.Load("BoxHetTien",typeof(GameObject))as GameObject;
	}
	
	
	/// <summary>
	/// While idle, moves dem past beds whose bt button is already gone. For example, with dem=0 and
	/// bt[1] removed by MoHoa(1), dem becomes 1, so the next click sows bed 2. dem&lt;=6 keeps
	/// dem+1 at 7 or below.
	/// </summary>
	void Update () {
		if(xet==false){
			if(dick<7){
				if(dem<=6){
					if(bt[dem+1].gameObject==null){
						dem++;
					}
				}
			}
		}
		
	}
	/*****************************************
	// gieo hat cua nut
	**************************************************/
	void OnMouseDown () {
		// dem 7 means the last bed is sown, so there is nothing left to sow or charge for.
		if(GetComponent<Collider2D>().enabled==true&&dem<7){
			
			// The sow goes through only if the coin count covers the price; otherwise the
			// out-of-money box appears at z=-3.
			if(ControllerCoin.CountCoin>=gia){
				ControllerSound.sound.Amthanh1(0);
				dick++;
				ControllerCoin.CountCoin-=gia;
				ControllerCoin.coin.showra();
				dc=false;
				// With xet set, dem moves on only once per sow. From dem=2 a click sows bed 3,
				// removes bt[3] and sets ControllerGame.s3.
				if(xet==false){
					dem++;
					xet=true;
				}
				
				Destroy(bt[dem].gameObject);
				GetComponent<Collider2D>().enabled=false;
				hat=Instantiate(hatgiog,transform.position,Quaternion.identity)as GameObject;
				iTween.ScaleTo(transform.gameObject,iTween.Hash("scale",new Vector3(0.6f,0.6f,0),"time",0.1f,"easetype",iTween.EaseType.linear));
				StartCoroutine(scalenut());
			}else{
				if(GetComponent<Collider2D>().enabled==true){
					Instantiate(thongbaohettien,new Vector3(0,0,-3),Quaternion.identity);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Bounces the button to 0.6 and back to 0.7 over 0.2 seconds, then flies the seed for 0.5
	/// seconds. Only after that is the button released again, unless this was the seventh sow.
	/// </summary>
	IEnumerator scalenut(){
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(transform.gameObject,iTween.Hash("scale",new Vector3(0.7f,0.7f,0),"time",0.1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(hat.gameObject,iTween.Hash("position",pos[dem].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		Destroy(hat.gameObject);
		pos[dem].SetActive(true);
		chuyentrangthai(dem);
		if(dick<7){

			GetComponent<Collider2D>().enabled=true;
			dc=true;
			xet=false;
		}
		if(dick==7){
			xet=true;
			dc=false;
			
			GetComponent<Collider2D>().enabled=false;
		}
	}
	
	/***********************************************************************
	/*
	// neu chon hat nao thi hat do se gieonguyen visu it tien nhat
	******************************************/
	public void MoHoa(int id){
		if(dc==true){
			
			if(ControllerCoin.CountCoin>=gia){
				ControllerSound.sound.Amthanh1(0);
				dick++;
				ControllerCoin.CountCoin-=gia;
				ControllerCoin.coin.showra();
				dc=false;
				GetComponent<Collider2D>().enabled=false;
				hat=Instantiate(hatgiog,transform.position,Quaternion.identity)as GameObject;
				Destroy(bt[id].gameObject);
				StartCoroutine(hoabay(id));
			}else{
				if(dc==true){
					Instantiate(thongbaohettien,new Vector3(0,0,-3),Quaternion.identity);
				}
			}
		}
	}
	/**********************************************************
	// hien thu ghe na so
	*********************************************************/
	
	IEnumerator hoabay(int idd){
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(hat.gameObject,iTween.Hash("position",pos[idd].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		pos[idd].SetActive(true);
		Destroy(hat.gameObject);
		chuyentrangthai(idd);
		if(dick<7){
			xet=false;
			dc=true;
			GetComponent<Collider2D>().enabled=true;
		}
		if(dick==7){
			xet=true;
			dc=false;
			GetComponent<Collider2D>().enabled=false;
		}
	}
	/************************************************************
	// kiem tra tinhhinh do khong ven
	*******************************************************************/
	public void chuyentrangthai(int so){
		
		// Beds 1 to 7 map to s1 to s7; 0 or any other value changes nothing.
		switch(so){
			
		case 1:
			ControllerGame.s1=1;
			break;
			
		case 2:
			ControllerGame.s2=1;
			break;
			
		case 3:
			ControllerGame.s3=1;
			break;
			
		case 4:
			ControllerGame.s4=1;
			break;	
			
		case 5:
			ControllerGame.s5=1;
			break;			
			
		case 6:
			ControllerGame.s6=1;
			break;
			
		case 7:
			ControllerGame.s7=1;
			break;
			
		}
	}
}
