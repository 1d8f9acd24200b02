/*
 * Displays one course row's index number and name in two text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCCListElement : MonoBehaviour
{
	public Text CCIndex;
	public Text CCName;

	public void SetCCInfo(short idx, string name)
	{
		CCIndex.text = idx.ToString();
		CCName.text = name;
	}
}
