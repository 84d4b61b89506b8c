// Scene 2, bread cutting: six swipes down cut the loaf, then the butter knife butters two slices.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void BreadCutting()
    {
        Common();
        var manager = Obj("BreadCuttingManager");
        Add<privadexBreadCuttingManager>(manager);
        Add<ButtonManager>(manager);

        // The swipe detector sits on the "swipe down" sign, so it stops when the sign hides.
        var swipeDown = Obj("SwipeDownParent", null, 0, 2, -1);
        // The sign's sprite is named "swipeDown".
        Look(swipeDown, "swipeDown");
        Add<SwipeManager>(swipeDown);

        var hints = Obj("HandHintParent");
        // Both hands start at alpha 0, so they are invisible.
        Look(Obj("HandHintKnife", hints, 0, 1.5f, -2), "hand", 0);
        // The swipe target is local to HandHintParent, which sits at the origin, so it is also a
        // world point.
        Add<HandHint>(GameObject.Find("HandHintKnife"), h => h.swipeHandToPos = new Vector3(0, -1.5f, -2));
        Look(Obj("HandHintBread", hints, 1.81f, 1.95f, -2), "hand", 0);
        Add<HandHint>(GameObject.Find("HandHintBread"), h => h.swipeHandToPos = new Vector3(-0.97f, -0.56f, -2));

        var buttons = Obj("Buttons");
        foreach (var name in new[] { "BtnButtering", "BtnNext" })
            Add<BtnInOutManager>(Obj(name, buttons, 6, -8), b => { b.BtnInPos = new Vector3(6, -3.5f); b.BtnOutPos = new Vector3(6, -8); });
        Button(GameObject.Find("BtnButtering"), manager, "OnClickBtnButtering");
        Button(GameObject.Find("BtnNext"), manager, "OnClickLoadLevel", "3");

        // The table: the scripts' local positions are in this frame, 4 units below the centre.
        var table = Obj("Table", null, 0, -4);
        // With the table at y -4, the tray's 4.09 puts it at world y 0.09.
        var tray = Obj("TrayParent", table, 0, 4.09f);
        Look(tray, "tray");
        var slices = new GameObject[6];
        var sliceHints = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // The slices, hidden at first, sit at x -1.5 to 1.0 in steps of 0.5; each hint sits a
            // quarter-step right, at -1.25 to 1.25.
            slices[i] = Obj("Slice" + (i + 1), tray, -1.5f + 0.5f * i, -1.5f, -1);
            Look(slices[i]);
            slices[i].SetActive(false);
            sliceHints[i] = Obj("SliceHint" + (i + 1), tray, -1.25f + 0.5f * i, 0, -1);
            Look(sliceHints[i]);
        }
        var loaf = Obj("Bread", tray, 0, 0, -0.5f);
        Look(loaf, "loaf0");

        var starts = new Vector3[6];
        var ends = new Vector3[6];
        for (int i = 0; i < 6; i++)
        {
            // Each knife stroke uses the x of its slice hint and runs from table y 5.6 to 3.6,
            // that is world y 1.6 to -0.4.
            starts[i] = new Vector3(-1.25f + 0.5f * i, 5.6f);
            ends[i] = new Vector3(-1.25f + 0.5f * i, 3.6f);
        }
        // The knife starts at the first stroke's start, at z -3 in front of the tray and slices.
        var knife = Obj("KnifeParent", table, starts[0].x, starts[0].y, -3);
        Look(knife, "knife");
        Add<privadexKnifeBreadCutting>(knife, k =>
        {
            k.startingPositions = starts;
            k.endingPositions = ends;
            k.breadSlices = slices;
            k.slicesHints = sliceHints;
            k.bread = loaf;
            // One sprite a cut, named loaf1 to loaf6, alongside the six slices.
            k.breadSprites = Blanks("loaf", 6);
        });

        // The plates and the butter wait off-screen at table x ±12.
        Look(Obj("PlateParent", table, -12, 3.38f, 1), "plate");
        Look(Obj("ButterParent", table, 12, 5.48f), "butter");
        Look(Obj("PlateParentAfterButtering", table, -12, 5.43f, 1), "plate");
        foreach (var name in new[] { "Bread1", "Bread2" })
        {
            var bread = Obj(name, table, -12, 3.44f);
            Look(bread, "slice");
            // Butter on each bread starts invisible, at alpha 0.
            Look(Obj("Butter", bread, 0, 0, -0.1f), "butterOnBread", 0);
        }
        // The area's centre, (-0.97, 3.44) in table units, is world (-0.97, -0.56), the same point
        // HandHintBread swipes to.
        var area = Area("ButterArea", table, -0.97f, 3.44f, 2, 2);
        var butterKnife = Obj("ButterKnifeParent", table, 12, 5.95f, -1);
        Look(butterKnife, "butterKnife");
        Box(butterKnife);
        Look(Obj("ButterOnKnife", butterKnife, 0, 0.3f, -0.1f), "butterOnKnife");
        // oldPos (1.81, 5.95) in table units is world (1.81, 1.95), where HandHintBread starts.
        Add<DragGeneral>(butterKnife, d => { d.area = area; d.oldPos = new Vector3(1.81f, 5.95f); d.IsDragWork = true; });

        Add<privadexExampleManagerBreadCutting>(manager, m =>
        {
            m.knifeParent = knife;
            m.handHintParent = hints;
            m.buttons = buttons;
            m.swipeDownParent = swipeDown;
        });
    }
}
