// Scene 3, baking: toast Bread1 on the stove, pour the theme's toppings on it, toast the sandwich
// with Bread2 and put it on the plate. The table sits low so the manager's local moves (y 5–8.5)
// land on screen: the pan and the bread in it at world (0.13, 0), the plate above left.
using DG.Tweening;
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void Baking()
    {
        Common();
        var manager = Obj("BakingManager");
        Add<privadexBakingManager>(manager);
        Add<ButtonManager>(manager);
        var ex = Add<privadexExampleManagerBaking>(manager);

        // Both hands start at alpha 0.
        ex.handHintParent = Obj("HandHints");
        var breadHint = Obj("HandHintBread", ex.handHintParent, -1.5f, 2.5f);
        Look(breadHint, "hand", 0);
        // The bread hint swipes from (-1.5, 2.5) to (0.13, -0.5), into the pan.
        Add<HandHint>(breadHint, h => h.swipeHandToPos = new Vector3(0.13f, -0.5f, 0));
        var stoveHint = Obj("HandHintStove", ex.handHintParent, 0.6f, -2f);
        Look(stoveHint, "hand", 0);
        Add<HandHint>(stoveHint);

        ex.buttons = Obj("Buttons");
        var next = Obj("BtnNext", ex.buttons, 12, -4);
        Button(next, manager, "OnClickLoadLevel", "4");
        // The button starts out at (12, -4) and comes in to (7, -4).
        Add<BtnInOutManager>(next, b => { b.BtnInPos = new Vector3(7, -4, 0); b.BtnOutPos = new Vector3(12, -4, 0); });

        // At table y -5.33 the stove is at world y -1.53, the pan centre at 0 and the plate at
        // 2.86.
        var table = Obj("Table", null, 0, -5.33f);
        var stove = Obj("StoveParent", table, 0.13f, 3.8f);
        Button(stove, manager, "OnClickStove");
        // The Button call's 1×1 box is resized to 4×1 and then disabled, so the stove starts with
        // no collider enabled.
        Box(stove, 4, 1).enabled = false;
        Add<ParticleSystem>(Obj("WhiteSmoke", stove, 0, 1));
        Add<ParticleSystem>(Obj("StoveParticles", stove));
        // Corners at ±1.5, ±1 around the pan centre (0.13, 5.33).
        var pan = Area("PanParent", table, 0.13f, 5.33f, 3, 2);
        // The plate stays small until the sandwich is on it; then BreadParent zooms by 1.8 and
        // the plate grows to 1, which keeps the sandwich on it.
        var plate = Area("PlateParent", table, -1.49f, 8.19f, 3, 2);
        // The corners shrink with it: BL's (-1.5, -1) becomes (-0.825, -0.55) in table units.
        plate.transform.localScale = Vector3.one * 0.55f;
        // Both spoon buttons share one off-screen spot at table x 10.
        Button(Obj("SpoonParent", table, 10, 8.2f), manager, "FlipBread");
        Button(Obj("SpoonParent1", table, 10, 8.2f), manager, "FlipBreadParent");

        var breads = Obj("BreadParent", table);
        // Each bread returns to (-1.5, 8.3), Bread1's place, whatever x it is built at; both drop
        // into the pan's centre, (0.13, 5.33).
        GameObject Bread(string name, float x, string done)
        {
            var bread = Obj(name, breads, x, 8.3f);
            Look(bread, "bread");
            Obj("Butter", bread);
            Box(bread, 2, 1.5f);
            Add<DragTray>(bread, d =>
            {
                d.oldPos = new Vector3(-1.5f, 8.3f, 0);
                d.toopupPos = new Vector3(0.13f, 5.33f, 0);
                d.toopupScale = Vector3.one;
                d.bowlPostionParent = pan;
                d.nextTool = manager;
                d.nextToolEvent = done;
            });
            return bread;
        }
        // Bread1 finishing sends FirstBreadInStoveCompleted; Bread2 sends SecondSliceCompleted.
        var bread1 = Bread("Bread1", -1.5f, "FirstBreadInStoveCompleted");
        Bread("Bread2", -12, "SecondSliceCompleted");
        ex.breadAfterBakeSprite = Blank("breadBaked");
        ex.breadToppings = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // All four toppings are children of Bread1, so they move with it; they start at a
            // tenth of full size.
            ex.breadToppings[i] = Obj("Topping" + (i + 1), bread1);
            Look(ex.breadToppings[i]);
            ex.breadToppings[i].transform.localScale = Vector3.one * 0.1f;
        }
        ex.blackSprites = Blanks("black", 4);
        ex.unicornSprites = Blanks("unicorn", 4);
        ex.mermaidSprites = Blanks("mermaid", 4);
        ex.rainbowSprites = Blanks("rainbow", 4);

        // The sandwich starts with its collider disabled and IsDragWork false.
        var sandwich = Obj("BreadRotateParent", breads, 0, 5.58f);
        Box(sandwich, 2, 1.5f).enabled = false;
        Add<DragTray>(sandwich, d =>
        {
            d.IsDragWork = false;
            d.oldPos = new Vector3(0, 5.58f, 0);
            // It drops onto the plate at (-1.39, 8.47), near the plate's centre (-1.49, 8.19).
            d.toopupPos = new Vector3(-1.39f, 8.47f, 0);
            d.toopupScale = Vector3.one;
            d.bowlPostionParent = plate;
            d.nextTool = manager;
            d.nextToolEvent = "BreadToPlateCompleted";
        });

        // Each theme's bowls wait off-screen right; the manager brings child n to (3, 0).
        ex.bowlParent = Obj("BowlParent");
        // BowlParent is at the origin, so BowlArea lands at world (0.13, 0), the pan's world
        // centre.
        var pour = Area("BowlArea", ex.bowlParent, 0.13f, 0, 2.5f, 2.5f);
        foreach (var theme in new[] { "Black", "Unicorn", "Mermaid", "Rainbow" })
        {
            var group = Obj(theme + "BowlParent", ex.bowlParent);
            group.SetActive(false);
            // Black has one bowl and the other themes four; bowl i pours onto Topping i+1, so
            // Black only ever uses Topping1.
            for (int i = 0; i < (theme == "Black" ? 1 : 4); i++)
            {
                var bowl = Obj(theme + "Bowl" + (i + 1), group, 12, 0);
                Look(bowl, "bowl");
                Box(bowl, 1.5f, 1.5f);
                var layers = new GameObject[3];
                // Each bowl's three pour layers start inactive.
                for (int j = 0; j < 3; j++) (layers[j] = Obj("Pour" + (j + 1), bowl)).SetActive(false);
                Add<DragForEggs>(bowl, d =>
                {
                    d.bowlPostionParent = pour;
                    d.oldPosInScene = new Vector3(3, 0, 0);
                    d.toolUpBowlPos = new Vector3(0.8f, 1, 0);
                    d.eggLayers = layers;
                    d.materialInBowl = ex.breadToppings[i];
                    d.nextTool = manager;
                    // For example, the Mermaid bowls send "CallNextBowlMermaid".
                    d.nextToolEvent = "CallNextBowl" + theme;
                    // Only the first bowl of each theme is marked first.
                    d.isIAmFirst = i == 0;
                });
            }
        }

        var bar = Obj("ProgressBar", null, 0, 7);
        // The bar is built at y 7, its out position, and comes in at y 4.5.
        Add<HorizonBarManager>(bar, h => { h.barInY = 4.5f; h.barOutY = 7; });
        Obj("Fill", bar, -2.15f, 0.15f);

        ex.rays = Obj("Rays", null, 0, -1.59f, 1);
        // The rays turn a full -360° every 4 s without end (loops -1) and are set not to autoplay;
        // the object starts inactive.
        Add<DOTweenAnimation>(ex.rays, a =>
        {
            a.animationType = DOTweenAnimationType.LocalRotate;
            a.endValueV3 = new Vector3(0, 0, -360);
            a.duration = 4;
            a.loops = -1;
            a.autoPlay = false;
        });
        ex.rays.SetActive(false);
    }
}
