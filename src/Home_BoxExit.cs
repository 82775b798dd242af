/*
 * Escape toggles an exit dialog: the first press instantiates the BoxExit prefab at z -4 and sets
 * timeScale to 0, and the next press restores timeScale 1 and destroys the dialog. The object
 * persists across scene loads, so the toggle works in later scenes; the copy that a later load of
 * Home brings removes itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Home_BoxExit : MonoBehaviour 
{
  public static Home_BoxExit boxbox;
	GameObject boxExit;
	GameObject obj;
	 // Use this for initialization
	 
	void Start () 
  {
   if(boxbox!=null&&boxbox!=this)
   {
    Destroy(gameObject);
    return;
   }
	 boxbox=this;
   boxExit = Resources.Load("BoxExit") as GameObject;
	 DontDestroyOnLoad(gameObject);
   
	}
 	
	// Update is called once per frame
	void Update () 
  {
		if(Input.GetKeyDown(KeyCode.Escape))
  {
   if(obj==null)
		 {  
			 boxExit.transform.position=new Vector3(0,0,-4);
       obj=GameObject.Instantiate(boxExit);
			 Time.timeScale=0;
    }
  else
   {
   Debug.Log(GameObject.FindWithTag("BoxExit").name);
   Time.timeScale = 1;
   Destroy(obj);
   }
	 }
	}
}
