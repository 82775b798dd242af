/*
 * Plays sound clips by index on three separate audio sources, so up to three sounds can overlap;
 * other scripts reach it through the static sound field set in Start.
 */
using UnityEngine;

public class ControllerSound : MonoBehaviour 
{
  public static ControllerSound sound;
	public AudioSource loa1,loa2,loa3;
	public AudioClip[] tiengbt, tiengcuoi;
	void Start () 
  {
    sound=this;
		
	}
	public void Amthanh1(int j)
	{
		loa1.clip=tiengbt[j];
		 loa1.Play();
	}
	public void Amthanh2(int k)
	{
		loa2.clip=tiengbt[k];
		loa2.Play();
	}
	public void Amthanh3(int h)
	{
		loa3.clip=tiengbt[h];
		loa3.Play();
	}
	public void cuoi()
	{	int t=Random.Range(0,tiengcuoi.Length);
		loa3.clip=tiengcuoi[t];
		loa3.Play();
	}

}
