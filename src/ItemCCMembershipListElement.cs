/*
 * Displays one membership row's index number and name in two text fields, taking the index as an
 * int.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCCMembershipListElement : MonoBehaviour
{
	public Text CCMembershipIndex;
	public Text CCMembershipName;

	public void SetCCMembershipInfo(int idx, string name)
	{
		CCMembershipIndex.text = idx.ToString();
		CCMembershipName.text = name;
	}
}
