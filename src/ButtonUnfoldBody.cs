using UnityEngine;

/// <summary>
/// Its button unfolds the Dogeza.
/// </summary>
public class ButtonUnfoldBody : MonoBehaviour
{
    DogezaBehave _dogeza;

    void Awake()
    {
        _dogeza = GameObject.Find("Dogeza").GetComponent<DogezaBehave>();
    }

    public void UnfoldBody()
    {
        _dogeza.FoldBody(false);
    }
}
