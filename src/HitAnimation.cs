/*
 * Declares an animator state behaviour that overrides none of its callbacks.
 */
using UnityEngine;
using TMPro;

public class HitAnimation : StateMachineBehaviour
{

}
