/*
 * Tests the 3D exploration scripts: mouse look, dialogue, inventory pickups and swipe pages, key
 * checks, scene doors and the dream-point scene picks. Each test builds its objects inactive with
 * the GameTest helpers, activates them, then drives input, trigger messages and frames, and
 * asserts on fields, statics and the active scene. Trigger entry is sent by SendMessage with the
 * Player-tagged collider from Player(). Host.Press followed by Host.Frame stands for one Interact
 * press seen by that frame. A scene load takes effect only at the end of a frame, so each scene
 * check follows a Frame or Run.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ExplorationTests : GameTest
{
    [Fact]
    public void MouseLookPitchesTheCameraWithinAQuarterTurnAndTurnsTheBody()
    {
        // The camera is parented under the body, so the camera's local pitch can be checked apart
        // from the body's world yaw.
        var body = Active("Player");
        var look = Add<MouseLook>("Camera");
        look.transform.SetParent(body.transform);
        look.playerBody = body.transform;
        // Axis values are set before activation, so the one frame that Activate runs already reads
        // them. The expected -90 pitch shows that 60 on Mouse Y is clamped to a quarter turn.
        Host.Axis("Mouse Y", 60f);
        Host.Axis("Mouse X", 6f);
        Activate(look);
        // Activating the look script is expected to lock the cursor.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(look.transform.localRotation == Quaternion.Euler(-90f, 0f, 0f));
        Assert.True(body.transform.rotation == Quaternion.Euler(0f, 10f, 0f));
    }

    /// <summary>
    /// Builds an inactive speaker with two sentences, "Hi" and "Bye". It shares the manager's
    /// dialogue box and level trigger, and has its own shown prompt that is expected to hide once
    /// talking starts.
    /// </summary>
    static DialogueTrigger Talker(string name, DialogueManager manager)
    {
        var trigger = Add<DialogueTrigger>(name);
        trigger.dialogue = new Dialogue { name = name, sentences = new[] { "Hi", "Bye" } };
        (trigger.EnableDialouge, trigger.EnableTrigger, trigger.LevelTrigger) = (manager.EnableDialogue, Active("Prompt"), manager.LevelTrigger);
        trigger.DialogueSfx = trigger.gameObject.AddComponent<AudioSource>();
        return trigger;
    }

    [Fact]
    public void TalkingTypesEachSentenceThenOpensTheLevel()
    {
        var manager = Add<DialogueManager>("DialogueManager");
        (manager.nameText, manager.dialogueText) = (manager.gameObject.AddComponent<TextMeshProUGUI>(), manager.gameObject.AddComponent<TextMeshProUGUI>());
        (manager.EnableDialogue, manager.LevelTrigger, manager.textSpeed) = (SongLevel.Make("Box"), SongLevel.Make("LevelTrigger"), 0.1f);
        var (mia, ann) = (Talker("Mia", manager), Talker("Ann", manager));
        Activate(manager, mia, ann);
        var player = Player();
        // Entering Mia's trigger and pressing Interact opens the box, hides her prompt and types
        // the first letter in that same frame.
        mia.gameObject.SendMessage("OnTriggerEnter", player);
        Host.Press("Interact");
        Host.Frame();
        Assert.Equal((true, false, "Mia", "H"), (manager.EnableDialogue.activeSelf, mia.EnableTrigger.activeSelf, manager.nameText.text, manager.dialogueText.text));

        // A second speaker's Interact while Mia still talks must not take over: the name stays Mia
        // and Ann's prompt stays shown.
        ann.gameObject.SendMessage("OnTriggerEnter", player);
        Host.Press("Interact");
        Host.Frame();
        Assert.Equal(("Mia", true), (manager.nameText.text, ann.EnableTrigger.activeSelf));
        Host.Run(0.1f);
        Assert.Equal("Hi", manager.dialogueText.text);
        // No Interact press follows, so the second sentence is expected to start on its own within
        // 1.15 of Run, showing its first letter.
        Host.Run(1.15f);
        Assert.Equal("B", manager.dialogueText.text);
        // Once the last sentence is fully typed, the box closes, the level trigger shows and
        // GlobalVar.isPlaying ends false.
        Host.Run(1.3f);
        Assert.Equal(("Bye", false, true, false), (manager.dialogueText.text, manager.EnableDialogue.activeSelf, manager.LevelTrigger.activeSelf, GlobalVar.isPlaying));
    }

    /// <summary>The scene's "Menu" with its PauseMenu and slots, and "DreamItemSlots" with two pages.</summary>
    static (PauseMenu, swipe_menu) Inventory(int slots)
    {
        // The single ItemObject is named "Key", the same name the key check's keyCheck later
        // matches.
        var menu = Add<PauseMenu>("Menu");
        menu.itemObject = new[] { ScriptableObject.CreateInstance<ItemObject>() };
        menu.itemObject[0].itemNameObject = "Key";
        var swipe = Add<swipe_menu>("DreamItemSlots");
        swipe.scrollbar = swipe.gameObject.AddComponent<Scrollbar>();
        // Both pages are children of the swipe object; a scrollbar value of 1 later selects page
        // 1.
        Active("Page0").transform.SetParent(swipe.transform);
        Active("Page1").transform.SetParent(swipe.transform);
        menu.itemSlot = Enumerable.Range(0, slots).Select(i =>
        {
            var slot = Add<itemSlot>("Slot" + i);
            (slot.selectedShader, slot.EmptySprite) = (SongLevel.Make("Shader"), new Sprite());
            (slot.NameText, slot.ItemText) = (slot.gameObject.AddComponent<TextMeshProUGUI>(), slot.gameObject.AddComponent<TextMeshProUGUI>());
            Host.Set(slot, "itemImage", slot.gameObject.AddComponent<Image>());
            return slot;
        }).ToArray();
        // Only the menu and the swipe object are activated here; the slots stay inactive, so a
        // test activates them with its pickups.
        menu.gameObject.SetActive(true);
        swipe.gameObject.SetActive(true);
        return (menu, swipe);
    }

    /// <summary>
    /// Builds an inactive pickup whose description is its name plus " text". Its shown hint object
    /// is expected to hide once the item is taken.
    /// </summary>
    static Item Pickup(string name, int id, Sprite sprite)
    {
        var item = Add<Item>(name);
        foreach (var (field, value) in new (string, object)[] { ("itemName", name), ("itemID", id), ("sprite", sprite), ("itemDescription", name + " text") })
            Host.Set(item, field, value);
        (item.DisableSomething, item.audioSource) = (Active("Hint"), item.gameObject.AddComponent<AudioSource>());
        return item;
    }

    [Fact]
    public void PickedUpItemsFillTheSlotsAndTheSwipePageSelectsOne()
    {
        var (menu, swipe) = Inventory(2);
        var (key, lamp) = (Pickup("Key", 0, new Sprite()), Pickup("Lamp", 1, null));
        var (slot0, slot1) = (menu.itemSlot[0], menu.itemSlot[1]);
        Activate(slot0, slot1, key, lamp);
        var player = Player();
        // Leaving the trigger before pressing Interact disarms the pickup, so the key must survive
        // this frame.
        key.gameObject.SendMessage("OnTriggerEnter", player);
        key.gameObject.SendMessage("OnTriggerExit", player);
        Host.Press("Interact");
        Host.Frame();
        Assert.False(key == null);
        // Each pickup is destroyed on Interact, yet its AudioSource is still expected to play and
        // its hint to be hidden.
        foreach (var item in new[] { key, lamp })
        {
            item.gameObject.SendMessage("OnTriggerEnter", player);
            Host.Press("Interact");
            Host.Frame();
            Assert.True(item == null);
            Assert.Equal((true, false), (item.audioSource.isPlaying, item.DisableSomething.activeSelf));
        }
        // Slots fill in pickup order, including the lamp, which has no sprite.
        Assert.Equal(("Key", "Lamp"), (slot0.itemName, slot1.itemName));
        // One more frame is expected to mark slot 0 as selected and show its name and description.
        Host.Frame();
        Assert.Equal((true, false), (slot0.selectedShader.activeSelf, slot1.selectedShader.activeSelf));
        Assert.Equal(("Key", "Key text"), (slot0.NameText.text, slot0.ItemText.text));

        // A scrollbar value of 1 selects page 1, which moves the selection from slot 0 to slot 1.
        // Slot 1 holds the sprite-less lamp and is expected to show EmptySprite.
        swipe.scrollbar.value = 1f;
        Host.Frame();
        Assert.Equal((1, false, true), (swipe.currentPage, slot0.thisItemSelected, slot1.thisItemSelected));
        Assert.Same(slot1.EmptySprite, slot1.GetComponent<Image>().sprite);

        // A left click selects the clicked slot and clears the other; a second click leaves it
        // selected rather than turning it off.
        var left = new PointerEventData { button = PointerEventData.InputButton.Left };
        slot0.OnPointerClick(left);
        Assert.Equal((true, false), (slot0.thisItemSelected, slot1.thisItemSelected));
        slot0.OnPointerClick(left);
        Assert.True(slot0.thisItemSelected);
    }

    [Fact]
    public void KeyItemOpensTheWayOnlyWhenHeld()
    {
        var (menu, _) = Inventory(1);
        var check = Add<ItemPassCheck>();
        (check.Thing, check.keyCheck, check.audioClip) = (Active("Door"), "Key", check.gameObject.AddComponent<AudioSource>());
        Activate(check);
        var player = Player();
        // Without the key in slot 0, Interact leaves the door in place.
        check.OnTriggerEnter(player);
        Host.Press("Interact");
        Host.Frame();
        Assert.False(check.Thing == null);

        // Writing the name straight into slot 0 stands for holding the key.
        menu.itemSlot[0].itemName = "Key";
        check.OnTriggerEnter(player);
        // Exiting after entering disarms the check, so this press must do nothing even though the
        // key is held.
        check.gameObject.SendMessage("OnTriggerExit", player);
        Host.Press("Interact");
        Host.Frame();
        Assert.False(check.Thing == null);
        // Entering again and pressing destroys the door and plays the sound.
        check.OnTriggerEnter(player);
        Host.Press("Interact");
        Host.Frame();
        Assert.True(check.Thing == null);
        Assert.True(check.audioClip.isPlaying);
    }

    [Fact]
    public void DoorsLoadTheTargetSceneAndPlaceThePlayerAtTheMatchingDoor()
    {
        // Both doors share one LevelConnection. Leaving makes it the active connection, and in the
        // next scene it is expected to place the player at the arrival door's spawn.
        var connection = ScriptableObject.CreateInstance<LevelConnection>();
        (LvlChange, Transform, GameObject) Door(string target)
        {
            // Each door gets its own spawn point and a hidden door menu; its fields are set by
            // name through Host.Set.
            var (door, spawn, menu) = (Add<LvlChange>("Door"), Active("Spawn").transform, SongLevel.Make("DoorMenu"));
            foreach (var (field, value) in new (string, object)[] { ("_connection", connection), ("_targetSceneName", target), ("_spawnPoint", spawn), ("LevelChangeMenu", menu) })
                Host.Set(door, field, value);
            return (door, spawn, menu);
        }
        var (door, _, menu) = Door("Kitchen");
        Activate(door);
        // A collider not tagged Player must not trigger the door: after 1.3 of Run the scene is
        // unchanged and the menu stays hidden.
        door.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Cat"));
        Host.Run(1.3f);
        Assert.Equal(("", false), (ActiveScene, menu.activeSelf));
        // The player opens the menu at once. The two Run checks bracket the load: it lands between
        // 1.1 and 1.25 after entry.
        door.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.True(menu.activeSelf);
        Host.Run(1.1f);
        Assert.Equal("", ActiveScene);
        Host.Run(0.15f);
        Assert.Equal("Kitchen", ActiveScene);
        Assert.Same(connection, LevelConnection.ActiveConnection);

        // The player exists before the arrival door is activated. With the connection still
        // active, activation is expected to move the player to the spawn (x 3, z 1) and hide the
        // menu shown just before.
        var player = Player();
        var (arrival, spawnPoint, arrivalMenu) = Door("Hall");
        spawnPoint.position = new Vector3(3f, 0f, 1f);
        arrivalMenu.SetActive(true);
        Activate(arrival);
        Assert.Equal((3f, 1f, false), (player.transform.position.x, player.transform.position.z, arrivalMenu.activeSelf));
    }

    [Fact]
    public void DreamPickupsAddTheirPointsAndGo()
    {
        // DeleteItems is expected to be destroyed once a pickup is collected.
        var eraser = Add<DeleteItems>();
        var pickup = Add<OnDelete>();
        (pickup.points, pickup.ItemHit, pickup.DreamLog) = (7, pickup.gameObject.AddComponent<AudioSource>(), SongLevel.Make("DreamLog"));
        Activate(eraser, pickup);
        Assert.False(eraser == null);
        // In one frame the 3D pickup adds its 7 points, plays its hit sound and shows the dream
        // log; it removes itself within 0.5 of Run.
        pickup.gameObject.SendMessage("OnTriggerEnter", Player());
        Host.Frame();
        Assert.Equal((7, true, true), (Score.points, pickup.ItemHit.isPlaying, pickup.DreamLog.activeSelf));
        Assert.True(eraser == null);
        Host.Run(0.5f);
        Assert.True(pickup == null);

        // The 2D variants share one clip played at a point. Starting from 7, positive adds 100 for
        // 107, negative takes 1 for 106, and velvet takes 100 for 6. Each variant is gone after
        // its frame.
        var clip = new AudioClip();
        foreach (var (kind, points) in new (MonoBehaviour, int)[] { (Add<OnDeletePositive>(), 107), (Add<OnDeleteNegative>(), 106), (Add<OnDeleteVelvet>(), 6) })
        {
            Host.Set(kind, "ItemHit", clip);
            Activate(kind);
            kind.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>());
            Host.Frame();
            Assert.Equal(points, Score.points);
            Assert.True(kind == null);
        }
        // Across the three variants the shared clip was played three times in all.
        Assert.Equal(3, AudioSource.clipsPlayedAtPoint.Count(c => c == clip));
    }

    /// <summary>
    /// Resets Host, sets the points, enters a fresh trigger with a 2D collider and returns the
    /// scene after one frame. Scene names are set only when first is given. A result of "" means no
    /// scene was loaded.
    /// </summary>
    static string Enter<T>(int points, string first = null, string second = null) where T : MonoBehaviour, new()
    {
        Host.Reset();
        Score.points = points;
        var trigger = Add<T>();
        if (first != null)
        {
            Host.Set(trigger, "_targetSceneName", first);
            Host.Set(trigger, "_targetSceneName2", second);
        }
        trigger.gameObject.SetActive(true);
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>());
        Host.Frame();
        return ActiveScene;
    }

    [Fact]
    public void DreamPointsPickTheNextScene()
    {
        // Reading the pairs: -50 points gives NightmareLibrary, 0 gives DreamLvlBad, 1 gives
        // DreamLvl and 50 gives DreamLibrary.
        Assert.Equal(new[] { "NightmareLibrary", "DreamLvlBad", "DreamLvl", "DreamLibrary" },
            new[] { -50, 0, 1, 50 }.Select(p => Enter<DreamTrigger>(p)));
        // DreamTrigger2 loads the first scene at 50 and the second at 49.
        Assert.Equal(new[] { "B", "A" }, new[] { 49, 50 }.Select(p => Enter<DreamTrigger2>(p, "A", "B")));
        // EndTrigger loads A at 51 and B at -51; at exactly -50 or 50 nothing loads.
        Assert.Equal(new[] { "B", "", "", "A" }, new[] { -51, -50, 50, 51 }.Select(p => Enter<EndTrigger>(p, "A", "B")));
        // The ending triggers go to fixed scenes at 0 points.
        Assert.Equal(("GoodEnd", "BadEnd"), (Enter<GoodEndingTrigger>(0), Enter<BadEndingTrigger>(0)));
    }
}
