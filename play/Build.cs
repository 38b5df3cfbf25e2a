// Helpers for the start's scenes and prefabs: objects with named children, the components the
// scripts use, tags, box colliders, and blank placeholders for art (textures, sounds).
using System.Reflection;
using UnityEngine;

static class Build
{
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localRotation = Quaternion.identity;
        if (tag != null) g.tag = tag;
        return g;
    }

    public static GameObject Inactive(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>A GUI text with its adapter; pt and en are the captions of fixed text.</summary>
    public static GUIText Text(Transform parent, string name, string pt = "", string en = "")
    {
        var g = Obj(name, parent);
        var text = g.AddComponent<GUIText>();
        text.text = en;
        text.fontSize = 24;
        var adapter = g.AddComponent<GUIText_Adapter>();
        adapter.PT_BR = pt;
        adapter.EN_US = en;
        return text;
    }

    /// <summary>A GUI texture with its adapter at a rect of the screen (origin bottom left).</summary>
    public static GUITexture Tex(Transform parent, string name, string art, float x, float y, float w, float h)
    {
        var g = Obj(name, parent);
        var tex = g.AddComponent<GUITexture>();
        tex.texture = art == null ? null : Art(art);
        tex.pixelInset = new Rect(x, y, w, h);
        g.AddComponent<GUITexture_Adapter>();
        return tex;
    }

    public static GUITexture Button(Transform parent, string name, string art, float x, float y, float w, float h)
    {
        var tex = Tex(parent, name, art, x, y, w, h);
        tex.gameObject.AddComponent<Animation>();
        return tex;
    }

    public static Texture2D Art(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    public static BoxCollider Box(GameObject g, float x, float y, float z, bool trigger)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A Renderer, shown by its letter in the road view.</summary>
    public static void Show(GameObject g, char letter) => g.AddComponent<Renderer>().letter = letter;

    /// <summary>Blank art for every sound and texture field that the scene would fill.</summary>
    public static T Fill<T>(T script) where T : Component
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Clip(f.Name));
            if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(script, Art(f.Name));
        }
        return script;
    }
}
