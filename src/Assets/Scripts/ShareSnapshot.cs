/*
 * Renders a posed soldier off screen and reads it back as a texture for sharing. MakeSnapshot
 * rebuilds the figure under bodyParent from head, clothing, armor and gun descriptors, and sets
 * the rank plaque and text. It then starts a coroutine that, a short time later, renders the
 * camera manually. A SnapshotShareCamera on that camera then calls ProcessSnapshot, which copies
 * the render texture into snapshotTexture. On Start, the best saved outfit is loaded from
 * PlayerPrefs as JSON, or a default one is built and saved. Share optionally unlocks a prize
 * entry, then calls a static Android Java method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public class ShareSnapshot : MonoBehaviour
{
    /// <summary>
    /// Saved as JSON under the highScoreInfo PlayerPrefs key; the fields are public so that
    /// JsonUtility serializes them.
    /// </summary>
    [Serializable]
    public class ShareInfo
    {
        public int rank;
        public string headId;
        public string[] baseClothingIds;
        public Clothing.ClothingComboDescriptor[] armor;
        public Gun.GunDescriptor[] guns;
    }

    // references
    [SerializeField]
    private Camera camera;
    [SerializeField]
    private Image snapshotImage;
    [SerializeField]
    private Transform bodyParent;
    [SerializeField]
    private RenderTexture snapshotRenderTexture;
    [SerializeField]
    private Text rankText;
    [SerializeField]
    private GameObject[] rankPlaqueImages;
    [SerializeField]
    private Image frame;

    /// <summary>
    /// Owned by this component: each ProcessSnapshot destroys the previous texture before creating
    /// the next one.
    /// </summary>
    private Texture2D snapshotTexture;

    /// <summary>
    /// Starts at 1000, the no-rank value that MakeSnapshot shows with an empty rank text; it is
    /// replaced by the saved rank when saved info loads.
    /// </summary>
    public static int highestRank = 1000;

    /// <summary>
    /// Set by the last Awake to run; the object survives scene loads.
    /// </summary>
    private static ShareSnapshot _instance;
    private int lastRank;

    // prize
    private ClothingPanelEntry prizeEntry;

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static ShareSnapshot Instance()
    {
        return _instance;
    }

    // Use this for initialization
    private void Start()
    {
        // load from player prefs
        MakeHighestSnapshot();
    }

    public void MakeHighestSnapshot()
    {
        ShareSnapshot.ShareInfo info = null;

        // load from player prefs
        if (PlayerPrefs.HasKey("highScoreInfo"))
        {
            string savedJson = PlayerPrefs.GetString("highScoreInfo");
            if (!string.IsNullOrEmpty(savedJson))
            {
                info = JsonUtility.FromJson<ShareSnapshot.ShareInfo>(savedJson);
                // If parsing yields null, control falls through to the default outfit below, and
                // that default then overwrites the saved value.
                if (info != null)
                {
                    highestRank = info.rank;
                    this.makeSnapshot(info.headId, info.baseClothingIds, info.armor, info.guns, info.rank);
                    return;
                }
            }
        }

        // The default is rank 1000, the selected head, shirt and pants, no armor and one default
        // gun; highestRank is not changed on this path.
        info = new ShareSnapshot.ShareInfo();
        info.rank = 1000;
        info.headId = Head.SelectedHeadId();
        info.baseClothingIds = new string[]
        {
            Clothing.SelectedClothingId(Clothing.Type.SHIRT),
            Clothing.SelectedClothingId(Clothing.Type.PANTS)
        };
        info.armor = new Clothing.ClothingComboDescriptor[0];
        info.guns = new Gun.GunDescriptor[1];
        info.guns[0] = Gun.DefaultDescriptor();
        string json = JsonUtility.ToJson(info);
        if (!string.IsNullOrEmpty(json))
        {
            PlayerPrefs.SetString("highScoreInfo", json);
        }
        this.MakeSnapshot(info.headId, info.baseClothingIds, info.armor, info.guns, info.rank);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void makeSnapshot(string headId, string[] baseClothingIds, Clothing.ClothingComboDescriptor[] armor, Gun.GunDescriptor[] guns, int rank)
    {
        this.MakeSnapshot(headId, baseClothingIds, armor, guns, rank);
    }

    public void MakeSnapshot(string headId, string[] baseClothingIds, Clothing.ClothingComboDescriptor[] armor, Gun.GunDescriptor[] guns, int rank)
    {
        // Destroy is deferred to the end of the frame, so the old figure still exists when the new
        // body is parented here.
        foreach (Transform transform in this.bodyParent)
        {
            if (transform != this.bodyParent)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }
        this.lastRank = rank;
        Head head = Head.Create(headId);
        Body body = Body.Create(head.male);
        body.GetComponentInChildren<Animator>().SetTrigger("Snapshot");
        int pose = 6;
        body.GetComponentInChildren<Animator>().SetInteger("Pose", pose);
        body.transform.SetParent(this.bodyParent);
        body.transform.localScale = this.bodyParent.localScale;
        body.transform.localPosition = Vector3.zero;
        body.transform.localRotation = this.bodyParent.rotation;
        body.RigHead(head);
        body.RigAimUpPivot();
        if (baseClothingIds != null)
        {
            foreach (string clothingId in baseClothingIds)
            {
                Clothing clothing = PrefabFactory.Instance().CreateClothingPrefab(clothingId).GetComponent<Clothing>();
                if (clothing != null)
                {
                    body.RigClothing(clothing, true, true);
                }
            }
        }
        if (armor != null)
        {
            foreach (Clothing.ClothingComboDescriptor clothingComboDescriptor in armor)
            {
                if (clothingComboDescriptor != null && clothingComboDescriptor.clothingParts != null)
                {
                    // Within each combo, the first part that yields a Clothing is rigged as the
                    // base and later parts as non-base; every part takes the combo's type.
                    bool isBase = true;
                    foreach (Clothing.ClothingDescriptor clothingDescriptor in clothingComboDescriptor.clothingParts)
                    {
                        Clothing clothing = PrefabFactory.Instance().CreateClothingPrefab(clothingDescriptor.id).GetComponent<Clothing>();
                        if (clothing != null)
                        {
                            clothing.type = clothingComboDescriptor.type;
                            body.RigClothing(clothing, isBase, true);
                            isBase = false;
                        }
                    }
                }
            }
        }
        if (guns != null)
        {
            List<Gun.GunDescriptor> sortedGuns = new List<Gun.GunDescriptor>(guns);
            // Order is non-null before null, then higher rarity first, then lower type first; e.g.
            // [null, (rarity 1, type 2), (rarity 3, type 0)] sorts to (3,0), (1,2), null, and only
            // the first one is rigged.
            sortedGuns.Sort(delegate (Gun.GunDescriptor g1, Gun.GunDescriptor g2)
            {
                if (g1 == null && g2 == null)
                {
                    return 0;
                }
                if (g1 == null && g2 != null)
                {
                    return 1;
                }
                if (g1 != null && g2 == null)
                {
                    return -1;
                }
                int rarityOrder = g2.rarity.CompareTo(g1.rarity);
                if (rarityOrder != 0)
                {
                    return rarityOrder;
                }
                return g1.type.CompareTo(g2.type);
            });
            if (sortedGuns.Count > 0 && sortedGuns[0] != null)
            {
                Gun gun = Gun.CreateFromDescriptor(sortedGuns[0]);
                if (gun != null)
                {
                    body.RigGun(gun);
                }
            }
        }
        // Plaque i is shown only for rank i+1, so ranks 1 up to the plaque count get a plaque, and
        // any other rank hides them all.
        for (int i = 0; i < this.rankPlaqueImages.Length; i++)
        {
            this.rankPlaqueImages[i].SetActive(i + 1 == rank);
        }
        // Rank 0, negative ranks and the 1000 default show no text; e.g. rank 3 shows
        // Util.OrdinalSuffix(3).
        if (rank < 1 || rank == 1000)
        {
            this.rankText.text = string.Empty;
        }
        else
        {
            this.rankText.text = Util.OrdinalSuffix(rank);
        }
        body.GetComponentInChildren<Head>().skipNormalStart = true;
        body.ShowShootingHead();
        base.StartCoroutine(this.WaitThenTakeSnapshot(body));
    }

    private IEnumerator WaitThenTakeSnapshot(Body b)
    {
        // The layer change waits until the end of the frame in which the body was built; a further
        // 0.15 s then passes before the manual render.
        yield return new WaitForEndOfFrame();
        Util.SetLayerRecursively(b.gameObject, LayerMask.NameToLayer("HighScoreSnapshot"));
        yield return new WaitForSeconds(0.15f);
        this.TakeSnapshot();
        yield break;
    }

    private void TakeSnapshot()
    {
        // A manual Render runs OnPostRender on this camera's components, and that is where
        // ProcessSnapshot gets called.
        this.camera.Render();
    }

    public void ProcessSnapshot()
    {
        // Without a render texture nothing is read, and any earlier snapshotTexture is kept.
        if (this.snapshotRenderTexture == null)
        {
            return;
        }
        if (this.snapshotTexture != null)
        {
            UnityEngine.Object.Destroy(this.snapshotTexture);
        }
        this.snapshotTexture = new Texture2D(this.snapshotRenderTexture.width, this.snapshotRenderTexture.height, TextureFormat.ARGB32, false);
        // ReadPixels reads from the active render texture, so it is set first and cleared
        // afterwards; Apply uploads the read pixels.
        RenderTexture.active = this.snapshotRenderTexture;
        this.snapshotTexture.ReadPixels(new Rect(0f, 0f, this.snapshotRenderTexture.width, this.snapshotRenderTexture.height), 0, 0, false);
        this.snapshotTexture.Apply();
        RenderTexture.active = null;
    }

    /// <summary>
    /// Calls FinishedSharing at once with the default share result; e stays in prizeEntry until the
    /// next Share call.
    /// </summary>
    public void Share(ClothingPanelEntry e = null)
    {
        Debug.LogError("----Share----");
        prizeEntry = e;
        FinishedSharing(default(eShareResult));
    }

    private void FinishedSharing(VoxelBusters.NativePlugins.eShareResult _result)
    {
        Debug.LogError("----FinishedSharing----");
        Debug.Log("Finished sharing\n");
        Debug.Log("Share Result = " + _result);
        // A null entry skips the unlock and the confirmation, but the Android call below still
        // runs.
        if (this.prizeEntry != null)
        {
            Debug.LogError("----this.prizeEntry.Unlock();----");
            this.prizeEntry.Unlock();
            ConfirmationWindow.Instance().Open(Localizer.String("gr_1"));
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.norlelix.game.mi.MiAdManager");
        jc.CallStatic("DisplayInsert");
    }
}
