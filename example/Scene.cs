// The game's one scene, built in code the way the Unity editor would have laid it out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// FillReferences creates placeholders with these names inactive. The names are matched against
    /// the field name, or the field name plus its index for arrays.
    /// </summary>
    private static readonly string[] startHidden = { "matchmakingPanelObj", "canvas", "window", "scoresList" };

    public static void Build()
    {
        Engine.Reset();
        Engine.loading = true;
        Add<GameController>();
        Add<WizTimer>();
        Add<PrefabFactory>();
        Add<MenuArena>();
        SoundManager sound = Add<SoundManager>();
        // Each GameSound value gets an entry whose clip is named after the value, so every sound
        // the game requests has a clip.
        Set(sound, "soundDict", Enum.GetValues<GameSound>().Select(s => new SoundManager.GameSoundEntry { gameSound = s, soundClip = new AudioClip { name = s.ToString() } }).ToList());
        // Both audio sources are children of the SoundManager object.
        Set(sound, "audioSource2D", Add<AudioSource>("Audio2D", sound.transform));
        AudioSource music = Add<AudioSource>("MenuMusic", sound.transform);
        music.volume = 0.3f;
        Set(sound, "menuMusic", music);
        Set(sound, "music", new AudioClip { name = "MenuMusic" });
        Set(sound, "wind", new AudioClip { name = "Wind" });
        Set(sound, "attenuationFalloffStart", 10f);
        Set(sound, "attenuationFalloffEnd", 60f);
        Set(sound, "attenuationFalloffCurve", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0f)));
        // The AdController object carries two components, added in this order.
        Add<Ogury>("AdController").gameObject.AddComponent<AdController>();
        Add<Purchaser>();
        Add<CurrencyUI>();
        Add<ConfirmationWindow>();
        Add<SettingsMenu>();
        Add<UpgradeBar>();
        Add<JoinGamePromptController>();
        Add<WatchAgainMenu>();
        Add<PerkPrompt>();
        Add<PrizePanel>();
        Add<LootBox>();
        Add<LootBoxMenuController>();
        Add<RewardBox>();

        MatchManager match = Add<MatchManager>();
        Add<NetworkManagerWiz>();
        Add<MissionsManager>();
        Add<TrophiesManager>();
        NetworkedPlayer player = Add<NetworkedPlayer>("Player");
        // The BoxCollider gives the player a collider that the enter and exit commands can pass to
        // triggers.
        player.gameObject.AddComponent<BoxCollider>();
        player.hasSpawned = true;
        player.clothing = new[] { new Clothing.ClothingComboDescriptor { rarity = Rarity.RARE, type = Clothing.Type.HAT, clothingParts = new[] { new Clothing.ClothingDescriptor { id = "hat_3" } } } };
        player.guns.Add(new Gun.GunDescriptor { rarity = Rarity.UNCOMMON, type = Gun.GunType.SHOTGUN });
        player.guns.Add(new Gun.GunDescriptor { rarity = Rarity.COMMON, type = Gun.GunType.GRENADE });
        // The one player serves as both the local player and the observed player.
        NetworkedPlayer.myPlayer = NetworkedPlayer.observerPlayer = player;
        // This entry makes MatchManager.GameHasEnded return false and lets MyScore find the local
        // player.
        match.scoreboard.Add(new ScoreboardEntry { player = player, kills = 3 });
        Add<FollowPlayer>("CameraRig");
        Add<PlayAreaWall>();

        MenusManager menus = Add<MenusManager>();
        Menu start = Add<Menu>("StartMenu");
        start.gameObject.AddComponent<ShowMenuArena>();
        Add<QuitBack>("QuitBack", start.transform);
        Menu character = Add<MenuCharacter>("CharacterMenu");
        character.menuType = MenuType.CHARACTER;
        Add<BackButton>("BackButton", character.transform);
        Menu friends = Add<Menu>("FriendsMenu");
        friends.menuType = MenuType.FRIENDS;
        Menu matchOver = Add<MenuMatchOverMP>();
        matchOver.menuType = MenuType.MP_MATCH_OVER;
        // The after-match coins panel starts inactive under the match-over menu.
        Add<AfterMatchCoins>("AfterMatchCoinsPanel", matchOver.transform).gameObject.SetActive(false);
        // The menus array lists start, character, friends and match-over, in that order.
        menus.menus = new[] { start, character, friends, matchOver };

        ClothingPanel panel = Add<ClothingPanel>();
        // Set reaches private serialized fields through reflection and searches base classes as
        // well.
        Set(panel, "type", Clothing.Type.SHIRT);
        Add<RemoveButton>("RemoveButton", panel.transform);
        Set(Add<ClothingPanelEntry>("ClothingPanelEntry", panel.transform), "clothingId", "shirt_7");
        Add<SoldierStand>();
        Snapshot<ShareSnapshot, SnapshotShareCamera>("shareSnapshot");
        Snapshot<HighScoreSnapshot, SnapshotCamera>("highScoreSnapshot");
        SocialPrize social = Add<SocialPrize>();
        foreach (string site in new[] { "Twitter", "Youtube", "Discord", "Reddit", "Instagram" })
        {
            Set(social, "url" + site, "https://www." + site.ToLower() + ".com/");
        }
        Set(social, "idFacebook", "gunsroyale");

        // The Water object is assigned the layer that NameToLayer returns for "Water".
        Add<BoxCollider>("Water").gameObject.layer = LayerMask.NameToLayer("Water");
        GameObject prefabs = new GameObject("Prefabs");
        // The prefab holder is inactive, so the splash effect created under it starts inactive in
        // the hierarchy.
        prefabs.SetActive(false);
        RagdollSplash ragdoll = Add<RagdollSplash>("Ragdoll");
        Set(ragdoll, "splashEffect", Add<ParticleSystem>("SplashEffect", prefabs.transform).gameObject);
        Add<RagdollSplashTrigger>("RagdollPart", ragdoll.transform).gameObject.AddComponent<BoxCollider>();
        RoofTrigger roof = Add<RoofTrigger>("Roof");
        // The roof trigger is a box 10 wide, 4 high and 10 deep.
        roof.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 4f, 10f);
        // The two roof panels sit 2 units up, at x = -2 and x = 2 relative to the roof.
        Set(roof, "roofPanels", new[] { RoofPanel(roof, "RoofPanelA", -2f), RoofPanel(roof, "RoofPanelB", 2f) });
        Add<BoxCollider>("RoofSelect", roof.transform).gameObject.AddComponent<RoofSelect>();
        Add<LineRenderer>("Line", Add<SafeAreaLine>().transform).sharedMaterial = new Material { name = "SafeAreaLine" };
        Add<ScoresButton>();
        Add<Text>("QuitGamePrompt").gameObject.AddComponent<QuitGamePrompt>();
        Add<RateUsPrompt>();
        Add<SignInBG>();
        Add<SignInButton>();
        Button solos = Add<Button>("SolosButton");
        solos.onClick.AddListener(() => Debug.Log("Solos selected"));
        solos.gameObject.AddComponent<SolosButton>();
        SinColor sin = Add<Text>("SinColor").gameObject.AddComponent<SinColor>();
        Set(sin, "colorB", new Color(1f, 0.8f, 0f));
        Set(sin, "speed", 2f);
        SkinPart skin = Add<SkinPart>();
        Add<MeshRenderer>("Arm", skin.transform).sharedMaterial = new Material { name = "Skin" };
        Add<MeshRenderer>("Leg", skin.transform).sharedMaterial = new Material { name = "Skin" };
        SpawnEffect effect = Add<SpawnEffect>();
        Set(effect, "ttl", 5f);
        Set(effect, "velocity", new Vector3(0f, 1f, 0f));
        Add<SpawnMarker>();
        // FillReferences runs last so it sees every component added above and fills only the
        // references these lines left null.
        FillReferences();
    }

    /// <summary>
    /// The object is named after the component type unless a name is given. A null parent leaves it
    /// at the root.
    /// </summary>
    private static T Add<T>(string name = null, Transform parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    private static void Set(object target, string field, object value)
    {
        Field(target.GetType(), field).SetValue(target, value);
    }

    private static FieldInfo Field(Type type, string name)
    {
        // The search walks up the base classes. A field found nowhere ends in an exception once
        // the search passes object.
        return type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Field(type.BaseType, name);
    }

    /// <summary>
    /// Builds a snapshot object with a child camera that also carries TCamera, and links them both
    /// ways. The camera component's named field points to the snapshot, and the snapshot gets the
    /// camera plus a 256×256 render texture with a 24-bit depth buffer.
    /// </summary>
    private static void Snapshot<TSnapshot, TCamera>(string field) where TSnapshot : ShareSnapshot, new() where TCamera : MonoBehaviour, new()
    {
        TSnapshot snapshot = Add<TSnapshot>();
        Camera camera = Add<Camera>(typeof(TCamera).Name, snapshot.transform);
        Set(camera.gameObject.AddComponent<TCamera>(), field, snapshot);
        Set(snapshot, "camera", camera);
        Set(snapshot, "snapshotRenderTexture", new RenderTexture(256, 256, 24));
    }

    private static GameObject RoofPanel(RoofTrigger roof, string name, float x)
    {
        BoxCollider panel = Add<BoxCollider>(name, roof.transform);
        panel.gameObject.layer = LayerMask.NameToLayer("Roof");
        panel.transform.localPosition = new Vector3(x, 2f, 0f);
        return panel.gameObject;
    }

    // Every serialized reference left empty gets the scene's one object of that game type, or a blank placeholder.
    private static void FillReferences()
    {
        // The component list is taken once, before any placeholder exists, so a placeholder never
        // satisfies another field.
        Component[] scene = Engine.Objects.SelectMany(o => o.transform.GetComponents<Component>()).ToArray();
        // Only behaviours from the assembly that defines GameController are filled, so engine
        // components are left alone.
        foreach (MonoBehaviour owner in scene.OfType<MonoBehaviour>().Where(c => c.GetType().Assembly == typeof(GameController).Assembly))
        {
            // The walk goes down the class chain to MonoBehaviour with DeclaredOnly set, so each
            // level's own fields, private ones included, are seen exactly once.
            for (Type t = owner.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    // Arrays are filled by element type. Other collections are not Component or
                    // GameObject, so they are skipped.
                    Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    if (!serialized || !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject) || f.GetValue(owner) != null)
                    {
                        continue;
                    }
                    if (!f.FieldType.IsArray)
                    {
                        f.SetValue(owner, Placeholder(scene, owner, f.Name, type));
                        continue;
                    }
                    // Arrays get three elements named after the field plus 0, 1 and 2. For
                    // example, JoinGamePromptController.modePanels gets modePanels0 to
                    // modePanels2.
                    Array array = Array.CreateInstance(type, 3);
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Placeholder(scene, owner, f.Name + i, type), i);
                    }
                    f.SetValue(owner, array);
                }
            }
        }
    }

    private static object Placeholder(Component[] scene, Component owner, string name, Type type)
    {
        // A scene component is reused only when exactly one component has that exact type and the
        // type comes from the game's assembly. PrizePanel.lootBox gets the one LootBox, while
        // CurrencyUI.coinsText gets a new child "coinsText" carrying a Text.
        Component[] found = scene.Where(c => c.GetType() == type && type.Assembly == typeof(GameController).Assembly).ToArray();
        if (found.Length == 1)
        {
            return found[0];
        }
        GameObject go = new GameObject(name);
        go.transform.SetParent(owner.transform);
        // A name in startHidden starts inactive, so ConfirmationWindow.window stays closed until
        // it is opened.
        go.SetActive(!startHidden.Contains(name));
        if (type == typeof(GameObject))
        {
            return go;
        }
        // A Transform cannot be added as a component, so the new object's own transform is
        // returned.
        return type == typeof(Transform) ? go.transform : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }
}
