/*
 * Builds the game's two scenes as plain objects and registers them by name, so Engine.Load and a
 * later SceneManager.LoadScene can build either one. Movie makes one object with the opening
 * behaviour. Test builds the canvas and count text, a background, four hidden masks, eight people
 * with skin, costume, hat and hair sprites, three target looks and the audio object. It then hands
 * the countdown and main script references to those same objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code with the wiring the engine's scene files would hold, and
/// handed to the engine by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Hands both scene builders to the engine and opens the scene of that name.
    /// </summary>
    public static void Open(string name)
    {
        // Setting by key overwrites an earlier entry, so Open can run once per test without
        // throwing on a name already there.
        SceneManager.scenes["Movie"] = Movie;
        SceneManager.scenes["test"] = Test;
        Engine.Load(name);
    }

    public static void Movie()
    {
        new GameObject("Movie").AddComponent<PlayMovieByMaterial>();
    }

    public static void Test()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject countText = Child(canvas, "CountText");
        countText.AddComponent<Text>();
        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();
        List<GameObject> masks = new List<GameObject>();
        // Mask0 to Mask3 start with their renderers off; the tests expect the countdown to show
        // one per round.
        for (int i = 0; i < 4; i++)
        {
            masks.Add(new GameObject("Mask" + i));
            masks[i].AddComponent<SpriteRenderer>().enabled = false;
        }

        MainScript mainScript = new GameObject("MainScript").AddComponent<MainScript>();
        // Slot i of each of these four arrays is filled in the loop below with a part of Person i.
        mainScript.obj_skin = new GameObject[8];
        mainScript.obj_Costum = new GameObject[8];
        mainScript.obj_hat = new GameObject[8];
        mainScript.obj_hair = new GameObject[8];
        List<GameObject> clickTargets = new List<GameObject>();
        Peoples[] people = new Peoples[8];
        for (int i = 0; i < 8; i++)
        {
            GameObject person = new GameObject("Person" + i);
            people[i] = person.AddComponent<Peoples>();
            GameObject skin = ClickTarget(person, "SpriteSkin", clickTargets);
            // Each handler's obj is the very object it sits on. Hair gets no handler and no
            // collider, so it can never be clicked.
            skin.AddComponent<Switch_Skins>().obj = skin;
            GameObject costum = ClickTarget(person, "SpriteCostum", clickTargets);
            costum.AddComponent<test_costums>().obj = costum;
            GameObject hat = ClickTarget(person, "SpriteHat", clickTargets);
            hat.AddComponent<Switch_Hats>().obj = hat;
            GameObject hair = Child(person, "SpriteHair");
            hair.AddComponent<SpriteRenderer>();
            mainScript.obj_skin[i] = skin;
            mainScript.obj_Costum[i] = costum;
            mainScript.obj_hat[i] = hat;
            mainScript.obj_hair[i] = hair;
        }

        CountDown countDown = new GameObject("CountDown").AddComponent<CountDown>();
        countDown.CountDownTime = 10;
        countDown.countText = countText;
        // All 24 click targets, three per person, go in one array so their colliders can be
        // switched together.
        countDown.ToBeDisableTheirColider = clickTargets.ToArray();
        countDown.People = people;
        countDown.mainScript = mainScript;
        // One look per round, indexed 0 to 2. Each Target is its own root object, which the tests
        // read by path to copy its sprites.
        countDown.AccPeople = new List<Peoples>
        {
            Target(0, "WhiteSkin", "Costum1", "NoHat"),
            Target(1, "YellowSkin", "Costum2", "Hat"),
            Target(2, "BlackSkin", "Costum3", "Hat"),
        };
        countDown.AwaySpeed = 100;
        countDown.masks = masks;
        countDown.backgrounds = new List<Sprite>();
        for (int i = 0; i < 3; i++)
        {
            countDown.backgrounds.Add(new Sprite { name = "Background" + i });
        }
        countDown.background = background;

        GameObject audio = new GameObject("Audio");
        // The AudioSource sits on the same object, so each Play prints a line naming Audio; the
        // tests count those lines.
        audio.AddComponent<Audio>().play = audio.AddComponent<AudioSource>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Setting parent also adds the child to the list Transform.Find searches, so paths such as
        // Person0/SpriteSkin resolve.
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// A sprite that a click changes; its collider is off until the countdown turns it on.
    /// </summary>
    private static GameObject ClickTarget(GameObject person, string name, List<GameObject> clickTargets)
    {
        GameObject target = Child(person, name);
        target.AddComponent<SpriteRenderer>();
        // While it is disabled the engine sends this object no mouse messages, so hover and click
        // frames leave it unchanged.
        target.AddComponent<BoxCollider2D>().enabled = false;
        clickTargets.Add(target);
        return target;
    }

    /// <summary>
    /// A look to match, shown on the round's mask.
    /// </summary>
    private static Peoples Target(int round, string skin, string costum, string hat)
    {
        GameObject target = new GameObject("Target" + round);
        // Resources.Load returns the same Sprite object for a name every time, so a person later
        // dressed by that name holds this identical sprite.
        Child(target, "SpriteSkin").AddComponent<SpriteRenderer>().sprite = Resources.Load(skin, typeof(Sprite)) as Sprite;
        Child(target, "SpriteCostum").AddComponent<SpriteRenderer>().sprite = Resources.Load(costum, typeof(Sprite)) as Sprite;
        Child(target, "SpriteHat").AddComponent<SpriteRenderer>().sprite = Resources.Load(hat, typeof(Sprite)) as Sprite;
        return target.AddComponent<Peoples>();
    }
}
