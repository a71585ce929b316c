/*
 * Clicking this object cycles the target obj's skin sprite White to Yellow to Black and back to
 * White, and hovering brightens this object's own material by 0.1 per channel, undone on exit.
 */
using UnityEngine;

public class Switch_Skins : MonoBehaviour
{
    /// <summary>
    /// Private scratch flags used only inside OnMouseDown; they are not the Peoples component of
    /// any person.
    /// </summary>
    private Peoples People = new Peoples();
    public GameObject obj;
    

    void OnMouseEnter()
    {
        var _mat_ObjOne = GetComponent<Renderer>();

         Color _colorOne;
            _colorOne = _mat_ObjOne.material.color;
            // Exit subtracts the same 0.1, so a hover in and out leaves the color as it was.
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

    private void OnMouseDown()//换肤色
    {
        var sp = obj.transform.GetComponent<SpriteRenderer>();
        // Defaulting to white means an unrecognized sprite is treated as White and becomes Yellow.
        People.black = false;
        People.white = true;
        People.yellow = false;
        var sprite_skin1 = Resources.Load("WhiteSkin", typeof(Sprite)) as Sprite;
        var sprite_skin2 = Resources.Load("YellowSkin", typeof(Sprite)) as Sprite;
        var sprite_skin3 = Resources.Load("BlackSkin", typeof(Sprite)) as Sprite;
        if (sp.sprite == sprite_skin1)
        {
            People.black = false;
            People.white = true;
            People.yellow = false;
        }
        else if (sp.sprite == sprite_skin2)
        {
            People.white = false;
            People.yellow = true;
            People.black = false;
        }
        else if (sp.sprite == sprite_skin3)
        {
            People.yellow = false;
            People.black = true;
            People.white = false;
        }
        // black is tested first, so BlackSkin becomes WhiteSkin; exactly one flag is true here, so
        // one branch runs.
        if (People.black == true)
        {
            People.black = false;
            People.white = true;
            sp.sprite = sprite_skin1;
        }
        else if (People.white == true)
        {
            People.white = false;
            People.yellow = true;
            sp.sprite = sprite_skin2;
        }
        else if (People.yellow == true)
        {
            People.yellow = false;
            People.black = true;
            sp.sprite = sprite_skin3;
        }
    }
    void SwitchSkin() { }
    // Update is called once per frame
    void Update()
    {

    }
}
