/*
 * Serializable set of three UI Text references for a navigation bar's title, chapter and page.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public struct NavBar
{
    public Text Content_Title_Goes_Here;
    public Text Chapter;
    public Text Page;
}
