/*
 * Builds the whole scene in code before anything runs. Every PrefabPool GameObject field gets a
 * template object under an inactive holder, and the mapped loader component is added to it. Fill
 * then gives each component the child objects and colours that its public fields name. Roots are
 * created inactive, wired to each other, and then activated in creation order. Awake therefore
 * runs only after every reference is in place, and PrefabPool is awake before the roots that
 * instantiate from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServiceManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the scene file would: creates the scene's objects with their inspector references.
/// Every root is built inactive and woken at the end, so each Awake finds its references set.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// This maps a PrefabPool field name to the component its template gets. Fields not listed stay
    /// bare objects. The two icon entries add an Image so that Build can colour them.
    /// </summary>
    private static readonly Dictionary<string, Type> PrefabLoaders = new Dictionary<string, Type>
    {
        { "TestPanel", typeof(TestPanelLoader) },
        { "TournamentManager", typeof(TournamentManager) },
        { "TournamentPnl", typeof(TournamentPnlLoader) },
        { "TournamentItem", typeof(TournamentItemLoader) },
        { "TeamsPnl", typeof(TeamsPnlLoader) },
        { "SelectionGroup", typeof(SelectionGroupLoader) },
        { "SelectionGroupItem", typeof(SelectionGroupItemLoader) },
        { "StageGroup", typeof(StageGroupLoader) },
        { "StageGroupItem", typeof(StageGroupItemLoader) },
        { "GroupMatchInfoPrefab", typeof(GroupMatchInfoLoader) },
        { "KnockoutMatchInfoPrefab", typeof(KnockoutMatchInfoLoader) },
        { "GroupStage", typeof(GroupStageLoader) },
        { "KnockoutR16Prefab", typeof(KnockoutR16Loader) },
        { "KnockoutQuarterFinalsPrefab", typeof(KnockoutQuarterFinalsLoader) },
        { "KnockoutSemiFinalsPrefab", typeof(KnockoutSemiFinalsLoader) },
        { "KnockoutFinalPrefab", typeof(KnockoutFinalLoader) },
        { "GreenKickIcon", typeof(Image) },
        { "RedKickIcon", typeof(Image) },
        { "PopupMessagePrefab", typeof(PopupMessageLoader) },
        { "PopupConfirmPrefab", typeof(PopupConfirmLoader) },
        { "PopupSettings", typeof(PopupSettingsLoader) },
        { "PopupGuide", typeof(PopupGuideLoader) },
    };

    /// <summary>
    /// Player.ColorName matches these exact values to print names, so they must stay distinct from
    /// white, black and each other.
    /// </summary>
    public static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);
    public static readonly Color Yellow = new Color(1f, 1f, 0f);
    public static readonly Color Green = new Color(0f, 1f, 0f);
    public static readonly Color Red = new Color(1f, 0f, 0f);

    /// <summary>
    /// Builds and wakes the scene; returns the canvas.
    /// </summary>
    public static GameObject Build()
    {
        var roots = new List<GameObject>();
        // Each root starts inactive and is recorded, so all roots can be woken together at the end
        // in creation order.
        Func<string, GameObject> root = name =>
        {
            var obj = new GameObject(name);
            obj.SetActive(false);
            roots.Add(obj);
            return obj;
        };

        var pool = root("PrefabPool").AddComponent<PrefabPool>();
        // The holder is never added to roots, so the templates stay asleep. Only copies made by
        // Instantiate run Awake.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        foreach (var field in typeof(PrefabPool).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // The template is named after the field, so Player paths under an instance show the
            // same names.
            var prefab = Child(prefabs.transform, field.Name);
            Type loader;
            if (PrefabLoaders.TryGetValue(field.Name, out loader))
                Fill(prefab.AddComponent(loader));
            field.SetValue(pool, prefab);
        }
        pool.GreenKickIcon.GetComponent<Image>().color = Green;
        pool.RedKickIcon.GetComponent<Image>().color = Red;
        var item = pool.TournamentItem.transform;
        // Fill puts every reference child directly under its owner, so RequiredScore has to be
        // moved under Bot afterwards.
        Find(item, "RequiredScore").SetParent(Find(item, "Bot"));
        Find(pool.TournamentPnl.transform, "TitleText").GetComponent<Text>().text = "Tournaments";

        root("ProfileManager").AddComponent<ProfileManager>();
        root("LanguageManager").AddComponent<LanguageManager>();
        var audio = root("AudioManager").AddComponent<AudioManager>();
        audio.MyAudioSource = audio.gameObject.AddComponent<AudioSource>();
        audio.PopupClip = new AudioClip { name = "popup" };
        root("MatchLoader").AddComponent<MatchLoader>();

        var canvas = root("Canvas");
        var screens = Child(canvas.transform, "Screens");
        var topMenu = Child(canvas.transform, "TopMenu").AddComponent<TopMenuLoader>();
        Fill(topMenu);
        // Each holder gets one child per turn, numbered from 1. For example, a TotalTurn of 5
        // gives Kick1 to Kick5 on both sides.
        for (int i = 1; i <= Settings.Constants.TotalTurn; i++)
        {
            Child(topMenu.LeftHolder, "Kick" + i);
            Child(topMenu.RightHolder, "Kick" + i);
        }
        var canvasManager = canvas.AddComponent<CanvasManager>();
        Fill(canvasManager);
        // This is set by hand because Fill skips any field that is not a Component, and this field
        // is not one.
        canvasManager.PopupAnimatorController = new RuntimeAnimatorController();

        var controlCenter = root("ControlCenter").AddComponent<ControlCenter>();
        // ControlCenter lives on its own root, but its screens are placed under the canvas's
        // Screens child so that Player can see them.
        controlCenter.ScreenHolder = screens.transform;
        controlCenter.TopMenu = topMenu;

        Fill(root("CameraRig").AddComponent<CameraManager>());
        var goal = root("Goal").AddComponent<Goal>();
        Fill(goal);
        // The Pole components go on the post objects that Fill created for the goal.
        goal.LeftPole.gameObject.AddComponent<Pole>().MyArea = Area.Left;
        goal.RightPole.gameObject.AddComponent<Pole>().MyArea = Area.Right;
        root("Keeper").AddComponent<Keeper>();
        var ball = root("Ball");
        // The position is set while the root is still inactive, so Ball's Awake already sees the
        // default position.
        ball.transform.position = Settings.Vars.BallDefaultPos;
        ball.AddComponent<Ball>();
        var services = root("Services");
        services.AddComponent<AdsManager>();
        services.AddComponent<LoadService>();

        // Activation follows creation order, so PrefabPool's object is active before
        // ControlCenter's Awake instantiates the TournamentManager template.
        foreach (var obj in roots)
            obj.SetActive(true);
        return canvas;
    }

    /// <summary>
    /// The new object is parented without any other setup, so it is only active as far as its
    /// parent chain is.
    /// </summary>
    private static GameObject Child(Transform parent, string name)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        return obj;
    }

    /// <summary>
    /// Only direct children are searched, and the first match wins. It returns null when no child
    /// has that name.
    /// </summary>
    public static Transform Find(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
                return child;
        }
        return null;
    }

    /// <summary>
    /// Gives a component what its inspector would: a child object for each UI or scene reference
    /// (one named "My..." is on the object itself; a button's text sits under its button) and a
    /// colour for each colour field.
    /// </summary>
    private static void Fill(Component owner)
    {
        // Only public instance fields are filled, and private fields are left as they are.
        var fields = owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        foreach (var field in fields)
        {
            if (field.FieldType == typeof(Color))
            {
                field.SetValue(owner, ColorFor(field.Name));
                continue;
            }
            if (!typeof(Component).IsAssignableFrom(field.FieldType))
                continue;
            // A field whose name starts with "My" gets its component on the owner itself. Any
            // other field gets a new child named after the field.
            GameObject target = field.Name.StartsWith("My")
                ? owner.gameObject
                : Child(owner.transform, field.Name);
            // A Transform field takes the child's own transform, because a second Transform cannot
            // be added to an object.
            Component component = field.FieldType == typeof(Transform)
                ? target.transform
                : target.AddComponent(field.FieldType);
            field.SetValue(owner, component);
        }
        // This second pass runs once all children exist. For "PlayBtnText", it looks for
        // "PlayBtn", moves the text under it and sets it to "Play". For "TitleText", it looks for
        // "Title" and then "TitleBtn", and leaves the text empty.
        foreach (var field in fields.Where(f => f.FieldType == typeof(Text) && f.Name.EndsWith("Text")))
        {
            string button = field.Name.Substring(0, field.Name.Length - "Text".Length);
            var parent = Find(owner.transform, button) ?? Find(owner.transform, button + "Btn");
            var text = (Text)field.GetValue(owner);
            if (parent != null)
                text.transform.SetParent(parent);
            if (field.Name.EndsWith("BtnText"))
                text.text = button.Substring(0, button.Length - "Btn".Length);
        }
    }

    /// <summary>
    /// Some examples: "DefaultTextColor" gives black, and "LockedTextColor" gives grey because Text
    /// is checked first. "SelectedColor" gives yellow, "LockedColor" gives grey, and anything else
    /// gives white.
    /// </summary>
    private static Color ColorFor(string fieldName)
    {
        if (fieldName.Contains("Text"))
            return fieldName.StartsWith("Default") ? Color.black : Grey;
        if (fieldName.Contains("Select") || fieldName.Contains("Highlight"))
            return Yellow;
        return fieldName.StartsWith("Locked") ? Grey : Color.white;
    }
}
