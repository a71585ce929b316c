/*
 * Plays the game through Scenes.Open and Program.Do, moving game time in 0.02 s frames, and reads
 * the resulting objects by path through Program.Find. Every test opens its scene first, which
 * clears the previous objects, behaviours and coroutines. The engine's clock is static and is not
 * reset, so each test's timings count from its own Open. The helpers read sprites, positions, the
 * canvas and a collider; Dress sets a sprite directly, as if a player had already picked it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene and frames are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, played through the start's own scenes and typed commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Throws when the path is missing, since Find then returns null.
    /// </summary>
    private static SpriteRenderer Part(string path)
    {
        return Program.Find(path).GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Loading by name gives the same Sprite object the game itself loads for that name.
    /// </summary>
    private static void Dress(int person, string part, string look)
    {
        Part("Person" + person + "/" + part).sprite = Resources.Load(look, typeof(Sprite)) as Sprite;
    }

    private static float X(int person)
    {
        return Program.Find("Person" + person).transform.position.x;
    }

    private static bool CanvasOn()
    {
        return Program.Find("Canvas").GetComponent<Canvas>().enabled;
    }

    private static bool ClicksOn()
    {
        return Program.Find("Person0/SpriteSkin").GetComponent<BoxCollider2D>().enabled;
    }

    private static CountDown Rounds()
    {
        return Program.Find("CountDown").GetComponent<CountDown>();
    }

    /// <summary>
    /// Once a key frame asks for another scene, it is built at the end of that same frame, so the
    /// check right after already sees test and its objects.
    /// </summary>
    [Fact]
    public void OpeningScreenLoadsTheGameOnAnyKey()
    {
        Scenes.Open("Movie");
        Program.Do("wait 1");
        Assert.Equal("Movie", Engine.sceneName);
        Program.Do("key");
        Assert.Equal("test", Engine.sceneName);
        Assert.NotNull(Program.Find("Canvas/CountText"));
        Assert.NotNull(Program.Find("Person7/SpriteHat"));
    }

    /// <summary>
    /// The output is captured so the lines printed by AudioSource.Play can be counted. The key
    /// frame and the click frame each set anyKeyDown, and a click counts whatever the collider
    /// state, so exactly two lines are expected, none before.
    /// </summary>
    [Fact]
    public void KeyOrClickGoingDownPlaysTheSound()
    {
        Scenes.Open("test");
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Do("wait 1");
            Assert.DoesNotContain("AudioSource of Audio plays", output.ToString());
            Program.Do("key");
            Program.Do("click Person0/SpriteSkin");
            Program.Do("wait 1");
            Assert.Equal(2, Regex.Matches(output.ToString(), "AudioSource of Audio plays").Count);
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    /// <summary>
    /// Times add up from Open: 0.1, 4.1, 7.1, 17.1, 18.1 and 21.6 s. Before judging, everyone gets
    /// white skin and only Person0 gets Costum1, matching Target0, so there should be one survivor.
    /// Afterwards Person0 should move past -15 while Person1 stays at -10.5.
    /// </summary>
    [Fact]
    public void RoundShowsTheTargetThenCountsDownAndJudges()
    {
        Scenes.Open("test");
        Program.Do("wait 0.1");
        Assert.False(CanvasOn());
        Program.Do("wait 4");
        Assert.Equal("Background0", Part("Background").sprite.name);
        Assert.True(Part("Mask0").enabled);
        Assert.Equal(-12f, X(0));
        Assert.False(ClicksOn());
        Program.Do("wait 3");
        Assert.True(CanvasOn());
        Assert.False(Part("Mask0").enabled);
        Assert.True(ClicksOn());
        Assert.Equal("10 Seconds to Next Check", Rounds().countText.GetComponent<Text>().text);
        Program.Do("wait 10");
        Assert.Equal("0 Seconds to Next Check", Rounds().countText.GetComponent<Text>().text);
        for (int i = 0; i < 8; i++)
        {
            Dress(i, "SpriteSkin", "WhiteSkin");
            Dress(i, "SpriteCostum", i == 0 ? "Costum1" : "Costum2");
        }
        Program.Do("wait 1");
        Assert.False(ClicksOn());
        Assert.Equal(1, Rounds().SumUpSurvivors);
        Assert.False(CanvasOn());
        Program.Do("wait 3.5");
        Assert.True(X(0) < -15f);
        Assert.Equal(-10.5f, X(1));
    }

    /// <summary>
    /// Waits 5, 23 or 41 s into round 0, 1 or 2 and makes all eight people match that round's
    /// target. It then changes the compared part for Persons 1 and 3 to 7, and only an ignored part
    /// for Person2. For round 0, Person2 wearing Hat instead of NoHat should still survive, so two
    /// survivors are added.
    /// </summary>
    [Theory]
    [InlineData(0, "SpriteCostum", "Costum2", "SpriteHat", "Hat")]
    [InlineData(1, "SpriteHat", "NoHat", "SpriteCostum", "Costum1")]
    [InlineData(2, "SpriteCostum", "Costum1", "SpriteSkin", "WhiteSkin")]
    public void EachRoundKeepsWhoMatchesWhatItCompares(int round, string compared, string comparedOther, string ignored, string ignoredOther)
    {
        Scenes.Open("test");
        Program.Do("wait " + (18 * round + 5));
        int before = Rounds().SumUpSurvivors;
        foreach (string part in new[] { "SpriteSkin", "SpriteCostum", "SpriteHat" })
        {
            for (int i = 0; i < 8; i++)
            {
                Part("Person" + i + "/" + part).sprite = Part("Target" + round + "/" + part).sprite;
            }
        }
        for (int i = 1; i < 8; i++)
        {
            Dress(i, i == 2 ? ignored : compared, i == 2 ? ignoredOther : comparedOther);
        }
        Program.Do("wait 14");
        Assert.Equal(before + 2, Rounds().SumUpSurvivors);
        Assert.True(X(0) < -12f);
        Assert.Equal(-10.5f, X(1));
        Assert.True(X(2) < -9f);
    }

    /// <summary>
    /// At 56.9 s the last countdown is still running with Mask3 hidden. Ten seconds later the
    /// canvas and clicks are off and only Mask3 shows.
    /// </summary>
    [Fact]
    public void AfterRoundTwoOnlyTheLastMaskStays()
    {
        Scenes.Open("test");
        Program.Do("wait 56.9");
        Assert.True(CanvasOn());
        Assert.False(Part("Mask3").enabled);
        Program.Do("wait 10");
        Assert.False(CanvasOn());
        Assert.True(Part("Mask3").enabled);
        Assert.False(Part("Mask2").enabled);
        Assert.False(ClicksOn());
    }

    /// <summary>
    /// At 4.1 s every part should hold one of the known sprites, with a hat's alpha 1 for Hat and 0
    /// for NoHat. Calling level1 directly after setting Person3's Costum03 should mark Person3 and
    /// not Person0 as survivors.
    /// </summary>
    [Fact]
    public void EachRoundGivesEveryoneANewLook()
    {
        Scenes.Open("test");
        Program.Do("wait 4.1");
        for (int i = 0; i < 8; i++)
        {
            Assert.Contains(Part("Person" + i + "/SpriteSkin").sprite.name, new[] { "WhiteSkin", "YellowSkin", "BlackSkin" });
            Assert.Contains(Part("Person" + i + "/SpriteCostum").sprite.name, new[] { "Costum1", "Costum2", "Costum3" });
            Assert.Contains(Part("Person" + i + "/SpriteHair").sprite.name, new[] { "Hair01", "Hair02", "Hair03" });
            SpriteRenderer hat = Part("Person" + i + "/SpriteHat");
            Assert.Contains(hat.sprite.name, new[] { "Hat", "NoHat" });
            Assert.Equal(hat.sprite.name == "Hat" ? 1f : 0f, hat.material.color.a);
        }
        Program.Find("Person3").GetComponent<Peoples>().Costum03 = true;
        Program.Find("MainScript").GetComponent<MainScript>().level1();
        Assert.True(Program.Find("Person3").GetComponent<Peoples>().survive);
        Assert.False(Program.Find("Person0").GetComponent<Peoples>().survive);
    }

    [Fact]
    public void HatClickTogglesAndThePointerShowsIt()
    {
        Scenes.Open("test");
        Program.Do("wait 7.1");
        SpriteRenderer hat = Part("Person0/SpriteHat");
        Dress(0, "SpriteHat", "NoHat");
        // Alpha 0 is what a NoHat hat is expected to carry, so hovering should show it at 1 and
        // leaving should hide it again.
        hat.material.color = new Color { r = 1f, g = 1f, b = 1f, a = 0f };
        Program.Do("hover Person0/SpriteHat");
        Assert.Equal(1f, hat.material.color.a);
        Program.Do("hover");
        Assert.Equal(0f, hat.material.color.a);
        Program.Do("click Person0/SpriteHat");
        Assert.Equal("Hat", hat.sprite.name);
        Program.Do("hover");
        float r = hat.material.color.r;
        Program.Do("hover Person0/SpriteHat");
        // Compared to 3 decimal places, because adding and removing 0.1 in float need not return
        // the exact value.
        Assert.Equal(r + 0.1f, hat.material.color.r, 3);
        Program.Do("hover");
        Assert.Equal(r, hat.material.color.r, 3);
        Program.Do("click Person0/SpriteHat");
        Assert.Equal("NoHat", hat.sprite.name);
    }

    /// <summary>
    /// Starting from first, three clicks should cycle through second and third and back to first.
    /// Hovering should raise red from 1 to 1.1, and leaving should restore it.
    /// </summary>
    [Theory]
    [InlineData("SpriteSkin", "WhiteSkin", "YellowSkin", "BlackSkin")]
    [InlineData("SpriteCostum", "Costum1", "Costum2", "Costum3")]
    public void SkinAndCostumeClicksCycleAndThePointerBrightens(string part, string first, string second, string third)
    {
        Scenes.Open("test");
        Program.Do("wait 7.1");
        string path = "Person0/" + part;
        Dress(0, part, first);
        Program.Do("hover " + path);
        Assert.Equal(1.1f, Part(path).material.color.r, 3);
        Program.Do("hover");
        Assert.Equal(1f, Part(path).material.color.r, 3);
        foreach (string look in new[] { second, third, first })
        {
            Program.Do("click " + path);
            Assert.Equal(look, Part(path).sprite.name);
        }
    }

    /// <summary>
    /// At 5 s, before the countdown, and at 18.5 s, after judging, the colliders are off. Hover and
    /// click frames then reach no behaviour, so both the sprite object and the whole colour must
    /// stay unchanged.
    /// </summary>
    [Fact]
    public void ClicksAndThePointerDoNothingWhileCollidersAreOff()
    {
        Scenes.Open("test");
        foreach (string wait in new[] { "wait 5", "wait 13.5" })
        {
            Program.Do(wait);
            Assert.False(ClicksOn());
            foreach (string part in new[] { "SpriteSkin", "SpriteCostum", "SpriteHat" })
            {
                SpriteRenderer shown = Part("Person0/" + part);
                Sprite before = shown.sprite;
                Color color = shown.material.color;
                Program.Do("hover Person0/" + part);
                Program.Do("click Person0/" + part);
                Assert.Same(before, shown.sprite);
                Assert.Equal(color, shown.material.color);
            }
        }
    }
}
