// Scene 0, the menu: the title, Play, Rate us and Privacy policy.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public static void Menu()
    {
        Common();
        var manager = Obj("MenuManager");
        Add<ButtonManager>(manager);
        var menu = Add<privadexMainmenuManager>(manager);
        Add<Policy>(manager, p => p.account = Policy.Acount.calderia);
        Add<ExitGame>(manager);
        Add<DisableMultitouch>(manager);
        Add<EventSystem>(Obj("EventSystem"));

        var canvas = Obj("Canvas");
        var title = Obj("Title", canvas, 0, 300);
        Add<Image>(title).sprite = Blank("title");
        Add<HelperPreDotween>(title);
        // Tapping the title calls PlayTitleSound on the menu manager.
        Add<Button>(title).onClick.AddListener(menu.PlayTitleSound);

        Add<HelperPreDotweenSprites>(Obj("BtnPlay", null, 0, -1), h => h.direction = HelperPreDotweenSprites.Direction.down);
        // BtnPlay is found by name because it was created active just above; its up parameter "1"
        // is the index Game.Setup gives the mixing scene.
        Button(GameObject.Find("BtnPlay"), manager, "OnClickLoadLevel", "1");
        // Rate us and Privacy keep the default up parameter "-1".
        Button(Obj("BtnRate", null, -3, -3), manager, "OnClickRateUs");
        Button(Obj("BtnPrivacy", null, 3, -3), manager, "PrivacyPolicy");
    }
}
