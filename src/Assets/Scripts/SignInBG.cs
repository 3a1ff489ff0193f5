/*
 * Dismiss deactivates this game object, hiding it and its children.
 */
using UnityEngine;

public class SignInBG : MonoBehaviour
{
    public void Dismiss()
    {
        this.gameObject.SetActive(false);
    }
}
