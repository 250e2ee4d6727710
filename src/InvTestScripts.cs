using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All of these scripts are here for demonstration purposes, and don't have any particular significance.
/// It's still best to put each script in its separate file in your own project.
/// </summary>

// Equip a set of random items when the game starts.
[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
    public int[] itemIDs;

    void Start ()
    {
        if (itemIDs != null && itemIDs.Length > 0)
        {
            // Retrieve the equipment component. If one doesn't exist, create it.
            InvEquipment eq = GetComponent<InvEquipment>();
            if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

            // Random.Range with ints excludes the upper bound, so quality is picked from 0 to 11.
            // This expects Quality to have 12 values.
            const int qualityLevels = 12;

            for (int i = 0, imax = itemIDs.Length; i < imax; i++)
            {
                int id = itemIDs[i];
                // An unknown ID is logged and skipped, and the rest are still equipped.
                InvBaseItem item = InvDatabase.FindByID(id);

                if (item != null)
                {
                    InvGameItem gi = new InvGameItem(id, item);
                    gi.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
                    gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
                    eq.Equip(gi);
                }
                else Debug.LogWarning("Can't resolve the item ID of " + id);
            }
        }
        // Removes only this component once the one-time equip is done. The InvEquipment stays.
        Destroy(this);
    }
}

// This script will equip a random item when clicked
[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
    public InvEquipment equipment;

    void OnClick ()
    {
        if (equipment == null) return;
        // Only the first database in the list is used.
        List<InvBaseItem> items = InvDatabase.list[0].items;
        if (items.Count == 0) return;

        const int qualityLevels = 12;

        // The random index into this list is also passed as the item id.
        int id = Random.Range(0, items.Count);
        InvBaseItem bi = items[id];
        InvGameItem gi = new InvGameItem(id, bi);
        gi.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
        gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
        equipment.Equip(gi);
    }
}

// This class demonstrates how equipment slots can be made
[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
    public InvEquipment equipment;
    public InvBaseItem.Slot slot;

    protected override InvGameItem observedItem
    {
        // With no equipment assigned, the slot shows as empty.
        get { return (equipment != null) ? equipment.GetItem(slot) : null; }
    }

    protected override InvGameItem Replace (InvGameItem item)
    {
        // With no equipment, the item is handed back unchanged, so nothing is stored.
        return (equipment != null) ? equipment.Replace(slot, item) : item;
    }
}

// This class demonstrates how storage slots can be made
[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
    public UIItemStorage storage;
    public int slot = 0;

    protected override InvGameItem observedItem
    {
        get { return (storage != null) ? storage.GetItem(slot) : null; }
    }

    protected override InvGameItem Replace (InvGameItem item)
    {
        return (storage != null) ? storage.Replace(slot, item) : item;
    }
}

/// <summary>
/// Attachment point script is meant to be attached to the active model's bone, such as a hand.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
    public InvBaseItem.Slot slot;

    GameObject mPrefab;
    GameObject mChild;

    /// <summary>
    /// Attach the specified prefab to this attachment point.
    /// Setup the object's transform to match the position and scale passed in.
    /// </summary>

    public GameObject Attach (GameObject prefab)
    {
        // Attaching the same prefab again keeps the existing child. Passing null only removes it.
        if (mPrefab != prefab)
        {
            mPrefab = prefab;

            if (mChild != null) Destroy(mChild);

            if (mPrefab != null)
            {
                Transform myTrans = transform;

                mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
                Transform t = mChild.transform;
                // After parenting, the local transform is reset so the child sits exactly on the
                // bone at unit scale.
                t.parent = myTrans;

                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
        }
        return mChild;
    }
}
