/*
 * Shows two bars, one for the current patch and one for the whole run, plus an "n / total" patch
 * counter. Callers push values through the setters, which clamp to 0–100. Update repaints both
 * fills and percent labels every frame from the stored values.
 */
using UnityEngine;

using UnityEngine.UI;

using ObnoTro;



public class TotalPatchProgressBar : MonoBehaviour {

    public Transform SingleLoadingBar;

    public Transform TotalLoadingBar;

    public Transform SingleTextIndicator;
    public Transform TotalTextIndicator;

    public Transform TextPatchCount;		// "1 / x"



    private float currentSingleAmount;
    private float currentTotalAmount;



    /// <summary>
    /// Fill is amount/100 and the label is the amount truncated toward zero, so 42.7 gives a fill
    /// of 0.427 and the text 42%.
    /// </summary>
    private void Update()

    {

        SingleLoadingBar.GetComponent<Image>().fillAmount  = currentSingleAmount / 100.0f;

        TotalLoadingBar.GetComponent<Image>().fillAmount	= currentTotalAmount / 100.0f;

        if (currentSingleAmount < 100)

        {

            SingleTextIndicator.GetComponent<Text>().text = ((int)currentSingleAmount).ToString() + "%";

        }
        else
        {

            SingleTextIndicator.GetComponent<Text>().text = ((int)currentSingleAmount).ToString() + "%";

        }

        if (currentTotalAmount < 100)
        {

            TotalTextIndicator.GetComponent<Text>().text = ((int)currentTotalAmount).ToString() + "%";
        }
        else
        {

            TotalTextIndicator.GetComponent<Text>().text = ((int)currentTotalAmount).ToString() + "%";

        }




    }



    /// <summary>
    /// Clamps to 0–100: -5 is stored as 0 and 130 as 100.
    /// </summary>
    public void SetCurrentSingleAmount(float value)
    {
        if (value < 0.0f)
        {
            value = 0.0f;
        }
        if (value > 100.0f)
        {
            value = 100.0f;
        }

        currentSingleAmount = value;
    }
    public void SetCurrentTotalAmount(float value)
    {
        if (value < 0.0f)
        {
            value = 0.0f;
        }

        if (value > 100.0f)
        {
            value = 100.0f;
        }

        currentTotalAmount = value;
    }



	/// <summary>
	/// The index is zero-based: index 0 of 5 patches shows 1 / 5.
	/// </summary>
	public void	SetPatchCount(short nTotalPatchCount, short nCurrentPatchIndex)
	{
		TextPatchCount.GetComponent<Text>().text	= string.Format("{0} / {1}", (nCurrentPatchIndex+1), nTotalPatchCount);
	}
}
