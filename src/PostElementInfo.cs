/*
 * Holds one post row's identifier and shows its name; SetPostInfo sets both, and GetPostGuid
 * returns the identifier.
 */
using UnityEngine;
using UnityEngine.UI;
using com.kleberswf.lib.core;
using ObnoTro;

using SyteLor;

public class PostElementInfo : MonoBehaviour
{
    private ulong m_lPostGUID;
    public Image m_imgPostIcon;
    public Text m_comPostNameText;
    public Text textUseBtn;
    
    public ulong GetPostGuid()
    {
        return m_lPostGUID;
    }
    
    public void SetPostInfo(ulong guidPost, string namePost)
    {
        m_lPostGUID = guidPost;
        m_comPostNameText.text = namePost;
    }
    
    public void Click_UsePost()
    {
    }
}
