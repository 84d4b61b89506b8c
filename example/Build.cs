// Small helpers the scene builders share: objects, blank placeholder sprites, named clips,
// colliders, sprite buttons, drop areas, and the Camera and SoundManager every scene has.
using System;
using UnityEngine;

public static class Build
{
    /// <summary>
    /// With a parent, x, y and z are offsets in the parent's frame, because localPosition is set
    /// after SetParent. Without a parent the object sits at the scene root, where local and world
    /// positions are the same.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// init runs on the new component before the caller gets it back. This lets the scene builders
    /// set a component's fields in one expression.
    /// </summary>
    public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
    {
        var c = go.AddComponent<T>();
        init?.Invoke(c);
        return c;
    }

    public static Sprite Blank(string name)
    {
        // Only the name identifies the sprite. The 4×4 texture is never filled, and the pivot is
        // the sprite's centre.
        var sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static Sprite[] Blanks(string prefix, int count)
    {
        var sprites = new Sprite[count];
        // Numbering starts at 1, so Blanks("loaf", 6) names its sprites loaf1 to loaf6.
        for (int i = 0; i < count; i++) sprites[i] = Blank(prefix + (i + 1));
        return sprites;
    }

    public static SpriteRenderer Look(GameObject go, string sprite = null, float alpha = 1f)
    {
        var sr = go.AddComponent<SpriteRenderer>();
        // The sprite takes the given name, or else the object's name, which is what Game's show
        // command prints. An alpha of 0 keeps the renderer in place but invisible.
        sr.sprite = Blank(sprite ?? go.name);
        sr.color = new Color(1, 1, 1, alpha);
        return sr;
    }

    /// <summary>
    /// The clip is silent, mono and 44100 Hz, with a sample count of seconds × 44100, truncated;
    /// for example, 0.2 s gives 8820 samples.
    /// </summary>
    public static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    public static BoxCollider2D Box(GameObject go, float w = 1, float h = 1, bool trigger = false)
    {
        // An existing BoxCollider2D is reused. A second call, such as one after Button's default
        // 1×1 box, only resizes it.
        var box = go.GetComponent<BoxCollider2D>() ?? go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    // A ButtonClick sprite button: tapping it sends up (with upParam) to target.
    public static ButtonClick Button(GameObject go, GameObject target, string up, string upParam = "-1")
    {
        // A renderer added earlier, for example by Look with a chosen sprite name or alpha, is
        // kept as it is.
        if (go.GetComponent<SpriteRenderer>() == null) Look(go);
        Box(go);
        return Add<ButtonClick>(go, b => { b.TargetObject = target; b.ActionUpMethodCall = up; b.ItemUpParam = upParam; });
    }

    // A drop area: BL, BR, TR, TL children around its centre.
    public static GameObject Area(string name, GameObject parent, float x, float y, float w, float h)
    {
        var area = Obj(name, parent, x, y);
        // The corners sit at ±w/2, ±h/2 from the centre; for example, w 1.5 and h 1.2 put BL at
        // (-0.75, -0.6) and TR at (0.75, 0.6).
        Obj("BL", area, -w / 2, -h / 2);
        Obj("BR", area, w / 2, -h / 2);
        Obj("TR", area, w / 2, h / 2);
        Obj("TL", area, -w / 2, h / 2);
        return area;
    }

    // What every scene has: the main camera, a SoundManager with named clips, and Heart1.
    public static void Common()
    {
        // At z -10 the camera is behind every object the scenes place, down to z -3. The
        // MainCamera tag is what lets Camera.main, used by Game.Press, find it.
        var cam = Obj("Main Camera", null, 0, 0, -10);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<PixelDensityCamera>(cam);
        Add<ParticleSystem>(Obj("Heart1", null, 0, 0, -1));

        var sm = Add<SoundManager>(Obj("SoundManager"));
        // All three AudioSources live on the SoundManager's own object.
        sm.efxSource = Add<AudioSource>(sm.gameObject);
        sm.musicSource = Add<AudioSource>(sm.gameObject);
        sm.efxBackgrondSource = Add<AudioSource>(sm.gameObject);
        sm.click = Clip("click", 0.2f);
        sm.yeahSound = Clip("yeah");
        sm.title = Clip("title", 2f);
        sm.yuppe = Clip("yuppe");
        sm.timeToCut = Clip("timeToCut", 2f);
        sm.timeToCock = Clip("timeToCook", 2f);
        sm.thingInScene = Clip("thingInScene", 0.3f);
        sm.niceselection = Clip("niceselection");
        sm.niceSounds = new[] { Clip("nice1"), Clip("nice2"), Clip("nice3") };
        sm.eating = Clip("eating", 0.5f);
        sm.cooker = Clip("cooker", 3f);
        sm.mermaid = Clip("mermaid");
        sm.unicorn = Clip("unicorn");
        sm.black = Clip("black");
        sm.rainbow = Clip("rainbow");
        sm.scretch = Clip("scratch", 0.5f);
        sm.yoursandwichready = Clip("yourSandwichReady", 2f);
    }
}
