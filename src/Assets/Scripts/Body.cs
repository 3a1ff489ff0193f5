/*
 * Assembles a character body: Create names an object by sex and gives it an animated Model child,
 * and each Rig call parents a part to the body at its local origin. RigHead must run before
 * RigAimUpPivot, which moves the stored head under a new pivot and throws while no head is set.
 */
using UnityEngine;

public class Body : MonoBehaviour
{
    private Head head;

    public static Body Create(bool male)
    {
        Body body = new GameObject(male ? "MaleBody" : "FemaleBody").AddComponent<Body>();
        GameObject model = new GameObject("Model");
        model.AddComponent<Animator>();
        body.Rig(model.transform);
        return body;
    }

    public void RigHead(Head head)
    {
        this.head = head;
        Rig(head.transform);
    }

    public void RigAimUpPivot()
    {
        Transform pivot = new GameObject("AimUpPivot").transform;
        Rig(pivot);
        head.transform.SetParent(pivot);
    }

    public void RigClothing(Clothing clothing, bool isBase, bool snapshot)
    {
        Rig(clothing.transform);
    }

    public void RigGun(Gun gun)
    {
        Rig(gun.transform);
    }

    public void ShowShootingHead()
    {
        GetComponentInChildren<Animator>().SetBool("ShootingHead", true);
    }

    private void Rig(Transform part)
    {
        part.SetParent(transform);
        part.localPosition = Vector3.zero;
    }
}
