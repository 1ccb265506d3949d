using UnityEngine;

[AddComponentMenu("Utilities/HUDFPS")]
public class HudFps : MonoBehaviour
{
  public Rect startRect = new Rect(10, 10, 75, 50); // The rect the window is initially shown at.
  public bool updateColor = true; // Do you want the color to change if the FPS gets low
  public bool allowDrag = true; // Do you want to allow the dragging of the FPS window
  public float frequency = 0.5f; // The update frequency of the fps
  public int nbDecimal = 1; // How many decimal do you want to display
}
