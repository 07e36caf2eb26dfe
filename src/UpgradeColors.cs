/*
 * Keeps a static handle to itself, set in Awake, and in Start paints the assigned material with
 * _color, red by default.
 */
using UnityEngine;

public class UpgradeColors : MonoBehaviour
{
    public static UpgradeColors obj;

    public Material mat;

    public Color _color = Color.red;

    public int currentcolor = -1;

    void Awake()
    {
        obj = this;
    }
    
    void Start()
    {
        Debug.Log("Selected Bike" + GameManager.selectedbike);
        mat.color = _color;
    }

    
    
}
