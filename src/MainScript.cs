/*
 * Dresses the eight people at random and can mark survivors by costume flag. Start collects each
 * person's Peoples component through the parent of its skin object. Produce, called by CountDown
 * at the start of every round, gives each person a random skin, costume and hair, plus a hat that
 * is either shown or hidden by alpha. level1 marks survivors from the Costum03 flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainScript : MonoBehaviour
{

    /// <summary>
    /// Filled in Start with the person that owns obj_skin[i], so level1 reads all eight.
    /// </summary>
    private Peoples[] People = new Peoples[8];
    private int k = 1;
    /// <summary>
    /// Adds up across level1 calls; nothing shown resets it.
    /// </summary>
    private int count = 0; //判断存活人数
    /// <summary>
    /// Each look array is read at indices 0 to 7, so needs at least eight entries.
    /// </summary>
    public GameObject[] obj_hat;
    public GameObject[] obj_skin;
    public GameObject[] obj_Costum;
    public GameObject[] obj_hair;

    public GameObject obj;



    void Start()
    {
        for (int i = 0; i < People.Length; i++)
        {
            // obj_skin needs eight entries whose parents each carry a Peoples component; otherwise
            // the slot stays null.
            People[i] = obj_skin[i].transform.parent.GetComponent<Peoples>();
        }
    }

    /// <summary>
    /// Loads sprites by name from a Resources folder on each call; CountDown compares these assets'
    /// names, so renaming them changes which people match.
    /// </summary>
    public void Produce()//随机生成8人的皮肤、衣服、发型和帽子
    {
        //load皮肤
        var sprite1 = Resources.Load("WhiteSkin", typeof(Sprite)) as Sprite;
        var sprite2 = Resources.Load("YellowSkin", typeof(Sprite)) as Sprite;
        var sprite3 = Resources.Load("BlackSkin", typeof(Sprite)) as Sprite;

        var sprite_Costum1 = Resources.Load("Costum1",typeof(Sprite)) as Sprite;
        var sprite_Costum2 = Resources.Load("Costum2", typeof(Sprite)) as Sprite;
        var sprite_Costum3 = Resources.Load("Costum3", typeof(Sprite)) as Sprite;

        var sprite_hairstyle1 = Resources.Load("Hair01", typeof(Sprite)) as Sprite;
        var sprite_hairstyle2 = Resources.Load("Hair02", typeof(Sprite)) as Sprite;
        var sprite_hairstyle3 = Resources.Load("Hair03", typeof(Sprite)) as Sprite;

        var sprite_Hat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        var sprite_NoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;



        // Only sprites change; the flags in each person's Peoples component stay as they were.
        for (int i = 0; i < 8; i++)
        {
            SpriteRenderer sp_skin = obj_skin[i].GetComponent<SpriteRenderer>();
            // Random.Range with int bounds excludes the top, so 0, 1 and 2 each have a
            // one-in-three chance.
            int random = Random.Range(0, 3);

            if (random == 0)
            {
                sp_skin.sprite = sprite1;
            }
            else if (random == 1)
            {
                sp_skin.sprite = sprite2;
            }
            else if (random == 2)
            {
                sp_skin.sprite = sprite3;
            }
        }
        for (int i = 0; i < 8; i++)
        {
            SpriteRenderer sp_Costum = obj_Costum[i].transform.GetComponent<SpriteRenderer>();
            int random_Costum = Random.Range(0, 3);
            if (random_Costum == 0)
                sp_Costum.sprite = sprite_Costum1;
            else if (random_Costum == 1)
                sp_Costum.sprite = sprite_Costum2;
            else if (random_Costum == 2)
                sp_Costum.sprite = sprite_Costum3;
        }
        for (int i = 0; i < 8; i++)
        {
            SpriteRenderer sp_hair = obj_hair[i].transform.GetComponent<SpriteRenderer>();
            int random_hair = Random.Range(0, 3);
            if (random_hair == 0)
                sp_hair.sprite = sprite_hairstyle1;
            else if (random_hair == 1)
                sp_hair.sprite = sprite_hairstyle2;
            else if (random_hair == 2)
                sp_hair.sprite = sprite_hairstyle3;
        }

        for (int i = 0; i < 8; i++)
        {
            SpriteRenderer sp_hat = obj_hat[i].transform.GetComponent<SpriteRenderer>();

            // Range(0, 2) gives 0 or 1, so on average half get the Hat sprite at full alpha and
            // half NoHat at alpha 0.
            int random_hat = Random.Range(0, 2);
            if (random_hat == 0)
            {
                sp_hat.sprite = sprite_Hat;

                var _mat_ObjHat = obj_hat[i].GetComponent<Renderer>();
                // Reading material gives this renderer its own material instance, so the alpha
                // change affects only this hat.
                Color _colorHat = _mat_ObjHat.material.color;
                _colorHat.a = 1f;
                _mat_ObjHat.material.color = _colorHat;
            }
            else if (random_hat == 1)
            {
                sp_hat.sprite = sprite_NoHat;

                var _mat_ObjOne = obj_hat[i].GetComponent<Renderer>();
                Color _colorOne;
                _colorOne = _mat_ObjOne.material.color;
                _colorOne.a = 0f;
                _mat_ObjOne.material.color = _colorOne;
            }
        }
    }

    /// <summary>
    /// Decides survival from the Costum03 flag, not from the costume sprite Produce assigned, and
    /// overwrites survive for every person, true or false.
    /// </summary>
    public void level1()
    {
        var sprite_Costum3 = Resources.Load("Costum3", typeof(Sprite)) as Sprite;
        var sprite_skin1 = Resources.Load("WhiteSkin", typeof(Sprite)) as Sprite;
        //寻找costum3的人
        for (int i = 0; i < People.Length; i++)
        {
            if (People[i].Costum03)
            {
                count++;
                People[i].survive = true;
            }
            else
            {
                People[i].survive = false;
            }
        }
    }
}
