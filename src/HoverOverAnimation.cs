/*
 * Lets the character animate only while the pointer is over this UI element, by enabling its
 * Animator on entry and disabling it on exit; clicks are only logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HoverOverAnimation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public GameObject Character;

    public Animator PlayerAnimator;
    public void OnPointerClick(PointerEventData eventData)
    {
         Debug.Log("clicked");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        
        PlayerAnimator.enabled = true; 

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        

           PlayerAnimator.enabled = false; 
    }
}
