/*
 * Holds eight shared integer slots, s0 to s7, that other scripts fill or read, and writes all of
 * them to PlayerPrefs for the group chosen by indexdat. Callers set the slots and indexdat, then
 * call GuiSo through the dkGame instance. The index picks the key group sttSV{index+1}, and the
 * slot number becomes the key suffix. Indices 0 to 12 each have their own group, and any other
 * index writes nothing.
 */
using UnityEngine;

public class ControllerGame : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null, or keeps an earlier instance, until this component's
	/// Start has run.
	/// </summary>
	public static ControllerGame dkGame;

	/// <summary>
	/// Slot values copied into the keys ending .0 to .7 of the current group; being static, they
	/// outlive scene loads and are shared by every instance.
	/// </summary>
	public static int s0;
	public static int s1;
	public static int s2;
	public static int s3;
	public static int s4;
	public static int s5;
	public static int s6;
	public static int s7;

	/// <summary>
	/// Selects the key group; the group number is this value plus one, so 0 writes the sttSV1 keys
	/// and 12 writes the sttSV13 keys.
	/// </summary>
	public static int indexdat;

	void Start()
	{
		dkGame = this;
	}

	/// <summary>
	/// Persists the current slots using whatever indexdat holds at the moment of the call.
	/// </summary>
	public void GuiSo()
	{
		chuyendulieu(indexdat);
	}

	/// <summary>
	/// Every case follows one pattern: slot sN goes to key sttSV{id+1}.N, with Save after each
	/// write so each value is flushed to disk before the next is set.
	/// </summary>
	void chuyendulieu(int id)
	{
		// Values of id outside 0 to 12 match no case, so nothing is written and earlier saves stay
		// as they were.
		switch(id)
		{
			// Index 0: s0 to s7 go to sttSV1.0 through sttSV1.7.
			case 0:
				PlayerPrefs.SetInt("sttSV1.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV1.7",s7);
				// Saving after the last slot as well means the whole group is on disk when the
				// case ends.
				PlayerPrefs.Save();
			break;
			// Index 1 writes the same eight slots to the sttSV2 group.
			case 1:
				PlayerPrefs.SetInt("sttSV2.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV2.7",s7);
				PlayerPrefs.Save();
			break;
			// Index 2 writes to sttSV3.
			case 2:
				PlayerPrefs.SetInt("sttSV3.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV3.7",s7);
				PlayerPrefs.Save();
			break;
			case 3:
				PlayerPrefs.SetInt("sttSV4.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV4.7",s7);
				PlayerPrefs.Save();
			break;
			// Example: indexdat 4 lands here, so s3 is stored under sttSV5.3.
			case 4:
				PlayerPrefs.SetInt("sttSV5.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV5.7",s7);
				PlayerPrefs.Save();
			break;
			case 5:
				PlayerPrefs.SetInt("sttSV6.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV6.7",s7);
				PlayerPrefs.Save();
			break;
			// Index 6 uses sttSV7, keeping the rule that the group number is the index plus one.
			case 6:
				PlayerPrefs.SetInt("sttSV7.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV7.7",s7);
				PlayerPrefs.Save();
			break;
			case 7:
				PlayerPrefs.SetInt("sttSV8.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV8.7",s7);
				PlayerPrefs.Save();
			break;
			case 8:
				PlayerPrefs.SetInt("sttSV9.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV9.7",s7);
				PlayerPrefs.Save();
			break;
			// From index 9 the group number has two digits, giving keys such as sttSV10.0 and
			// sttSV10.7.
			case 9:
				PlayerPrefs.SetInt("sttSV10.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV10.7",s7);
				PlayerPrefs.Save();
			break;
			case 10:
				PlayerPrefs.SetInt("sttSV11.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV11.7",s7);
				PlayerPrefs.Save();
			break;
			// Index 11 writes to sttSV12.
			case 11:
				PlayerPrefs.SetInt("sttSV12.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV12.7",s7);
				PlayerPrefs.Save();
			break;
			// Index 12 is the highest case and writes the sttSV13 group; larger indices fall
			// through the switch.
			case 12:
				PlayerPrefs.SetInt("sttSV13.0",s0);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.1",s1);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.2",s2);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.3",s3);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.4",s4);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.5",s5);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.6",s6);
				PlayerPrefs.Save();

				PlayerPrefs.SetInt("sttSV13.7",s7);
				PlayerPrefs.Save();
			break;
		}

	}
}
