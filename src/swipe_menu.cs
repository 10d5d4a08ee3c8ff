using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages through its children with a scrollbar: each child is a page, spread evenly over the
/// scrollbar's 0 to 1.
/// </summary>
public class swipe_menu : MonoBehaviour
{
    public Scrollbar scrollbar;

    public int currentPage;

    void Update()
    {
        // The page nearest the scrollbar's value: with 3 pages, 0.3 is page 1 and 0.8 is page 2.
        currentPage = Mathf.RoundToInt(scrollbar.value * (transform.childCount - 1));
    }
}
