/*
 * A plain Slider subclass, listed as MainSlider when the scene is shown.
 */
using UnityEngine.UI;

public class MainSlider : Slider
{
}
