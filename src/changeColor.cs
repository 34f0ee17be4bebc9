using UnityEngine.UI;
using UnityEngine;

public class changeColor : MonoBehaviour
{

    public Color[] backgroundColor;
    public Camera mainCamera;
    public Material groundGradiantMaterial;

    // Start is called before the first frame update
    void Start()
    {
        // Uses the first Button found under this object.
        GetComponentInChildren<Button>().onClick.AddListener(changeColorBackground);

        // Sets the first index value of background color
        groundGradiantMaterial.color = backgroundColor[0];
        mainCamera.backgroundColor = backgroundColor[0];
    }

    // Change the background color
    public void changeColorBackground()
    {
        // Tire au hasard un indice de backgroundColor entre le premier et le dernier
        int nb = Mathf.RoundToInt(Random.Range(0f, backgroundColor.Length - 1));

        mainCamera.backgroundColor = backgroundColor[nb];
        groundGradiantMaterial.color = backgroundColor[nb];
    }
}
