/*
 * Reports sbd to NhanVatMuaHoa.ngmua once, when an object named exactly nameHoa enters this
 * trigger.
 */
using UnityEngine;

public class BoxNhanHoa : MonoBehaviour 
{
    public string nameHoa;
    public int sbd;
	void OnTriggerEnter2D (Collider2D other) 
    {
        if (other.gameObject.name == nameHoa)
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            NhanVatMuaHoa.ngmua.nhanhoa(sbd);
        }
	}
}
