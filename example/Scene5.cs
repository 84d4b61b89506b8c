// Scene 5, tools: the components no game scene uses, laid out apart on one bench. Finishing one
// tool starts the next: Tray -> Dual -> Eggs -> Spoon (through Dough's clip end) -> Velna, and
// BtnPeel -> Peel -> PeelBag -> Pipebag.
using System.Collections.Generic;
using DG.Tweening;
using Timers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public static void Tools()
    {
        Common();
        var manager = Obj("Manager");
        Add<ButtonManager>(manager);
        Add<ExampleManager>(manager);

        // Tray -> Dual -> Eggs -> Spoon -> Velna.
        var spoon = Obj("Spoon", null, -9, -4.6f);
        var velna = Obj("Velna", null, -3.5f, -4.3f);
        Look(spoon); Look(velna);
        var eggs = Obj("Eggs", null, -8.5f, 0.6f);
        Look(eggs);
        var dual = Obj("Dual", null, -8.5f, 2.4f);
        Look(dual); Box(dual);
        var tray = Obj("Tray", null, -8.5f, 4.2f);
        Look(tray); Box(tray);
        // The tray starts where it was built and drops to TrayArea's centre (-6.5, 4.2) at 0.8
        // scale, then sends "InitiateObject" to Dual.
        Add<DragTray>(tray, t =>
        {
            // With no parent, the area's centre and corners are world points.
            t.bowlPostionParent = Area("TrayArea", null, -6.5f, 4.2f, 1.4f, 1.2f);
            t.oldPos = tray.transform.position; t.toopupPos = new Vector3(-6.5f, 4.2f, 0); t.toopupScale = new Vector3(0.8f, 0.8f, 1);
            t.nextTool = dual; t.nextToolEvent = "InitiateObject";
        });
        Add<DragDual>(dual, d =>
        {
            // The two drop areas sit 2 units apart on Dual's row, y 2.4.
            d.area1Parent = Area("DualArea1", null, -6.5f, 2.4f, 1.2f, 1.2f);
            d.area2Parent = Area("DualArea2", null, -4.5f, 2.4f, 1.2f, 1.2f);
            d.oldPos = dual.transform.position; d.toopupPos = new Vector3(-6.5f, 2.4f, 0); d.toopupScale = new Vector3(0.9f, 0.9f, 1);
            // The first task sends "ActivateTheHint" and the second sends "InitiateObject" to
            // Eggs.
            d.nextTool = eggs; d.firstTaskCompleteEvent = "ActivateTheHint"; d.secondTaskCompleteEvent = "InitiateObject";
            d.IsDragWork = false;
        });
        var eggBowl = Area("EggBowl", null, -6.5f, 0.6f, 1.4f, 1.2f);
        var batter = Obj("Batter", eggBowl);
        // The batter starts at zero scale, so nothing shows in the bowl.
        Look(batter).transform.localScale = Vector3.zero;
        var layers = new GameObject[3];
        // All three layers share one spot 0.4 above the bowl centre and start inactive.
        for (int i = 0; i < 3; i++) { layers[i] = Obj("Egg" + (i + 1), eggBowl, 0, 0.4f); Look(layers[i]); layers[i].SetActive(false); }
        Add<DragForEggs>(eggs, e =>
        {
            // The egg box is lifted to (-6.5, 1.2), 0.6 above EggBowl's centre.
            e.bowlPostionParent = eggBowl; e.oldPosInScene = eggs.transform.position; e.toolUpBowlPos = new Vector3(-6.5f, 1.2f, 0);
            e.eggLayers = layers; e.materialInBowl = batter; e.nextTool = spoon; e.nextToolEvent = "InitiateObject";
        });

        var spoonBowl = Area("SpoonBowl", null, -6.5f, -2, 2, 1.4f);
        var dough = Obj("Dough", spoonBowl);
        Look(dough);
        // Dough's clip end is what passes control on: the AnimationCompleted beside it names velna
        // with "InitiateObject".
        Add<Animator>(dough, a => { a.clipLength = 2; a.clipEndEvent = "OnAnimationCompleted"; });
        // The jelly effect starts disabled.
        Add<_2dxFX_Jelly>(dough).enabled = false;
        Add<AnimationCompleted>(dough, a => { a.Object = spoon; a.lastSprite = Blank("doughStirred"); a.nextTool = velna; a.nextToolEvent = "InitiateObject"; });
        Add<DragForSpoon>(spoon, s =>
        {
            s.bowlPostionParent = spoonBowl; s.materialInBowl = new[] { dough }; s.trigger = "stir";
            // SpoonBL (-9.2, -4.8) and SpoonTR (-4, -1) are world corners. They enclose both the
            // spoon's start (-9, -4.6) and SpoonBowl's centre (-6.5, -2).
            s.BL = Obj("SpoonBL", null, -9.2f, -4.8f).transform; s.TR = Obj("SpoonTR", null, -4, -1).transform;
            s.toolUpBowlPos = new Vector3(-8.5f, -2, 0); s.IsDragWork = false;
        });

        // The Velna bowl sits 1.7 units right of the Velna tool, on the same row.
        var velnaBowl = Area("VelnaBowl", null, -1.8f, -4.3f, 1.4f, 1);
        var mix = Obj("VelnaMix", velnaBowl);
        Look(mix);
        Add<Animator>(mix).clipLength = 10;
        // This type's flag is spelt isDragWork; it is set false like the other tools'.
        Add<DragForVelna>(velna, v => { v.bowlPostionParent = velnaBowl; v.oldPosInScene = velna.transform.position; v.material = mix; v.trigger = "stir"; v.isDragWork = false; });
        Add<DetermineIsMouseMoving>(velna);

        // BtnPeel -> Peel (finger) -> PeelBag -> Pipebag.
        var peelHint = Obj("PeelHint", null, -2.2f, -1.2f);
        Look(peelHint);
        Add<HandHint>(peelHint);
        var masks = Obj("PeelMasks");
        var pipeStation = Obj("PipebagStation", null, 4, 3.2f);
        // The pipebag is at world (5.5, 3.2), 1.5 right of PipeBowl at the station's origin (4,
        // 3.2).
        var pipebag = Obj("Pipebag", pipeStation, 1.5f);
        Look(pipebag);
        var cream = Obj("Cream", pipebag, 0, -0.6f);
        Look(cream);
        // The cream pulses between scale 1 and 1.3 every 0.3 s once started, under the id
        // "idPipebagAnim".
        Add<DOTweenAnimation>(cream, d => { d.animationType = DOTweenAnimationType.Scale; d.endValueV3 = new Vector3(1.3f, 1.3f, 1); d.duration = 0.3f; d.loops = -1; d.loopType = LoopType.Yoyo; d.id = "idPipebagAnim"; d.autoPlay = false; });
        Add<DragForPipebag>(pipebag, p => { p.bowlPostionParent = Area("PipeBowl", pipeStation, 0, 0, 1.4f, 1.2f); p.audioClip = Clip("squeeze"); p.IsDragWork = false; });

        var peel = Obj("Peel", null, -2.2f);
        Look(peel); Box(peel, 1.6f, 1.6f);
        var peelBag = Obj("PeelBag", null, -2.5f, 2);
        Look(peelBag);
        Add<PeelingPipebag>(peelBag, p =>
        {
            // The bag and the finger peel both use 20 masks and share PeelMasks and PeelHint.
            p.mask = Mask("BagMask"); p.maskParent = masks; p.hint = peelHint; p.totalMask = 20;
            p.nextTool = pipebag; p.nextToolEvent = "InitiateObject"; p.IsDragWork = false;
        });
        // The finger peel stays disabled until BtnPeel enables it.
        var peeling = Add<CreateEatingMasks>(peel, c =>
        {
            c.type = CreateEatingMasks.Type.Peeling; c.mask = Mask("PeelMask"); c.maskParent = masks; c.hint = peelHint;
            c.totalMask = 20; c.nextTool = peelBag; c.nextToolEvent = "InitiateObject"; c.enabled = false;
        });

        // Painting mask at the world origin.
        Add<BitmapMask>(Obj("Picture"), b => { b.spriteTexture = White(100); b.maskedTexture = White(100); });

        // Oven, its knob and eyes, the progress bar.
        var oven = Obj("Oven", null, 7.5f, 3.5f);
        var door = Obj("OvenDoor", oven, 0, -0.2f, 0.1f);
        var ovenHint = Obj("OvenHint", null, 8.6f, 4.6f);
        Look(ovenHint);
        Add<HandHint>(ovenHint);
        // The closed position is the door's built position (0, -0.2, 0.1); open moves it down to y
        // -1.6.
        var ovenManager = Add<OvenManager>(oven, o => { o.ovenDoor = door; o.ovenHint = ovenHint; o.posOpenOvenDoor = new Vector3(0, -1.6f, 0.1f); o.posCloseOvenDoor = door.transform.localPosition; });
        // Tapping the oven or its door sends the message to the oven itself; each Box that follows
        // resizes the 1×1 box Button made.
        Button(oven, oven, "OnClickOpenDoor");
        Box(oven, 2, 1.6f);
        Button(door, oven, "OnClickCloseDoor");
        Box(door, 1.6f, 0.8f);
        Add<OvenButton>(Obj("OvenKnob", null, 5.8f, 4.7f));
        Add<FollowEyes>(Obj("Eyes", null, 9, 4.7f));

        var bar = Obj("ProgressBar", null, 7);
        var fill = Look(Obj("Bar", bar));
        fill.size = new Vector2(4, 0.5f);
        // Three stars at x -1.3, 0 and 1.3 start dimmed to alpha 100/255.
        for (int i = 1; i <= 3; i++) Look(Obj($"Star ({i})", bar, i * 1.3f - 2.6f, 0.6f), "star", 100f / 255f);
        var progress = Add<ProgressBarManager>(bar, p =>
        {
            // The targets 1.3, 2.6 and 4 end at the full starting width of 4; reaching the end
            // calls ovenManager.Instantiate.
            p.progressbar = fill; p.timeToReachTarget = 5; p.destinyValues = new[] { 1.3f, 2.6f, 4f };
            p.currentWidth = 4; p.currentHieght = 0.5f; p.onCompleteProgressBarEvent = ovenManager.Instantiate;
        });

        // Lights.
        var blue = Obj("BlueLight", null, 8.5f, -4.5f);
        Add<BlueLightFlicker>(blue);
        var redLight = Obj("RedLight", null, 7.5f, -4.5f);
        var red = Add<RedLightFlicker>(redLight);
        // Every 0.1 s the timer calls the red light's ChangeIntensity.
        var tick = new Timer { interval = 0.1f, callback = new UnityEvent() };
        tick.callback.AddListener(red.ChangeIntensity);
        Add<GUI_TimersList>(redLight, g => g.Timers = new List<Timer> { tick });

        // Kept over a scene load; a button with a down and an up action.
        var keeper = Obj("Keeper", null, 3, -3.5f);
        Add<DontDestroy>(keeper);
        // The keeper's tap sends DoNotDestroy to itself.
        Button(keeper, keeper, "DoNotDestroy");
        var both = Button(Obj("Both", null, 5, -3.5f), manager, "OnClickLoadLevel", "0");
        // Pressing sends OnClickRateUs with "rate"; releasing loads scene 0.
        both.ActionDownMethodCall = "OnClickRateUs"; both.ItemDownParam = "rate";

        // Follows the pointer once switched on.
        var follower = Obj("Follower");
        Add<privadexDrag>(follower);
        follower.SetActive(false);

        var canvas = Obj("Canvas");
        // BtnBake only sets IsStartProgress; BtnResetBar calls ResetProgressbar.
        Add<Button>(Obj("BtnBake", canvas)).onClick.AddListener(() => progress.IsStartProgress = true);
        Add<Button>(Obj("BtnResetBar", canvas)).onClick.AddListener(progress.ResetProgressbar);
        Add<Button>(Obj("BtnPeel", canvas)).onClick.AddListener(() => peeling.enabled = true);
        Add<Button>(Obj("BtnFollow", canvas)).onClick.AddListener(() => follower.SetActive(true));

        // Each mask prefab builds a sprite object named after the mask, so its bites or peels show
        // by that name.
        static GameObject Mask(string name) => Host.Prefab(() => { var m = new GameObject(name); Look(m); return m; });
        static Texture2D White(int size)
        {
            var t = new Texture2D(size, size);
            var pixels = new Color[size * size];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
            t.SetPixels(pixels);
            return t;
        }
    }
}
