/*
 * Opens the AdLink URL through Application.OpenURL whenever LinkClicked is called.
 */
using UnityEngine;

public class GIFAdScript : MonoBehaviour {

    public string AdLink;

    public void LinkClicked()
    {
        Application.OpenURL(AdLink);
    }
}
