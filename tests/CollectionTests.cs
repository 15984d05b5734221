/*
 * Drives the axe collection screen through the host's click, tap, swipe and wait commands, then
 * checks which skin ends up in playerData.skinId and on the thrown axe. OpenCollection sets the
 * axe level before StartGame, so the screen it opens reflects that level. Item finds a slot by its
 * CollectionItems.axeId, and -1 is the slot for the current level's own axe. The skin tests end by
 * going back to the main scene and throwing, because AxeSprite reads the sprite of the axe
 * object's first child.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The axe collection, and the skin the thrown axe shows.</summary>
public class CollectionTests : Play
{
    static GameObject Item(int axeId)
    {
        // Single throws when no slot or more than one slot carries the id, so a missing or
        // duplicated axeId fails here rather than at an assert.
        return GameObject.FindGameObjectsWithTag("collectionItem").Single(i => i.GetComponent<CollectionItems>().axeId == axeId);
    }

    static void OpenCollection(int axeLevel)
    {
        playerData.axeLevel = axeLevel;
        StartGame();
        Host.Do("click collectionButton");
        // The tenth of a second lets the collection build its items before Item searches for them
        // by tag.
        Host.Do("wait 0.1");
    }

    static string AxeSprite()
    {
        return GameObject.FindGameObjectWithTag("axe").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void AnUnlockedAxeTappedBecomesTheThrownAxesSkin()
    {
        OpenCollection(3);
        // The slot count does not depend on axeLevel; level 3 only decides which slots can be
        // picked.
        Assert.Equal(170, GameObject.FindGameObjectsWithTag("collectionItem").Length);
        Host.Tap(Host.ScreenPoint(Item(2)));
        Assert.Equal(2, (int)playerData.skinId);
        // The selected slot's outline is 10 by 10 and an unselected one's is 5 by 5.
        Assert.Equal(new Vector2(10, 10), Item(2).GetComponent<Outline>().effectDistance);
        Assert.Equal(new Vector2(5, 5), Item(1).GetComponent<Outline>().effectDistance);

        // Axe 4 is above level 3, so it shows the "???" label and a black image, and tapping it
        // leaves skinId at 2.
        Assert.Equal("???", Item(4).transform.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(Color.black, Item(4).transform.GetChild(0).GetComponent<Image>().color);
        Host.Tap(Host.ScreenPoint(Item(4)));
        Assert.Equal(2, (int)playerData.skinId);

        Host.Do("click goMainScene");
        Host.Do("wait 0.1");
        Throw(50);
        Host.Do("wait 0.5");
        // isThrowedOnce confirms the throw left the hand before the sprite is read.
        Assert.True(GameObject.FindGameObjectWithTag("axe").GetComponent<AxeScript>().isThrowedOnce);
        Assert.Equal("ImageResources/axes/2", AxeSprite());
    }

    [Fact]
    public void ASwipeScrollsTheCollectionToTheThirdRow()
    {
        OpenCollection(8);
        // Before the swipe the third row sits at negative y, and the host rejects a tap there with
        // ArgumentException.
        Assert.Throws<System.ArgumentException>(() => Host.Do("tap 740 -170"));
        Host.Do("swipe 960 200 960 900");
        // A swipe only scrolls, so skinId keeps its default of -1 and the row moves to 740,530,
        // where the next tap selects axe 8.
        Assert.Equal(-1, (int)playerData.skinId);
        Assert.Equal(new Vector2(740, 530), Host.ScreenPoint(Item(8)));

        Host.Do("tap 740 530");
        Assert.Equal(8, (int)playerData.skinId);
        Host.Do("swipe 960 900 960 0");
        // Swiping back up brings the current-axe slot to y 830.
        Assert.Equal(830, Host.ScreenPoint(Item(-1)).y);
        Host.Do("click goMainScene");
        Host.Do("wait 0.1");
        Throw(50);
        Host.Do("wait 0.5");
        Assert.Equal("ImageResources/axes/8", AxeSprite());
    }

    /// <summary>
    /// A 10 pixel move still counts as a tap and selects axe 1; at 11 pixels it is a drag and
    /// skinId stays -1.
    /// </summary>
    [Theory]
    [InlineData(10, 1)]
    [InlineData(11, -1)]
    public void AMoveOfMoreThanTenPixelsIsASwipeAndSelectsNothing(float distance, int skin)
    {
        OpenCollection(3);
        Vector2 point = Host.ScreenPoint(Item(1));
        Input.Press(point);
        // This frame registers the press before the pointer moves, and the frame after the release
        // lets the collection read the whole gesture.
        Engine.Frame();
        Input.mousePosition = point + new Vector2(0, distance);
        Input.Release();
        Engine.Frame();
        Assert.Equal(skin, (int)playerData.skinId);
    }

    [Fact]
    public void TheCurrentAxeSlotGivesBackTheLevelsOwnAxe()
    {
        // Starting from skin 1 shows that tapping the current slot resets skinId to -1.
        playerData.skinId = 1;
        OpenCollection(3);
        Assert.Equal("(Current) Wooden Axe +3", Item(-1).transform.GetChild(1).GetComponent<Text>().text);
        Host.Tap(Host.ScreenPoint(Item(-1)));
        Assert.Equal(-1, (int)playerData.skinId);

        // Escape leaves the collection as goMainScene does, and with skin -1 the axe shows the
        // sprite of level 3.
        Host.Do("key Escape");
        Host.Do("wait 0.1");
        Assert.Equal("ImageResources/axes/3", AxeSprite());
    }
}
