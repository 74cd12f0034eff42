using UnityEngine;
using UnityEngine.UI;

public class LanguageSelectorButton : MonoBehaviour
{
    public Text mytext;

    // Start is called before the first frame update
    void Start()
    {
        mytext = this.gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs a collider on the object for mouse events; the Text is found in Start.
    /// </summary>
    void OnMouseEnter()
    {
        mytext.color = new Color(0.9f, 0.9f, 0.38f, 1);
    }

    void OnMouseExit()
    {
        // Color takes 0 to 1 components, so 255 clamps to white at full alpha.
        mytext.color = new Color(255, 255, 255, 255);
    }
}
