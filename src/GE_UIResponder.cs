/*
 * Shows the inspector-set package title in a scene text object on start, and opens the
 * inspector-set URL when the button handler is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GE_UIResponder : MonoBehaviour 
{
    public string m_PackageTitle = "-";
    public string m_TargetURL = "www.unity3d.com";

	// Use this for initialization
	void Start ()
    {
        // Find matches the object's exact name among active objects; if none is found, the title
        // text is left as it was.
        GameObject TextPackageTitle = GameObject.Find("Text Package Title");

        if (TextPackageTitle != null)
        {
            Text TextPackageTitleObj = TextPackageTitle.GetComponent<Text>();

            TextPackageTitleObj.text = m_PackageTitle;
        }
	}

    //-------------------------------------------------------------------------
    // Update is called once per frame
    //-------------------------------------------------------------------------
	void Update ()
    {
	
	}

    public void OnButton_AssetName()
    {
        Application.OpenURL(m_TargetURL);
    }
}
