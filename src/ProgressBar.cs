/*
 * Drives one loading bar from a 0–100 amount stored by SetCurrentAmount. Each frame Update writes
 * the truncated percent text and sets the Image fill to amount/100. It shows the loading label
 * only while the amount is below 100.
 */
using UnityEngine;

using UnityEngine.UI;

using ObnoTro;


public class ProgressBar : MonoBehaviour {
    public Transform LoadingBar;
    public Transform TextIndicator;
    public Transform TextLoading;
    private float currentAmount;

    private void Update()
    {
        if (currentAmount < 100)
        {
            TextIndicator.GetComponent<Text>().text = ((int)currentAmount).ToString() + "%";
            TextLoading.gameObject.SetActive(true);
        }
        else
        {
            TextIndicator.GetComponent<Text>().text = ((int)currentAmount).ToString() + "%";
            TextLoading.gameObject.SetActive(false);
        }

        LoadingBar.GetComponent<Image>().fillAmount = currentAmount / 100.0f;
    }

	public void	SetProgressColor(Color porgressColor)
	{
		LoadingBar.GetComponent<Image>().color	= porgressColor;
	}

    /// <summary>
    /// Stores the value without clamping, so 150 prints 150%.
    /// </summary>
    public void SetCurrentAmount(float value)
    {
        currentAmount = value;
    }

    public void	SetLoadingText(string text)
    {
        TextLoading.GetComponent<Text>().text = text;
    }
}
