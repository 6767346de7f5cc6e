using System;
using UnityEngine;

/// <summary>
/// A web page shown over a UI area. No browser here: it keeps the page address and whether the
/// view is active; nothing is fetched.
/// </summary>
public class UIWebview : MonoBehaviour
{
    public string url;
    public bool isActive { get; private set; }

    public void OpenWebview(string address)
    {
        url = address;
    }

    public void SetActive(bool active)
    {
        isActive = active;
        gameObject.SetActive(active);
    }

    /// <summary>
    /// Hides the page while another view covers it (ShowView brings it back); callback runs after.
    /// </summary>
    public void HideView(Action callback)
    {
        gameObject.SetActive(false);
        if (callback != null)
            callback();
    }

    public void ShowView(Action callback)
    {
        gameObject.SetActive(isActive);
        if (callback != null)
            callback();
    }

    public void Close()
    {
        url = null;
        SetActive(false);
    }
}
