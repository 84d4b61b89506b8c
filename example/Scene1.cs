// Scene 1, mixing: choose a theme, grate cheese into its bowls, pour the bottles, stir.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void Mixing()
    {
        Common();
        var manager = Obj("MixingManager");
        Add<ButtonManager>(manager);
        Add<privadexMixingManager>(manager);
        var shared = Add<privadexExampleManagerMixing>(manager);
        shared.selectionPanel = Obj("SelectionPanel");
        // The grater places of GameManager are local to graterParent; bowls and bottles share its
        // origin, bowls behind (z 5). Unchosen graters and spoons wait off-screen.
        shared.bowlsParent = Obj("BowlsParent", null, 0, -6, 5);
        shared.graterParent = Obj("GraterParent", null, 0, -6);
        shared.bottlesParent = Obj("BottlesParent", null, 0, -6);
        shared.spoonsParent = Obj("SpoonsParent", null, -6, -6);
        shared.buttons = Obj("Buttons");

        var gm = GameManager.Instance;
        var themes = new[] {
            ("Unicorn", "UnicornBowls", "UnicornBottles", "UnicornCallNextBottle", gm.positionForGrater4),
            ("Rainbow", "RainbowBowls", "RainbowBottles", "RainbowCallNextBottle", gm.positionForGrater4),
            ("Mermaid", "MermiadBowls", "MermaidBottles", "MermaidCallNextBottle", gm.positionForGrater2),
            ("Black", "BlackBowls", "BlackBottles", "BlackBottleCompleted", new[] { new Vector3(0.75f, 5.5f, 0) }) };
        for (int t = 0; t < themes.Length; t++)
        {
            var (theme, bowlsName, bottlesName, poured, places) = themes[t];
            Button(Obj(theme, shared.selectionPanel, -6 + 4 * t, 0), manager, "OnClickSelectCatagory");
            var bowls = Obj(bowlsName, shared.bowlsParent);
            var bottles = Obj(bottlesName, shared.bottlesParent);
            for (int i = 0; i < places.Length; i++)
            {
                // A bowl just under each grater place: the cheese hits its CheeseHit (3D), the
                // spoon its own 2D box; BL..TR is the bottle's drop area.
                var bowl = Area("Bowl" + (i + 1), bowls, places[i].x, places[i].y - 1, 1.5f, 1.2f);
                Box(bowl, 1.5f, 1.2f);
                Look(Obj("Material", bowl)).transform.localScale = Vector3.one * 0.1f;
                Look(Obj("AfterMaterial", bowl), alpha: 0);
                Add<BoxCollider>(Obj("CheeseHit", bowl), b => b.size = new Vector3(1.5f, 1, 1));

                // A poured bottle stands beside its bowl, outside the bowls' block (top row above, bottom
                // row below), so the spoon never crosses one between bowls.
                var bottle = Obj("Bottle" + (i + 1), bottles, 6.5f, 8.5f - 2 * i);
                Look(bottle);
                Box(bottle, 0.6f, 1);
                Add<DragTray>(bottle, d =>
                {
                    d.oldPos = bottle.transform.localPosition;
                    d.toopupPos = bowl.transform.localPosition + new Vector3(0.9f, places[i].y > 6 ? 0.9f : -0.9f);
                    d.toopupScale = Vector3.one;
                    d.bowlPostionParent = bowl;
                    d.nextTool = manager;
                    d.nextToolEvent = poured;
                });
            }
            bowls.SetActive(false);
            bottles.SetActive(false);

            var grater = Obj("Grater" + theme, shared.graterParent, -15, 6);
            grater.tag = "Grater";
            Look(grater);
            Box(grater, 1.6f, 0.8f);
            Add<privadexPlayCheeseParticles>(grater);
            var cheese = Obj("Cheese", grater, -0.3f, -0.07f);
            Look(cheese);
            Add<SimpleDrag>(cheese);
            Box(cheese, 0.6f, 0.4f);
            var particles = Obj("CheeseParticles", grater, 0, -0.3f);
            Add<ParticleSystem>(particles);
            Add<privadexCheeseColl>(particles, c =>
            {
                c.materialCountLimit = places.Length;
                c.sender = manager;
                c.senderMessege = "ActivateTheColourBottles";
            });

            // The spoon's trigger lies behind its handle (z 1), so a press picks the SimpleDrag.
            var spoon = Obj("Spoon" + theme + "Parent", shared.spoonsParent, -20, 6.38f);
            Look(spoon);
            Add<SimpleDrag>(spoon);
            Box(spoon, 0.4f, 1.2f).offset = new Vector2(0, 0.4f);
            var tip = Obj("SpoonTip", spoon, 0, 0, 1);
            Box(tip, 0.4f, 0.4f, true);
            Add<privadexSpoonColl>(tip, s => s.materialCountLimit = places.Length);
        }

        var next = Obj("BtnNext", shared.buttons, 7.5f, -12);
        Button(next, manager, "OnClickLoadLevel", "2");
        Add<BtnInOutManager>(next, b => { b.BtnInPos = new Vector3(7.5f, -4); b.BtnOutPos = next.transform.localPosition; });
        Button(Obj("BtnHome", shared.buttons, -8.5f, 4.5f), manager, "OnClickLoadLevel", "0");
    }
}
