// Scene 4, slice cutting and eating: the theme's loaf, UI topping buttons, the knife (a swipe
// down cuts), the halves pulled apart, bites on EatingParent, and the ending panel.
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public static void SliceCutting()
    {
        Common();
        var manager = Obj("SliceCuttingManager");
        var slice = Add<privadexSliceCuttingManager>(manager);
        Add<SwipeManager>(manager);
        Add<ButtonManager>(manager);
        Add<EventSystem>(Obj("EventSystem"));

        // One loaf a theme, inactive: two draggable halves (top and hand each), Materials, the cut
        // Line as child 3, and the eatable materials.
        var breads = Obj("BreadParents");
        GameObject Loaf(string name)
        {
            var loaf = Obj(name, breads);
            foreach (var (side, x) in new[] { ("Left", -0.5f), ("Right", 0.5f) })
            {
                var half = Obj("Bread" + side, loaf, x);
                Look(half).gameObject.tag = "Eatables";
                Box(half, 1.4f, 2f);
                Add<SimpleDrag>(half, d => d.IsDragWork = false);
                Add<SpriteRenderer>(Obj(side + "Top", half)).gameObject.tag = "Eatables";
                Look(Obj(side + "Hand", half, x * 12));
            }
            Look(Obj("Materials", loaf));
            Look(Obj("Line", loaf)).gameObject.SetActive(false);
            var eatable = Obj("MaterialsEatable", loaf);
            Look(eatable).gameObject.tag = "Eatables";
            eatable.SetActive(false);
            loaf.SetActive(false);
            return loaf;
        }

        var hints = Obj("HandHints", null, 0, 0, -3);
        var knifeHint = Obj("HandHintKnife", hints, 3, 1);
        Look(knifeHint, null, 0);
        Add<HandHint>(knifeHint, h => h.swipeHandToPos = new Vector3(3, -1, 0));
        Look(Obj("BreadHint", hints, 0.2f, 1)).gameObject.SetActive(false);
        var tapToEat = Obj("TapToEat", hints, 0, 2);
        Look(tapToEat);
        tapToEat.SetActive(false);

        var knife = Obj("KnifeParent", null, 0.32f, 3);
        Look(Obj("Knife", knife));
        knife.SetActive(false);

        // Sprite buttons: knife and eat slide in and out; the ending panel's camera and home
        // buttons pulse once it comes in.
        var buttons = Obj("Buttons", null, 0, 0, -2);
        void InOut(string name, float y, string up)
        {
            var button = Obj(name, buttons, 12, y);
            Add<BtnInOutManager>(button, b => { b.BtnInPos = new Vector3(7, y, 0); b.BtnOutPos = new Vector3(12, y, 0); });
            Button(button, manager, up);
        }
        InOut("BtnKnife", -3, "OnClickBtnKnife");
        InOut("BtnEating", -1, "OnClickBtnEat");
        var ending = Obj("EndingPanel", buttons, 0, 12);
        Look(ending);
        Add<HorizonBarManager>(ending, h => { h.barInY = 0; h.barOutY = 12; });
        var cameraButton = Button(Obj("BtnCamera", ending, -1.5f, -3), manager, "CaptureScreen").gameObject;
        var home = Button(Obj("BtnHome", ending, 1.5f, -3), manager, "OnClickLoadLevel", "0").gameObject;
        foreach (var b in new[] { cameraButton, home })
            Add<DOTweenAnimation>(b, a => { a.animationType = DOTweenAnimationType.Scale; a.endValueV3 = new Vector3(1.2f, 1.2f, 1); a.duration = 0.5f; a.loops = -1; a.loopType = LoopType.Yoyo; a.autoPlay = false; });
        Add<CaptureScreenshot>(manager, c => c.objsToHide = new[] { home, hints });

        Add<privadexExampleManagergrcsSliceCuttingManager>(Obj("ExampleManager"), m =>
        {
            m.handHintParent = hints;
            m.buttons = buttons;
            m.BreadUnicorn = Loaf("BreadUnicorn");
            m.BreadRainbow = Loaf("BreadRainbow");
            m.BreadBlack = Loaf("BreadBlack");
            m.BreadMermaid = Loaf("BreadMermaid");
            m.leftToppingSprites = Blanks("toppingLeft", 12);
            m.rightToppingSprites = Blanks("toppingRight", 12);
            m.knifeParent = knife;
        });

        // UI bars: the topping buttons (sprites tp1 … tp12) pick the topping.
        var canvas = Obj("Canvas");
        GameObject bar = null;
        foreach (var name in new[] { "BGHorizontalBar", "ColorHorizontalBar" })
        {
            bar = Obj(name, canvas, 0, -440);
            Add<Image>(bar).sprite = Blank(name);
            Add<HorizonBarManager>(bar, h => { h.barInY = -440; h.barOutY = -700; });
        }
        for (int i = 1; i <= 12; i++)
        {
            var tp = Obj("tp" + i, bar, i * 140 - 910);
            Add<Image>(tp).sprite = Blank("tp" + i);
            Add<Button>(tp).onClick.AddListener(slice.SetTopping);
        }

        // The bite area: on after the eat button, a mask at each new tap, the ending after four.
        var eating = Obj("EatingParent", null, 0.14f);
        Box(eating, 3.4f, 2.4f).enabled = false;
        var mask = Host.Prefab(() => { var m = new GameObject("Bite"); Look(m); return m; });
        Add<CreateEatingMasks>(eating, c =>
        {
            c.type = CreateEatingMasks.Type.Eating;
            c.mask = mask;
            c.maskParent = eating;
            c.hint = tapToEat;
            c.efxSounds = Clip("eating", 0.5f);
            c.totalMask = 4;
            c.nextTool = manager;
            c.nextToolEvent = "EatingCompleted";
            c.enabled = false;
        });
    }
}
