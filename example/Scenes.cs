// The host's scene builders: each scene the game loads, built as the editor would have laid it out, with the
// objects the scripts' fields and lookups need (named after the field they fill) and the visible buttons bound.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    public const string Launch = "Launch";

    public static void Register()
    {
        Resources.Prefabs = Prefab;
        Engine.RegisterScene(Launch, BuildLaunch);
        Engine.RegisterScene("Level_01", BuildLevel01);
        Engine.RegisterScene("Level_SelectLevel", BuildSelectLevel);
        Engine.RegisterScene("Level_Shop", BuildShop);
        Engine.RegisterScene("MainScene", BuildMainScene);
    }

    private static void BuildLaunch()
    {
        Add<JALMEDEX.PPXSDKManager>(Go("PPXSDKManager"));
    }

    // ---- helpers ----

    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> init = null) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        init?.Invoke(c);
        return c;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        return Add<Text>(Go(name, parent), t => t.text = text);
    }

    public static Image Picture(string name, GameObject parent, string sprite = null, bool active = true)
    {
        return Add<Image>(Go(name, parent, active), i => i.sprite = sprite == null ? null : Sprite(sprite));
    }

    /// <summary>An image with a Button whose onClick is bound to the handler, as the editor binds it.</summary>
    public static Button Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        Image image = Picture(name, parent, name, active);
        Button button = Add<Button>(image.gameObject);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>What every scene holds: the tables, the speaker with its ten clips, the common event handler.</summary>
    private static void Common()
    {
        Add<LoadGameConfigDB>(Go("LoadGameConfigDB"));
        GameObject voice = Go("VoiceContorller");
        AudioSource sound = Add<AudioSource>(voice);
        string[] clips = { "DiJi", "DaoJiShi", "HuoBi", "DaCuoOrDianCuo", "DaDui", "Lose", "Win", "Move", "DaoDaMuDi", "TpVoice" };
        Add<VoiceContorller>(voice, v => v.ClipLst = Array.ConvertAll(clips, c => new AudioClip { name = c }));
        music = Add<AudioSource>(Go("Music"), m => m.clip = new AudioClip { name = "BgMusic" });
        Add<HandleSystemCommonEvent>(Go("HandleSystemCommonEvent"), h => { h.AudioSourceSound = sound; h.AudioSourceMusic = music; });
    }

    /// <summary>The scene's background music source (Common makes it).</summary>
    private static AudioSource music;

    private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>The host's prefab of a name (an asset: never awoken), built once.</summary>
    public static GameObject Prefab(string name)
    {
        if (!prefabs.TryGetValue(name, out GameObject p))
        {
            p = Engine.BuildAsset(() => BuildPrefab(name));
            prefabs[name] = p;
        }
        return p;
    }

    private static GameObject BuildPrefab(string name)
    {
        switch (name)
        {
            case "UISetting": return BuildUISetting();
            case "Map": return BuildMap();
            case "RewardCoin": return BuildRewardCoin();
            case "Effect": return Add<SpriteRenderer>(Go("Effect"), r => r.sprite = Sprite("effect")).gameObject;
            case "Role_1": case "Role_2": case "Role_3": case "Role_4": case "Role_5": case "Role_6": return BuildRole(name);
            default: throw new ArgumentException("no prefab " + name);
        }
    }

    /// <summary>A role: its skeleton and PlayAnimRabbit.</summary>
    private static GameObject BuildRole(string name)
    {
        GameObject role = Go(name);
        Add<Spine.Unity.SkeletonAnimation>(role);
        Add<PlayAnimRabbit>(role, r => r.attackAnimation2 = "DaiJi");
        return role;
    }
}
