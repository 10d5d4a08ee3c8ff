/*
 * Swaps two UI panels on hover: entering shows HoverPannel and hides HoverPannel2, and leaving
 * reverses it. A click only writes a log line.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HoverOver1 : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public GameObject HoverPannel;
    public GameObject HoverPannel2;
    public void OnPointerClick(PointerEventData eventData)
    {
         Debug.Log("clicked");
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        HoverPannel.SetActive(true);
        HoverPannel2.SetActive(false);

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving returns to the resting layout, in which only the second panel is visible.
        HoverPannel.SetActive(false);
        HoverPannel2.SetActive(true);
    }
}
