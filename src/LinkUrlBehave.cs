/*
 * Opens the URL set in the Inspector through Application.OpenURL when OpenLink is called.
 */
using UnityEngine;

public class LinkUrlBehave : MonoBehaviour
{

    [SerializeField]
    string url;

    public void OpenLink()
    {
        Application.OpenURL(url);
    }
}
