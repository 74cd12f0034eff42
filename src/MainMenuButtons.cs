/*
 * Swaps this object's sprite as the mouse moves over it: NormalCloud at start and on exit,
 * SaturatedCloud on enter. The mouse events need a collider on the object.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour
{
    public SpriteRenderer rend;
    public Sprite SaturatedCloud;
    public Sprite NormalCloud;

    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
        rend.sprite = NormalCloud;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseEnter()
    {
        rend.sprite = SaturatedCloud;

    }

    void OnMouseExit()
    {
        rend.sprite = NormalCloud;

    }
}
