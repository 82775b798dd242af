using UnityEngine;

/// <summary>
/// Shows imgFlower[idhoashow]. ShowSanPham reads the same static index.
/// </summary>
public class ShowhoaChonLamDat : MonoBehaviour {
    public Sprite[] imgFlower;
    public static int idhoashow;

	// Use this for initialization
	void Start () {
        GetComponent<UnityEngine.UI.Image>().sprite = imgFlower[idhoashow];
	}
	
	
}
