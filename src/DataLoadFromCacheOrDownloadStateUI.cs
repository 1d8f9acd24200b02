/*
 * Shows a caller-supplied load-state message by copying it straight into the assigned Text label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataLoadFromCacheOrDownloadStateUI : MonoBehaviour
{
	//------------
	// member field
	public Text strDataLoadState			= null;

	//------------
	// member method
	public void SetDataLoadState(string str)
	{
		strDataLoadState.text = str;
	}
}
