using UnityEngine;



using System;        // For exceptions and StringComparison
using UnityEngine.UI;

using com.kleberswf.lib.core;
using KerberosSigned;

using ObnoTro.Asset;

using FenneRio;

/// <summary>
/// Calls SetText on Awake, like the other tutorial screens.
/// </summary>
public class Tutorial_Text : MonoBehaviour {

    // Use this for initialization
    void Awake () {
        SetText();
    }

    void SetText()
    {

    }
}
