using UnityEngine;

/// <summary>
/// Flower button of the picker (BangChonHoa): its Button calls Click, which hands the chosen flower
/// to the planting scene through ShowhoaChonLamDat.idhoashow and loads that scene.
/// </summary>
public class BtChonHoa : MonoBehaviour
{
	public int idhoa;

	public void Click()
	{
		ShowhoaChonLamDat.idhoashow = idhoa;
		Application.LoadLevel("LamDat");
	}
}
