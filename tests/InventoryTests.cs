/*
 * Checks the Inventory scene by starting it with Game.Play, feeding typed commands such as waits
 * and clicks, and finding components by their object path. Each test starts the scene with
 * Game.Play, and later Game.Run calls go on in that same scene. Equipment is read through the
 * InvEquipment component on the Character object, and item names through the slot labels under UI
 * Root.
 */
using System;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    static InvEquipment Equipment { get { return Game.Get<InvEquipment>("Character"); } }

    /// <summary>
    /// Every generated item must have a level inside its base item's min and max, both ends
    /// allowed, and a quality that is a declared enum value.
    /// </summary>
    static void InRange(InvGameItem item)
    {
        Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
        Assert.True(Enum.IsDefined(item.quality));
    }

    [Fact]
    public void KnownItemsAreEquippedAtStartAndUnknownOnesLogged()
    {
        // The 0.1 s wait lets start-up run before the equipment is read; the captured text is kept
        // so the log line for the unknown ID 99 can be found.
        string printed = Game.Play("Inventory", "wait 0.1");
        Assert.Equal("Sword", Equipment.GetItem(InvBaseItem.Slot.Weapon).name);
        Assert.Equal("Shield", Equipment.GetItem(InvBaseItem.Slot.Shield).name);
        InRange(Equipment.GetItem(InvBaseItem.Slot.Weapon));
        Assert.Contains("Can't resolve the item ID of 99", printed);
        // The test expects no EquipItems component to be left on the character once start-up has
        // equipped the items.
        Assert.Null(Equipment.GetComponent<EquipItems>());
    }

    [Fact]
    public void RandomItemIsEquippedUnlessThereIsNoEquipmentOrItem()
    {
        Game.Play("Inventory", "wait 0.1");
        Array slots = Enum.GetValues(typeof(InvBaseItem.Slot));
        InvGameItem[] before = new InvGameItem[slots.Length];
        // A snapshot of each slot's item, so the click can be shown to change exactly one slot.
        for (int i = 0; i < slots.Length; i++) before[i] = Equipment.GetItem((InvBaseItem.Slot)slots.GetValue(i));
        Game.Run("click Button OnClick");
        int changed = 0;
        for (int i = 0; i < slots.Length; i++)
        {
            InvGameItem item = Equipment.GetItem((InvBaseItem.Slot)slots.GetValue(i));
            // Items are compared by reference, so a slot counts as changed only when it holds a
            // different object.
            if (item == before[i]) continue;
            changed++;
            Assert.Contains(item.baseItem, InvDatabase.list[0].items);
            InRange(item);
        }
        Assert.Equal(1, changed);

        InvGameItem weapon = Equipment.GetItem(InvBaseItem.Slot.Weapon);
        // Only weapon base items are left in the first database, so a working click could only
        // replace the weapon; with equipment set to null the weapon must stay the same object.
        InvDatabase.list[0].items.RemoveAll(bi => bi.slot != InvBaseItem.Slot.Weapon);
        Game.Get<EquipRandomItem>("Button").equipment = null;
        Game.Run("click Button OnClick");
        Assert.Same(weapon, Equipment.GetItem(InvBaseItem.Slot.Weapon));
        Game.Get<EquipRandomItem>("Button").equipment = Equipment;
        // With the equipment restored but no base items at all, the click must again change
        // nothing.
        InvDatabase.list[0].items.Clear();
        Game.Run("click Button OnClick");
        Assert.Same(weapon, Equipment.GetItem(InvBaseItem.Slot.Weapon));
    }

    [Fact]
    public void SlotClicksMoveItemsAndTheHandHoldsTheWeaponModel()
    {
        Game.Play("Inventory", "wait 0.02");
        Assert.Equal("Sword", Game.Get<UILabel>("UI Root/WeaponSlot/Label").text);
        Assert.Equal("Axe", Game.Get<UILabel>("UI Root/StorageSlot/Label").text);
        Transform hand = Game.Get<Transform>("Character/Hand");
        Transform model = hand.FindChild("SwordModel(Clone)");
        Assert.Equal(hand.position, model.position);
        Assert.Equal(Vector3.one, model.localScale);

        Game.Run("click WeaponSlot OnClick", "wait 0.02");
        Assert.Equal("", Game.Get<UILabel>("UI Root/WeaponSlot/Label").text);
        // The model goes through its bool conversion, so the test expects the old sword model to
        // count as destroyed.
        Assert.False(model);
        Assert.Null(hand.FindChild("SwordModel(Clone)"));

        // Storage then weapon clicks are expected to swap the two items, and the hand to get the
        // axe's model in place of the sword's.
        Game.Run("click StorageSlot OnClick", "click WeaponSlot OnClick", "wait 0.02");
        Assert.Equal("Axe", Game.Get<UILabel>("UI Root/WeaponSlot/Label").text);
        Assert.Equal("Sword", Game.Get<UILabel>("UI Root/StorageSlot/Label").text);
        Assert.NotNull(hand.FindChild("AxeModel(Clone)"));
    }
}
