using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoldierStand : MonoBehaviour
{
    // references
    [SerializeField]
    private Transform bodyParent;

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
        this.Repopulate();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    // public
    public void Repopulate()
    {
        Clothing[] componentsInChildren = this.bodyParent.GetComponentsInChildren<Clothing>();
        foreach (Clothing clothing in componentsInChildren)
        {
            if (clothing != this.bodyParent)
            {
                clothing.Recycle();
            }
        }
        foreach (Transform transform in this.bodyParent)
        {
            if (transform != this.bodyParent)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }

        Head head = Head.Create(Head.SelectedHeadId());
        Body component = Body.Create(head.male);
        component.GetComponentInChildren<Animator>().SetTrigger("Menu");
        component.transform.SetParent(this.bodyParent);
        component.transform.localScale = Vector3.one;
        component.transform.localPosition = Vector3.zero;
        component.transform.localRotation = Quaternion.identity;
        component.RigHead(head);
        component.RigAimUpPivot();
        string clothingId = Clothing.SelectedClothingId(Clothing.Type.HAT);
        if (!string.IsNullOrEmpty(clothingId))
        {
            Clothing component2 = PrefabFactory.Instance().CreateClothingPrefab(clothingId).GetComponent<Clothing>();
            component.RigClothing(component2, true, false);
        }
        string clothingId2 = Clothing.SelectedClothingId(Clothing.Type.MASK);
        if (!string.IsNullOrEmpty(clothingId2))
        {
            Clothing component3 = PrefabFactory.Instance().CreateClothingPrefab(clothingId2).GetComponent<Clothing>();
            component.RigClothing(component3, true, false);
        }
        string clothingId3 = Clothing.SelectedClothingId(Clothing.Type.SHIRT);
        if (!string.IsNullOrEmpty(clothingId3))
        {
            Clothing component4 = PrefabFactory.Instance().CreateClothingPrefab(clothingId3).GetComponent<Clothing>();
            component.RigClothing(component4, true, false);
        }
        string clothingId4 = Clothing.SelectedClothingId(Clothing.Type.PANTS);
        if (!string.IsNullOrEmpty(clothingId4))
        {
            Clothing component5 = PrefabFactory.Instance().CreateClothingPrefab(clothingId4).GetComponent<Clothing>();
            component.RigClothing(component5, true, false);
        }
        string clothingId5 = Clothing.SelectedClothingId(Clothing.Type.SHOES);
        if (!string.IsNullOrEmpty(clothingId5))
        {
            Clothing component6 = PrefabFactory.Instance().CreateClothingPrefab(clothingId5).GetComponent<Clothing>();
            component.RigClothing(component6, true, false);
        }
        Gun gun = Gun.CreateFromDescriptor(Gun.DefaultDescriptor());
        component.RigGun(gun);
        base.StartCoroutine(this.WaitThenChangeLayer(component));
    }

    private IEnumerator WaitThenChangeLayer(Body b)
    {
        yield return new WaitForEndOfFrame();
        Util.SetLayerRecursively(b.gameObject, LayerMask.NameToLayer("UI_World"));
        yield break;
    }
}
