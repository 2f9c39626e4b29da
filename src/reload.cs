using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the assigned reload UI at start when one is set, and reloads the current scene when this
/// object is clicked through the event system.
/// </summary>
public class reload : MonoBehaviour, IPointerClickHandler
{
    public GameObject reloadUI;

    // Use this for initialization
    void Start () {
        if (reloadUI != null)
        {
            reloadUI.SetActive(true);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
