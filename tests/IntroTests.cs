/*
 * Tests the intro and the fades. In the intro, moving the hero down onto the floor switches its
 * animator's sceneInt from 0 to 1, the curtain reaches about half alpha a second later and the
 * tutorial loads roughly three seconds after. A level's fade image with a two-second fade-in is
 * half done after one second and destroyed after two. The cloud controller spawns from its single
 * spawner at a fixed rate and speed and removes clouds after they cross.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : Play
{
    [Fact]
    public void TouchEndsTheIntroTheCurtainFallsAndTheTutorialLoads()
    {
        Host.Scene("01b Intro", () =>
        {
            Scenes.Obj("LevelManager").AddComponent<LevelManager>();
            Scenes.Obj("Curtain").AddComponent<Image>().gameObject.AddComponent<CurtainFade>();
            Scenes.Obj("Floor").Box(10, 1, false);
            GameObject hero = Scenes.Obj("Hero", null, 0, 3).Box(1, 1, false);
            hero.AddComponent<Animator>();
            hero.AddComponent<PlayerScript>();
        });
        Host.Scene("02a Tutorial", () => { });
        Load("01b Intro");
        GameObject hero = GameObject.Find("Hero");
        Assert.Equal(0, hero.GetComponent<Animator>().GetInteger("sceneInt"));
        // The floor's top is at y 0.5 and the hero's one-unit box centred at y 1 rests exactly on
        // it.
        hero.transform.position = new Vector3(0, 1, 0);
        Host.Frames(2);
        Assert.Equal(1, hero.GetComponent<Animator>().GetInteger("sceneInt"));
        Host.Seconds(1);
        Assert.InRange(GameObject.Find("Curtain").GetComponent<Image>().color.a, 0.4f, 0.6f);
        // Between about 2.9 and 3.1 seconds after the landing the active scene changes from the
        // intro to the tutorial.
        Host.Seconds(1.9f);
        Assert.Equal("01b Intro", SceneManager.GetActiveScene().name);
        Host.Seconds(0.2f);
        Assert.Equal("02a Tutorial", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelFadesInThenTheFadeGoes()
    {
        Host.Scene("Level 7", () => Scenes.Obj("Fade").AddComponent<Image>().gameObject.Set<SceneTransition>(("fadeInTime", 2f)));
        Load("Level 7");
        Host.Seconds(1);
        Assert.InRange(GameObject.Find("Fade").GetComponent<Image>().color.a, 0.4f, 0.6f);
        Host.Seconds(1.1f);
        Assert.Null(GameObject.Find("Fade"));
    }

    [Fact]
    public void CloudsDriftAcrossAndAreRemoved()
    {
        Host.Scene("Level 7", () =>
        {
            GameObject spawner = Scenes.Obj("Spawner", Scenes.Obj("Sky", null, -10, 4));
            GameObject cloud = Host.Prefab("Cloud");
            cloud.AddComponent<SpriteRenderer>();
            cloud.AddComponent<CloudProp>();
            Scenes.Obj("Clouds").Set<CloudController>(("spawners", new[] { spawner.transform }), ("clouds", Scenes.Sprites("cloud", 2)), ("cloud", cloud),
                ("spawnRateMin", 1f), ("spawnRateMax", 1f), ("speedMin", 10f), ("speedMax", 10f));
        });
        Load("Level 7");
        // With a spawn rate of 1 the first cloud appears by 1.1 seconds near the sky's x of -10;
        // at speed 10 it is gone 2.6 seconds later while two newer clouds remain.
        Host.Seconds(1.1f);
        CloudProp first = Find<CloudProp>();
        Assert.Equal(10, first.speed);
        Assert.StartsWith("cloud", first.GetComponent<SpriteRenderer>().sprite.name);
        Assert.InRange(first.transform.position.x, -10, -8);
        Host.Seconds(2.6f);
        Assert.True(first == null);
        Assert.Equal(2, Object.FindObjectsOfType<CloudProp>().Length);
    }
}
