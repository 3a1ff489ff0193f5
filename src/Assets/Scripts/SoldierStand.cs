/*
 * Builds the menu's display soldier. On each enable it clears the stand and creates a body from
 * the selected head. It dresses the body in the selected hat, mask, shirt, pants and shoes and
 * gives it the default gun. At the end of the frame it moves the body to the UI_World layer. The
 * single instance survives scene loads, and Repopulate is public, so it can rebuild the figure at
 * any time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoldierStand : MonoBehaviour
{
    // references
    [SerializeField]
    private Transform bodyParent;

    /// <summary>
    /// Set by the last Awake to run; the stand object is kept across scene loads.
    /// </summary>
    private static SoldierStand _instance;

    public static SoldierStand Instance()
    {
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    private void OnEnable()
    {
        // Rebuilds the figure on every enable, so it reflects the selections current at that
        // moment.
        this.Repopulate();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    // public
    public void Repopulate()
    {
        // Recycle is called on every Clothing under the stand, at any depth, before the direct
        // children are destroyed.
        foreach (Clothing clothing in this.bodyParent.GetComponentsInChildren<Clothing>())
        {
            if (clothing != this.bodyParent)
            {
                clothing.Recycle();
            }
        }
        // Destroy takes effect at the end of the frame, so the old figure is still present while
        // the new one is parented here.
        foreach (Transform transform in this.bodyParent)
        {
            if (transform != this.bodyParent)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }

        Head head = Head.Create(Head.SelectedHeadId());
        Body body = Body.Create(head.male);
        body.GetComponentInChildren<Animator>().SetTrigger("Menu");
        body.transform.SetParent(this.bodyParent);
        // Unit scale and identity rotation make the figure follow the stand's own transform
        // exactly.
        body.transform.localScale = Vector3.one;
        body.transform.localPosition = Vector3.zero;
        body.transform.localRotation = Quaternion.identity;
        body.RigHead(head);
        body.RigAimUpPivot();
        // An empty id skips that slot; each piece is rigged with the same arguments, true and
        // false.
        string hatId = Clothing.SelectedClothingId(Clothing.Type.HAT);
        if (!string.IsNullOrEmpty(hatId))
        {
            Clothing hat = PrefabFactory.Instance().CreateClothingPrefab(hatId).GetComponent<Clothing>();
            body.RigClothing(hat, true, false);
        }
        string maskId = Clothing.SelectedClothingId(Clothing.Type.MASK);
        if (!string.IsNullOrEmpty(maskId))
        {
            Clothing mask = PrefabFactory.Instance().CreateClothingPrefab(maskId).GetComponent<Clothing>();
            body.RigClothing(mask, true, false);
        }
        string shirtId = Clothing.SelectedClothingId(Clothing.Type.SHIRT);
        if (!string.IsNullOrEmpty(shirtId))
        {
            Clothing shirt = PrefabFactory.Instance().CreateClothingPrefab(shirtId).GetComponent<Clothing>();
            body.RigClothing(shirt, true, false);
        }
        string pantsId = Clothing.SelectedClothingId(Clothing.Type.PANTS);
        if (!string.IsNullOrEmpty(pantsId))
        {
            Clothing pants = PrefabFactory.Instance().CreateClothingPrefab(pantsId).GetComponent<Clothing>();
            body.RigClothing(pants, true, false);
        }
        string shoesId = Clothing.SelectedClothingId(Clothing.Type.SHOES);
        if (!string.IsNullOrEmpty(shoesId))
        {
            Clothing shoes = PrefabFactory.Instance().CreateClothingPrefab(shoesId).GetComponent<Clothing>();
            body.RigClothing(shoes, true, false);
        }
        // Always the default gun descriptor, whatever else is selected.
        Gun gun = Gun.CreateFromDescriptor(Gun.DefaultDescriptor());
        body.RigGun(gun);
        base.StartCoroutine(this.WaitThenChangeLayer(body));
    }

    private IEnumerator WaitThenChangeLayer(Body b)
    {
        // Waiting to the end of the frame lets the layer change cover everything rigged onto the
        // body during this frame.
        yield return new WaitForEndOfFrame();
        Util.SetLayerRecursively(b.gameObject, LayerMask.NameToLayer("UI_World"));
        yield break;
    }
}
