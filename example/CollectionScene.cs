// The host's collectionScene: the axe collection's scroll view and its content filled from the item prefab, the canvas it raycasts, and the way back.
using UnityEngine;
using UnityEngine.UI;

public static class CollectionScene
{
    static GameObject itemPrefab;

    public static void Register()
    {
        Host.Scene("collectionScene", Build);
        Engine.makingPrefabs = true;
        itemPrefab = Item();
        Engine.makingPrefabs = false;
    }

    /// <summary>One collection card: the card is the tap target, child 0 the axe image, child 1 its title.</summary>
    static GameObject Item()
    {
        GameObject item = Make.Image("collectionItem", null, 0, 0, 400, 450, "collectionItem").gameObject;
        item.Add<Outline>();
        item.Add<AudioSource>();
        Make.Image("axeImage", item.transform, 0, 50, 300, 300).raycastTarget = false;
        Make.Text("axeTitle", item.transform, 0, -180);
        item.Add<CollectionItems>();
        return item;
    }

    static void Build()
    {
        Transform canvas = Make.Canvas();

        // A scroll view the size of the screen; its content's top-left starts at the screen's top, so the first two rows are on screen.
        ScrollRect scroll = Make.UI("collectionScrollView", canvas, 0, 0, 1920, 1080).Add<ScrollRect>();
        GameObject content = Make.UI("collectionContent", scroll.transform, -800, 540, 1720, 0);
        scroll.content = (RectTransform)content.transform;
        CollectionSystem collection = Make.Obj("CollectionSystem").Add<CollectionSystem>();
        collection.collectionPrefab = itemPrefab;
        collection.collectionParent = content;

        Make.BackButton(canvas, -850, 490);
    }
}
