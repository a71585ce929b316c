/*
 * Clicking this object cycles the target obj's costume sprite Costum1 to Costum2 to Costum3 and
 * back to Costum1, and hovering brightens this object's own material by 0.1 per channel, undone on
 * exit.
 */
using UnityEngine;

public class test_costums : MonoBehaviour
{
    /// <summary>
    /// Private scratch flags read only in OnMouseDown, separate from any person's Peoples
    /// component.
    /// </summary>
    private Peoples People = new Peoples();
    public GameObject obj;

    void Start()
    {

    }
    void OnMouseEnter()
    {
        var _mat_ObjOne = GetComponent<Renderer>();

         Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            _colorOne.r += 0.1f;
            _colorOne.g += 0.1f;
            _colorOne.b += 0.1f;

        _mat_ObjOne.material.color = _colorOne;
    }

    void OnMouseExit()
    {
        var _mat_ObjOne = GetComponent<Renderer>();

         Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            _colorOne.r -= 0.1f;
            _colorOne.g -= 0.1f;
            _colorOne.b -= 0.1f;

        _mat_ObjOne.material.color = _colorOne;
    }
    private void OnMouseDown()//换衣服
    {
        var sp = obj.transform.GetComponent<SpriteRenderer>();
        // Costum02 is the default, so a sprite that matches none of the three becomes Costum3.
        People.Costum01 = false;
        People.Costum02 = true;
        People.Costum03 = false;
        var sprite_Costum1 = Resources.Load("Costum1", typeof(Sprite)) as Sprite;
        var sprite_Costum2 = Resources.Load("Costum2", typeof(Sprite)) as Sprite;
        var sprite_Costum3 = Resources.Load("Costum3", typeof(Sprite)) as Sprite;
        // Sprites are compared with the assets loaded under the same names, the ones Produce
        // assigns.
        if (sp.sprite == sprite_Costum1)
        {
            People.Costum03 = false;
            People.Costum01 = true;
            People.Costum02 = false;
        }
        else if (sp.sprite == sprite_Costum2)
        {
            People.Costum01 = false;
            People.Costum02 = true;
            People.Costum03 = false;
        }
        else if (sp.sprite == sprite_Costum3)
        {
            People.Costum02 = false;
            People.Costum03 = true;
            People.Costum01 = false;
        }
        // Costum03 is tested first; from Costum3 the sprite wraps to Costum1, and only one flag is
        // true at this point, so one branch runs.
        if (People.Costum03 == true)
        {
            People.Costum03 = false;
            People.Costum01 = true;
            sp.sprite = sprite_Costum1;
        }
        else if (People.Costum01 == true)
        {
            People.Costum01 = false;
            People.Costum02 = true;
            sp.sprite = sprite_Costum2;
        }
        else if (People.Costum02 == true)
        {
            People.Costum02 = false;
            People.Costum03 = true;
            sp.sprite = sprite_Costum3;
        }
    }

    void Update()
    {

    }
}
