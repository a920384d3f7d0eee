using UnityEngine;

/// <summary>
/// A main menu item. Clicked while hovered, it sets menuControll.go to value: 1 starts level 1, -1
/// counts a start and reloads the menu.
/// </summary>
public class menuStart : MonoBehaviour
{
    public int value = 1;
    private bool enter;
    void OnMouseEnter()
    {
        if (menuControll.go == 0)
            enter = true;
    }
    void OnMouseExit()
    {
        if (menuControll.go == 0)
            enter = false;
    }
    void Update()
    {
        if (menuControll.go == 0 && enter && Input.GetMouseButtonDown(0))
            menuControll.go = value;
    }
}
