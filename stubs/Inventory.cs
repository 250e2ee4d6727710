// Stand-ins for NGUI's inventory classes that the demo scripts rest on: item kinds and their
// databases, the items made from them, the equipment that attaches their models, item storage,
// and the slots whose clicks swap the item held by the cursor.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet, Trinket }

    public int id;
    public string name;
    public Slot slot;
    public int minItemLevel = 1, maxItemLevel = 50;
    /// <summary>The model prefab that an attachment point of this slot shows.</summary>
    public GameObject attachment;
}

public class InvGameItem
{
    public enum Quality { Poor, Worn, Plain, Common, Fine, Sturdy, Superior, Rare, Exquisite, Epic, Mythic, Legendary }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }

    public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
    /// <summary>The databases loaded; the first one is the one used.</summary>
    public static List<InvDatabase> list = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void Awake()
    {
        list.RemoveAll(db => !db);
        list.Add(this);
    }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items) if (item.id == id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public void Equip(InvGameItem item) { Replace(item.baseItem.slot, item); }

    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        InvGameItem previous = GetItem(slot);
        mItems[slot] = item;
        // InvAttachmentPoint is one of the game's scripts, which are built after the stand-ins.
        foreach (dynamic point in GetComponentsInChildren<MonoBehaviour>())
            if (point.GetType().Name == "InvAttachmentPoint" && point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }
}

public class UIItemStorage : MonoBehaviour
{
    public InvGameItem[] items = new InvGameItem[8];

    public InvGameItem GetItem(int slot) { return items[slot]; }

    public InvGameItem Replace(int slot, InvGameItem item)
    {
        InvGameItem previous = items[slot];
        items[slot] = item;
        return previous;
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    /// <summary>The item that the cursor holds, picked up from one slot and put down in another.</summary>
    public static InvGameItem cursorItem;
    public UILabel label;

    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick() { cursorItem = Replace(cursorItem); }

    void Update() { label.text = observedItem != null ? observedItem.name : ""; }
}
