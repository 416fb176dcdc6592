using UnityEngine;

/// <summary>
/// Its button folds the Dogeza.
/// </summary>
public class ButtonFoldBody : MonoBehaviour
{
    DogezaBehave _dogeza;

    void Awake()
    {
        _dogeza = GameObject.Find("Dogeza").GetComponent<DogezaBehave>();
    }

    public void FoldBody()
    {
        _dogeza.FoldBody(true);
    }
}
