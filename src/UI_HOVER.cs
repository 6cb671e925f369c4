using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Passes pointer enter, exit and click on this UI element to the listeners set in the inspector.
/// </summary>
public class UI_HOVER : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {

    // These events are when we determine what to do to other scripts
    public UnityEvent OnHover = new UnityEvent();
    public UnityEvent OnLeave = new UnityEvent();
    public UnityEvent OnClick = new UnityEvent();


    /// <summary>
    /// Needs an EventSystem in the scene, and a raycaster that can hit this object, to be called.
    /// </summary>
    public void OnPointerEnter(PointerEventData Ped)
    {
        OnHover.Invoke();
    }
    public void OnPointerExit(PointerEventData Ped)
    {
        OnLeave.Invoke();
    }
    
    public void OnPointerClick(PointerEventData PED)
    {
        OnClick.Invoke();
    }

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
