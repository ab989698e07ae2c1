using UnityEngine;

/// <summary>
/// The player's component that enemies ask whether they can see the player. Visibility is set in
/// the scene and is on by default.
/// </summary>
public class FormManager : MonoBehaviour
{
    [SerializeField] private bool isVisible = true;

    public bool GetVisibility()
    {
        return isVisible;
    }
}
