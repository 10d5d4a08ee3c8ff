/*
 * Fires the FadeIn animator trigger as soon as the object wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeScreen : MonoBehaviour
{
    public Animator animator;

    private int levelToLoad;

    void Awake()
    {
        animator.SetTrigger("FadeIn");
    }
}
