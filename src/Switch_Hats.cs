/*
 * Clicking this object swaps the target obj's sprite between the Hat and NoHat assets, and
 * hovering tints this object's own material by which one is shown. With NoHat, hover sets alpha to
 * 1 and leaving sets it to 0. With Hat, hover adds 0.1 to red, green and blue, and leaving
 * subtracts it and forces alpha to 1.
 */
using UnityEngine;

public class Switch_Hats : MonoBehaviour
{
    /// <summary>
    /// A private scratch instance; its hat flag only carries the current state through OnMouseDown
    /// and is not a person's component.
    /// </summary>
    private Peoples People = new Peoples();
    public GameObject obj;
    // Start is called before the first frame update
    private void Start()
    {
        
    }

    void OnMouseEnter()//变亮
    {
        var sp = obj.transform.GetComponent<SpriteRenderer>();
        var sprite_NoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        var sprite_Hat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        // Sprites are compared with the assets loaded by the same names, which Produce also
        // assigns.
        if (sp.sprite == sprite_NoHat)
        {
            var _mat_ObjOne = GetComponent<Renderer>();
            Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            _colorOne.a = 1f;
            _mat_ObjOne.material.color = _colorOne;
        }
        else if (sp.sprite == sprite_Hat)
        {
            var _mat_ObjOne = GetComponent<Renderer>();

            Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            _colorOne.r += 0.1f;
            _colorOne.g += 0.1f;
            _colorOne.b += 0.1f;

            _mat_ObjOne.material.color = _colorOne;

        }
    }

    void OnMouseExit()
    {   //变暗
        var sp = obj.transform.GetComponent<SpriteRenderer>();
        var sprite_NoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        var sprite_Hat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        if (sp.sprite == sprite_NoHat)
        {
            var _mat_ObjOne = GetComponent<Renderer>();
            Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            _colorOne.a = 0f;
            _mat_ObjOne.material.color = _colorOne;
        }
        else if (sp.sprite == sprite_Hat)
        {

            var _mat_ObjOne = GetComponent<Renderer>();

            Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            // Undoes the hover brightening.
            _colorOne.r -= 0.1f;
            _colorOne.g -= 0.1f;
            _colorOne.b -= 0.1f;
            _colorOne.a = 1;

            _mat_ObjOne.material.color = _colorOne;

        }
    }


    private void OnMouseDown()
    {
        Debug.Log("123");
        SpriteRenderer sp = obj.transform.GetComponent<SpriteRenderer>();
        // If the sprite is neither asset, hat stays false and the click switches to Hat.
        People.hat = false;
        var sprite_Hat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        var sprite_NoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        
        if (sp.sprite == sprite_Hat)
        { People.hat = true; }
        else if (sp.sprite == sprite_NoHat)
        { People.hat = false; }
        
        
        if (People.hat == true)
        {
            People.hat = false;
            sp.sprite = sprite_NoHat;
        }
        else if (People.hat == false)
        {
            People.hat = true;
            sp.sprite = sprite_Hat;
        }
        // The pointer is over the hat when it is clicked, so the hover brightening follows the new
        // sprite and OnMouseExit undoes what is there.
        var _mat_ObjOne = GetComponent<Renderer>();
        Color _colorOne = _mat_ObjOne.material.color;
        // Trace from NoHat: hover sets alpha 1, click gives Hat and +0.1, exit subtracts 0.1 and
        // keeps alpha 1, so the color ends where it began; from Hat, hover +0.1, click gives NoHat
        // and -0.1, exit sets alpha 0.
        float step = People.hat ? 0.1f : -0.1f;
        _colorOne.r += step;
        _colorOne.g += step;
        _colorOne.b += step;
        _mat_ObjOne.material.color = _colorOne;
    }
    void SwitchSkin() { }
    // Update is called once per frame
    void Update()
    {

    }
}
